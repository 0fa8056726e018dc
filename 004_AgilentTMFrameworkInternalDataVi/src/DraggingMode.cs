/*
 * Lists drag kinds: drawing, marker moves, box, panning, directional sizing, or none.
 */
namespace Agilent.TMFrameworkInternal.DataVisualization
{
	#region enum DraggingType
	internal enum DraggingMode
	{
		DrawLine,
		MoveMarker,
		DrawBox,
		Panning,
		SizeNW,
		SizeNE,
		SizeSW,
		SizeSE,
		SizeNSUp,
		SizeNSDown,
		SizeWELeft,
		SizeWERight,
		NoDraggingAllowed
	}
	#endregion
}
