namespace Agilent.TMFrameworkInternal.DataVisualization
{
	#region enum ShapeSize
	/// <summary>
	/// The shape's size.
	/// </summary>
	public enum ShapeSize
	{
		/// <summary>
		/// Size = 14.
		/// </summary>
		Large = 0,

		/// <summary>
		/// Size = 12.
		/// </summary>
		Medium = 1,

		/// <summary>
		/// Size = 10;
		/// </summary>
		Small = 2,

		/// <summary>
		/// Size = 8;
		/// </summary>
		Smaller = 3,

		/// <summary>
		/// Size = 6;
		/// </summary>
		Smallest = 4
	}
	#endregion
}
