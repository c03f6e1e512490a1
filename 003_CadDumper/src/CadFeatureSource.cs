/*
 * Loads the features of a CAD drawing into memory on the first open and gives each one a style
 * name built from its style's kind, pens and colours. The first feature met with a given name
 * contributes its style as a ValueItem of EmbeddedStyle; later features with the same name reuse
 * that item. Each feature stores its name in the StyleColumnName column, which is the column
 * EmbeddedStyle reads, so CadFeatureLayer can draw every feature with its own style by adding this
 * one ValueStyle to its zoom levels.
 */
using System.Collections.Generic;
using ThinkGeo.MapSuite.Core;

namespace CadDumper
{
    /// <summary>
    /// The features of a DXF drawing, read once on the first opening. Each feature names its style in the
    /// StyleColumnName column; EmbeddedStyle gives the style of each name.
    /// </summary>
    class CadFeatureSource : InMemoryFeatureSource
    {
        public const string StyleColumnName = "CadStyle";
        private readonly string m_PathFilename;

        public CadFeatureSource(string pathFilename)
        {
            m_PathFilename = pathFilename;
        }

        /// <summary>
        /// Created empty with the source and filled only by OpenCore, so it holds no value items
        /// before the first open.
        /// </summary>
        public ValueStyle EmbeddedStyle { get; } = new ValueStyle { ColumnName = StyleColumnName };

        protected override void OpenCore()
        {
            // A source that already holds features is not read again, so a second open adds no
            // duplicate features or value items.
            if (InternalFeatures.Count > 0)
                return;
            // Features drawn alike share one style name.
            HashSet<string> names = new HashSet<string>();
            foreach (KeyValuePair<Feature, Style> featureStyle in new DwgDxfCadDumper(m_PathFilename).GetFeatureStyles())
            {
                string name = GetStyleName(featureStyle.Value);
                // HashSet.Add is true only for a name not seen yet, so each distinct name gets
                // exactly one value item.
                if (names.Add(name))
                    EmbeddedStyle.ValueItems.Add(new ValueItem(name, featureStyle.Value));
                featureStyle.Key.ColumnValues[StyleColumnName] = name;
                InternalFeatures.Add(featureStyle.Key.Id, featureStyle.Key);
            }
        }

        /// <summary>
        /// The name is a kind letter followed by pen and fill text; for example, a LineStyle whose
        /// outer pen is opaque red, width 2, solid, gives "L#FFFF00002Solid".
        /// </summary>
        private static string GetStyleName(Style style)
        {
            LineStyle lineStyle = style as LineStyle;
            AreaStyle areaStyle = style as AreaStyle;
            PointStyle pointStyle = style as PointStyle;
            if (lineStyle != null)
                return "L" + GetPenName(lineStyle.OuterPen);
            if (areaStyle != null)
                return "A" + GetPenName(areaStyle.OutlinePen) + (areaStyle.FillSolidBrush == null ? string.Empty : GetColorName(areaStyle.FillSolidBrush.Color));
            // Any style that is neither a line nor an area style is read as a point style, named
            // by its symbol type, size and fill colour.
            return "P" + pointStyle.SymbolType + pointStyle.SymbolSize + GetColorName(pointStyle.SymbolSolidBrush.Color);
        }

        private static string GetPenName(GeoPen pen)
        {
            // A missing pen adds nothing, so an area style with no outline is named by its fill
            // colour alone.
            return pen == null ? string.Empty : GetColorName(pen.Color) + pen.Width + pen.DashStyle;
        }

        private static string GetColorName(GeoColor color)
        {
            // Alpha, red, green and blue as two hex digits each; for example, opaque red gives
            // "#FFFF0000".
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", color.AlphaComponent, color.RedComponent, color.GreenComponent, color.BlueComponent);
        }
    }
}
