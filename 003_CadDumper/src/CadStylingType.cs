namespace CadDumper
{
    /// <summary>
    /// The styles a CadFeatureLayer draws with: the drawing's own (EmbeddedStyling) or its ZoomLevelSet's (StandardStyling).
    /// </summary>
    public enum CadStylingType
    {
        StandardStyling,
        EmbeddedStyling
    }
}
