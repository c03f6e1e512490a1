/*
 * Cuts float and double values down to two or three decimals by flooring, not rounding.
 */
using System;
using System.Windows.Forms;

namespace Ixtador.Tools.Helper
{
    public class Misc
    {
        public static float d2digit(float n)
        {
            return (float)Math.Floor(n * 100) / 100;
        }

        public static double d2digit(double n)
        {
            // Floor goes toward negative infinity: 1.239 gives 1.23, while -1.231 gives -1.24.
            return (Math.Floor(n * 100) / 100);
        }

        public static float d3digit(float n)
        {
            return (float)Math.Floor(n * 1000) / 1000;
        }

        public static double d3digit(double n)
        {
            return (Math.Floor(n * 1000) / 1000);
        }
    }
}
