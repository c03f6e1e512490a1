using System;
using System.Collections.ObjectModel;
using ThinkGeo.MapSuite.Core;

namespace CadDumper
{
    /// <summary>
    /// Turns arcs into line segments of at most 5 degrees.
    /// </summary>
    static class ArcToLineSegmentsHelper
    {
        private const double MaxStep = Math.PI / 36;

        /// <summary>
        /// The arc of a polyline segment (bulge: tangent of a quarter of its angle, positive counterclockwise),
        /// from its start vertex up to its end vertex excluded, which the next segment gives.
        /// </summary>
        public static Collection<Vertex> ArcToLineSegments(Vertex start, Vertex end, double bulge)
        {
            double f = (1 - bulge * bulge) / (4 * bulge);
            Vertex center = new Vertex((start.X + end.X) / 2 - (end.Y - start.Y) * f, (start.Y + end.Y) / 2 + (end.X - start.X) * f);
            Collection<Vertex> vertices = Segments(center, start, 4 * Math.Atan(bulge));
            vertices.RemoveAt(vertices.Count - 1);
            return vertices;
        }

        /// <summary>
        /// The arc turning counterclockwise from startAngle to endAngle (radians), from its start vertex to its
        /// end vertex included.
        /// </summary>
        public static Collection<Vertex> ArcToLineSegments(Vertex start, Vertex end, double startAngle, double endAngle, Vertex center)
        {
            double sweep = (endAngle - startAngle) % (2 * Math.PI);
            Collection<Vertex> vertices = Segments(center, start, sweep <= 0 ? sweep + 2 * Math.PI : sweep);
            vertices[vertices.Count - 1] = end;
            return vertices;
        }

        public static double RadiusToDegree(double radians)
        {
            return radians * 180 / Math.PI;
        }

        private static Collection<Vertex> Segments(Vertex center, Vertex start, double sweep)
        {
            double radius = Math.Sqrt((start.X - center.X) * (start.X - center.X) + (start.Y - center.Y) * (start.Y - center.Y));
            double startAngle = Math.Atan2(start.Y - center.Y, start.X - center.X);
            int count = Math.Max(1, (int)Math.Ceiling(Math.Abs(sweep) / MaxStep));
            Collection<Vertex> vertices = new Collection<Vertex> { start };
            for (int i = 1; i <= count; i++)
            {
                double angle = startAngle + sweep * i / count;
                vertices.Add(new Vertex(center.X + radius * Math.Cos(angle), center.Y + radius * Math.Sin(angle)));
            }
            return vertices;
        }
    }
}
