/*
 * Identifies the graph kind, which Caption uses to choose Y axis label positions.
 */
using System.Drawing.Design;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	#region enum GraphType
	internal enum GraphType
	{
		YGraph = 0,
		XYGraph = 1,
		StripChart = 2,
		WaveformGraph = 3,
		ComplexGraph = 4,
		MagnitudeSpectrumGraph = 5,
		PhaseSpectrumGraph = 6,
		Base = 7
	}
	#endregion
}
