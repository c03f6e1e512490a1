using System.Windows.Forms;
using ThinkGeo.MapSuite.DesktopEdition;

namespace ObsaNex.Windows
{
	/// <summary>
	///     overlay class to manage extent overlay with pan with;
	///     default mode - track zoom-in
	///     enabled - When mouse down, directly allow to adjust extent with pan with;
	/// </summary>
	internal class CustomExtentInteractiveOverlay : ExtentInteractiveOverlay
	{
		private Mode mode;

		public CustomExtentInteractiveOverlay()
			: base()
		{
			PanMode = MapPanMode.CenterAtClick;
			LeftClickDragMode = MapLeftClickDragMode.TrackZoomIn;
			LeftClickDragKey = Keys.None;
			mode = Mode.TrackZoomIn;
		}

		public Mode MapMode 
		{
			get { return mode; }

			set
			{
				mode = value;
				// A value outside these two members is still stored, but leaves the pan and drag
				// settings unchanged.
				if (mode == Mode.TrackZoomIn)
				{
					PanMode = MapPanMode.CenterAtClick;
					LeftClickDragMode = MapLeftClickDragMode.TrackZoomIn;
					LeftClickDragKey = Keys.None;
				} else if (mode == Mode.Pan)
				{
					PanMode = MapPanMode.DragPan;
					LeftClickDragMode = MapLeftClickDragMode.PanWithMouseDown;
					LeftClickDragKey = Keys.None;
				}
			}
		}

		protected override InteractiveResult MouseDownCore(InteractionArguments interactionArguments)
		{
			InteractiveResult result = base.MouseDownCore(interactionArguments);

			// Marks the drag key as held on every mouse press, after the base handler runs, so a
			// left drag zooms or pans without a modifier key.
			PanAndTrackZoomState.IsLeftClickDragKeyPressed = true;

			return result;
		}


		public enum Mode
		{
			TrackZoomIn,
			Pan
		}
	}
}
