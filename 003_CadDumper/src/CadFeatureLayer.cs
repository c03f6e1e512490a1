using ThinkGeo.MapSuite.Core;

namespace CadDumper
{
    /// <summary>
    /// A DXF drawing as a feature layer. With EmbeddedStyling, opening it adds to ZoomLevel01 (up to
    /// Level20) a ValueStyle giving each feature the colour, width and dash the drawing gives it.
    /// </summary>
    public class CadFeatureLayer : FeatureLayer
    {
        public CadFeatureLayer(string pathFilename)
        {
            FeatureSource = new CadFeatureSource(pathFilename);
        }

        public CadStylingType StylingType { get; set; }

        protected override void OpenCore()
        {
            base.OpenCore();
            ValueStyle embeddedStyle = ((CadFeatureSource)FeatureSource).EmbeddedStyle;
            if (StylingType == CadStylingType.EmbeddedStyling && !ZoomLevelSet.ZoomLevel01.CustomStyles.Contains(embeddedStyle))
            {
                ZoomLevelSet.ZoomLevel01.CustomStyles.Add(embeddedStyle);
                ZoomLevelSet.ZoomLevel01.ApplyUntilZoomLevel = ApplyUntilZoomLevel.Level20;
            }
        }
    }
}
