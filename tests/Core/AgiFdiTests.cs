/*
 * Checks the AGI document format and the FDI dictionary format. One test builds a document with a
 * point class that has one column per AttribType and a line class. It saves the document under a
 * French culture, loads it back, and compares names, classes, attributes and every vertex field.
 * Another test expects Load to return null, with the path in its message, for missing or malformed
 * files. The rest load the capteur.fdi dictionary from the source tree, check its classes, types
 * and menus, and check that building layers and columns from it can be repeated.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Ixtador.Tools;
using ObsaNex.file.agi;
using ObsaNex.file.fdi;
using Xunit;

namespace ObsaNex.Tests.Core
{
    public class AgiFdiTests
    {
        /// <summary>
        /// CallerFilePath supplies this source file's path at compile time, so the dictionary is
        /// found relative to the source tree rather than the working directory.
        /// </summary>
        static string Capteur([CallerFilePath] string src = "")
        {
            return Path.Combine(Path.GetDirectoryName(src), "..", "..", "001_ObsaNexWindows", "fdi", "capteur.fdi");
        }

        [Fact]
        public void SaveThenLoadGivesBackTheDocument()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // fr-FR writes numbers with a decimal comma; the round trip must still hold under it.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                // GetTempFileName creates the file; Save overwrites it and the test deletes it
                // after loading.
                AgiDocument doc = new AgiDocument { name = "chantier", description = "rue de la Gare", dicName = "capteur.fdi", fileName = Path.GetTempFileName() };
                agiClass cl = doc.ListClass.AddIfNew(new agiClass("mesure", IxtadorShapeType.Point));
                // Each column is named after its enum member, so the attribute keys set below
                // match column names.
                foreach (AttribType t in Enum.GetValues(typeof(AttribType)))
                    cl.ListColumn.AddColumnIfNew(t.ToString(), t);
                doc.ListClass.AddIfNew(new agiClass("trace", IxtadorShapeType.Line)).ListColumn.AddColumnIfNew("Name", AttribType.ac_string);
                agiEntity ae = new agiEntity(new ao_point()) { classe = "mesure", type = IxtadorShapeType.Point };
                // Holds the XML-special characters <, & and quotes, which must survive saving.
                ae.Attrib["ac_string"] = "Vanne <1> & \"2\"";
                // The later comparison of key-value pairs uses Equals, so the loaded value must be
                // the decimal 12.75, not a double or a string.
                ae.Attrib["ac_real"] = 12.75m;
                ae.Attrib["ac_dimension"] = "Gaz";
                ae.Attrib["ac_subdimension"] = @"C:\photos\p 1.jpg";
                ae.Attrib["ac_date"] = "13/12/2026";
                // DBNull must come back as DBNull.Value.
                ae.Attrib["ac_time"] = DBNull.Value;
                // Thirteen decimals in the coordinates check that doubles keep their full
                // precision; the heights, PDOP and speed are floats, and the other GPS fields are
                // integers.
                ae.objGeo.sommet.Add(new agiPoint(2.3456789012345, 48.8765432109876, 152.25f, 101.5f) { date = "2026-12-13", time = "15:10:42", pdop = 1.7f, dgps = 1, sat = 9, speed = 3.6f });
                doc.entities.Add(ae);
                agiEntity line = new agiEntity(new ao_polyline()) { classe = "trace", type = IxtadorShapeType.Line };
                line.objGeo.sommet.Add(new agiPoint(-1.5, 43.25, 0f, 0f));
                // Negative coordinates and a negative height must also round-trip.
                line.objGeo.sommet.Add(new agiPoint(-1.25, 43.5, -3.125f, 0f));
                doc.entities.Add(line);
                doc.Save();

                string errMsg;
                AgiDocument back = AgiDocument.Load(doc.fileName, out errMsg);
                // Deleted before the asserts so that a failing assert does not leave the file
                // behind.
                File.Delete(doc.fileName);

                Assert.NotNull(back);
                // The loaded fileName must be the path it was loaded from.
                Assert.Equal(new[] { "chantier", "rue de la Gare", "capteur.fdi", doc.fileName }, new[] { back.name, back.description, back.dicName, back.fileName });
                // Classes are compared in order as their name, shape type and each column's name
                // and type, joined into one string.
                Assert.Equal(doc.ListClass.Select(c => c.Name + c.shapeType + string.Concat(c.ListColumn.Select(k => k.name + k.ac))),
                    back.ListClass.Select(c => c.Name + c.shapeType + string.Concat(c.ListColumn.Select(k => k.name + k.ac))));
                Assert.Equal(2, back.entities.Count);
                Assert.IsType<ao_point>(back.entities[0].objGeo);
                Assert.IsType<ao_polyline>(back.entities[1].objGeo);
                Assert.Equal(new[] { "trace", "Line" }, new[] { back.entities[1].classe, back.entities[1].type.ToString() });
                // Sorting by key makes only the set of pairs matter, not the dictionary's order.
                Assert.Equal(ae.Attrib.OrderBy(a => a.Key), back.entities[0].Attrib.OrderBy(a => a.Key));
                Assert.Single(back.getEntitiesByClassName("trace"));
                // Vertices are compared field by field, including the date and time strings and
                // the GPS quality values.
                for (int i = 0; i < doc.entities.Count; i++)
                    Assert.Equal(doc.entities[i].objGeo.sommet.Select(p => new object[] { p.x, p.y, p.z_hae, p.z_msl, p.date, p.time, p.pdop, p.dgps, p.sat, p.speed }),
                        back.entities[i].objGeo.sommet.Select(p => new object[] { p.x, p.y, p.z_hae, p.z_msl, p.date, p.time, p.pdop, p.dgps, p.sat, p.speed }));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// With null no file is written, so the path does not exist. The other cases are unclosed
        /// XML, a comma decimal in a coordinate, and an fdi root instead of agi.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("<agi name=\"x\"><class name=\"a\" type=\"Point\">")]
        [InlineData("<agi><entity class=\"a\" type=\"Point\"><point x=\"1,5\" y=\"2\" /></entity></agi>")]
        [InlineData("<fdi />")]
        public void LoadOfUnreadableFileGivesNullAndReason(string content)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".agi");
            if (content != null)
                File.WriteAllText(file, content);
            string errMsg;
            AgiDocument doc = AgiDocument.Load(file, out errMsg);
            File.Delete(file);
            Assert.Null(doc);
            // The message must name the file.
            Assert.Contains(file, errMsg);
        }

        [Fact]
        public void CreateEmptyLayerAndColumnsAddsWhatIsMissingOnce()
        {
            fdiDicco dico = fdiDicco.load(Capteur());
            AgiDocument doc = new AgiDocument();
            agiClass mesure = doc.ListClass.AddIfNew(new agiClass("mesure", IxtadorShapeType.Point));
            // ID is pre-created as a string although the dictionary types it as real; the assert
            // below shows that the existing column type is kept.
            mesure.ListColumn.AddColumnIfNew("ID", AttribType.ac_string);

            // Called twice: the second call must add no duplicate classes or columns.
            doc.CreateEmptyLayerAndColumns(dico);
            doc.CreateEmptyLayerAndColumns(dico);

            // Class order follows the dictionary.
            Assert.Equal(dico.Classes.Select(c => c.Name), doc.ListClass.Select(c => c.Name));
            // The existing mesure instance is kept, not replaced.
            Assert.Same(mesure, doc.ListClass.getClassByName("mesure"));
            Assert.Equal(dico.Classes[0].Attributes.Select(a => a.Name).OrderBy(n => n), mesure.ListColumn.Select(c => c.name).OrderBy(n => n));
            Assert.Equal(AttribType.ac_string, mesure.ListColumn.Find(c => c.name == "ID").ac);
            Assert.Equal(AttribType.ac_dimension, mesure.ListColumn.Find(c => c.name == "Reseau").ac);
            Assert.Equal(IxtadorShapeType.Area, doc.ListClass.getClassByName("zone").shapeType);
        }

        [Fact]
        public void LoadOfCapteurGivesItsClassesAndMenus()
        {
            fdiDicco dico = fdiDicco.load(Capteur());

            // Each class is compared as its name followed by its shape kind.
            Assert.Equal(new[] { "mesure:Point", "trace:Line", "zone:Area" }, dico.Classes.Select(c => c.Name + ":" + c.Type));
            fdiClass_Point mesure = Assert.IsType<fdiClass_Point>(dico.Classes[0]);
            Assert.Equal(8, mesure.Rayon);
            // DefaultColor is expected to be opaque red, given as A, R, G, B.
            Assert.Equal(new[] { 255, 255, 0, 0 }, new int[] { mesure.DefaultColor.A, mesure.DefaultColor.R, mesure.DefaultColor.G, mesure.DefaultColor.B });
            foreach (string real in new[] { "ID", "Courant", "Gradient", "Profondeur" })
                Assert.Equal(AttribType.ac_real, dico.GetAttributeByNames("mesure", real).getType());
            foreach (string text in new[] { "Frequence", "Trame" })
                Assert.Equal(AttribType.ac_string, dico.GetAttributeByNames("mesure", text).getType());
            fdiAttribute_Menu menu = Assert.IsType<fdiAttribute_Menu>(dico.GetAttributeByNames("trace", "Reseau"));
            Assert.Equal(new[] { "Electricité", "Gaz", "Eau", "Télécom" }, menu.Items.Select(i => i.Item));
            Assert.Equal(AttribType.ac_dimension, menu.getType());
            // Asking a class for an attribute it lacks returns null.
            Assert.Null(dico.GetAttributeByNames("zone", "Reseau"));
            // A missing file makes load return null.
            Assert.Null(fdiDicco.load(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".fdi")));
        }
    }
}
