/*
 * Holds one text of the drawing, meaning its string, anchor, height, rotation, colour and font,
 * with a parent position and rotation that can be set after it is built.
 */
using ThinkGeo.MapSuite.Core;

namespace CadDumper
{
    /// <summary>
    /// A text of the drawing, turned into polygons once the block walk is over.
    /// </summary>
    class CadText
    {
        public CadText(string textString, double x, double y, double height, double rotation, GeoColor color, CadFontStyle fontStyle)
        {
            TextString = textString;
            X = x;
            Y = y;
            Height = height;
            Rotation = rotation;
            Color = color;
            FontStyle = fontStyle;
        }

        public string TextString { get; }
        public double X { get; }
        public double Y { get; }
        public double Height { get; }
        /// <summary>Radians.</summary>
        public double Rotation { get; }
        public GeoColor Color { get; }
        public CadFontStyle FontStyle { get; }
        /// <summary>
        /// Unlike the other properties, the three Parent values are writable and stay 0 until
        /// something sets them after construction.
        /// </summary>
        public double ParentX { get; set; }
        public double ParentY { get; set; }
        /// <summary>Degrees.</summary>
        public double ParentRotation { get; set; }
    }
}
