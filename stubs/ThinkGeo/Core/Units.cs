// Stand-in for ThinkGeo Map Suite: units and the earth measures behind GetLength and GetArea.
using System;
using System.Collections.Generic;

namespace ThinkGeo.MapSuite.Core
{
    public enum GeographyUnit { Unknown, DecimalDegree, Feet, Meter }

    public enum DistanceUnit { Meter, Feet, Kilometer }

    public enum AreaUnit { SquareMeters, Hectares, SquareKilometers }

    internal static class EarthMeasure
    {
        // Mean earth radius (IUGG), in metres: decimal degrees are measured on this sphere.
        private const double Radius = 6371008.8;

        internal static double Meters(DistanceUnit unit) => unit == DistanceUnit.Kilometer ? 1000 : unit == DistanceUnit.Feet ? 0.3048 : 1;

        internal static double SquareMeters(AreaUnit unit) => unit == AreaUnit.Hectares ? 1e4 : unit == AreaUnit.SquareKilometers ? 1e6 : 1;

        private static double PlanarMeters(GeographyUnit unit) => unit == GeographyUnit.Feet ? 0.3048 : 1;

        private static double Rad(double degrees) => degrees * Math.PI / 180;

        // Decimal degrees: haversine great-circle distance on the sphere,
        // d = 2R asin(sqrt(sin²(Δφ/2) + cos φ1 cos φ2 sin²(Δλ/2))). Other units: planar.
        internal static double Distance(Vertex a, Vertex b, GeographyUnit unit)
        {
            if (unit != GeographyUnit.DecimalDegree)
                return Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y)) * PlanarMeters(unit);
            double h = Math.Pow(Math.Sin(Rad(b.Y - a.Y) / 2), 2) + Math.Cos(Rad(a.Y)) * Math.Cos(Rad(b.Y)) * Math.Pow(Math.Sin(Rad(b.X - a.X) / 2), 2);
            return 2 * Radius * Math.Asin(Math.Min(1, Math.Sqrt(h)));
        }

        // Decimal degrees: area of the spherical polygon, A = R²/2 |Σ (λ2 - λ1)(2 + sin φ1 + sin φ2)|
        // over its edges (Chamberlain and Duquette, JPL 2007). Other units: the shoelace formula.
        internal static double RingArea(IList<Vertex> ring, GeographyUnit unit)
        {
            double sum = 0;
            for (int i = 0; i < ring.Count; i++)
            {
                Vertex a = ring[i], b = ring[(i + 1) % ring.Count];
                sum += unit == GeographyUnit.DecimalDegree
                    ? Rad(b.X - a.X) * (2 + Math.Sin(Rad(a.Y)) + Math.Sin(Rad(b.Y)))
                    : a.X * b.Y - b.X * a.Y;
            }
            return unit == GeographyUnit.DecimalDegree ? Math.Abs(sum) * Radius * Radius / 2 : Math.Abs(sum) / 2 * Math.Pow(PlanarMeters(unit), 2);
        }
    }
}
