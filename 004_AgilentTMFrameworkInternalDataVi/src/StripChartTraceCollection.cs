using System;
using System.ComponentModel;
namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// A container of Traces. Drivers interact with the relevant TraceCollection,
	/// e.g. in a StripChart, through the Traces property.
	/// </summary>
    [Serializable]
    public class StripChartTraceCollection : TraceCollection
	{
		#region Constructor
        /// <summary>
        /// The parent must be a StripChart, so the collection only belongs to strip charts.
        /// </summary>
        public StripChartTraceCollection(StripChart parentControl)
            : base (parentControl)
		{
        }
		#endregion

		#region Indexer to allow StripChart.Traces[i] == Trace
		/// <summary>
		/// This indexer allows StripChart.Traces[i] to reference the ith Trace.
		/// </summary>
        [TypeConverter(typeof(ComponentConverter))]
		public new StripChartTrace this[int index]
		{
			get { return (StripChartTrace)this.List[index]; }
			set { this.List[index] = value; }
		}
		#endregion

		#region Typesafe Strongly-typed collection methods
		/// <summary>
		/// Add the specified Trace to this collection.
		/// </summary>
		public int Add(StripChartTrace trace)
		{
			return base.Add(trace);
		}

		/// <summary>
		/// Add the specified Traces
		/// </summary>
		public void AddRange(StripChartTrace[] traces)
		{
			base.AddRange(traces);
		}
        /// <summary>
        /// Add the specified Traces
        /// </summary>
        public void AddRange(StripChartTraceCollection traces)
        {
            base.AddRange(traces);
        }
        /// <summary>
		/// Copy the contents of this collection to the given Trace array.
		/// </summary>
		public void CopyTo(StripChartTrace[] array, int index)
		{
			this.List.CopyTo(array, index);
		}
		/// <summary>
		/// Insert the given Trace in this collection at the given index.
		/// </summary>
		public void Insert(int index, StripChartTrace trace)
		{
			base.Insert(index, trace);
		}
		#endregion // Typesafe Strongly-typed collection methods


	}
}
