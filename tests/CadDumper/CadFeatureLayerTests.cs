/*
 * Checks how CadFeatureLayer turns DXF drawings into shapes and embedded styles. Each test passes
 * entity groups to Read, which wraps them with the shared layer table and block definitions into a
 * temporary DXF file. Read then opens the layer with embedded styling and pairs each feature's
 * shape with the style that its column value selects from the single ValueStyle on zoom level 1.
 * AssertBox compares bounding boxes rounded to six places.
 */
using System;
using System.IO;
using System.Linq;
using CadDumper;
using ThinkGeo.MapSuite.Core;
using Xunit;

namespace ObsaNex.Tests.CadDumper
{
    public class CadFeatureLayerTests
    {
        // Groups written "code|value|code|value..."; layer RED is red with 0.50 mm lines, layer OFF is off.
        private const string Tables = "0|SECTION|2|TABLES|0|TABLE|2|LAYER|0|LAYER|2|RED|62|1|6|CONTINUOUS|370|50|0|LAYER|2|OFF|62|-3|0|ENDTAB|0|ENDSEC";
        // Block B: a line (0,0)-(1,0). N, origin (1,0): B at (1,0) turned 90 degrees. S: a spline. H: a hatch seeded at (1,0).
        // A: an arc of radius 10 from 0 to 90 degrees. P: a polyline (0,0)-(10,0) bulging below. T: a text at (1,1), height 5.
        private const string Block = "0|SECTION|2|BLOCKS|0|BLOCK|2|B|10|0|20|0|0|LINE|8|0|62|0|10|0|20|0|11|1|21|0|0|ENDBLK"
            + "|0|BLOCK|2|N|10|1|20|0|0|INSERT|8|0|2|B|10|1|20|0|50|90|0|ENDBLK|0|BLOCK|2|S|10|0|20|0|0|SPLINE|8|0|71|2|10|0|20|0|10|1|20|0|10|1|20|1|0|ENDBLK"
            + "|0|BLOCK|2|H|10|0|20|0|0|HATCH|8|0|98|1|10|1|20|0|0|ENDBLK|0|BLOCK|2|A|10|0|20|0|0|ARC|8|0|10|0|20|0|40|10|50|0|51|90|0|ENDBLK"
            + "|0|BLOCK|2|P|10|0|20|0|0|LWPOLYLINE|8|0|90|2|10|0|20|0|42|1|10|10|20|0|0|ENDBLK|0|BLOCK|2|T|10|0|20|0|0|TEXT|8|RED|10|1|20|1|40|5|1|hd|0|ENDBLK|0|ENDSEC";

        /// <summary>
        /// Used when a test has no use for the layer's bounding box, which is discarded.
        /// </summary>
        private static (BaseShape Shape, Style Style)[] Read(string entities) => Read(entities, out _);

        /// <summary>
        /// When content is given, the entities and the shared sections are ignored and the file
        /// holds that content alone, with the given extension.
        /// </summary>
        private static (BaseShape Shape, Style Style)[] Read(string entities, out RectangleShape box, string extension = ".dxf", string content = null)
        {
            // A fresh GUID name keeps tests from sharing a file.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            // DXF holds one group code or value per line, so the pipe-separated text is split on
            // '|' and joined with newlines. The trailing newline ends the final EOF value line.
            File.WriteAllText(path, content ?? string.Join("\n", (Tables + "|" + Block + "|0|SECTION|2|ENTITIES|" + entities + "|0|ENDSEC|0|EOF").Split('|')) + "\n");
            try
            {
                // The style assertions read the colours and widths built under this styling type.
                var layer = new CadFeatureLayer(path) { StylingType = CadStylingType.EmbeddedStyling };
                layer.Open();
                box = layer.GetBoundingBox();
                // Single fails the test unless exactly one custom style was built, and the cast
                // fails unless it is a ValueStyle. Its ValueItems map each feature's column value
                // to that feature's style.
                var styles = (ValueStyle)layer.ZoomLevelSet.ZoomLevel01.CustomStyles.Single();
                // Only the ValueStyle's column is fetched, and each feature must match exactly one
                // value item, or Single throws.
                return layer.FeatureSource.GetAllFeatures(new[] { styles.ColumnName })
                    .Select(f => (f.GetShape(), styles.ValueItems.Single(i => i.Value == f.ColumnValues[styles.ColumnName]).Style)).ToArray();
            }
            finally
            {
                // Runs even when Open throws, as in the DWG case, so no temporary file is left
                // behind.
                File.Delete(path);
            }
        }

