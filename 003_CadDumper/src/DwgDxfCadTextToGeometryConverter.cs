/*
 * Turns a text string into map polygons. It draws the string and a capital "H" into GraphicsPath
 * objects at a fixed em size, scales the path so the H measures the requested height, flips y,
 * rotates the path about the anchor and moves it there. It then cuts the flattened path into rings
 * at each figure start and nests those rings into polygons with holes, largest ring first. The
 * font family comes from the font file name, with sans serif as the fallback.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using ThinkGeo.MapSuite.Core;

namespace CadDumper
{
    /// <summary>
    /// Builds the outline of a text as polygons, through GraphicsPath.AddString flattened into rings.
    /// </summary>
    class DwgDxfCadTextToGeometryConverter
    {
        /// <summary>
        /// Flatten's tolerance is in path units, so a larger em size gives more vertices per curve;
        /// the output size does not depend on it, since scale divides by the H height measured at
        /// the same em size.
        /// </summary>
        private const float EmSize = 100;
        private readonly System.Windows.Point m_Position;
        private readonly string m_Text;
        private readonly CadFontStyle m_FontStyle;
        private readonly double m_Height;
        private readonly double m_Rotation;

        /// <param name="position">The left end of the base line.</param>
        /// <param name="height">The height of a capital letter.</param>
        /// <param name="rotation">Radians, counterclockwise.</param>
        public DwgDxfCadTextToGeometryConverter(System.Windows.Point position, string text, CadFontStyle fontStyle, double height, double rotation)
        {
            m_Position = position;
            m_Text = text;
            m_FontStyle = fontStyle;
            m_Height = height;
            m_Rotation = rotation;
        }

        public MultipolygonShape BuildMultiPolygonShape()
        {
            List<List<Vertex>> rings = new List<List<Vertex>>();
            using (FontFamily family = GetFontFamily())
            using (GraphicsPath path = new GraphicsPath())
            using (GraphicsPath capital = new GraphicsPath())
            {
                // Regular is zero, so OR-ing leaves only the flags that are set; bold and italic
                // together give Bold | Italic.
                int style = (int)((m_FontStyle.IsBold ? FontStyle.Bold : FontStyle.Regular) | (m_FontStyle.IsItalic ? FontStyle.Italic : FontStyle.Regular));
                path.AddString(m_Text, family, style, EmSize, PointF.Empty, StringFormat.GenericTypographic);
                // The H is drawn with the same family and style only to measure the capital height
                // that m_Height refers to.
                capital.AddString("H", family, style, EmSize, PointF.Empty, StringFormat.GenericTypographic);
                RectangleF h = capital.GetBounds();
                // For example, an H 72 units tall at em size 100 and a height of 3.6 give a scale
                // of 0.05.
                double scale = m_Height / h.Height, cos = Math.Cos(m_Rotation), sin = Math.Sin(m_Rotation);
                path.Flatten();
                // Empty or all-blank text draws no figures and yields an empty multipolygon.
                if (path.PointCount == 0)
                    return new MultipolygonShape();
                PointF[] points = path.PathPoints;
                byte[] types = path.PathTypes;
                for (int i = 0; i < points.Length; i++)
                {
                    // The mask strips the close-subpath and marker bits, so a Start point opens a
                    // new ring and every point after it goes into the latest ring.
                    if ((types[i] & (byte)PathPointType.PathTypeMask) == (byte)PathPointType.Start)
                        rings.Add(new List<Vertex>());
                    // GDI+ y grows downward, so y is measured up from the H's bottom edge; this
                    // puts the base line at the anchor before the rotation by m_Rotation about it.
                    double x = points[i].X * scale, y = (h.Bottom - points[i].Y) * scale;
                    rings[rings.Count - 1].Add(new Vertex(m_Position.X + x * cos - y * sin, m_Position.Y + x * sin + y * cos));
                }
            }

            // Larger rings first: a ring inside the outer ring of a polygon and outside its holes is a hole of it.
            MultipolygonShape multipolygon = new MultipolygonShape();
            // Rings with fewer than 3 points are dropped; sorting by absolute area puts every
            // outer ring before the counters it encloses.
            foreach (List<Vertex> ring in rings.Where(r => r.Count > 2).OrderByDescending(r => Math.Abs(Area(r))))
            {
                // Closes the ring by repeating its first vertex, as the ring shapes expect.
                ring.Add(ring[0]);
                // Only the ring's first vertex is tested: for an "o", the smaller inner ring
                // starts inside the outer ring and outside its holes, so it becomes a hole of it;
                // a ring inside a hole starts a new polygon.
                PolygonShape owner = multipolygon.Polygons.LastOrDefault(p => Inside(ring[0], p.OuterRing.Vertices) && !p.InnerRings.Any(r => Inside(ring[0], r.Vertices)));
                if (owner != null)
                    owner.InnerRings.Add(new RingShape(ring));
                else
                    multipolygon.Polygons.Add(new PolygonShape { OuterRing = new RingShape(ring) });
            }
            return multipolygon;
        }

        // The style's font file names the family (arial.ttf: Arial); a missing one falls back to sans serif.
        private FontFamily GetFontFamily()
        {
            try
            {
                // A null name or an uninstalled family throws an ArgumentException
                // (ArgumentNullException derives from it), which leads to the fallback.
                return new FontFamily(Path.GetFileNameWithoutExtension(m_FontStyle.FontFileName));
            }
            catch (ArgumentException)
            {
                return new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif);
            }
        }

        private static double Area(List<Vertex> ring)
        {
            double area = 0;
            // Shoelace sum with j trailing i, so the closing edge from the last vertex to the
            // first is included; the sign follows the winding, and only its magnitude is used.
            for (int i = 0, j = ring.Count - 1; i < ring.Count; j = i++)
                area += (ring[j].X - ring[i].X) * (ring[j].Y + ring[i].Y);
            return area / 2;
        }

        private static bool Inside(Vertex point, IList<Vertex> ring)
        {
            bool inside = false;
            // Even-odd ray test: it flips for each edge crossing a horizontal ray to the right of
            // the point; the first test guarantees the two Ys differ, so the division cannot be by
            // zero.
            for (int i = 0, j = ring.Count - 1; i < ring.Count; j = i++)
                if ((ring[i].Y > point.Y) != (ring[j].Y > point.Y) && point.X < ring[j].X + (ring[i].X - ring[j].X) * (point.Y - ring[j].Y) / (ring[i].Y - ring[j].Y))
                    inside = !inside;
            return inside;
        }
    }
}
