// Stand-in for the ThinkGeo drawing of layers (DesktopEdition): a plain renderer. Features are read through
// their source (its projection and CustomColumnFetch) and drawn as points, lines, polygon and ellipse outlines
// in their style's colour (black without a style), text styles as column text at the shape's centre, and
// raster images in their box.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ThinkGeo.MapSuite.Core;

namespace ThinkGeo.MapSuite.DesktopEdition
{
    internal static class MapRenderer
    {
        internal static void Draw(WinformsMap map, Graphics g, Layer layer)
        {
            layer.Open();
            RasterLayer raster = layer as RasterLayer;
            RectangleShape box = raster?.GetBoundingBox();
            if (raster?.Image != null && box != null)
            {
                g.DrawImage(raster.Image, ToScreen(map, box));
            }
            FeatureLayer fl = layer as FeatureLayer;
            if (fl == null)
                return;
            List<Style> styles = Styles(fl.ZoomLevelSet, map.CurrentScale);
            var columns = styles.OfType<TextStyle>().Select(s => s.TextColumnName).Concat(styles.OfType<ValueStyle>().Select(s => s.ColumnName)).Distinct();
            // Every feature of the source is read and drawn on each paint, whatever the current
            // extent, where the library fetches only the features inside that extent.
            foreach (Feature f in fl.FeatureSource.GetAllFeatures(columns.ToList()))
            {
                if (styles.Count == 0)
                    DrawFeature(map, g, f, null);
                foreach (Style style in styles)
                    DrawFeature(map, g, f, style);
            }
        }

        // The styles of the zoom level nearest the scale and of the levels applied until it.
        private static List<Style> Styles(ZoomLevelSet set, double scale)
        {
            var levels = set.GetZoomLevels();
            int current = levels.Select((l, i) => new { i, d = Math.Abs(Math.Log(l.Scale / scale)) }).OrderBy(x => x.d).First().i;
            return levels.Where((l, i) => i == current || (i < current && (int)l.ApplyUntilZoomLevel > current)).SelectMany(l => l.CustomStyles).ToList();
        }

        private static RectangleF ToScreen(WinformsMap map, RectangleShape box)
        {
            PointF a = map.ToScreen(box.UpperLeftPoint.X, box.UpperLeftPoint.Y), b = map.ToScreen(box.LowerRightPoint.X, box.LowerRightPoint.Y);
            return new RectangleF(a.X, a.Y, b.X - a.X, b.Y - a.Y);
        }

        private static Color ToColor(GeoColor c) => Color.FromArgb(c.AlphaComponent, c.RedComponent, c.GreenComponent, c.BlueComponent);

        private static Pen ToPen(GeoPen pen, GeoSolidBrush brush) =>
            new Pen(pen != null ? ToColor(pen.Color) : brush != null ? ToColor(brush.Color) : Color.Black, pen?.Width ?? 1);

        private static void DrawFeature(WinformsMap map, Graphics g, Feature f, Style style)
        {
            BaseShape shape = f.GetShape();
            string value;
            if (style is ValueStyle vs)
            {
                ValueItem item = vs.ValueItems.FirstOrDefault(i => f.ColumnValues.TryGetValue(vs.ColumnName, out value) && value == i.Value);
                if (item != null)
                    DrawFeature(map, g, f, item.Style);
            }
            else if (style is TextStyle ts)
            {
                RectangleShape box = shape.GetBoundingBox();
                if (box == null || !f.ColumnValues.TryGetValue(ts.TextColumnName, out value))
                    return;
                PointF p = map.ToScreen((box.UpperLeftPoint.X + box.LowerRightPoint.X) / 2, (box.UpperLeftPoint.Y + box.LowerRightPoint.Y) / 2);
                GeoFont gf = ts.Font ?? new GeoFont("Arial", 8, DrawingFontStyles.Regular);
                using (Font font = new Font(gf.FontName, gf.Size, (FontStyle)gf.Style))
                using (Brush brush = new SolidBrush(ts.TextSolidBrush != null ? ToColor(ts.TextSolidBrush.Color) : Color.Black))
                    g.DrawString(value, font, brush, p, new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
            }
            else
            {
                PointStyle ps = style as PointStyle;
                LineStyle ls = style as LineStyle;
                AreaStyle ars = style as AreaStyle;
                if (style == null || ps != null)
                {
                    Image image = ps?.Image == null ? null : LoadImage(ps.Image.PathFilename);
                    float size = ps?.SymbolSize > 0 ? ps.SymbolSize : 6;
                    using (Pen pen = ToPen(ps?.SymbolPen, ps?.SymbolSolidBrush))
                    using (Brush brush = new SolidBrush(ps?.SymbolSolidBrush != null ? ToColor(ps.SymbolSolidBrush.Color) : Color.Black))
                        foreach (PointShape point in Points(shape))
                        {
                            PointF p = map.ToScreen(point.X, point.Y);
                            if (image != null)
                                g.DrawImage(image, p.X - image.Width / 2f, p.Y - image.Height / 2f, image.Width, image.Height);
                            else
                            {
                                g.FillEllipse(brush, p.X - size / 2, p.Y - size / 2, size, size);
                                g.DrawEllipse(pen, p.X - size / 2, p.Y - size / 2, size, size);
                            }
                        }
                }
                // Only a LineStyle's OuterPen is drawn here, where the library also draws its
                // InnerPen and CenterPen over it.
                if (style == null || ls != null)
                    using (Pen pen = ToPen(ls?.OuterPen, null))
                        foreach (var line in Lines(shape).Where(l => l.Count > 1))
                            g.DrawLines(pen, line.Select(v => map.ToScreen(v.X, v.Y)).ToArray());
                // An AreaStyle's FillSolidBrush only colours the outline here, and only when there
                // is no OutlinePen, where the library fills the polygon with that brush.
                if (style == null || ars != null)
                    using (Pen pen = ToPen(ars?.OutlinePen, ars?.FillSolidBrush))
                    {
                        foreach (var ring in Rings(shape).Where(r => r.Count > 2))
                            g.DrawPolygon(pen, ring.Select(v => map.ToScreen(v.X, v.Y)).ToArray());
                        if (shape is EllipseShape ellipse)
                            g.DrawEllipse(pen, ToScreen(map, ellipse.GetBoundingBox()));
                    }
            }
        }

        private static readonly Dictionary<string, Image> s_Images = new Dictionary<string, Image>();

        // Image paths may be written with backslashes.
        private static Image LoadImage(string path)
        {
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            if (!s_Images.TryGetValue(path, out Image image))
                s_Images[path] = image = File.Exists(path) ? Image.FromFile(path) : null;
            return image;
        }

        private static IEnumerable<PointShape> Points(BaseShape s) =>
            s is PointShape p ? new[] { p } : s is MultipointShape mp ? mp.Points : Enumerable.Empty<PointShape>();

        private static IEnumerable<IList<Vertex>> Lines(BaseShape s) =>
            s is LineShape l ? new[] { l.Vertices } : s is MultilineShape ml ? ml.Lines.Select(x => (IList<Vertex>)x.Vertices) : Enumerable.Empty<IList<Vertex>>();

        private static IEnumerable<IList<Vertex>> Rings(BaseShape s)
        {
            var polygons = s is PolygonShape p ? new[] { p } : s is MultipolygonShape mp ? mp.Polygons : Enumerable.Empty<PolygonShape>();
            return polygons.SelectMany(x => new[] { x.OuterRing }.Concat(x.InnerRings)).Select(x => (IList<Vertex>)x.Vertices);
        }
    }
}