        private static void AssertBox(BaseShape shape, double minX, double minY, double maxX, double maxY)
        {
            RectangleShape box = shape.GetBoundingBox();
            // The expected values are minX, minY, maxX, maxY, read as upper-left X, lower-right Y,
            // lower-right X and upper-left Y. Rounding to six places absorbs trigonometric noise;
            // for example, cos 90 degrees is not exactly zero.
            Assert.Equal(new[] { minX, minY, maxX, maxY }, new[] { box.UpperLeftPoint.X, box.LowerRightPoint.Y, box.LowerRightPoint.X, box.UpperLeftPoint.Y }.Select(v => Math.Round(v, 6)));
        }

        /// <summary>
        /// The vertex counts imply 5-degree arc steps: the 90-degree arc gives 18 segments and 19
        /// points, and the mirrored half circle of P gives 36 steps plus its end point, 37. For the
        /// first INSERT, B's line scaled by 2 is (0,0)-(2,0); turned 90 degrees it becomes
        /// (0,0)-(0,2), and moved it becomes (100,100)-(100,102).
        /// </summary>
        [Theory]
        [InlineData("0|LINE|8|0|10|0|20|0|11|10|21|5", 2, 0, 0, 10, 5)]
        // Closed, its first segment a half circle below (0,0)-(10,0): 36 arc steps, 3 corners and the closing vertex.
        [InlineData("0|LWPOLYLINE|8|0|90|4|70|1|10|0|20|0|42|1|10|10|20|0|10|10|20|10|10|0|20|10", 40, 0, -5, 10, 10)]
        [InlineData("0|ARC|8|0|10|0|20|0|40|10|50|0|51|90", 19, 0, 0, 10, 10)]
        // Block line (0,0)-(1,0) inserted at (100,100), scale 2, turned 90 degrees.
        [InlineData("0|INSERT|8|0|2|B|10|100|20|100|41|2|42|2|50|90", 2, 100, 100, 100, 102)]
        [InlineData("0|POLYLINE|8|0|66|1|70|8|0|VERTEX|8|0|10|1|20|2|30|3|0|VERTEX|8|0|10|4|20|6|30|3|0|SEQEND", 2, 1, 2, 4, 6)]
        // N at (100,100), scale 2, turned 90 degrees: B's line lands at (98,100)-(100,100).
        [InlineData("0|INSERT|8|0|2|N|10|100|20|100|41|2|42|2|50|90", 2, 98, 100, 100, 100)]
        [InlineData("0|INSERT|8|0|2|S|10|100|20|100|41|2|42|2", 3, 100, 100, 102, 102)]
        // A and P mirrored (x scale -1): the arc and the half circle stay on their side of the x axis.
        [InlineData("0|INSERT|8|0|2|A|10|0|20|0|41|-1", 19, -10, 0, 0, 10)]
        [InlineData("0|INSERT|8|0|2|P|10|0|20|0|41|-1", 37, -10, -5, 0, 0)]
        public void Lines_arcs_and_blocks_come_out_as_lines(string entity, int vertices, double minX, double minY, double maxX, double maxY)
        {
            // IsType fails unless the only feature is exactly a LineShape, so arcs, splines,
            // polylines and inserted blocks must each come out as one line.
            var line = Assert.IsType<LineShape>(Read(entity).Single().Shape);
            Assert.Equal(vertices, line.Vertices.Count);
            AssertBox(line, minX, minY, maxX, maxY);
        }

        [Fact]
        public void Circle_gives_an_outlined_ellipse_and_the_layer_box_spans_all()
        {
            // A circle of radius 2 around (5,5) with colour index 5, plus a line from (-1,0) to
            // (0,0) that widens the layer box to x = -1 and y = 0.
            var features = Read("0|CIRCLE|8|0|62|5|10|5|20|5|40|2|0|LINE|8|0|10|-1|20|0|11|0|21|0", out RectangleShape box);
            var circle = features.Single(f => f.Shape is EllipseShape);
            AssertBox(circle.Shape, 3, 3, 7, 7);
            // Colour index 5 is expected as pure blue on the outline, with no fill brush.
            Assert.Equal(new GeoColor(0, 0, 255), ((AreaStyle)circle.Style).OutlinePen.Color);
            Assert.Null(((AreaStyle)circle.Style).FillSolidBrush);
            AssertBox(box, -1, 0, 7, 7);
        }

        [Fact]
        public void Entities_on_an_off_layer_or_invisible_give_nothing()
        {
            // The first line lies on layer OFF, whose colour is negative, and the second has
            // visibility group 60 set to 1. Only the third may yield a feature.
            Assert.Single(Read("0|LINE|8|OFF|10|0|20|0|11|1|21|1|0|LINE|8|0|60|1|10|0|20|0|11|1|21|1|0|LINE|8|0|10|0|20|0|11|2|21|2"));
        }

