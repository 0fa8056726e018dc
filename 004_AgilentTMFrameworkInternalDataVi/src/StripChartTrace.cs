using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	#region StripChartTrace class
	/// <summary>
	/// A class to manage information of a stripchart trace, for example: FillStyle, 
	/// LineStyle, isFilled, and so on. It stores a list of points that
	/// will be plotted on the parent StripChart.
	/// </summary>
	[TypeConverter(typeof(StripChartTraceConverter))]
	public class StripChartTrace : Trace
	{
		/// <summary>
		/// Ring buffer over XDataD and YDataD; m_tailIndex is the next write slot, and once full
		/// the oldest point sits at the tail.
		/// </summary>
		CircularBuffer m_circularBuffer;

		// Time interval between each data point
		double m_autoDeltaD = 1.0;

		// **************************
		// *** Public/Internal API **
		// **************************

		#region Construction & Init
		/// <summary>
		/// The default constructor of StripChartTrace.
		/// </summary>
		public StripChartTrace() : base()
		{
			// set default data type
			DataSetType = (Agilent.TMFrameworkInternal.DataVisualization.DataSetType.Double);
			
			// create initial circular buffer
			m_circularBuffer = new CircularBuffer(this, StripChart.DefaultBufferSize);
		}

		/// <summary>
		/// This constructor will take in all the render info of the trace and
		/// initialize all the corresponding private members.
		/// </summary>
		/// <param name="line">LineStyle used by this trace.</param>
		/// <param name="bar">FillBarStyle used by this Trace.</param>
		/// <param name="pntStyle">Shape used by this Trace as point markers.</param>
		/// <param name="visible">Determine if this Trace will be visible in the
		/// parent graph.</param>
		/// <param name="displayName">Name of this Trace shown in Legend.</param>
		public StripChartTrace(	Line   line, 
								FillBar bar, 
								Shape   pntStyle,
			bool   visible,	string displayName) : this()
		{
			Line = line;
			FillBarStyle = bar;
			Points = pntStyle;
			Visible = visible;
			DisplayName = displayName;
			Points.IsPoints = true;
			IsDefault = true;
		}
		internal override void Initialize(GraphBase parent, int traceIndex)
		{
			base.Initialize(parent, traceIndex);
			StripChart strip = parent as StripChart;
			if (strip != null) {
				BufferSize = strip.BufferSize;
				// The strip chart's X axis is forced to start at zero because timestamps begin at
				// zero.
				strip.XAxis.MinV = 0;
			}
		}
		#endregion

		#region Data Setters
		/// <summary>
		/// Method to set the value and append it at the end of YDataD array.
		/// This method can be looked as the Add method in ArrayList; it adds a 
		/// data point to the parent.
		/// </summary>
		/// <param name="yData">A double value of y coordinate. </param>
		public void SetData(double yData)
		{
			// The interval is reread from the parent on each call, so a change to
			// TimeBetweenPoints spaces every later point by the new interval.
			if (Parent != null)
				m_autoDeltaD = ((StripChart)Parent).TimeBetweenPoints;

			// Each value's x is the total collected so far times the interval; buffer arrays are
			// overwritten in place.
			m_circularBuffer.AddData(yData, m_autoDeltaD);
			ReadyToPlot = true;
		}

		/// <summary>
		/// Method to set an array of values and append it at the end of YDataD array .
		/// This method can be looked as the Add method in ArrayList; it adds a set
		/// of data points to the parent.
		/// </summary>
		/// <param name="yData">An array of y coordinates. </param>
		public void SetData(double[] yData)
		{
			if (Parent != null)
				m_autoDeltaD = ((StripChart)Parent).TimeBetweenPoints;

			m_circularBuffer.AddData(yData, m_autoDeltaD);
			ReadyToPlot = true;
		}
		#endregion

		#region Buffer Manipulators
		/// <summary>
		/// The capacity of the circular buffer. 
		/// Buffer size only similar to the Count for x & y arrays (ie. it's Capacity, not Count to get # points)
		/// </summary>
		internal int BufferSize
		{
			get { return m_circularBuffer.Capacity; }
			// Resizing keeps the newest points and compacts them to the front of new arrays.
			set {m_circularBuffer.Capacity = value;}
		}

		/// <summary>
		/// Clears the underlying buffer.
		/// </summary>
		internal void ClearBuffer()
		{
			m_circularBuffer.Clear();
		}
		#endregion

		#region Drawing Manipulators
		// Used only for strip charts to extract the visible data and 
		// create a pointarray that can be used to draw in correct order
		internal override void ScalingXYDataArray(GraphBase parent) 
		{
			m_circularBuffer.ScaleXYData();
		}

		internal override void DrawTraceLine(Graphics g, GraphBase parent, Pen pen)
		{
			// Points are already in time order from ScaleXYData, so consecutive segments join
			// oldest to newest; fewer than two points draws nothing.
			for(int i = 0; i < this.ScaledPointArray.Length - 1; i++)
			{
				g.DrawLine(pen, this.ScaledPointArray[i], this.ScaledPointArray[i+1]);
			}
		}

		/// <summary>
		/// Draw markers attached to the current trace. Assumes IsInPlotArea 
		/// has been called already to check which points are in the visible
		/// are and assigns IsInPlotArea appropriately.
		/// </summary>
		/// <param name="g">Graphics object to draw to.</param>
		/// <param name="parent">Parent that holds this Trace.</param>
		internal override void DrawMarkers(Graphics g, GraphBase parent)
		{
			
			// The clip extends 6 pixels plus the largest marker thickness beyond the plot area, so
			// markers on the edge are not cut off.
			Point topL = new Point(parent.PlotArea.ScalingBound.Location.X - 6 - parent.MaxMkrThickness,
				(parent.PlotArea.ScalingBound.Y - 6 - parent.MaxMkrThickness));

			Size RBound = new Size(
				parent.PlotArea.ScalingBound.Size.Width + 12 + 2 * parent.MaxMkrThickness,
				parent.PlotArea.ScalingBound.Size.Height + 12 + 2 * parent.MaxMkrThickness);

			g.SetClip(new Rectangle(topL, RBound));

			// Draw the markers
			for (int i = 0; i < Markers.Count; i++)
			{
				Markers[i].ParentTrace = this;
				// PointIndex is a buffer slot and must be converted to its time-ordered position
				// in ScaledPointArray.
				int markerScaleIndex = DataIndexFromBufferIndex(Markers[i].PointIndex, parent);

				if ( Markers[i].Visible && parent.IsInPlotArea(	ScaledPointArray[markerScaleIndex].X,
					ScaledPointArray[markerScaleIndex].Y))
				{
					Markers[i].DrawMarker(g, markerScaleIndex, this, parent);
				}
			}

			// The clip is restored to the plot area for later drawing.
			g.SetClip(parent.PlotArea.ScalingBound);
		}
		#endregion

		#region Buffer Index Manipulators
		internal int DataIndexFromBufferIndex(int bufferIndex, GraphBase parent)
		{
			// For other graph types, buffer and data indices are the same.
			if ( parent.GraphType != GraphType.StripChart)
				return bufferIndex;

			return m_circularBuffer.DataIndexFromBufferIndex(bufferIndex);
		}

		internal int BufferIndexFromDataIndex(int dataIndex, GraphBase parent)
		{
			if ( parent.GraphType != GraphType.StripChart)
				return dataIndex;

			return m_circularBuffer.BufferIndexFromDataIndex(dataIndex);
		}
		#endregion
			
		#region CircularBuffer private class


		private sealed class CircularBuffer
		{
			// Fields

			private StripChartTrace m_parentTrace;

			private int m_tailIndex;			// The last place where data added to buffer

			private int m_capacity;				// Actual data size (maximum data size)
			private int m_count;				// Current # data points active in buffer
			private long m_totalCount;			// Total number of data points collected

			// Constructors

			public CircularBuffer(StripChartTrace parentTrace, int initialCapacity)
			{
				m_parentTrace = parentTrace;
				m_capacity = initialCapacity;

				// set the initial capacity's of our arrays
				m_parentTrace.XDataD = new double[m_capacity];
				m_parentTrace.YDataD = new double[m_capacity];
			}

			// Properties

			public int Count
			{
				get { return m_count; }
			}

			public long TotalCount
			{
				get { return m_totalCount; }
			}

			public int Capacity
			{	
				get { return m_capacity; }
				set
				{
					#region Resize the internal data array

					if (m_capacity == value)
						return;

					int newCap = value;
					int oldCap = m_capacity;

					// if the newCap is less than current count 
					// we need to toss out the extra points
					int newCount, copyStart;
					if (newCap < m_count)
					{
						newCount = newCap;
						// Keep the newest newCap points: start newCap slots behind the tail,
						// wrapping by oldCap. Example: oldCap 10, tail 3, newCap 4 gives start
						// (3+10-4)%10 = 9, so slots 9,0,1,2 are copied.
						copyStart = (m_tailIndex + oldCap - newCount) % oldCap;
						
						// cause traceinfo to change arrays too
						m_parentTrace.PointCount = newCap;
					} 
					else 
					{
						// data fits in new cap
						newCount = m_count;
						// Before the buffer wrapped, data starts at slot 0; after it wrapped, the
						// oldest point is at the tail.
						copyStart = (m_count < oldCap) ? 0 : m_tailIndex;
					}
					
					// allocate our array
					double[] newYData = new double[newCap];
					double[] newXData = new double[newCap];

					// move data from old array to new
					int newIndex = 0;
					int oldIndex = copyStart;
					while (newIndex < newCount) 
					{
						newXData[newIndex] = m_parentTrace.XDataD[oldIndex];
						newYData[newIndex] = m_parentTrace.YDataD[oldIndex];
						newIndex++;
						oldIndex = (oldIndex + 1) % oldCap;
					}

					
					// After copying, data is contiguous from 0, so the next write slot is
					// newCount, wrapping to 0 when the new buffer is exactly full.
					m_tailIndex = newIndex % newCap;

					// set new fields
					m_parentTrace.XDataD = newXData;
					m_parentTrace.YDataD = newYData;
					m_count = newCount;
					m_capacity = newCap;

					#endregion
				}
			}

			// Add

			public void AddData(double y, double timeInterval)
			{
				// get the x coordinate based on total # data points collected
				double x = m_totalCount * timeInterval;

				// store in array
				m_parentTrace.XDataD[m_tailIndex] = x;
				m_parentTrace.YDataD[m_tailIndex] = y;

				// keep the current Min and Max x y values
				if (x < m_parentTrace.XMinDouble)
					m_parentTrace.XMinDouble = x;

				if (x > m_parentTrace.XMaxDouble)
					m_parentTrace.XMaxDouble = x;

				if (y < m_parentTrace.YMinDouble)
					m_parentTrace.YMinDouble = y;

				if (y > m_parentTrace.YMaxDouble)
					m_parentTrace.YMaxDouble = y;

				// move tail index forward
				m_tailIndex = (m_tailIndex + 1) % m_capacity;

				// # data points = min(total added + 1, capacity)
				m_count = Math.Min(m_count + 1, m_capacity);
				
				// increment total # data points collected
				m_totalCount += 1;

				// let trace info know about new data, it'll adjust size
				// of arrays.
				m_parentTrace.PointCount = m_count;
			}

			/// <summary>
			/// Each value takes the next timestamp, so an array is the same as adding its items one
			/// at a time; an empty array adds nothing.
			/// </summary>
			public void AddData(double[] yData, double timeInterval)
			{
				for (int i = 0 ; i < yData.Length ; i++)
					AddData(yData[i], timeInterval);
			}

			public void Clear()
			{
				// Array contents are left as they are; the count of zero hides them, and
				// timestamps restart at zero.
				m_count = 0;
				m_totalCount = 0;
				m_tailIndex = 0;
				m_parentTrace.PointCount = 0;
			}


			public int DataIndexFromBufferIndex(int bufferIndex)
			{	
				// Only occupied slots map to a data index; stale slots past the count are
				// rejected.
				if (bufferIndex >= m_count)
					throw new ArgumentOutOfRangeException("bufferIndex");

				// Until the buffer fills, logical order matches slot order; once full, logical
				// index 0 is the slot at the tail.
				int headIndex = (m_count < m_capacity) ? 0 : m_tailIndex;
				// Slots before the head belong to the later wrapped part, so shift them by
				// capacity. Example: capacity 5, tail 2, slot 0 gives (0+5)-2 = 3.
				bufferIndex =  (bufferIndex < headIndex) ? (bufferIndex + m_capacity) : bufferIndex;
				int dataIndex = bufferIndex - headIndex;

				return dataIndex;			
			}

			public int BufferIndexFromDataIndex(int dataIndex)
			{
				if (dataIndex >= m_count)
					throw new ArgumentOutOfRangeException("dataIndex");
				
				int headIndex = (m_count < m_capacity) ? 0 : m_tailIndex;
				return (headIndex + dataIndex) % m_capacity; 
			}
		

			// Fetch data methods

			public void ScaleXYData()
			{
				if (m_parentTrace.ScaledPointArray == null ||
					m_parentTrace.ScaledPointArray.Length != m_count)
					m_parentTrace.ScaledPointArray = new Point[ m_count ];

				// rescan y bounds
				m_parentTrace.YMinDouble = double.MaxValue;
				m_parentTrace.YMaxDouble = double.MinValue;

				int headIndex = (m_count < m_capacity) ? 0 : m_tailIndex;
				int i, j;
				// i walks the output in time order while j walks the ring from the oldest slot.
				for ( i = 0, j = headIndex; i < m_count; i++ ) 
				{
					if ( m_parentTrace.YDataD[ j ] < m_parentTrace.YMinDouble )
						m_parentTrace.YMinDouble = m_parentTrace.YDataD[ j ];
					if ( m_parentTrace.YDataD[ j ] > m_parentTrace.YMaxDouble )
						m_parentTrace.YMaxDouble = m_parentTrace.YDataD[ j ];

					m_parentTrace.ScaledPointArray[ i ] = ScalePoint(j);

					j = (j + 1) % m_capacity;
				}

			}

			private Point ScalePoint(int index)
			{
				int xPix;
				// Each axis picks a linear or log pixel mapping on its own.
				if ( m_parentTrace.Parent.XAxis.CoordStyle == CoordStyle.Linear )
					xPix = m_parentTrace.Parent.Scaler.XDataToPix(m_parentTrace.XDataD[index]);	// no log scale
				else
					xPix = m_parentTrace.Parent.Scaler.XLogDataToPix(m_parentTrace.XDataD[index]);

				int yPix;
				if ( m_parentTrace.Parent.YAxis.CoordStyle == CoordStyle.Linear )
					yPix = m_parentTrace.Parent.Scaler.YDataToPix(m_parentTrace.YDataD[index]);	// no log scale
				else
					yPix = m_parentTrace.Parent.Scaler.YLogDataToPix(m_parentTrace.YDataD[index]);
				
				return new Point( xPix, yPix );
			}
		}

		#endregion
	}
	#endregion
}
