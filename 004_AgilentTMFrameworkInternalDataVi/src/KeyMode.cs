/*
 * Lists three keyboard modes: moving a marker, zooming or panning.
 */
namespace Agilent.TMFrameworkInternal.DataVisualization
{
	#region enum KeyMode
	internal enum KeyMode
	{
		MoveMarker,
		Zooming,
		Panning
	}
	#endregion
}