        /// <summary>
        /// Group 370 is in hundredths of a millimetre and is expected at 0.04 per unit: 50 gives 2
        /// and 13 gives 0.52. The special weights -3 and -2 expect 1 and 0.1. Colour 7 comes out
        /// black, and colour 256 defers to layer 0, which has no table entry here, and also comes
        /// out black.
        /// </summary>
        [Theory]
        [InlineData("8|RED", 255, 0, 0, 2f)]
        [InlineData("8|RED|62|7|370|13", 0, 0, 0, 0.52f)]
        [InlineData("8|0|62|30|370|-3", 255, 127, 0, 1f)]
        [InlineData("8|0|62|256|370|-2", 0, 0, 0, 0.1f)]
        public void Colour_and_lineweight_follow_the_layer_and_white_turns_black(string codes, int red, int green, int blue, float width)
        {
            var pen = ((LineStyle)Read("0|LINE|" + codes + "|10|0|20|0|11|1|21|1").Single().Style).OuterPen;
            Assert.Equal(new GeoColor(red, green, blue), pen.Color);
            // Compared to three decimal places because the widths are floats scaled from
            // hundredths.
            Assert.Equal(width, pen.Width, 3);
        }

        [Fact]
        public void Text_becomes_filled_polygons_of_its_height_with_holes()
        {
            var text = Read("0|TEXT|8|RED|10|50|20|20|40|10|1|hd").Single();
            var polygons = Assert.IsType<MultipolygonShape>(text.Shape).Polygons;
            // Two glyph polygons are expected: "h" without a hole and "d" with one, so the sorted
            // hole counts are 0 and 1.
            Assert.Equal(new[] { 0, 1 }, polygons.Select(p => p.InnerRings.Count).OrderBy(n => n));
            RectangleShape box = text.Shape.GetBoundingBox();
            // With insertion point (50,20) and height 10, the glyphs may start up to 2 units
            // right, dip 0.3 below the baseline and rise about 10 above it.
            Assert.InRange(box.UpperLeftPoint.X, 50, 52);
            Assert.InRange(box.LowerRightPoint.Y, 19.7, 20);
            Assert.InRange(box.UpperLeftPoint.Y, 30, 30.5);
            Assert.Equal(new GeoColor(255, 0, 0), ((AreaStyle)text.Style).FillSolidBrush.Color);
        }

        /// <summary>
        /// The ATTRIB carries its own position (50,20), so the block's insertion and turn are not
        /// applied again. T's text at (1,1) with height 5, scaled by 2 and moved, lands at
        /// (102,102) with height 10.
        /// </summary>
        [Theory]
        // An attribute of a block turned 90 degrees, already where the drawing shows it; T at (100,100) scaled 2.
        [InlineData("0|INSERT|8|0|66|1|2|B|10|100|20|100|50|90|0|ATTRIB|8|RED|10|50|20|20|40|10|1|hd|2|TAG|0|SEQEND", 50, 20)]
        [InlineData("0|INSERT|8|0|2|T|10|100|20|100|41|2|42|2", 102, 102)]
        public void Texts_of_blocks_land_where_the_block_puts_them(string entities, double x, double y)
        {
            // The predicate skips the line that block B also contributes in the first case.
            RectangleShape box = Read(entities).Single(f => f.Shape is MultipolygonShape).Shape.GetBoundingBox();
            Assert.InRange(box.UpperLeftPoint.X, x, x + 2);
            Assert.InRange(box.LowerRightPoint.Y, y - 0.3, y);
            Assert.InRange(box.UpperLeftPoint.Y, y + 10, y + 10.5);
        }

        [Fact]
        public void A_hatch_seed_turns_with_its_block()
        {
            // H's seed (1,0) turned 90 degrees becomes (0,1) and, moved by (100,100), becomes
            // (100,101): a zero-size box.
            AssertBox(Read("0|INSERT|8|0|2|H|10|100|20|100|50|90").Single().Shape, 100, 101, 100, 101);
        }

        [Fact]
        public void A_dwg_drawing_is_refused()
        {
            // The entities argument is ignored because content is given; a .dwg file whose content
            // is not DXF text must raise NotSupportedException.
            var e = Assert.Throws<NotSupportedException>(() => Read(null, out _, ".dwg", "AC1027\0\0binary"));
            Assert.Contains("DWG", e.Message);
        }
    }
}
