// Stand-in for ThinkGeo Map Suite: colours, pens, brushes, images, fonts and drawing enums.
using System;

namespace ThinkGeo.MapSuite.Core
{
    public partial struct GeoColor : IEquatable<GeoColor>
    {
        private static readonly Random s_Random = new Random();

        public GeoColor(int red, int green, int blue) : this(255, red, green, blue) { }

        public GeoColor(int alpha, int red, int green, int blue)
        {
            AlphaComponent = (byte)alpha;
            RedComponent = (byte)red;
            GreenComponent = (byte)green;
            BlueComponent = (byte)blue;
        }

        public byte AlphaComponent { get; }
        public byte RedComponent { get; }
        public byte GreenComponent { get; }
        public byte BlueComponent { get; }

        public static GeoColor FromArgb(int alpha, int red, int green, int blue) => new GeoColor(alpha, red, green, blue);
        public static GeoColor FromArgb(int alpha, GeoColor baseColor) => new GeoColor(alpha, baseColor.RedComponent, baseColor.GreenComponent, baseColor.BlueComponent);

        // An opaque colour of random components.
        public static GeoColor GetRandomGeoColor(RandomColorType colorType)
        {
            // colorType is ignored and red, green and blue are each drawn from 0 to 255. In Map
            // Suite the type narrows the colours that can come out.
            lock (s_Random)
                return new GeoColor(s_Random.Next(256), s_Random.Next(256), s_Random.Next(256));
        }

        public bool Equals(GeoColor other) => AlphaComponent == other.AlphaComponent && RedComponent == other.RedComponent
            && GreenComponent == other.GreenComponent && BlueComponent == other.BlueComponent;
        public override bool Equals(object obj) => obj is GeoColor c && Equals(c);
        public override int GetHashCode() => (AlphaComponent << 24) | (RedComponent << 16) | (GreenComponent << 8) | BlueComponent;
        public static bool operator ==(GeoColor a, GeoColor b) => a.Equals(b);
        public static bool operator !=(GeoColor a, GeoColor b) => !a.Equals(b);

        public static class StandardColors
        {
            public static GeoColor Black => new GeoColor(0, 0, 0);
            public static GeoColor White => new GeoColor(255, 255, 255);
            public static GeoColor Transparent => new GeoColor(0, 255, 255, 255);
        }

        public static class SimpleColors
        {
            public static GeoColor Black => new GeoColor(0, 0, 0);
            public static GeoColor Blue => new GeoColor(0, 0, 255);
        }
    }

    public enum RandomColorType { All }

    public partial class GeoPen
    {
        public GeoPen(GeoColor color) : this(color, 1) { }
        public GeoPen(GeoColor color, float width) { Color = color; Width = width; }
        public GeoColor Color { get; set; }
        public float Width { get; set; }
        public LineDashStyle DashStyle { get; set; }
    }

    public partial class GeoSolidBrush
    {
        public GeoSolidBrush(GeoColor color) { Color = color; }
        public GeoColor Color { get; set; }
    }

    public partial class GeoImage
    {
        public GeoImage(string pathFilename) { PathFilename = pathFilename; }
        public string PathFilename { get; }
    }

    public partial class GeoFont
    {
        public GeoFont(string fontName, float size, DrawingFontStyles style) { FontName = fontName; Size = size; Style = style; }
        public string FontName { get; }
        public float Size { get; }
        public DrawingFontStyles Style { get; }
    }

    [Flags]
    public enum DrawingFontStyles { Regular = 0, Bold = 1, Italic = 2, Underline = 4, Strikeout = 8 }

    public enum LineDashStyle { Solid, Custom }

    public enum PointType { Symbol, Bitmap }

    public enum PointSymbolType { Circle, Diamond2 }

    public enum PointPlacement { Center, UpperCenter }

    public enum SplineType { None, StandardSplining }
}
