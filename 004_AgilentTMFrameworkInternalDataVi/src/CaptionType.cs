/*
 * Names which graph caption a Caption is, choosing its layout rules.
 */
namespace Agilent.TMFrameworkInternal.DataVisualization
{
	#region enum CaptionType
	internal enum CaptionType
	{
		MainTitle = 0,
		XAxis = 1,
		YAxis = 2		
	}
	#endregion
}
