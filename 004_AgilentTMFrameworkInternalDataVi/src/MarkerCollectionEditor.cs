using System;
using System.ComponentModel.Design;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Collection editor for Trace.Markers: adds, removes and edits Marker items.
	/// </summary>
	internal class MarkerCollectionEditor : CollectionEditor
	{
		public MarkerCollectionEditor(Type type) : base(type)
		{
		}

		protected override Type CreateCollectionItemType()
		{
			return typeof(Marker);
		}
	}
}
