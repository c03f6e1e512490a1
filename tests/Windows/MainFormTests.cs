/*
 * Drives the main window and its options dialog through the Win helpers. These fetch a form's
 * controls or fields by member name, run its handlers and call its methods with arguments. Each
 * test starts from Win.Settings, which returns a folder used for the settings, backgrounds and
 * projects. Background files are written in five formats, each covering the same 1000 m box in
 * Lambert 93 or its corners in degrees. The map's extent and layer boxes are then compared with
 * that box. Projects go through create, save, close and reopen. ImporterAGI is also checked on its
 * own, without a window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Ixtador.Tools;
using NetTopologySuite.IO;
using NetTopologySuite.IO.Esri;
using ObsaNex.Core;
using ObsaNex.file.agi;
using ObsaNex.Windows;
using ThinkGeo.MapSuite.Core;
using ThinkGeo.MapSuite.DesktopEdition;
using Xunit;

namespace ObsaNex.Tests.Windows
{
    /// <summary>
    /// Shares the "Windows" collection with the dialog tests, so tests that use the window thread
    /// never overlap.
    /// </summary>
    [Collection("Windows")]
    public class MainFormTests
    {
        /// <summary>
        /// Reads the text of a status bar item, given its field name.
        /// </summary>
        private static string Caption(frmMain f, string item) => Win.Get<BarStaticItem>(f, item).Caption;

        [Fact]
        public void Start_creates_the_folders_warns_of_no_form_and_shows_no_gps()
        {
            Win.Sta(() =>
            {
                // The form folder is pointed at a subfolder that does not exist yet. Win.Main
                // collects the messages shown into popups.
                string dir = Win.Settings();
                UserSettings.DiccoPath = Path.Combine(dir, "fdi");
                frmMain f = Win.Main(out List<string> popups);
                // The folders, the warning and the status bar are checked only after this first
                // tick has run.
                Win.Click(f, "timer1_Tick");
                Assert.True(Directory.Exists(UserSettings.ProjectPath) && Directory.Exists(UserSettings.DiccoPath));
                Assert.Equal(new[] { $"Attention, il n'y a aucun formulaire de saisie terrain dans le dossier '{UserSettings.DiccoPath}'" }, popups);
                // With no GPS active, each GPS field shows its placeholder.
                Assert.Equal("- satellite|pdop : -|Pas de GPS|Projection: Lambert93",
                    string.Join("|", new[] { "sbNbSat", "sbPDop", "sbDGPS", "sbProjection" }.Select(i => Caption(f, i))));
                Assert.Equal(3, Win.Get<WinformsMap>(f, "theMap").Overlays.Count);
            });
        }

        [Fact]
        public void Options_ok_stores_every_field_and_save_then_load_gives_them_back()
        {
            Win.Sta(() =>
            {
                string dir = Win.Settings();
                using (var dlg = new dlgOptions())
                    Win.Dialogs(() => dlg.ShowDialog(), d =>
                    {
                        // Each field gets a value other than its default, so the tuple below shows
                        // that OK copied every one into UserSettings.
                        Win.Get<ComboBoxEdit>(d, "cbProjection").SelectedItem = TELTEREXProjectionStyle.ProjectionStyleFromEnum(TELTEREXProjectionEnum.CC46);
                        Win.Get<CheckEdit>(d, "cbActivateGPS").Checked = true;
                        // The selected index is stored as the port number itself, as the asserted
                        // 7 and 8 show.
                        Win.Get<ComboBoxEdit>(d, "cbGPSSerial").SelectedIndex = 7;
                        Win.Get<ComboBoxEdit>(d, "cbGPSSerialSpeed").SelectedItem = "9600";
                        Win.Get<SpinEdit>(d, "spHAntenne").Value = 1.85m;
                        Win.Get<SpinEdit>(d, "sePDOPMax").Value = 4;
                        Win.Get<ComboBoxEdit>(d, "cbDifferentiel").SelectedItem = "Rtk Fixe";
                        Win.Get<ButtonEdit>(d, "eDiccoPath").Text = dir + "/fdi";
                        Win.Get<ButtonEdit>(d, "eAgiPath").Text = dir + "/agi2";
                        Win.Get<CheckEdit>(d, "ceActivateRD8000").Checked = true;
                        Win.Get<ComboBoxEdit>(d, "cbComRD8000").SelectedIndex = 8;
                        Win.Get<SimpleButton>(d, "cmOk").PerformClick();
                        return true;
                    });
                Assert.Equal((TELTEREXProjectionEnum.CC46, true, 7, 9600, 1.85, 4, DiffentialMode.RtkFixe, dir + "/fdi", dir + "/agi2", true, 8),
                    (UserSettings.Projection, UserSettings.GpsActive, UserSettings.GpsSerial, UserSettings.GpsSerialSpeed, UserSettings.HauteurAntenne, UserSettings.PDOPMax,
                     UserSettings.DiffentialFilter, UserSettings.DiccoPath, UserSettings.ProjectPath, UserSettings.RD8000Active, UserSettings.RD8000Serial));
                // These settings are not on the dialog, so they are set by hand for the save and
                // load round trip to cover them too.
                UserSettings.MagnetoX = 12;
                UserSettings.MagnetoY = 34;
                UserSettings.SerialNum = "ABCDE";
                var all = typeof(UserSettings).GetProperties();
                // Reads every public static property of UserSettings by reflection. Invariant
                // culture keeps 1.85 written the same way before and after.
                Func<string> values = () => string.Join("|", all.Select(p => Convert.ToString(p.GetValue(null), CultureInfo.InvariantCulture)));
                string stored = values();
                UserSettings.Save();
                foreach (var p in all)
                    p.SetValue(null, p.PropertyType.IsValueType ? Activator.CreateInstance(p.PropertyType) : null);
                UserSettings.Load();
                Assert.Equal(stored, values());
            });
        }

        // A square of 1000 m in Lambert 93 (the default projection, the map in metres), or its corners in WGS84 for the .agi.
        private static string WriteBackground(string dir, string ext)
        {
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "fond" + ext);
            switch (ext)
            {
                case ".shp":
                    // The ring has three corners and closes on the first, and its bounding box is
                    // 1000 m by 1000 m.
                    Shapefile.WriteAllFeatures(new[] { new NetTopologySuite.Features.Feature(new WKTReader().Read(
                        "POLYGON ((650000 6860000, 651000 6860000, 651000 6861000, 650000 6860000))"), new NetTopologySuite.Features.AttributesTable { { "nom", "a" } }) }, file);
                    break;
                case ".dxf":
                    // DXF pairs a group code line with a value line: 0 names the section or
                    // entity, 8 the layer, 10/20 the start point and 11/21 the end. This one line
                    // is the box's diagonal.
                    File.WriteAllText(file, string.Join("\n", "0|SECTION|2|ENTITIES|0|LINE|8|0|10|650000|20|6860000|11|651000|21|6861000|0|ENDSEC|0|EOF".Split('|')) + "\n");
                    break;
                case ".tif":
                case ".jpg":
                    using (var bmp = new Bitmap(20, 10))
                        bmp.Save(file, ext == ".tif" ? ImageFormat.Tiff : ImageFormat.Jpeg);
                    // World file: 50 m per pixel in x and -100 m in y, with the upper-left pixel's
                    // centre at 650025, 6860950. The 20 × 10 pixel image then spans 650000 to
                    // 651000 and 6860000 to 6861000, the same box as the other formats.
                    File.WriteAllText(Path.ChangeExtension(file, ext == ".tif" ? ".tfw" : ".jgw"), "50\n0\n0\n-100\n650025\n6860950\n");
                    break;
                case ".agi":
                    var agi = new AgiDocument { fileName = file };
                    agi.ListClass.Add(new agiClass("zone", IxtadorShapeType.Area));
                    agi.entities.Add(Entity("zone", IxtadorShapeType.Area, (2.35, 48.85), (2.36, 48.85), (2.36, 48.86)));
                    agi.Save();
                    break;
            }
            return file;
        }

        internal static agiEntity Entity(string cls, IxtadorShapeType type, params (double x, double y)[] points)
        {
            // Point builds an ao_point and Line an ao_polyline; any other type gets an ao_polygon.
            // Each vertex gets 0 for its two further values.
            var ae = new agiEntity(type == IxtadorShapeType.Point ? new ao_point() : type == IxtadorShapeType.Line ? (ao_object)new ao_polyline() : new ao_polygon()) { classe = cls, type = type };
            ae.objGeo.sommet.AddRange(points.Select(p => new agiPoint(p.x, p.y, 0, 0)));
            return ae;
        }

        private static RectangleShape Box(Layer layer)
        {
            // The layer is opened to read its bounding box, then closed again.
            layer.Open();
            RectangleShape box = layer.GetBoundingBox();
            layer.Close();
            return box;
        }

        // The view holds the box and is at most half as large again, in width or in height.
        private static void AssertFits(WinformsMap map, RectangleShape box)
        {
            RectangleShape view = map.CurrentExtent;
            // A window's proportions rarely match the box, so only one side of the view has to be
            // within 1.5 times the box.
            Assert.True(view.Contains(box) && (view.Width < box.Width * 1.5 || view.Height < box.Height * 1.5), $"{view.Width} x {view.Height} for {box.Width} x {box.Height}");
        }

        [Theory]
        [InlineData(".shp")]
        [InlineData(".agi")]
        [InlineData(".dxf")]
        [InlineData(".tif")]
        [InlineData(".jpg")]
        public void Background_adds_its_layer_fits_the_view_and_closes(string ext)
        {
            Win.Sta(() =>
            {
                string file = WriteBackground(Win.Settings(), ext);
                frmMain f = Win.Main();
                var background = Win.Get<LayerOverlay>(f, "m_BackgroundOverlay");
                // The file is opened through the window's own method, so the layer lands in the
                // background overlay read above.
                Win.Call(f, "OpenBkgdCarto", file);
                AssertFits(Win.Get<WinformsMap>(f, "theMap"), Box(background.Layers.Single()));
                Win.Call(f, "CloseBkgdCarto");
                // Closing the background removes its only layer.
                Assert.Equal(0, background.Layers.Count);
            });
        }

        [Theory]
        [InlineData("fond.gpx", "Format de fichier non supporté")]
        [InlineData("fond.tif", "Impossible d'ouvrir ce fichier: les fichiers images doivent être accompagnés d'un fichier de calage portant l'extension .jgw ou .tfw")]
        public void Background_refused_gives_its_message(string name, string message)
        {
            Win.Sta(() =>
            {
                string dir = Win.Settings();
                Directory.CreateDirectory(dir);
                string file = Path.Combine(dir, name);
                // Both files contain TIFF data. The .gpx is refused for its extension alone; the
                // .tif is refused because no .tfw sits beside it.
                using (var bmp = new Bitmap(2, 2))
                    bmp.Save(file, ImageFormat.Tiff);
                frmMain f = Win.Main();
                Assert.Equal(message, Assert.Throws<ApplicationException>(() => Win.Call(f, "OpenBkgdCarto", file)).Message);
                // Nothing is left in the overlay after either refusal.
                Assert.Equal(0, Win.Get<LayerOverlay>(f, "m_BackgroundOverlay").Layers.Count);
            });
        }

        [Fact]
        public void Map_zooms_out_and_back_to_the_full_extent()
        {
            Win.Sta(() =>
            {
                string file = WriteBackground(Win.Settings(), ".shp");
                frmMain f = Win.Main();
                var map = Win.Get<WinformsMap>(f, "theMap");
                Win.Call(f, "OpenBkgdCarto", file);
                double scale = map.CurrentScale;
                Win.Click(f, "cmZoomOut_ItemClick");
                // One zoom-out step multiplies the scale by 1.2.
                Assert.Equal(scale * 1.2, map.CurrentScale, 6);
                // Moves the view far from the data, so full extent has to move and rescale it to
                // fit the layer again.
                map.CenterAt(new PointShape(0, 0));
                Win.Click(f, "cmFullExtent_ItemClick");
                AssertFits(map, Box(Win.Get<LayerOverlay>(f, "m_BackgroundOverlay").Layers.Single()));
            });
        }

        // Behind the licence check: a project and an .agi background, then WGS84 chosen in the options.
        [Fact]
        public void Options_new_projection_redraws_the_project_and_the_agi_background_in_it()
        {
            Win.Sta(() =>
            {
                string background = WriteBackground(Win.Settings(), ".agi");
                frmMain f = Win.Main();
                // Empty description, with the form at Win.Capteur.
                Win.Call(f, "CreateProject", "chantier", "", Win.Capteur);
                var agi = Win.Get<AgiDocument>(f, "m_Agi");
                // The same triangle as the .agi background, so both overlays should give the same
                // corner.
                agi.entities.Add(Entity("zone", IxtadorShapeType.Area, (2.35, 48.85), (2.36, 48.85), (2.36, 48.86)));
                Win.Call(f, "DisplayProject", agi);
                Win.Call(f, "OpenBkgdCarto", background);
                Win.Dialogs(() => Win.Click(f, "cmOptions_ItemClick"), d =>
                {
                    Win.Get<ComboBoxEdit>(d, "cbProjection").SelectedItem = TELTEREXProjectionStyle.ProjectionStyleFromEnum(TELTEREXProjectionEnum.WGS84);
                    Win.Get<SimpleButton>(d, "cmOk").PerformClick();
                    return true;
                });
                foreach (string overlay in new[] { "m_ProjectOverlay", "m_BackgroundOverlay" })
                {
                    // The layer boxes' upper-left corner is min x 2.35, max y 48.86. Reading it
                    // back in degrees to 6 places shows that both overlays were redrawn in WGS84
                    // and not left in Lambert 93 metres.
                    PointShape corner = Box(Win.Get<LayerOverlay>(f, overlay).Layers["zone"]).UpperLeftPoint;
                    Assert.Equal((2.35, 48.86), (Math.Round(corner.X, 6), Math.Round(corner.Y, 6)));
                }
            });
        }

        // Behind the licence check: what the ribbon commands call once it passes.
        [Fact]
        public void Project_created_from_a_form_opens_again_with_what_it_lacks_and_closes()
        {
            Win.Sta(() =>
            {
                Win.Settings();
                frmMain f = Win.Main();
                var layers = Win.Get<LayerOverlay>(f, "m_ProjectOverlay").Layers;
                Win.Call(f, "CreateProject", "chantier", "essai", Win.Capteur);
                Win.Click(f, "timer1_Tick");
                var agi = Win.Get<AgiDocument>(f, "m_Agi");
                // The project file is named after the project, in the project folder from the
                // settings.
                string file = Path.Combine(UserSettings.ProjectPath, "chantier.agi");
                Assert.Equal(("chantier", "essai", "capteur.fdi", file), (agi.name, agi.description, agi.dicName, agi.fileName));
                // Classes and column counts come from the form file, so the assertion depends on
                // the content of capteur.fdi.
                Assert.Equal("mesure Point 11,trace Line 2,zone Area 1", string.Join(",", agi.ListClass.Select(c => $"{c.Name} {c.shapeType} {c.ListColumn.Count}")));
                Assert.Equal(3, layers.Count);
                // While a project is open, creating another is disabled and closing is enabled.
                Assert.False(Win.Get<BarButtonItem>(f, "cmCreateProject").Enabled);
                Assert.True(Win.Get<BarButtonItem>(f, "cmCloseProject").Enabled);

                // A class and a column are removed from the saved file, and one entity is added,
                // to see what reopening restores.
                agi.ListClass.RemoveAll(c => c.Name == "zone");
                agi.ListClass[0].ListColumn.RemoveAll(c => c.name == "Trame");
                agi.entities.Add(Entity("mesure", IxtadorShapeType.Point, (2.35, 48.85)));
                agi.Save();
                Win.Call(f, "CloseProject");
                Assert.Null(Win.Get<AgiDocument>(f, "m_Agi"));
                Assert.Equal(0, layers.Count);

                Win.Call(f, "OpenProject", file);
                agi = Win.Get<AgiDocument>(f, "m_Agi");
                // The removed class and column come back from the form, while the saved entity is
                // kept.
                Assert.Equal("mesure 11,trace 2,zone 1", string.Join(",", agi.ListClass.Select(c => $"{c.Name} {c.ListColumn.Count}")));
                Assert.Single(agi.entities);
                Assert.Equal(1, ((InMemoryFeatureLayer)layers["mesure"]).InternalFeatures.Count);
                // The form file is not a project, so opening it as one is refused with this
                // message.
                Assert.StartsWith("Impossible de lire le projet", Assert.Throws<ApplicationException>(() => Win.Call(f, "OpenProject", Win.Capteur)).Message);
            });
        }

        [Fact]
        public void ImporterAGI_makes_one_layer_per_class_with_the_form_style_and_unit_labels()
        {
            // No window is made here; only the settings and a bare overlay are needed.
            Win.Settings();
            var agi = new AgiDocument { dicName = "capteur.fdi" };
            agi.ListClass.AddRange(new[] { new agiClass("mesure", IxtadorShapeType.Point), new agiClass("trace", IxtadorShapeType.Line), new agiClass("zone", IxtadorShapeType.Area) });
            // The third point, at latitude 0, does not appear in the layer checked below.
            agi.entities.Add(Entity("mesure", IxtadorShapeType.Point, (2, 45), (2.001, 45), (2.002, 0)));
            // The middle vertex at latitude 90 is absent from the layer, leaving 2 vertices. Their
            // 0.01° of latitude is about 1112 m, inside the asserted 1100 to 1125.
            agi.entities.Add(Entity("trace", IxtadorShapeType.Line, (2, 45), (3, 90), (2, 45.01)));
            // Four corners make a ring of 5, closed on the first. 0.01° of longitude at 45° is
            // about 787 m, and 787 × 1112 m is about 87.5 ha, inside 86 to 89. The one-point zone
            // after it is absent, so Single finds this zone alone.
            agi.entities.Add(Entity("zone", IxtadorShapeType.Area, (2, 45), (2.01, 45), (2.01, 45.01), (2, 45.01)));
            agi.entities.Add(Entity("zone", IxtadorShapeType.Area, (2, 0)));
            var overlay = new LayerOverlay();
            ImporterAGI.Process(agi, overlay, null, true);

            var points = (InMemoryFeatureLayer)overlay.Layers["mesure"];
            Assert.Equal(new[] { "2,45", "2.001,45" }, points.InternalFeatures.Select(p => FormattableString.Invariant($"{((PointShape)p.GetShape()).X},{((PointShape)p.GetShape()).Y}")));
            var style = (PointStyle)points.ZoomLevelSet.ZoomLevel01.CustomStyles[0];
            // Red at size 8, the style set for this class, as it comes from capteur.fdi.
            Assert.Equal((GeoColor.FromArgb(255, 255, 0, 0), 8f), (style.SymbolSolidBrush.Color, style.SymbolSize));

            FeatureSource lines = ((FeatureLayer)overlay.Layers["trace"]).FeatureSource, zones = ((FeatureLayer)overlay.Layers["zone"]).FeatureSource;
            // The computed length and area columns are requested by name. Their values carry the
            // unit after a space.
            Feature line = lines.GetAllFeatures(new[] { "_long_" }).Single(), zone = zones.GetAllFeatures(new[] { "_area_" }).Single();
            Assert.Equal(2, ((LineShape)line.GetShape()).Vertices.Count);
            Assert.Equal(GeoColor.FromArgb(255, 0, 0, 255), ((LineStyle)((FeatureLayer)overlay.Layers["trace"]).ZoomLevelSet.ZoomLevel01.CustomStyles[0]).OuterPen.Color);
            var ring = ((PolygonShape)zone.GetShape()).OuterRing.Vertices;
            Assert.Equal((5, ring[0].X, ring[0].Y), (ring.Count, ring[4].X, ring[4].Y));
            Assert.EndsWith(" m", line.ColumnValues["_long_"]);
            Assert.InRange(double.Parse(line.ColumnValues["_long_"].Split(' ')[0]), 1100, 1125);
            Assert.EndsWith(" ha", zone.ColumnValues["_area_"]);
            Assert.InRange(double.Parse(zone.ColumnValues["_area_"].Split(' ')[0]), 86, 89);
        }

        [Theory]
        [InlineData("cmCreateProject_ItemClick", "")]
        [InlineData("cmOpenProject_ItemClick", "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE")]
        public void Without_a_valid_number_project_commands_show_the_alert_only(string command, string serial)
        {
            Win.Sta(() =>
            {
                Win.Settings();
                UserSettings.SerialNum = serial;
                frmMain f = Win.Main();
                // Each command shows only the alert dialog: with an empty number or a wrong one,
                // no project is created or opened.
                Assert.Equal(new[] { "dlgSerialAlert" }, Win.Dialogs(() => Win.Click(f, command)));
                Assert.Null(Win.Get<AgiDocument>(f, "m_Agi"));
                // The project folder is either absent or empty, so no file was written.
                Assert.False(Directory.Exists(UserSettings.ProjectPath) && Directory.EnumerateFileSystemEntries(UserSettings.ProjectPath).Any());
            });
        }
    }
}
