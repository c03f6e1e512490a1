// Stand-in for the ThinkGeo map overlays (DesktopEdition): layer, adornment, track and extent overlays,
// the scale bar as a holder, and the mouse handling the map hands to its extent overlay.
using System.Collections.Generic;
using System.Windows.Forms;
using ThinkGeo.MapSuite.Core;

namespace ThinkGeo.MapSuite.DesktopEdition
{
    public enum TrackMode { None }
    public enum MapPanMode { DragPan, CenterAtClick }
    public enum MapLeftClickDragMode { TrackZoomIn, PanWithMouseDown }
    public enum AdornmentLocation { LowerLeft }
    public enum UnitSystem { Metric }

    public abstract class Overlay
    {
        public bool IsVisible { get; set; } = true;
    }

    public class LayerOverlay : Overlay
    {
        public GeoCollection<Layer> Layers { get; } = new GeoCollection<Layer>();
    }

    public class AdornmentLayer
    {
        public AdornmentLocation Location { get; set; }
    }

    public class ScaleBarAdornmentLayer : AdornmentLayer
    {
        public UnitSystem UnitFamily { get; set; }
        public bool HasMask { get; set; }
        public GeoSolidBrush MaskBrush { get; set; }
        public GeoPen MaskContour { get; set; }
        public Dictionary<string, string> DisplayUnitString { get; } = new Dictionary<string, string>();
    }

    public class AdornmentOverlay : Overlay
    {
        public GeoCollection<AdornmentLayer> Layers { get; } = new GeoCollection<AdornmentLayer>();
        public bool ShowLogo { get; set; }
    }

    public class TrackInteractiveOverlay : Overlay
    {
        public TrackMode TrackMode { get; set; }
    }

    public class InteractionArguments
    {
    }

    public class InteractiveResult
    {
    }

    public class PanAndTrackZoomState
    {
        public bool IsLeftClickDragKeyPressed { get; set; }
    }

    public class ExtentInteractiveOverlay : Overlay
    {
        public MapPanMode PanMode { get; set; }
        public MapLeftClickDragMode LeftClickDragMode { get; set; }
        public Keys LeftClickDragKey { get; set; }
        protected PanAndTrackZoomState PanAndTrackZoomState { get; } = new PanAndTrackZoomState();

        // The left drag runs LeftClickDragMode while its key is held, else it pans when PanMode is DragPan.
        internal MapLeftClickDragMode? Dragging
        {
            get
            {
                if (PanAndTrackZoomState.IsLeftClickDragKeyPressed)
                    return LeftClickDragMode;
                return PanMode == MapPanMode.DragPan ? MapLeftClickDragMode.PanWithMouseDown : (MapLeftClickDragMode?)null;
            }
        }

        internal InteractiveResult MouseDown(InteractionArguments interactionArguments)
        {
            return MouseDownCore(interactionArguments);
        }

        /// <summary>
        /// Only the state of LeftClickDragKey is recorded, and an empty result is returned; in the
        /// library this call also starts the pan or track zoom, which WinformsMap does itself here.
        /// </summary>
        protected virtual InteractiveResult MouseDownCore(InteractionArguments interactionArguments)
        {
            PanAndTrackZoomState.IsLeftClickDragKeyPressed = LeftClickDragKey != Keys.None && (Control.ModifierKeys & LeftClickDragKey) == LeftClickDragKey;
            return new InteractiveResult();
        }
    }
}
