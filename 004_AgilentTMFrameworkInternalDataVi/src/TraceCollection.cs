using System;
using System.Collections;
using System.ComponentModel;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Base class for a strongly-typed collection of traces.
	/// </summary>
	[Serializable]
	public abstract class TraceCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Never null: both the constructor and the setter reject null.
		/// </summary>
		private GraphBase m_parent; // charting control that owns this trace collection

		/// <summary>
		/// Initializes a new instance of the TraceCollection base class.
		/// </summary>
		/// <param name="parentControl">The charting control that owns this trace collection.</param>
		public TraceCollection(GraphBase parentControl)
		{
			if(parentControl == null)
			{
				throw new ArgumentNullException("parentControl");
			}

			m_parent = parentControl;
		}

		/// <summary>
		/// Represents the trace at the specified index.
		/// </summary>
		public Trace this[int index]
		{
			get
			{
				return (Trace)List[index];
			}
		}

		internal GraphBase Parent
		{
			get
			{
				return m_parent;
			}
			set
			{
				if(value == null)
				{
					throw new ArgumentNullException("parentControl");
				}
				m_parent = value;
			}
		}
		
		/// <summary>
		/// Adds a trace to the collection.
		/// </summary>
		internal int Add(Trace trace)
		{
			if(trace == null)
			{
				throw new ArgumentNullException("trace");
			}

			// Add is done before Initialize so the trace receives its final index; Add then
			// triggers OnInsertComplete and its redraw.
			int index = List.Add(trace);
			trace.Initialize(m_parent, index);
			// Only the first trace in the collection takes over the graph's default markers.
			if(Count == 1)
			{
				trace.Markers = Parent.DefaultMarkers;
			}
			return index;
		}
				
		/// <summary>
		/// Adds an array of traces to the collection.
		/// </summary>
		internal void AddRange(Trace[] traces)
		{
			if( traces == null)
			{
				throw new ArgumentNullException("traces");
			}
			if( traces.Length == 0 )
			{
				return;
			}
			// Adds one by one, so earlier traces stay in the collection if a later element is null
			// and throws.
			foreach (Trace trace in traces)
			{
				Add(trace);
			}
		}

		/// <summary>
		/// Adds a collection of traces to another collection.
		/// </summary>
		internal void AddRange(TraceCollection traces)
		{
			if(traces == null)
			{
				throw new ArgumentNullException("traces");
			}

			if(traces.Count == 0)
			{
				return;
			}

			foreach(Trace trace in traces)
			{
				Add(trace);
			}
		}

		/// <summary>
		/// Determines whether a trace is in the collection.
		/// </summary>
		public bool Contains(Trace trace)
		{
			if(trace == null)
			{
				throw new ArgumentNullException("trace");
			}

			return List.Contains(trace);
		}

		/// <summary>
		/// Copies elements of the trace collection into an Array with the specified index.
		/// </summary>
		internal void CopyTo(Trace[] array, int index)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			List.CopyTo(array, index);
		}

		/// <summary>
		/// Retreives the index of a specified item in the collection.
		/// </summary>
		public int IndexOf(Trace trace)
		{
			if(trace == null)
			{
				throw new ArgumentNullException("trace");
			}
			
			return List.IndexOf(trace);
		}

		/// <summary>
		/// Inserts a trace into collection at the specified index.
		/// </summary>
		internal void Insert(int index, Trace trace)
		{
			if(trace == null)
			{
				throw new ArgumentNullException("trace");
			}

			// The inserted trace is initialized with its position, and the traces after it move
			// down one place.
			List.Insert(index, trace);
			trace.Initialize(m_parent, index);
			for (int i = index + 1; i < Count; i++)
			{
				((Trace)List[i]).TraceIndex = i;
			}
			if(Count == 1)
			{
				trace.Markers = Parent.DefaultMarkers;
			}
		}

		/// <summary>
		/// Removes a trace from collection.
		/// </summary>
		public void Remove(Trace trace)
		{
			if(trace == null)
			{
				throw new ArgumentNullException("trace");
			}
			
			// Removing a trace that is not present does nothing and does not raise
			// OnRemoveComplete.
			List.Remove(trace);
		}

		/// <summary>
		/// Called right after the (this) OnInsert is called.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			InvalidateParentGraph();
		}

		/// <summary>
		/// Called right after the (this) OnRemove is called.
		/// </summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
			InvalidateParentGraph();
		}

		/// <summary>
		/// Called right after the (this) OnClear is called.
		/// </summary>
		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			InvalidateParentGraph();
		}

		/// <summary>
		/// Redraws only at design time; at run time adding or removing traces does not invalidate
		/// the graph here.
		/// </summary>
		private void InvalidateParentGraph()
		{
			ISite site = m_parent.Site;
			if((site != null) && (site.DesignMode))
			{
				m_parent.Invalidate();
			}
		}
	}
}
