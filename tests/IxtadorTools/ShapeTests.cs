/*
 * Checks ShapeHelper against real shapefiles written with NetTopologySuite into fresh temporary
 * directories. The tests cover reading the layer type, cloning and deleting a set with or without
 * its index files, and the errors on bad input. They also check column-name formatting and the
 * wrapping of single lines and polygons in multi shapes. ThinkGeoHelper's colour and font-style
 * conversions are tested too.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Ixtador.Tools;
using Ixtador.Tools.Helper;
using NetTopologySuite.Features;
using NetTopologySuite.IO;
using NetTopologySuite.IO.Esri;
using ThinkGeo.MapSuite.Core;
using Xunit;

namespace ObsaNex.Tests.IxtadorTools
{
    public class ShapeHelperTests
    {
        /// <summary>
        /// The five files of a set once BuildIndexFile has run; Clone and Delete are checked
        /// against every one.
        /// </summary>
        private static readonly string[] Extensions = { ".shp", ".dbf", ".shx", ".idx", ".ids" };

        internal static string NewDirectory()
        {
            // A GUID name gives each test its own folder; the Logger tests reuse this helper.
            string dir = Path.Combine(Path.GetTempPath(), "obsanex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static string WriteShapefile(string dir, string wkt)
        {
            string path = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".shp");
            // One feature with a single attribute, so the set has a .dbf to copy.
            var feature = new NetTopologySuite.Features.Feature(new WKTReader().Read(wkt), new AttributesTable { { "nom", "a" } });
            Shapefile.WriteAllFeatures(new[] { feature }, path);
            return path;
        }

        [Theory]
        [InlineData("POINT (2 48)", IxtadorShapeType.Point)]
        [InlineData("MULTIPOINT ((2 48), (3 49))", IxtadorShapeType.Point)]
        [InlineData("LINESTRING (2 48, 3 49)", IxtadorShapeType.Line)]
        [InlineData("POLYGON ((2 48, 3 48, 3 49, 2 48))", IxtadorShapeType.Area)]
        public void getLayerType_reads_the_shapefile_type(string wkt, IxtadorShapeType expected)
        {
            Assert.Equal(expected, ShapeHelper.getLayerType(WriteShapefile(NewDirectory(), wkt)));
        }

        [Fact]
        public void Clone_copies_the_set_writable_and_Delete_removes_it()
        {
            string dir = NewDirectory();
            string src = WriteShapefile(dir, "LINESTRING (2 48, 3 49)");
            ShapeFileFeatureLayer.BuildIndexFile(src);
            // A read-only source checks that the clone is made writable.
            File.SetAttributes(src, FileAttributes.ReadOnly);
            string dst = Path.Combine(dir, "copie.shp"), noIndex = Path.Combine(dir, "sansindex.shp");

            ShapeHelper.Clone(src, dst, true);
            // Cloning onto the same target a second time must overwrite it without error.
            ShapeHelper.Clone(src, dst, true);
            // With false, the index files are not copied.
            ShapeHelper.Clone(src, noIndex, false);

            Assert.All(Extensions, e => Assert.True(File.Exists(Path.ChangeExtension(dst, e)), e));
            Assert.False(File.GetAttributes(dst).HasFlag(FileAttributes.ReadOnly));
            Assert.False(File.Exists(Path.ChangeExtension(noIndex, ".idx")));
            Assert.Equal(IxtadorShapeType.Line, ShapeHelper.getLayerType(dst));

            ShapeHelper.Delete(dst);
            Assert.All(Extensions, e => Assert.False(File.Exists(Path.ChangeExtension(dst, e)), e));
        }

        [Fact]
        public void Clone_and_Delete_refuse_empty_paths_and_a_set_without_dbf()
        {
            string dir = NewDirectory();
            string src = WriteShapefile(dir, "POINT (2 48)");
            // Empty and null paths are expected to throw NullReferenceException.
            Assert.Throws<NullReferenceException>(() => ShapeHelper.Delete(""));
            Assert.Throws<NullReferenceException>(() => ShapeHelper.Clone(null, src, false));
            Assert.Throws<NullReferenceException>(() => ShapeHelper.Clone(src, "", false));
            // Without its .dbf, the set must fail to clone.
            File.Delete(Path.ChangeExtension(src, ".dbf"));
            Assert.Throws<FileNotFoundException>(() => ShapeHelper.Clone(src, Path.Combine(dir, "copie.shp"), false));
        }

        /// <summary>
        /// Spaces and hyphens become underscores, trailing whitespace such as the tab is dropped,
        /// and the result is cut to ten characters, the dBASE field-name limit: "Code-Postal Ville"
        /// gives "Code_Posta".
        /// </summary>
        [Theory]
        [InlineData("Code-Postal Ville", "Code_Posta")]
        [InlineData("nom", "nom")]
        [InlineData("a b\t", "a_b")]
        public void FormatColumnName_replaces_spaces_and_hyphens_and_cuts_to_ten(string name, string expected)
        {
            Assert.Equal(expected, ShapeHelper.FormatColumnName(name));
        }

        [Fact]
        public void Multi_forms_wrap_single_shapes_keep_multi_ones_and_refuse_others()
        {
            var line = new LineShape();
            // The single line is wrapped, not copied: the same instance is the only member.
            Assert.Same(line, Assert.Single(ShapeHelper.LineAsMultiLineShape(line).Lines));
            var lines = new MultilineShape();
            Assert.Same(lines, ShapeHelper.LineAsMultiLineShape(lines));
            var polygon = new PolygonShape();
            Assert.Same(polygon, Assert.Single(ShapeHelper.PolygonAsMultiPolygonShape(polygon).Polygons));
            var polygons = new MultipolygonShape();
            Assert.Same(polygons, ShapeHelper.PolygonAsMultiPolygonShape(polygons));
            // Any other shape kind throws ApplicationException.
            Assert.Throws<ApplicationException>(() => ShapeHelper.LineAsMultiLineShape(new PointShape()));
            Assert.Throws<ApplicationException>(() => ShapeHelper.PolygonAsMultiPolygonShape(line));
        }
    }

    public class ThinkGeoHelperTests
    {
        [Fact]
        public void Colours_convert_both_ways_with_alpha()
        {
            var gdi = Color.FromArgb(10, 20, 30, 40);
            GeoColor geo = ThinkGeoHelper.GdiPlusColorToGeoColor(gdi);
            // Components are compared as alpha, red, green and blue.
            Assert.Equal(new byte[] { 10, 20, 30, 40 }, new[] { geo.AlphaComponent, geo.RedComponent, geo.GreenComponent, geo.BlueComponent });
            // ToArgb compares the packed value, because Color equality also weighs the colour's
            // name.
            Assert.Equal(gdi.ToArgb(), ThinkGeoHelper.GeoColorToGdiPlusColor(geo).ToArgb());
        }

        [Theory]
        [InlineData(FontStyle.Regular, DrawingFontStyles.Regular)]
        [InlineData(FontStyle.Bold, DrawingFontStyles.Bold)]
        [InlineData(FontStyle.Italic, DrawingFontStyles.Italic)]
        [InlineData(FontStyle.Strikeout, DrawingFontStyles.Strikeout)]
        [InlineData(FontStyle.Underline, DrawingFontStyles.Underline)]
        [InlineData(FontStyle.Bold | FontStyle.Italic, DrawingFontStyles.Bold | DrawingFontStyles.Italic)]
        public void FontStyleToDrawingStyle_maps_each_style(FontStyle style, DrawingFontStyles expected)
        {
            Assert.Equal(expected, ThinkGeoHelper.FontStyleToDrawingStyle(style));
        }
    }
}
