/*
 * Formats a decimal-degree coordinate as zero-padded degrees, minutes and rounded seconds with a
 * hemisphere letter, chosen from the sign and from whether the value is a longitude or a latitude.
 */
using System;

namespace ObsaNex.Windows
{
    class Tools
    {
        public enum CoordinateType
        {
            longitude,
            latitude
        }

        public static string DDtoDMS(double coordinate,CoordinateType type)
        {
            bool formatWE = coordinate < 0;
            coordinate = Math.Abs(coordinate);
            double d = Math.Floor(coordinate);
            coordinate -= d;
            coordinate *= 60.0;
            double m = Math.Floor(coordinate);
            coordinate -= m;
            coordinate *= 60.0;
            // Math.Round rounds halves to even, so 14.5 gives 14. Example: -73.9875 as a longitude
            // gives d 73, m 59, s 15, so 73°59'15"W; zero counts as E or N.
            double s = Math.Round(coordinate);
            // 59.5" and above round up to the next minute, and 60' to the next degree.
            if (s == 60)
            {
                s = 0;
                m++;
            }
            if (m == 60)
            {
                m = 0;
                d++;
            }

            string res = string.Format("{0:00}°{1:00}'{2:00}\"", d, m, s);
            switch (type)
            {
                case CoordinateType.longitude:
                    res += formatWE ? "W" : "E";
                    break;
                case CoordinateType.latitude:
                    res += formatWE ? "S" : "N";
                break;
            }
            return res;
        }
    }
}
