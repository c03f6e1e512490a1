// Stand-in for DevExpress WinForms: bar items, the ribbon (a tool strip of buttons) and its status bar.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars
{
    public enum BarButtonStyle { Default, Check }

    public enum BarItemLinkAlignment { Default, Right }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : System.EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }

        public BarItem Item { get; }
    }

    // A command; every strip item showing it follows its Caption, Hint, Enabled and Down.
    public class BarItem : Component
    {
        private readonly List<ToolStripItem> m_Links = new List<ToolStripItem>();
        private string m_Caption;
        private bool m_Enabled = true;

        public string Caption { get => m_Caption; set { m_Caption = value; Refresh(); } }
        public bool Enabled { get => m_Enabled; set { m_Enabled = value; Refresh(); } }
        public string Description { get; set; }
        /// <summary>
        /// Setting Hint does not refresh strip items already created in this stub, so it shows only
        /// after a later refresh; in DevExpress a new hint shows at once.
        /// </summary>
        public string Hint { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// ImageIndex and LargeImageIndex are never put on the strip items in this stub, so every
        /// item shows text only, unlike DevExpress, which draws the item's image.
        /// </summary>
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public string Name { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public DefaultBoolean AllowGlyphSkinning { get; set; }

        public event ItemClickEventHandler ItemClick;

        protected virtual void OnClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));

        protected virtual ToolStripItem CreateStripItem()
        {
            ToolStripButton b = new ToolStripButton();
            b.Click += (s, e) => OnClick();
            return b;
        }

        internal ToolStripItem CreateLink()
        {
            ToolStripItem link = CreateStripItem();
            m_Links.Add(link);
            Refresh();
            return link;
        }

        protected void Refresh()
        {
            foreach (ToolStripItem link in m_Links)
            {
                link.Text = Caption;
                link.ToolTipText = Hint;
                link.Enabled = Enabled;
                if (link is ToolStripButton b)
                    b.Checked = (this as BarButtonItem)?.Down == true;
            }
        }
    }

    public class BarButtonItem : BarItem
    {
        private bool m_Down;

        public BarButtonStyle ButtonStyle { get; set; }
        public bool Down { get => m_Down; set { m_Down = value; Refresh(); } }

        protected override void OnClick()
        {
            if (ButtonStyle == BarButtonStyle.Check)
                Down = !Down;
            base.OnClick();
        }
    }

    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }

        protected override ToolStripItem CreateStripItem() => new ToolStripStatusLabel();
    }

    public class BarItemLinkCollection
    {
        internal readonly List<(BarItem Item, bool BeginGroup)> Links = new List<(BarItem, bool)>();

        public void Add(BarItem item, bool beginGroup = false) => Links.Add((item, beginGroup));

        internal void AddTo(ToolStripItemCollection items, bool status, bool right = false)
        {
            foreach ((BarItem item, bool beginGroup) in Links)
            {
                if (beginGroup)
                    items.Add(new ToolStripSeparator());
                ToolStripItem link = item.CreateLink();
                if (right || item.Alignment == BarItemLinkAlignment.Right)
                {
                    if (status)
                        items.Add(new ToolStripStatusLabel { Spring = true });
                    else
                        link.Alignment = ToolStripItemAlignment.Right;
                }
                items.Add(link);
            }
        }
    }

    /// <summary>
    /// This stub's PopupMenu holds no item links and cannot be shown, unlike the DevExpress
    /// PopupMenu.
    /// </summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        public PopupMenu(IContainer container) { container.Add(this); }

        public string Name { get; set; }
        public Ribbon.RibbonControl Ribbon { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlStyle { Default, MacOffice }

    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }

    public class ApplicationMenu : Component, ISupportInitialize
    {
        public ApplicationMenu(IContainer container) { container.Add(this); }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public string Name { get; set; }
        public RibbonControl Ribbon { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RibbonPage : Component
    {
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class RibbonPageGroup : Component
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public string Name { get; set; }
        public bool ShowCaptionButton { get; set; }
        public string Text { get; set; }
    }

    // One strip: the application menu, then each page group (its caption, then its items as buttons),
    // the page header items at the right. The strip is filled when the designer ends its init.
    public class RibbonControl : ToolStrip, ISupportInitialize
    {
        public RibbonControl()
        {
            Dock = DockStyle.Top;
            GripStyle = ToolStripGripStyle.Hidden;
            LayoutStyle = ToolStripLayoutStyle.Flow;
            Padding = new Padding(4);
        }

        public object ApplicationButtonDropDownControl { get; set; }
        public Bitmap ApplicationIcon { get; set; }
        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();
        public ImageCollection Images { get; set; }
        public ImageCollection LargeImages { get; set; }
        public new List<BarItem> Items { get; } = new List<BarItem>();
        public int MaxItemId { get; set; }
        public BarItemLinkCollection PageHeaderItemLinks { get; } = new BarItemLinkCollection();
        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();
        public RibbonControlStyle RibbonStyle { get; set; }
        public RibbonStatusBar StatusBar { get; set; }

        public void BeginInit() { }

        /// <summary>
        /// In this stub, page Text is never shown, the groups of every page share one strip, and
        /// items added after this call never appear; DevExpress shows pages as tabs and follows
        /// later changes.
        /// </summary>
        public void EndInit()
        {
            if (ApplicationButtonDropDownControl is ApplicationMenu menu)
            {
                ToolStripDropDownButton app = new ToolStripDropDownButton("Fichier", ApplicationIcon);
                menu.ItemLinks.AddTo(app.DropDownItems, false);
                base.Items.Add(app);
            }
            foreach (RibbonPage page in Pages)
                foreach (RibbonPageGroup group in page.Groups)
                {
                    base.Items.Add(new ToolStripSeparator());
                    base.Items.Add(new ToolStripLabel(group.Text) { Font = new Font(Font, FontStyle.Bold) });
                    group.ItemLinks.AddTo(base.Items, false);
                }
            PageHeaderItemLinks.AddTo(base.Items, false, true);
            StatusBar?.ItemLinks.AddTo(StatusBar.Items, true);
        }
    }

    public class RibbonStatusBar : StatusStrip
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }
    }
}
