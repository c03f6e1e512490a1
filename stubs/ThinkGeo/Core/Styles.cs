// Stand-in for ThinkGeo Map Suite: the styles, plain holders of what the callers set.
using System.Collections.ObjectModel;

namespace ThinkGeo.MapSuite.Core
{
    public abstract partial class Style { }

    public partial class PointStyle : Style
    {
        public PointStyle() { }
        public PointStyle(GeoImage image) { PointType = PointType.Bitmap; Image = image; }
        public PointType PointType { get; set; }
        public PointSymbolType SymbolType { get; set; }
        public GeoSolidBrush SymbolSolidBrush { get; set; }
        public GeoPen SymbolPen { get; set; }
        public float SymbolSize { get; set; }
        public GeoImage Image { get; set; }
    }

    public partial class LineStyle : Style
    {
        public GeoPen OuterPen { get; set; }
    }

    public partial class AreaStyle : Style
    {
        public AreaStyle() { }
        public AreaStyle(GeoPen outlinePen) { OutlinePen = outlinePen; }
        public AreaStyle(GeoSolidBrush fillSolidBrush) { FillSolidBrush = fillSolidBrush; }
        public GeoSolidBrush FillSolidBrush { get; set; }
        public GeoPen OutlinePen { get; set; }
    }

    public partial class TextStyle : Style
    {
        public string TextColumnName { get; set; }
        public GeoFont Font { get; set; }
        public GeoSolidBrush TextSolidBrush { get; set; }
        public GeoPen HaloPen { get; set; }
        public float XOffsetInPixel { get; set; }
        public float YOffsetInPixel { get; set; }
        public PointPlacement PointPlacement { get; set; }
        public bool AllowLineCarriage { get; set; }
        public SplineType SplineType { get; set; }
    }

    public partial class ValueStyle : Style
    {
        public string ColumnName { get; set; }
        public Collection<ValueItem> ValueItems { get; } = new Collection<ValueItem>();
    }

    public partial class ValueItem
    {
        public ValueItem(string value, Style style) { Value = value; Style = style; }
        public string Value { get; }
        public Style Style { get; }
    }

    public static partial class PointStyles
    {
        public static PointStyle CreateSimplePointStyle(PointSymbolType symbolType, GeoColor fillColor, float size) =>
            new PointStyle { SymbolType = symbolType, SymbolSolidBrush = new GeoSolidBrush(fillColor), SymbolSize = size };
    }

    public static partial class LineStyles
    {
        /// <summary>
        /// This stub ignores roundCap, so the pen keeps its default caps. In Map Suite, passing
        /// true gives the pen round start and end caps.
        /// </summary>
        public static LineStyle CreateSimpleLineStyle(GeoColor color, float width, LineDashStyle dashStyle, bool roundCap) =>
            new LineStyle { OuterPen = new GeoPen(color, width) { DashStyle = dashStyle } };
    }

    public static partial class TextStyles
    {
        public static TextStyle CreateSimpleTextStyle(string textColumnName, string fontFamilyName, float fontSize, DrawingFontStyles fontStyle,
            GeoColor fontColor, GeoColor haloPenColor, float haloPenWidth, float xPixelOffset, float yPixelOffset) =>
            new TextStyle
            {
                TextColumnName = textColumnName,
                Font = new GeoFont(fontFamilyName, fontSize, fontStyle),
                TextSolidBrush = new GeoSolidBrush(fontColor),
                HaloPen = new GeoPen(haloPenColor, haloPenWidth),
                XOffsetInPixel = xPixelOffset,
                YOffsetInPixel = yPixelOffset
            };
    }
}
