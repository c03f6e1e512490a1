/*
 * Converts coordinates between decimal degrees and degrees, minutes and seconds. One method
 * formats a zero-padded DMS string with a hemisphere letter. Another rebuilds decimal degrees from
 * three parts, and an overload splits a decimal value into three out parameters.
 */
using System;

namespace Ixtador.Tools.Helper
{
    public class CoordHelper
    {
        public enum CoordinateType
        {
            longitude, latitude
        }

        public static string DDtoDMS(double coordinate, CoordinateType type)
        {
            // The sign is set aside and the work is done on the magnitude; e.g. -73.9857 as a
            // longitude gives 73°59'09"W.
            bool negative = (coordinate < 0);
            coordinate = Math.Abs(coordinate);

            double degree = Math.Floor(coordinate);
            coordinate -= degree;
            coordinate *= 60;
            double minutes = Math.Floor(coordinate);
            coordinate -= minutes;
            coordinate *= 60;
            // Math.Round rounds halves to even, so 8.5 seconds becomes 8.
            double seconds = Math.Round(coordinate);
            // 59.5" and above round up to the next minute, and 60' to the next degree.
            if (seconds == 60)
            {
                seconds = 0;
                minutes++;
            }
            if (minutes == 60)
            {
                minutes = 0;
                degree++;
            }

            string str = String.Format("{0:00}°{1:00}'{2:00}\"", degree, minutes, seconds);

            switch (type)
            {
                case CoordinateType.longitude:
                    str += negative ? "W" : "E";
                    break;
                case CoordinateType.latitude:
                    str += negative ? "S" : "N";
                    break;
            }

            return str;
        }

        public static double DMStoDD(double vDeg, double vMin, double vSec)
        {
            // The sign comes from vDeg alone, and minutes and seconds add to the magnitude: (-12,
            // 30, 0) gives -12.5.
            double l = Math.Abs(vDeg) + vMin / 60 + vSec / 3600;
            if (vDeg < 0)
                l = -l;

            return l;

        }

        public static void DDtoDMS(double value, out double vDeg, out double vMin, out double vSec)
        {
            // Floors the signed value without taking its magnitude: -12.5 gives -13 degrees, 30
            // minutes, 0 seconds; seconds keep their fraction.
            vDeg = (Convert.ToInt32(Math.Floor(value)));
            value -= vDeg;
            vMin = (Convert.ToInt32(Math.Floor(value * 60)));
            vSec = (value * 60 - vMin) * 60;
        }
    }
}
