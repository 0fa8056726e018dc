/*
 * Names a data set's element type: float, double or complex.
 */
using System; 

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	#region enum DataSetType
	internal enum DataSetType
	{
		Float = 0,
		Double = 1,
		Complex = 2
	}
	#endregion
}
