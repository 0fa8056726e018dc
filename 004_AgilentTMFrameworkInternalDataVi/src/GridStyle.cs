namespace Agilent.TMFrameworkInternal.DataVisualization
{
	#region enum GridStyle

	/// <summary>
	/// The Grid style.
	/// </summary>
	public enum GridStyle
	{
		/// <summary>
		/// Draw Vertical Grid only. 
		/// </summary>
		VerticalOnly = 0,
		
		/// <summary>
		/// Draw Horizontal Grid only.
		/// </summary>
		HorizontalOnly = 1,
		
		/// <summary>
		/// Draw Both Vertical and Horizontal Grid.
		/// </summary>
		Both = 2,

		/// <summary>
		/// Draw No Grid.
		/// </summary>
		None = 3
	}

	#endregion
}
