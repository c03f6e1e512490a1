// Stand-in for the ThinkGeo map control (DesktopEdition): a plain renderer of overlays and layers with
// pan, box zoom and scales. Written from the calls of frmMain and CustomExtentInteractiveOverlay.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using ThinkGeo.MapSuite.Core;

namespace ThinkGeo.MapSuite.Core
{
    public enum DrawingQuality { Default, HighQuality }
    public enum MapResizeMode { PreserveScale }
}

namespace ThinkGeo.MapSuite.DesktopEdition
{
    public enum MapFocusMode { Default }
    public enum MapThreadingMode { Default }
    public enum ZoomLevelSnappingMode { Default, SnapUsingClosestZoomLevel }

    /// <summary>
    /// The mouse wheel does nothing here, where the library zooms with it; AdornmentOverlay and
    /// TrackOverlay are kept but never drawn, so no scale bar appears.
    /// </summary>
    public class WinformsMap : Control
    {
        private double m_Scale = 590591790, m_X, m_Y;
        private GeographyUnit m_Unit = GeographyUnit.DecimalDegree;
        private Point? m_DragStart;
        private Point m_DragNow;

        public WinformsMap()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            ExtentOverlay = new ExtentInteractiveOverlay();
        }

        public GeoCollection<Overlay> Overlays { get; } = new GeoCollection<Overlay>();
        public AdornmentOverlay AdornmentOverlay { get; } = new AdornmentOverlay();
        public ExtentInteractiveOverlay ExtentOverlay { get; set; }
        public TrackInteractiveOverlay TrackOverlay { get; } = new TrackInteractiveOverlay();
        public ZoomLevelSet ZoomLevelSet { get; } = new ZoomLevelSet();
        public double MinimumScale { get; set; }
        public double MaximumScale { get; set; } = double.MaxValue;
        public CompositingQuality CompositingQuality { get; set; }
        public DrawingQuality DrawingQuality { get; set; }
        public SmoothingMode SmoothingMode { get; set; }
        public TextRenderingHint TextRenderingHint { get; set; }
        public MapFocusMode MapFocusMode { get; set; }
        public MapResizeMode MapResizeMode { get; set; }
        public MapThreadingMode ThreadingMode { get; set; }
        /// <summary>
        /// ZoomLevelSnapping, CompositingQuality, DrawingQuality, MapFocusMode, MapResizeMode and
        /// ThreadingMode are stored but never read, so scales are not snapped to zoom levels as the
        /// library does with SnapUsingClosestZoomLevel.
        /// </summary>
        public ZoomLevelSnappingMode ZoomLevelSnapping { get; set; }

        // The view is kept as a centre and a scale; the extent follows from them, the unit and the size.
        public GeographyUnit MapUnit
        {
            get { return m_Unit; }
            set { m_Unit = value; Invalidate(); }
        }

        public double CurrentScale
        {
            get { return m_Scale; }
            set { m_Scale = Math.Max(MinimumScale, Math.Min(MaximumScale, value)); Invalidate(); }
        }

        // World units per pixel at 96 dpi.
        private double Resolution
        {
            get
            {
                double inchesPerUnit = m_Unit == GeographyUnit.DecimalDegree ? 4374754 : m_Unit == GeographyUnit.Feet ? 12 : 39.3701;
                return m_Scale / (inchesPerUnit * 96);
            }
        }

        public RectangleShape CurrentExtent
        {
            get
            {
                double r = Resolution, w = Math.Max(1, Width) * r / 2, h = Math.Max(1, Height) * r / 2;
                return new RectangleShape(m_X - w, m_Y + h, m_X + w, m_Y - h);
            }
            set
            {
                PointShape ul = value.UpperLeftPoint, lr = value.LowerRightPoint;
                m_X = (ul.X + lr.X) / 2;
                m_Y = (ul.Y + lr.Y) / 2;
                double r = Resolution;
                CurrentScale = m_Scale / r * Math.Max((lr.X - ul.X) / Math.Max(1, Width), (ul.Y - lr.Y) / Math.Max(1, Height));
            }
        }

        public void ZoomToScale(double scale)
        {
            CurrentScale = scale;
        }

        public void ZoomOut(int percentage)
        {
            CurrentScale = m_Scale * (100 + percentage) / 100;
        }

        public void CenterAt(PointShape center)
        {
            m_X = center.X;
            m_Y = center.Y;
            Invalidate();
        }

        public void Refresh(Overlay overlay)
        {
            // The overlay argument is ignored and the whole control is repainted, where the
            // library redraws just that overlay.
            Refresh();
        }

        internal PointF ToScreen(double x, double y)
        {
            double r = Resolution;
            return new PointF((float)((x - m_X) / r + Width / 2.0), (float)((m_Y - y) / r + Height / 2.0));
        }

        internal PointShape ToWorld(Point p)
        {
            double r = Resolution;
            return new PointShape(m_X + (p.X - Width / 2.0) * r, m_Y - (p.Y - Height / 2.0) * r);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            g.SmoothingMode = SmoothingMode;
            g.TextRenderingHint = TextRenderingHint;
            foreach (Overlay overlay in Overlays)
            {
                LayerOverlay lo = overlay as LayerOverlay;
                if (lo == null || !lo.IsVisible)
                    continue;
                foreach (Layer layer in lo.Layers)
                {
                    // A layer that fails shows its error in place of its drawing.
                    try
                    {
                        if (layer.IsVisible)
                            MapRenderer.Draw(this, g, layer);
                    }
                    catch (Exception ex)
                    {
                        g.DrawString(ex.Message, Font, Brushes.Red, 4, 4);
                    }
                }
            }
            if (m_DragStart.HasValue && ExtentOverlay.Dragging == MapLeftClickDragMode.TrackZoomIn)
            {
                Point a = m_DragStart.Value;
                using (Pen pen = new Pen(Color.Red))
                    g.DrawRectangle(pen, Math.Min(a.X, m_DragNow.X), Math.Min(a.Y, m_DragNow.Y), Math.Abs(a.X - m_DragNow.X), Math.Abs(a.Y - m_DragNow.Y));
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (ExtentOverlay == null)
                return;
            ExtentOverlay.MouseDown(new InteractionArguments());
            if (e.Button == MouseButtons.Left)
                m_DragStart = m_DragNow = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!m_DragStart.HasValue)
                return;
            if (ExtentOverlay.Dragging == MapLeftClickDragMode.PanWithMouseDown)
            {
                double r = Resolution;
                m_X -= (e.X - m_DragNow.X) * r;
                m_Y += (e.Y - m_DragNow.Y) * r;
            }
            m_DragNow = e.Location;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!m_DragStart.HasValue)
                return;
            Point a = m_DragStart.Value;
            m_DragStart = null;
            bool moved = Math.Abs(a.X - e.X) > 2 || Math.Abs(a.Y - e.Y) > 2;
            if (moved && ExtentOverlay.Dragging == MapLeftClickDragMode.TrackZoomIn)
            {
                PointShape p = ToWorld(a), q = ToWorld(e.Location);
                CurrentExtent = new RectangleShape(Math.Min(p.X, q.X), Math.Max(p.Y, q.Y), Math.Max(p.X, q.X), Math.Min(p.Y, q.Y));
            }
            else if (!moved && ExtentOverlay.PanMode == MapPanMode.CenterAtClick)
            {
                CenterAt(ToWorld(e.Location));
            }
            Invalidate();
        }
    }
}
