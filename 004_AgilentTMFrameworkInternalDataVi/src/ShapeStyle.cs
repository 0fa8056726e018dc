/*
 * Lists marker shape styles, from Diamond to Star, with None last.
 */
namespace Agilent.TMFrameworkInternal.DataVisualization
{
	#region enum ShapeStyle
	public enum ShapeStyle
	{
		Diamond,
		Box,
		Cross,
		Plus,
		UpTriangle,
		DownTriangle,
		RightTriangle,
		LeftTriangle,
		UpHome,
		DownHome,
		Splat,
		Circle,
		Star,
		None
	}
	#endregion
}
