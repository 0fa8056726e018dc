using System;

namespace Agilent.TMFrameworkInternal.DataAnalysis
{
	/// <summary>
	/// Exceptions thrown because of statistics calculation issues: a native statistics routine
	/// refused its data.
	/// </summary>
	[Serializable()]
	public class StatisticsException : ApplicationException
	{
		public StatisticsException(string message)
			:base(message)
		{
		}
	}
}
