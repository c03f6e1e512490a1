/*
 * Loads a grid of geocentric translations from a text file into static fields, then moves points
 * between RGF93 and NTF geographic degrees. Each point goes to cartesian coordinates on one
 * ellipsoid, receives the translation interpolated at its NTF position, and comes back as degrees
 * on the other ellipsoid. The projection classes wrap a proj4 conversion with Shift on one side,
 * and Project turns vertices back into the coordinate arrays proj4 expects. Load must run before
 * any Shift, and every projection shares the one loaded grid.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using ThinkGeo.MapSuite.Core;

namespace MapSuite.Projection.Custom
{
    /// <summary>
    /// The IGN grid of the geocentric translations NTF -> RGF93 (gr3df97a.txt), interpolated
    /// bilinearly at the NTF point as IGN's NTF/RGF93 method does.
    /// </summary>
    public static class LambertGrid
    {
        private const double GRS80_A = 6378137, GRS80_E2 = 0.00669438002290;
        private const double CLARKE_A = 6378249.2, CLARKE_E2 = 0.006803487646;
        private static readonly double[] m_MeanTranslation = { -168, -60, 320 };

        /// <summary>
        /// Grid origin and steps in degrees, taken from the header.
        /// </summary>
        private static double m_West, m_South, m_StepLon, m_StepLat;
        /// <summary>
        /// Indexed [longitude index, latitude index]; each cell holds TX, TY, TZ. Null until Load
        /// succeeds.
        /// </summary>
        private static double[,][] m_Nodes;

        /// <summary>
        /// Header GR3D1: west, east, south, north, longitude step, latitude step; then one node a
        /// line: number, longitude, latitude, TX, TY, TZ, precision, sheet.
        /// </summary>
        public static void Load(string path)
        {
            // Blank lines are dropped so they are not parsed as nodes.
            string[] lines = File.ReadAllLines(path).Where(l => l.Trim().Length > 0).ToArray();
            // The header values follow the GR3D1 prefix; First throws when the file has no such
            // line.
            double[] h = numbers(lines.First(l => l.StartsWith("GR3D1")).Substring(5));
            // Node counts per axis: for example, west -5.5, east 10 and step 0.1 give 155 steps
            // and 156 columns. Rounding absorbs the floating-point error of the division.
            var nodes = new double[(int)Math.Round((h[1] - h[0]) / h[4]) + 1, (int)Math.Round((h[3] - h[2]) / h[5]) + 1][];
            foreach (string line in lines.Where(l => !l.StartsWith("GR3D")))
            {
                double[] n = numbers(line);
                // Nodes are placed by their own coordinates, so file order does not matter; a
                // repeated position overwrites the earlier node, and a position outside the header
                // bounds throws.
                nodes[(int)Math.Round((n[1] - h[0]) / h[4]), (int)Math.Round((n[2] - h[2]) / h[5])] = new[] { n[3], n[4], n[5] };
            }
            // Every cell must be filled, or the grid is rejected.
            if (nodes.Cast<double[]>().Any(n => n == null))
                throw new InvalidDataException("Grille incomplète : " + path);
            // The static fields change only after validation, so a failed Load leaves any earlier
            // grid in place.
            m_West = h[0];
            m_South = h[2];
            m_StepLon = h[4];
            m_StepLat = h[5];
            m_Nodes = nodes;
        }

        private static double[] numbers(string line) =>
            line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).Select(s => double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture)).ToArray();

        private static double[] translation(double lon, double lat)
        {
            // Fractional grid indices of the point.
            double x = (lon - m_West) / m_StepLon, y = (lat - m_South) / m_StepLat;
            if (m_Nodes == null || x < 0 || y < 0 || x > m_Nodes.GetLength(0) - 1 || y > m_Nodes.GetLength(1) - 1)
                throw new InvalidOperationException("Point hors de la grille NTF/RGF93 chargée");
            // Clamping keeps a point on the east or north edge inside the last cell: with 156
            // columns, x = 155 gives i = 154 and fx = 1.
            int i = Math.Min((int)x, m_Nodes.GetLength(0) - 2), j = Math.Min((int)y, m_Nodes.GetLength(1) - 2);
            double fx = x - i, fy = y - j;
            // Bilinear weights always sum to 1, so a point exactly on a node returns that node's
            // translation.
            return Enumerable.Range(0, 3).Select(k => (1 - fx) * (1 - fy) * m_Nodes[i, j][k] + fx * (1 - fy) * m_Nodes[i + 1, j][k]
                + (1 - fx) * fy * m_Nodes[i, j + 1][k] + fx * fy * m_Nodes[i + 1, j + 1][k]).ToArray();
        }

        /// <summary>
        /// RGF93 degrees to NTF degrees (toNtf) or back: geocentric on one ellipsoid, translated,
        /// geographic on the other. From RGF93 the node is found with the mean translation first.
        /// </summary>
        internal static Vertex[] Shift(Vertex[] points, bool toNtf) => points.Select(p =>
        {
            double[] c = toNtf ? cartesian(p, GRS80_A, GRS80_E2) : cartesian(p, CLARKE_A, CLARKE_E2);
            // From NTF the point is already in grid coordinates, so its translation is added
            // directly.
            if (!toNtf)
                return geographic(c, translation(p.X, p.Y), 1, GRS80_A, GRS80_E2);
            // Toward NTF the grid position is not yet known: the mean translation gives an
            // approximate NTF point, the grid is read there, and that translation is subtracted.
            Vertex approx = geographic(c, m_MeanTranslation, -1, CLARKE_A, CLARKE_E2);
            return geographic(c, translation(approx.X, approx.Y), -1, CLARKE_A, CLARKE_E2);
        }).ToArray();

        /// <summary>
        /// y must be at least as long as x.
        /// </summary>
        internal static Vertex[] Shift(double[] x, double[] y, bool toNtf) => Shift(x.Select((v, i) => new Vertex(v, y[i])).ToArray(), toNtf);

        internal static Vertex[] Project(Func<double[], double[], Vertex[]> convert, Vertex[] points) =>
            convert(points.Select(p => p.X).ToArray(), points.Select(p => p.Y).ToArray());

        /// <summary>
        /// The array is indexed by the enum ordinal, so its order must follow LambertEnum; None
        /// maps to 0.
        /// </summary>
        internal static string Proj4(LambertEnum lambert) =>
            ManagedProj4Projection.GetEpsgParametersString(new[] { 0, 27561, 27571, 27562, 27572, 27563, 27573, 27564, 27574 }[(int)lambert]);

        internal static readonly string Ntf = ManagedProj4Projection.GetEpsgParametersString(4275);

        private static double[] cartesian(Vertex p, double a, double e2)
        {
            double lon = p.X * Math.PI / 180, lat = p.Y * Math.PI / 180;
            double n = a / Math.Sqrt(1 - e2 * Math.Sin(lat) * Math.Sin(lat));
            // Ellipsoidal height is taken as zero.
            return new[] { n * Math.Cos(lat) * Math.Cos(lon), n * Math.Cos(lat) * Math.Sin(lon), n * (1 - e2) * Math.Sin(lat) };
        }

        private static Vertex geographic(double[] c, double[] t, int sign, double a, double e2)
        {
            double x = c[0] + sign * t[0], y = c[1] + sign * t[1], z = c[2] + sign * t[2];
            // Latitude is refined by a fixed six iterations from a first estimate; height is not
            // computed.
            double p = Math.Sqrt(x * x + y * y), lat = Math.Atan2(z, p * (1 - e2));
            for (int i = 0; i < 6; i++)
                lat = Math.Atan2(z + e2 * a / Math.Sqrt(1 - e2 * Math.Sin(lat) * Math.Sin(lat)) * Math.Sin(lat), p);
            return new Vertex(Math.Atan2(y, x) * 180 / Math.PI, lat * 180 / Math.PI);
        }
    }
}
