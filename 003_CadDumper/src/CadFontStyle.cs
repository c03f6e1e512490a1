namespace CadDumper
{
    /// <summary>
    /// The font of a text style. The charset and pitch are not kept: the font is chosen by its name.
    /// </summary>
    class CadFontStyle
    {
        public CadFontStyle(string fontFileName, bool isBold, bool isItalic, int charset, int pitchAndFamily)
        {
            FontFileName = fontFileName;
            IsBold = isBold;
            IsItalic = isItalic;
        }

        public string FontFileName { get; }
        public bool IsBold { get; }
        public bool IsItalic { get; }
    }
}
