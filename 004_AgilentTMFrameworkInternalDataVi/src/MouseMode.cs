namespace Agilent.TMFrameworkInternal.DataVisualization
{
	#region enum MouseMode

	/// <summary>
	/// An enum represents the mouse mode
	/// </summary>
	public enum MouseMode
	{

		/// <summary>
		/// Mouse click on the graph moves a marker, this is the legacy behavior of the graph mouse click.
		/// </summary>
		// This is the default value.
		MoveMarker = 0,

		/// <summary>
		/// Zoom in with mouse drag. 
		/// </summary>
		ZoomIn = 1,

		/// <summary>
		/// Mouse drag on the graph pans the graph. 
		/// </summary>
		Pan = 2,

		/// <summary>
		/// Mouse Mode is set to Move Marker, Zoom In and Pan.
		/// </summary>		
		EnableAll = 3,

		/// <summary>
		/// Mouse on the graph has no response.
		/// </summary>
		Disabled = 4

	}

	#endregion

	#region enum MouseModeInternal

	/// <summary>
	/// <para>
	/// An enum represents what the Mouse mode is.
	/// </para>
	/// </summary>
	internal enum MouseModeInternal
	{
		/// <summary>
		/// Mouse has no response to the chart.
		/// </summary>
		Disabled = 0,

		/// <summary>
		/// Zoom In on the graph by dragging the mouse.
		/// </summary>
		ZoomIn,

		/// <summary>
		/// Pan the graph by dragging the mouse.
		/// </summary>
		Pan,

		/// <summary>
		/// Mouse click on the graph moves a marker.
		/// </summary>
		MoveMarker,

		/// <summary>
		/// The default mouse mode is Move Marker, Zoom In, and Pan. 
		/// This mouse mode is only applied to TM.
		/// </summary>
		EnableAll,

		/// <summary>
		/// The mouse mode is to measure the difference between marker1 and marker2.
		/// </summary>
		LinkingMarker,

		/// <summary>
		/// The mouse mode is used to measure the difference between marker1 and marker2.
		/// </summary>
		SetDeltaMarker,

		/// <summary>
		/// Zoom out with mouse click.
		/// </summary>
		ZoomOut,

		/// <summary>
		/// Panning graph by only one click, not by dragging the mouse.
		/// </summary>
		PanningByClick,

		/// <summary>
		/// There is only one cursor that can be dragged by mouse click. 
		/// </summary>
		MoveCursor
	}
	#endregion
}
