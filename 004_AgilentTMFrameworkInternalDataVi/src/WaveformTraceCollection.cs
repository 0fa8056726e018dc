using System;
using System.ComponentModel;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// A strongly-typed collection of WaveformTraces.
	/// </summary>
	[Serializable]
	public class WaveformTraceCollection : TraceCollection
	{
		/// <summary>
		/// Initializes a new instance of the WaveformTraceCollection class.
		/// </summary>
		/// <param name="parentControl">The WaveformGraph that owns this WaveformTraceCollection.</param>
		public WaveformTraceCollection(WaveformGraph parentControl) 
			: base(parentControl)
		{
		}

		/// <summary>
		/// Represents the trace at the specified index.
		/// </summary>
		[TypeConverterAttribute(typeof(ComponentConverter))]
		public new WaveformTrace this[int index]
		{
			// Throws InvalidCastException if the slot holds a Trace of another type.
			get
			{
				return (WaveformTrace)List[index];
			}
			set
			{
				// Replacement skips Initialize and the default-marker step done by Add and Insert.
				List[index] = value;
			}
		}

		/// <summary>
		/// Adds a WaveformTrace to the collection.
		/// </summary>
		public int Add(WaveformTrace trace)
		{
			return base.Add(trace);
		}

		/// <summary>
		/// Adds an array of WaveformTraces to the collection.
		/// </summary>
		public void AddRange(WaveformTrace[] traces)
		{
			base.AddRange(traces);
		}

		/// <summary>
		/// Adds a collection of WaveformTraces to another collection.
		/// </summary>
		public void AddRange(WaveformTraceCollection traces)
		{
			base.AddRange(traces);
		}

		/// <summary>
		/// Copies elements of the WaveformTrace collection into an Array with the specified index.
		/// </summary>
		public void CopyTo(WaveformTrace[] array, int index)
		{
			// Unlike the base CopyTo, a null array is not caught here and surfaces from the
			// underlying list.
			List.CopyTo(array, index);
		}

		/// <summary>
		/// Inserts a WaveformTrace into collection at the specified index.
		/// </summary>
		public void Insert(int index, WaveformTrace trace)
		{
			base.Insert(index, trace);
		}
	}
}
