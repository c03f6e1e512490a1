/*
 * Reads and writes an ObsaNex project as XML. The root "agi" element has name, description and dic
 * attributes, "class" elements that hold "column" elements, and "entity" elements that hold
 * "attrib" and "point" elements. Load builds the whole document and returns null with a message on
 * any exception, so a partly valid file yields nothing. Save writes the same structure back to
 * fileName, and enums go through their member names in both directions. CreateEmptyLayerAndColumns
 * brings the classes and columns of a form description into the project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Ixtador.Tools;
using ObsaNex.file.fdi;

namespace ObsaNex.file.agi
{
    /// <summary>
    /// Un projet ObsaNex (.agi) : ses classes d'objets, ses objets et le nom du formulaire (.fdi)
    /// dont il est issu. Le fichier est un XML, nombres en culture invariante.
    /// </summary>
    public class AgiDocument
    {
        public string name = "";
        public string description = "";
        public string dicName = "";
        public string fileName = "";
        public agiClasses ListClass = new agiClasses();
        public List<agiEntity> entities = new List<agiEntity>();

        /// <summary>
        /// Matches class names with ordinal, case-sensitive equality and returns a new list.
        /// </summary>
        public List<agiEntity> getEntitiesByClassName(string name)
        {
            return entities.FindAll(e => e.classe == name);
        }

        /// <summary>
        /// Ajoute les classes et colonnes du formulaire qui manquent au projet
        /// </summary>
        public void CreateEmptyLayerAndColumns(fdiDicco dico)
        {
            foreach (fdiClass fclass in dico.Classes)
            {
                // Classes go through AddIfNew and columns through AddColumnIfNew; each column type
                // comes from fdiAttribute.getType.
                agiClass cl = ListClass.AddIfNew(new agiClass(fclass.Name, fclass.Type));
                foreach (fdiAttribute att in fclass.Attributes)
                    cl.ListColumn.AddColumnIfNew(att.Name, att.getType());
            }
        }

        /// <summary>
        /// Lit un projet
        /// </summary>
        /// <returns>Le projet, ou null avec la raison dans errMsg si le fichier ne peut être lu</returns>
        public static AgiDocument Load(string fileName, out string errMsg)
        {
            // Stays empty on success.
            errMsg = "";
            try
            {
                XElement root = XDocument.Load(fileName).Root;
                // Any other root element is rejected through the catch below.
                if (root.Name != "agi")
                    throw new FormatException("ce n'est pas un projet ObsaNex");
                AgiDocument doc = new AgiDocument();
                doc.fileName = fileName;
                // Missing root attributes become empty strings.
                doc.name = (string)root.Attribute("name") ?? "";
                doc.description = (string)root.Attribute("description") ?? "";
                doc.dicName = (string)root.Attribute("dic") ?? "";
                foreach (XElement xc in root.Elements("class"))
                {
                    // ReadEnum throws on a missing or unknown type name, and that failure rejects
                    // the whole file.
                    agiClass cl = doc.ListClass.AddIfNew(new agiClass((string)xc.Attribute("name"), ReadEnum<IxtadorShapeType>(xc)));
                    foreach (XElement xcol in xc.Elements("column"))
                        cl.ListColumn.AddColumnIfNew((string)xcol.Attribute("name"), ReadEnum<AttribType>(xcol));
                }
                foreach (XElement xe in root.Elements("entity"))
                {
                    IxtadorShapeType type = ReadEnum<IxtadorShapeType>(xe);
                    // Point gives an ao_point, Line gives an ao_polyline, and every other type
                    // gives an ao_polygon.
                    agiEntity ae = new agiEntity(type == IxtadorShapeType.Point ? new ao_point() : type == IxtadorShapeType.Line ? (ao_object)new ao_polyline() : new ao_polygon());
                    ae.classe = (string)xe.Attribute("class");
                    ae.type = type;
                    // When the entity's class is not declared, cl is null and every value is kept
                    // as a string.
                    agiClass cl = doc.ListClass.getClassByName(ae.classe);
                    foreach (XElement xa in xe.Elements("attrib"))
                    {
                        string col = (string)xa.Attribute("name");
                        XAttribute value = xa.Attribute("value");
                        // A missing value attribute stands for DBNull, which matches Save, where
                        // DBNull omits the attribute.
                        if (value == null)
                            ae.Attrib[col] = DBNull.Value;
                        else if (cl != null && cl.ListColumn.Exists(c => c.name == col && c.ac == AttribType.ac_real))
                            ae.Attrib[col] = (decimal)value;
                        else
                            ae.Attrib[col] = value.Value;
                    }
                    foreach (XElement xp in xe.Elements("point"))
                    {
                        // The numeric point attributes are required, because converting a missing
                        // XAttribute to double, float or int throws; only date and time may be
                        // absent.
                        agiPoint p = new agiPoint((double)xp.Attribute("x"), (double)xp.Attribute("y"), (float)xp.Attribute("z_hae"), (float)xp.Attribute("z_msl"));
                        p.date = (string)xp.Attribute("date") ?? "";
                        p.time = (string)xp.Attribute("time") ?? "";
                        p.pdop = (float)xp.Attribute("pdop");
                        p.dgps = (int)xp.Attribute("dgps");
                        p.sat = (int)xp.Attribute("sat");
                        p.speed = (float)xp.Attribute("speed");
                        ae.objGeo.sommet.Add(p);
                    }
                    doc.entities.Add(ae);
                }
                return doc;
            }
            catch (Exception ex)
            {
                // The message carries the file name and the exception text.
                errMsg = string.Format("Impossible de lire le projet {0} : {1}", fileName, ex.Message);
                return null;
            }
        }

        internal static T ReadEnum<T>(XElement x)
        {
            // The type name is case-sensitive, and a missing type attribute makes Enum.Parse
            // throw.
            return (T)Enum.Parse(typeof(T), (string)x.Attribute("type"));
        }

        /// <summary>
        /// Enregistre le projet dans fileName. Une valeur DBNull est écrite sans attribut value.
        /// </summary>
        public void Save()
        {
            // A null child is skipped by XElement, so a DBNull attribute is written without a
            // value attribute. Numbers and decimals are formatted through XmlConvert, so Load can
            // read them back. The file at fileName is overwritten.
            new XElement("agi", new XAttribute("name", name), new XAttribute("description", description), new XAttribute("dic", dicName),
                ListClass.Select(c => new XElement("class", new XAttribute("name", c.Name), new XAttribute("type", c.shapeType),
                    c.ListColumn.Select(col => new XElement("column", new XAttribute("name", col.name), new XAttribute("type", col.ac))))),
                entities.Select(e => new XElement("entity", new XAttribute("class", e.classe), new XAttribute("type", e.type),
                    e.Attrib.Select(a => new XElement("attrib", new XAttribute("name", a.Key), a.Value is DBNull ? null : new XAttribute("value", a.Value))),
                    e.objGeo.sommet.Select(p => new XElement("point", new XAttribute("x", p.x), new XAttribute("y", p.y),
                        new XAttribute("z_hae", p.z_hae), new XAttribute("z_msl", p.z_msl), new XAttribute("date", p.date), new XAttribute("time", p.time),
                        new XAttribute("pdop", p.pdop), new XAttribute("dgps", p.dgps), new XAttribute("sat", p.sat), new XAttribute("speed", p.speed))))))
                .Save(fileName);
        }
    }
}
