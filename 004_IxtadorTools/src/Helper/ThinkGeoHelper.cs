using ThinkGeo.MapSuite.Core;

using System.Drawing;
using System.Xml.XPath;

namespace Ixtador.Tools.Helper
{
    /// <summary>
    /// Conversions between System.Drawing types and their ThinkGeo MapSuite counterparts.
    /// </summary>
    public class ThinkGeoHelper
    {
        //=========================================================================================
        // Manipulation de couleurs
        //=========================================================================================

        /// <summary>
        /// Convertir une couleur ThinkGeo en couleur des Graphics
        /// </summary>
        public static System.Drawing.Color GeoColorToGdiPlusColor(GeoColor c)
        {
            // Alpha is copied too, so transparency survives a round trip through
            // GdiPlusColorToGeoColor.
            return System.Drawing.Color.FromArgb(c.AlphaComponent, c.RedComponent, c.GreenComponent, c.BlueComponent);
        }

        /// <summary>
        /// Convertir une couleur des Graphics en couleur ThinkGeo
        /// </summary>
        public static GeoColor GdiPlusColorToGeoColor(System.Drawing.Color c)
        {
            return ThinkGeo.MapSuite.Core.GeoColor.FromArgb(c.A, c.R, c.G, c.B);
        }


        //=========================================================================================
        // Manipulation de police
        //=========================================================================================
        /// <summary>
        /// Convertit le style d'une police .net en style de police facilement comprehensible 
        /// dans les textstyles de la dll ThinkGeo
        /// </summary>
        public static ThinkGeo.MapSuite.Core.DrawingFontStyles FontStyleToDrawingStyle(System.Drawing.FontStyle style)
        {
            // Regular is zero, so it needs an exact match; single flags map by name and
            // combinations fall through to the cast.
            if (style == System.Drawing.FontStyle.Regular)
                return ThinkGeo.MapSuite.Core.DrawingFontStyles.Regular;
            else if (style == System.Drawing.FontStyle.Bold)
                return ThinkGeo.MapSuite.Core.DrawingFontStyles.Bold;
            else if (style == System.Drawing.FontStyle.Italic)
                return ThinkGeo.MapSuite.Core.DrawingFontStyles.Italic;
            else if (style == System.Drawing.FontStyle.Strikeout)
                return ThinkGeo.MapSuite.Core.DrawingFontStyles.Strikeout;
            else if (style == System.Drawing.FontStyle.Underline)
                return ThinkGeo.MapSuite.Core.DrawingFontStyles.Underline;
            else
                // A combined style, such as Bold and Italic, keeps each of its flags: both enums
                // give every flag the same value.
                return (ThinkGeo.MapSuite.Core.DrawingFontStyles)(int)style;
        }

    }
}
