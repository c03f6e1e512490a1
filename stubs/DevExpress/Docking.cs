// Stand-in for DevExpress WinForms docking: panels docked beside the main view, each with a caption bar;
// panels inside a container panel are stacked one under the other. No layout is saved.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Right, Fill }

    public class DockingOptions
    {
        public bool ShowCloseButton { get; set; }
        public bool ShowMaximizeButton { get; set; }
    }

    public class DockManager : Component, ISupportInitialize
    {
        public DockManager(IContainer container) { container.Add(this); }

        public DockingOptions DockingOptions { get; } = new DockingOptions();
        public ContainerControl Form { get; set; }
        public List<DockPanel> RootPanels { get; } = new List<DockPanel>();
        public List<string> TopZIndexControls { get; } = new List<string>();

        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>
        /// Nothing is written in this stub, unlike DevExpress, which saves the panel layout under
        /// the registry path given.
        /// </summary>
        public void SaveLayoutToRegistry(string path) { }
        /// <summary>
        /// Nothing is read back in this stub, unlike DevExpress, which restores the saved layout
        /// from the registry path.
        /// </summary>
        public void RestoreLayoutFromRegistry(string path) { }
    }

    public class DockPanel : Panel
    {
        private const int CaptionHeight = 18;
        private DockingStyle m_Dock;

        public DockPanel()
        {
            Appearance = new AppearanceObject { Owner = this };
            Padding = new Padding(0, CaptionHeight, 0, 0);
        }

        public AppearanceObject Appearance { get; }
        public Guid ID { get; set; }
        public Size OriginalSize { get; set; }

        public new DockingStyle Dock
        {
            get => m_Dock;
            set { m_Dock = value; PlaceInParent(); }
        }

        private void PlaceInParent()
        {
            // Float only undocks the panel where it stands, while DevExpress moves a floating
            // panel into a window of its own.
            base.Dock = Parent is DockPanel ? DockStyle.None
                : m_Dock == DockingStyle.Fill ? DockStyle.Fill
                : m_Dock == DockingStyle.Right ? DockStyle.Right : DockStyle.None;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            PlaceInParent();
            base.OnParentChanged(e);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            if (e.Control is DockPanel)
                Padding = Padding.Empty;
            base.OnControlAdded(e);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            DockPanel[] panels = Controls.OfType<DockPanel>().ToArray();
            for (int i = 0; i < panels.Length; i++)
            {
                int top = ClientSize.Height * i / panels.Length;
                panels[i].SetBounds(0, top, ClientSize.Width, ClientSize.Height * (i + 1) / panels.Length - top);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Controls.OfType<DockPanel>().Any())
                return;
            Rectangle caption = new Rectangle(0, 0, Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, caption);
            TextRenderer.DrawText(e.Graphics, Text, Font, caption, SystemColors.ActiveCaptionText, TextFormatFlags.VerticalCenter);
        }
    }

    public class ControlContainer : Panel
    {
        public ControlContainer() { Dock = DockStyle.Fill; }
    }
}
