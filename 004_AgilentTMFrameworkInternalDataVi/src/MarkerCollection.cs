using System;
using System.Collections;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// A collection of the markers on a trace (or the graph's default markers). A marker added to
	/// it takes the collection's graph and trace as its parents; the delta and linked collections
	/// of a marker hold markers of other traces, which keep their own parents.
	/// </summary>
	public class MarkerCollection : CollectionBase
	{
		private GraphBase m_parent;
		private Trace m_parentTrace;
		private bool m_isDeltaMarkers;
		private bool m_isLinkedMarkers;

		public MarkerCollection()
		{
		}

		public MarkerCollection(GraphBase parent)
		{
			m_parent = parent;
		}

		/// <summary>
		/// Represents the marker at the specified index.
		/// </summary>
		public Marker this[int index]
		{
			get
			{
				return (Marker)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		/// <summary>
		/// Adds a marker to the collection and returns its index.
		/// </summary>
		public int Add(Marker marker)
		{
			return List.Add(marker);
		}

		internal GraphBase Parent
		{
			get
			{
				return m_parent;
			}
			set
			{
				m_parent = value;
				foreach (Marker marker in List)
					SetParents(marker);
			}
		}

		internal Trace ParentTrace
		{
			get
			{
				return m_parentTrace;
			}
			set
			{
				m_parentTrace = value;
				foreach (Marker marker in List)
					SetParents(marker);
			}
		}

		internal bool IsDeltaMarkers
		{
			get
			{
				return m_isDeltaMarkers;
			}
			set
			{
				m_isDeltaMarkers = value;
			}
		}

		internal bool IsLinkedMarkers
		{
			get
			{
				return m_isLinkedMarkers;
			}
			set
			{
				m_isLinkedMarkers = value;
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			SetParents((Marker)value);
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			base.OnSetComplete(index, oldValue, newValue);
			SetParents((Marker)newValue);
		}

		private void SetParents(Marker marker)
		{
			if (m_isDeltaMarkers || m_isLinkedMarkers)
				return;
			marker.Parent = m_parent;
			marker.ParentTrace = m_parentTrace;
			marker.Shape.Parent = m_parent;
			marker.Shape.ParentTrace = m_parentTrace;
			marker.Shape.ParentMarker = marker;
			marker.VerticalLine.Parent = m_parent;
			marker.HorizontalLine.Parent = m_parent;
		}
	}
}
