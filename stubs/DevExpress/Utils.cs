// Stand-in for DevExpress WinForms: appearances, image collections and the skin calls (which do nothing).
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Center }

    public enum DefaultBoolean { Default, True, False }

    // Holds the looks set by the designer; font and colours reach the control that owns it.
    public class AppearanceObject
    {
        internal Control Owner;
        private Font m_Font;
        private Color m_ForeColor, m_BackColor;

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        public Font Font
        {
            get => m_Font;
            set { m_Font = value; if (Owner != null) Owner.Font = value; }
        }

        public Color ForeColor
        {
            get => m_ForeColor;
            set { m_ForeColor = value; if (Owner != null) Owner.ForeColor = value; }
        }

        public Color BackColor
        {
            get => m_BackColor;
            set { m_BackColor = value; if (Owner != null) Owner.BackColor = value; }
        }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class ImageCollectionStreamer { }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection(IContainer container) { container.Add(this); }

        /// <summary>
        /// The stream is kept only, and no images are loaded from it, while DevExpress fills Images
        /// from the designer's stream.
        /// </summary>
        public ImageCollectionStreamer ImageStream { get; set; }
        public Size ImageSize { get; set; } = new Size(16, 16);
        public ImageCollectionImages Images { get; } = new ImageCollectionImages();

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ImageCollectionImages : List<Image>
    {
        // Key names are not kept: the ribbon items show their captions only.
        public void SetKeyName(int index, string name) { }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static void EnableFormSkins() { }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register() { }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public void SetSkinStyle(string skinName) { }
    }
}
