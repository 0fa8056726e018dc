namespace Agilent.TMFrameworkInternal.DataVisualization
{
	#region enum CoordStyle

	/// <summary>
	/// The graph style.
	/// </summary>
	public enum CoordStyle
	{
		
		/// <summary>
		/// Linear style for axes.
		/// </summary>
		Linear = 0,
		
		/// <summary>
		/// Log style for axes. It is only applied for XYGraph and MagnitudeSpectrum Graph.
		/// </summary>
		Log = 1
		
	}

	#endregion
}
