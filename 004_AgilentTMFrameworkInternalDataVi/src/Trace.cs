/*
 * Holds one graph trace's X/Y data in float or double arrays, its own axis range, and the Line,
 * Shape, FillBar and Marker style objects, and draws them onto a parent GraphBase. At draw time
 * ScalingXYDataArray turns the arrays picked by DataSetType into screen points in
 * m_scaledPointArray. DrawTrace then paints bars, line, point shapes and markers from that shared
 * array, in that order. DrawTrcInfo and DrawMkrInfos paint the legend entry and the marker
 * readouts, advancing counters on the parent so each trace takes the next slot, and
 * IsInTrcInfoArea hit-tests the slot recorded there. Highlighting a trace clears the highlight on
 * its siblings and copies its axis range onto the graph. Highlighting and hit-testing read Parent,
 * so it must first be set through Initialize or InitDrawInfo.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Reflection;
using System.Drawing.Drawing2D;
using System.Diagnostics;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Base class for a trace drawn on a graph.
	/// </summary>
	[ToolboxItem(false),
    DesignTimeVisible(false),
	DefaultProperty("Markers")]
	public abstract class Trace:Component 
	{
		private GraphBase m_parent;								// The parent graph
		private string m_displayName;						// The Name of the Trace for displaying.

		private Line m_line;												// Draw Line
		private FillBar m_fillBars;									// Draw FillBar
		private Shape m_points;											// Draw Points

		private bool m_visible;									// Is Trace visible
		private MarkerCollection m_markers;					// Markers collection in the Trace
		/// <summary>
		/// Only one pair of the float and double arrays is read at a time; DataSetType decides
		/// which pair ScalingXYDataArray and the delta methods use.
		/// </summary>
		private float[] m_xDataF;							// Data X data array (float)
		private float[] m_yDataF;							// Data Y data array (float)
		private double[] m_xDataD;							// Data X data array (double)
		private double[] m_yDataD;							// Data Y data array (double)
		private DataSetType m_dataSetType;						// Indicate what type data it to be presented (float/double?/complex)
		private bool m_isDefault;								// Is this Trace default when multiple Traces are added
		/// <summary>
		/// Rebuilt on every DrawTrace by Scaling; bars, points and markers index into it up to
		/// PointCount, while DrawTraceLine draws the whole array.
		/// </summary>
		private Point[] m_scaledPointArray;					// Scaled screen points
		/// <summary>
		/// Kept apart from the array lengths; setting it through PointCount also pulls marker
		/// indices back into range.
		/// </summary>
		private int m_pointCount;								// Scaled screen points count	
		private int m_trcIdx;										// index of trace
		/// <summary>
		/// The float and double extremes are separate copies; the XMin/XMax/YMin/YMax properties
		/// route to one set or the other by DataSetType.
		/// </summary>
		private float m_xMinFloat;						// Minimum X value
		private float m_xMaxFloat;						// Maximum X value
		private float m_yMinFloat;						// Minimum Y value
		private float m_yMaxFloat;						// Maximum Y value
		private double m_xMinDouble;						// Minimum X value
		private double m_xMaxDouble;						// Maximum X value
		private double m_yMinDouble;						// Minimum Y value
		private double m_yMaxDouble;						// Maximum Y value


		private string m_designName;						// serialization name
		private Utility m_utility;								// trace miscellaneous utility functions
		private bool m_dataPlotted;							// Trace data plotted flag, used by GraphBase.DataPlotted property
		private bool m_readyToPlot;							// Trace data are ready to be plotted, used by GraphBase.Refresh()
		private bool m_highlighted;							// Trace is highlighted
		/// <summary>
		/// Legend slot this trace used on its last DrawTrcInfo; IsInTrcInfoArea rebuilds the hit
		/// rectangle from it.
		/// </summary>
		private int m_trcInfoIdx;							// used to detect mouse on trace legend area
		/// <summary>
		/// The per-trace axis range starts inverted (min above max) until Initialize copies the
		/// parent graph's axis limits in.
		/// </summary>
		private double m_XAxisMin = double.MaxValue;
		private double m_XAxisMax = double.MinValue;
		private double m_YAxisMin = double.MaxValue;
		private double m_YAxisMax = double.MinValue;
		/// <summary>
		/// Zero until Initialize copies it; Highlight pushes it to the graph only when it is
		/// positive.
		/// </summary>
		private double m_XMajorTickSpacing;

		/// <summary>
		/// Constructor for Data Presentation Trace
		/// </summary>
		public Trace():base()
		{
			m_displayName = "";
			m_isDefault = false;

			m_utility = new Utility();
			m_visible = true;
			m_points = new Shape();
			m_points.IsPoints = true;
			m_points.Visible = false;
			m_points.Color = Color.DeepSkyBlue;
			m_points.Type = ShapeStyle.Cross;
			m_points.Size = ShapeSize.Smaller;

			m_fillBars = new FillBar();

			m_pointCount = 0;

			// m_parent is still null at this point; the Parent setter later pushes the graph into
			// the collection.
			m_markers = new MarkerCollection(m_parent);
			m_markers.ParentTrace = this;

			// default data set type is double
			m_dataSetType = DataSetType.Double;

			// The extremes start inverted, min at MaxValue and max at MinValue, so any real data
			// value lies below the min and above the max. The float extremes stay at zero until
			// ResetMinMax runs.
			m_xMaxDouble = Double.MinValue;
			m_yMaxDouble = Double.MinValue;
			m_xMinDouble = Double.MaxValue;
			m_yMinDouble = Double.MaxValue;

			m_line = new Line();
			m_line.Color = Color.Yellow;
			m_line.Thickness = 1;
			m_line.DashStyle = DashStyle.Solid;

			m_dataPlotted = false;
			m_readyToPlot = false;
			m_highlighted = false;
		}

		/// <summary>
		/// Binds the trace to its graph and takes a snapshot of the graph's current axis limits and
		/// X tick spacing as this trace's own range. Setting Parent first also hands the graph to
		/// the Line, Points, FillBarStyle and Markers objects. Later changes to the graph's axes do
		/// not reach this snapshot; only Highlight copies values back the other way, from trace to
		/// graph.
		/// </summary>
		internal virtual void Initialize(GraphBase parent, int traceIndex)
		{
			Parent = parent;
			TraceIndex = traceIndex;
			this.XAxisMin = parent.XAxis.MinValue;
			this.XAxisMax = parent.XAxis.MaxValue;
			this.YAxisMin = parent.YAxis.MinValue;
			this.YAxisMax = parent.YAxis.MaxValue;
			this.XMajorTickSpacing = parent.XAxis.MajorTickSpacing;
		}

		///<summary>
		/// Get/Set the separate major tick spacing of X Axis of the Trace for displaying.
		/// </summary>
		[
		Category("Graph"),
		Description("The separate major tick spacing of X Axis of the Trace for displaying.")
		]
		public double XMajorTickSpacing
		{
			get
			{
				return m_XMajorTickSpacing;
			}
			set
			{
				// Highlight treats zero or a negative value as "not set" and then leaves the
				// graph's tick spacing as it is.
				m_XMajorTickSpacing = value;
			}
		}

		///<summary>
		/// Get/Set the separate minimum value of X Axis of the Trace for displaying.
		/// </summary>
		[
		Category("Graph"),
		Description("The separate minimum value of X Axis of the Trace for displaying.")

		]
		public double XAxisMin
		{
			get
			{
				return m_XAxisMin;
			}
			set
			{
				// Scaling maps linear X data through this range rather than through the graph's,
				// so two traces with different ranges can share one plot area.
				m_XAxisMin=value;
			}
		}

		///<summary>
		/// Get/Set the separate maximum value of X Axis of the Trace for displaying.
		/// </summary>
		[
		Category("Graph"),
		Description("The separate maximum value of X Axis of the Trace for displaying.")
		]
		public double XAxisMax
		{
			get
			{
				return m_XAxisMax;
			}
			set
			{
				m_XAxisMax=value;
			}
		}

		///<summary>
		/// Get/Set the separate minimum value of Y Axis of the Trace for displaying.
		/// </summary>
		[
		Category("Graph"),
		Description("The separate minimum value of Y Axis of the Trace for displaying.")
		]
		public double YAxisMin
		{
			get
			{
				return m_YAxisMin;
			}
			set
			{
				// Used, with YAxisMax, both for linear Y scaling and for the tenth-of-range and
				// midpoint values shown in the legend text.
				m_YAxisMin=value;
			}
		}

		///<summary>
		/// Get/Set the separate maximum value of Y Axis of the Trace for displaying.
		/// </summary>
		[
		Category("Graph"),
		Description("The separate maximum value of Y Axis of the Trace for displaying.")
		]
		public double YAxisMax
		{
			get
			{
				return m_YAxisMax;
			}
			set
			{
				m_YAxisMax=value;
			}
		}

		/// <summary>
		/// Get/Set the name of the Trace for displaying
		/// </summary>
		[
		Category("Graph"),
		DefaultValue("Trace1"),
		Description("The name of the Trace for displaying.")]
		public string DisplayName
		{       
			get 
			{
				return m_displayName; 
			}
			set 
			{
				// The work is done only when the text changes. Resetting LongestMkrHeader to 0
				// lets DrawMkrInfos measure the marker header widths again from scratch, because
				// it only ever raises that value with GetMaxFrom.
				if (m_displayName != value)
				{
					m_displayName = value;
					if(m_parent != null)
					{
						Parent.MarkerDisplay.LongestMkrHeader = 0;
						m_parent.Invalidate();
					}
				}  
			}
		}

		/// <summary>
		/// Get/Set the visibility of the Trace.
		/// </summary>
		[
		Category("Graph"),
		DefaultValue(true),
		Description("Indicates whether the whole Trace (including Line, Bars / DrawnPoint) is visible or invisible.")
		]
		public bool Visible
		{       
			get 
			{
				return m_visible; 
			}
			set 
			{
				if (m_visible != value)
				{
					// Every marker of the trace follows the trace's visibility, so turning the
					// trace on again also shows markers that had been hidden on their own.
					m_visible = value;
					// update all markers visible
					for (int i = 0; i < Markers.Count; i++)
					{
						Markers[i].Visible = value;
					}

					if(m_parent != null)
					{
						m_parent.Invalidate();
					}
				}  
			}
		}


		/// <summary>
		/// Gets/Sets the Line element.
		/// </summary>
		[
		Category("Graph"),
		Description(" Specifies the line drawing style of the trace."),
		TypeConverter(typeof(LineConverter))]
		public Line Line
		{
			get
			{
				return  m_line;
			}
			set
			{
				// The new Line gets the graph only when Parent is already set; otherwise a later
				// Parent assignment propagates it.
				if (m_line != value)
				{
					m_line = value;
					if(Parent != null)
					{
						m_line.Parent = Parent;
						Parent.Invalidate();
					}
				}
			}
		}

        ///<summary>
        /// Gets/Sets the Point element.
        /// </summary>
        [
        Category("Graph"),
        TypeConverter(typeof(ShapeConverter)),
        Description("Specifies the drawn Points at each point of the Trace.")]
        public Shape Points
        {
            get
            {
                return m_points;
            }
            set
            {
                // Parent and IsPoints are written onto the incoming Shape before the equality
                // check, so even assigning the current object refreshes them; a null value throws
                // here.
                value.Parent = Parent;
                value.IsPoints = true;
                if (m_points != value)
                {
                    m_points = value;

                    if (m_parent != null)
                    {
                        m_parent.Invalidate();
                    }
                }
            }
        }

		/// <summary>
		/// Returns false so the serializer doesn't write out anything about this property.
		/// </summary>
		private bool ShouldSerializeFillBars() 
		{
			// Follows the designer's ShouldSerialize<Property> convention: returning false keeps
			// the obsolete FillBars property out of generated code, and FillBarStyle carries the
			// same object.
			return false;
		} 

        /// <summary>
        /// This property is obsolete, please use <see cref="FillBarStyle"/>instead.
        /// </summary>
        [Obsolete("Please use the FillBarStyle property instead.",false)]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[TypeConverter(typeof(FillBarConverter))]
		public FillBar FillBars
        {
            get { return FillBarStyle; }
            set { FillBarStyle = value; }
        }

		///<summary>
		/// Get/set the drawn FillBar at the specified data point index
		/// FillBarStyle
		/// </summary>
		[
		Category("Graph"),
		Description("Specifies the FillBar drawn at the point of Trace."),
		TypeConverter(typeof(FillBarConverter))]
		public FillBar FillBarStyle
		{
			get
			{
				return m_fillBars;
			}
			set
			{
				// Unlike Line and Points, this setter assigns the graph (possibly null) to both
				// the FillBar and its Border every time, and it invalidates even when the same
				// object is assigned again.
				m_fillBars = value;
				m_fillBars.Parent = Parent;
				m_fillBars.Border.Parent = Parent;
				if (m_parent != null)
				{
					m_parent.Invalidate();
				}
			}
		}

		/// <summary>
		/// Public, read-only view of the internal PointCount, hidden from the property grid.
		/// </summary>
		[
		Browsable(false)
		]
		public int PlottedPointCount 
		{
			get
			{
				return this.PointCount;
			}
		}

		///<summary>
		/// Get the collection of Marker in the Trace
		/// <para>They are Added/Removed through collection editor.</para>
		/// </summary>
		[
		Category("Graph"),
		Description("Markers to track data points in trace. They are Added through collection editor."),
		Editor(typeof(MarkerCollectionEditor),typeof(UITypeEditor)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public MarkerCollection Markers
		{
			get
			{
				return m_markers;
			}
			set
			{
				// The incoming collection is bound to this trace's graph and to this trace before
				// it replaces the old one; a null value throws.
				value.Parent = Parent;
				value.ParentTrace = this;
				m_markers = value;
			}
		}

        /// <summary>
        /// Get/Set the highlight right now on the current Trace.
        /// </summary>
        [
        Category("Graph"),
        DefaultValue(false),
        Description("Indicates whether the Trace is highlighted or not.")
        ]
        public bool Highlight
        {
            get
            {
                return m_highlighted;
            }
            set
            {
                // Requires Parent to be set, because turning the highlight on or off always
                // reaches the graph. Turning it on sets Highlight = false on every other trace,
                // and each of those runs the else branch and invalidates. This trace's axis range
                // and tick spacing then become the graph's axes and XMin/XMax/YMin/YMax, and
                // PlotAll redraws with them.
                if (m_highlighted != value)
                {
                    m_highlighted = value;

                    if (m_highlighted)
                    {
                        foreach (Trace trc in Parent.TracesInternal)
                        {
                            if (this != trc)
                            {
                                trc.Highlight = false;
                            }
                        }
                        if(this.XMajorTickSpacing > 0)
                        {
                            Parent.XAxis.MajorTickSpacing = this.XMajorTickSpacing;
                        }

                        Parent.XAxis.MinValue = this.XAxisMin;
                        Parent.XAxis.MaxValue = this.XAxisMax;
                        Parent.YAxis.MinValue = this.YAxisMin;
                        Parent.YAxis.MaxValue = this.YAxisMax;

                        Parent.XMin = this.XAxisMin;
                        Parent.XMax = this.XAxisMax;
                        Parent.YMin = this.YAxisMin;
                        Parent.YMax = this.YAxisMax;

                        this.Parent.PlotAll();
                    }
                    else
                    {
                        m_parent.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the Delta Y Data array
        /// </summary>
        /// <param name="referencedTrace">
        /// The referencedTrace is subtracted from the current Trace
        /// Delta =  current Trace - referencedTrace
        /// </param>
        public double[] GetDeltaYArray(Trace referencedTrace)
        {
            // When both traces have points, the result has the longer trace's length. Over the
            // overlap each entry is this Y minus the reference Y, beyond it this trace's own
            // values or the negated reference values. Example: this [5,6,7] and reference [1,2]
            // give [4,4,7]; this [5] and reference [1,2,3] give [4,-2,-3].
            double a = 0;
            double b = 0;

            int idxMin;
            int idxMax;
        
            double[] rtn = new double[this.PointCount];
            // A null reference returns null, after an unused array of PointCount has already been
            // allocated.
            if (referencedTrace == null)
            {
                return null;
            }

            if (referencedTrace.PointCount == 0)
            {
                // DataSetType picks the array, so a stale double array does not win over current
                // float data.
                if (this.DataSetType != DataSetType.Float && this.YDataD != null)
                {
                    // Returns the trace's own YDataD array, not a copy, so writing into the result
                    // changes this trace's data.
                    return this.YDataD;
                }

                // If both of this trace's arrays are null, the empty-reference case falls through
                // to the checks and the loop below.
                if (this.YDataF != null)
                {
                    rtn = new double[this.PointCount];
                    for (int i = 0; i < this.PointCount; i++)
                    {
                        rtn[i] = this.YDataF[i];
                    }

                    return rtn;
                }
            }

            // An empty current trace returns the reference's values negated, in a new array.
            if (this.PointCount == 0)
            {
                if (referencedTrace.DataSetType != DataSetType.Float && referencedTrace.YDataD != null)
                {
                    rtn = new double[referencedTrace.PointCount];
                    for (int i = 0; i < referencedTrace.PointCount; i++)
                    {
                        rtn[i] = -referencedTrace.YDataD[i];
                    }

                    return rtn;
                }

                if (referencedTrace.YDataF != null)
                {
                    rtn = new double[referencedTrace.PointCount];
                    for (int i = 0; i < referencedTrace.PointCount; i++)
                    {
                        rtn[i] = -referencedTrace.YDataF[i];
                    }

                    return rtn;
                }
            }

            // idxMin and idxMax come from the two point counts through Utility helpers. The loop
            // treats idxMin as the overlapping length and idxMax as the result length.
            idxMin = this.m_utility.GetMinIntOf(this.PointCount, referencedTrace.PointCount);
            idxMax = this.m_utility.GetMaxIntOf(this.PointCount, referencedTrace.PointCount);
            rtn = new double[idxMax];
        
            for (int i = 0; i < idxMax; i++)
            {
                if (i < idxMin)
                {
                    // Each side is read from its own array pair, so a float trace can be
                    // subtracted from a double trace; float values widen to double.
                    if (this.DataSetType == DataSetType.Float)
                    {
                        a = this.YDataF[i];
                    }
                    else
                    {
                        a = this.YDataD[i];
                    }

                    if (referencedTrace.DataSetType == DataSetType.Float)
                    {
                        b = referencedTrace.YDataF[i];
                    }
                    else
                    {
                        b = referencedTrace.YDataD[i];
                    }
                    rtn[i] = a - b;
                }
                else if (this.PointCount > referencedTrace.PointCount)
                {
                    if (this.DataSetType == DataSetType.Float)
                    {
                        rtn[i] = this.YDataF[i];
                    }
                    else
                    {
                        rtn[i] = this.YDataD[i];
                    }
                }
                else
                {
                    if (referencedTrace.DataSetType == DataSetType.Float)
                    {
                        rtn[i] = -1f * referencedTrace.YDataF[i];
                    }
                    else
                    {
                        rtn[i] = -1d * referencedTrace.YDataD[i];
                    }
                }
            }
            return rtn;
        }

        /// <summary>
        /// Returns the Delta X Data array
        /// </summary>
        /// <param name="referencedTrace">
        /// The referencedTrace is subtracted from the current Trace
        /// Delta =  current Trace - referencedTrace
        /// </param>
        public double[] GetDeltaXArray(Trace referencedTrace)
        {
            double a = 0;
            double b = 0;
            int idxMin;
            int idxMax;

            // Mirrors GetDeltaYArray step for step on XDataF/XDataD; the same example numbers
            // apply to X values.
            double[] rtn = new double[this.PointCount];
            if (referencedTrace == null)
            {
                return null;
            }

            // Same rules as GetDeltaYArray, applied to the X arrays: an empty reference returns
            // this trace's X array itself, and an empty current trace returns the reference's
            // values negated, in a new array.
            if (referencedTrace.PointCount == 0)
            {
                if (this.DataSetType != DataSetType.Float && this.XDataD != null)
                {
                    // Same instance as this trace's field, not a copy.
                    return this.XDataD;
                }

                if (this.XDataF != null)
                {
                    rtn = new double[this.PointCount];
                    for (int i = 0; i < this.PointCount; i++)
                    {
                        rtn[i] = this.XDataF[i];
                    }

                    return rtn;
                }
            }

            if (this.PointCount == 0)
            {
                if (referencedTrace.DataSetType != DataSetType.Float && referencedTrace.XDataD != null)
                {
                    rtn = new double[referencedTrace.PointCount];
                    for (int i = 0; i < referencedTrace.PointCount; i++)
                    {
                        rtn[i] = -referencedTrace.XDataD[i];
                    }

                    return rtn;
                }

                if (referencedTrace.XDataF != null)
                {
                    rtn = new double[referencedTrace.PointCount];
                    for (int i = 0; i < referencedTrace.PointCount; i++)
                    {
                        rtn[i] = -referencedTrace.XDataF[i];
                    }

                    return rtn;
                }
            }

            // Same overlap and tail rules as the Y version: idxMin bounds the a - b region and
            // idxMax sizes the result.
            idxMin = this.m_utility.GetMinIntOf(this.PointCount, referencedTrace.PointCount);
            idxMax = this.m_utility.GetMaxIntOf(this.PointCount, referencedTrace.PointCount);
            rtn = new double[idxMax];

            for (int i = 0; i < idxMax; i++)
            {
                if (i < idxMin)
                {
                    if (this.DataSetType == DataSetType.Float)
                    {
                        a = this.XDataF[i];
                    }
                    else
                    {
                        a = this.XDataD[i];
                    }

                    if (referencedTrace.DataSetType == DataSetType.Float)
                    {
                        b = referencedTrace.XDataF[i];
                    }
                    else
                    {
                        b = referencedTrace.XDataD[i];
                    }
                    rtn[i] = a - b;
                }
                else if (this.PointCount > referencedTrace.PointCount)
                {
                    if (this.DataSetType == DataSetType.Float)
                    {
                        rtn[i] = this.XDataF[i];
                    }
                    else
                    {
                        rtn[i] = this.XDataD[i];
                    }
                }
                else
                {
                    if (referencedTrace.DataSetType == DataSetType.Float)
                    {
                        rtn[i] = -1f * referencedTrace.XDataF[i];
                    }
                    else
                    {
                        rtn[i] = -1d * referencedTrace.XDataD[i];
                    }
                }
            }
            return rtn;
        }

       /// <summary>
		/// Covert an array of graph Float coordinations which represent a socalled abstract coordinations
		/// to a array of screen points suitable for output to the graphic device for display
		/// </summary>
		/// <param name="xData">X data values</param>
		/// <param name="yData">Y data values</param>
		/// <param name="parent">Where will the trace be drawn on</param>
        internal void Scaling(float[] xData, float[] yData, GraphBase parent)
		{
			// The result length is the longer of the two arrays, but both arrays are read at every
			// index, so X and Y must be non-null and of equal length. A linear axis maps through
			// this trace's own XAxisMin/XAxisMax (or YAxisMin/YAxisMax), while a logarithmic axis
			// uses the Scaler's log mapping with no per-trace range.
			int xTemp, yTemp;
            int lengthMax = 0;
		
            if (xData.Length > yData.Length)
			{
				lengthMax = xData.Length;
			}
			else
			{
				lengthMax = yData.Length;
			}

			// A new array is allocated on every call, replacing the one used by the previous draw.
			m_scaledPointArray = new Point[lengthMax];
			for (int loop = 0; loop < lengthMax; loop++)
			{
				// The axis style is checked separately for X and Y at every point, so one axis can
				// be linear while the other is logarithmic.
				if (parent.XAxis.CoordStyle == CoordStyle.Linear) 
				{
					xTemp = parent.Scaler.XDataFToPix(xData[loop], this.XAxisMin, XAxisMax);
				}
				else
				{
					xTemp = parent.Scaler.XLogDataToPix(xData[loop]);
				}
				if (parent.YAxis.CoordStyle == CoordStyle.Linear) 
				{
					yTemp = parent.Scaler.YDataFToPix(yData[loop], YAxisMin,YAxisMax);
				}
				else
				{
					yTemp = parent.Scaler.YLogDataToPix(yData[loop]);
				}

				m_scaledPointArray[loop] = new Point(xTemp, yTemp);
			}
		}

		/// <summary>
		/// Covert an array of graph double coordinations which represent a socalled abstract coordinations
		/// to a array of screen points suitable for output to the graphic device for display
		/// </summary>
		/// <param name="xData">X data values</param>
		/// <param name="yData">Y data values</param>
		/// <param name="parent">Where will the trace be drawn on</param>
        internal void Scaling(double[] xData, double[] yData, GraphBase parent)
		{
			// Double overload of the float version above; it differs only in calling
			// XDataToPix/YDataToPix instead of the F variants, with the same equal-length
			// precondition.
			int xTemp, yTemp;
            int lengthMax = 0;
            
            if (xData.Length > yData.Length)
			{
				lengthMax = xData.Length;
			}
			else
			{
				lengthMax = yData.Length;
			}

			m_scaledPointArray = new Point[lengthMax];

			for (int loop = 0; loop < lengthMax; loop++)
			{
				if (parent.XAxis.CoordStyle == CoordStyle.Linear) 
				{
                    xTemp = parent.Scaler.XDataToPix(xData[loop], this.XAxisMin, XAxisMax);
				}
				else
				{
					xTemp = parent.Scaler.XLogDataToPix(xData[loop]);
				}
				if (parent.YAxis.CoordStyle == CoordStyle.Linear) 
				{
                    yTemp = parent.Scaler.YDataToPix(yData[loop], YAxisMin, YAxisMax);
				}
				else
				{
					yTemp = parent.Scaler.YLogDataToPix(yData[loop]);
				}
					
				m_scaledPointArray[loop] = new Point(xTemp, yTemp);
			}
		}

        internal bool IsDefault
        {
            get
            {
                return m_isDefault;
            }
            set
            {
                m_isDefault = value;
            }
        }

        internal Utility Utility
        {
            get
            {
                return m_utility;
            }
            set
            {
                m_utility = value;
            }
        }

        internal virtual GraphBase Parent
        {
            get
            {
                return m_parent;
            }
            set
            {
                // Assigning the graph here fans it out to the fill bar, point shape, line and
                // marker collection, so those objects never hold a different graph from the trace.
                m_parent = value;
                this.FillBarStyle.Parent = value;
                this.Points.Parent = value;
                this.Line.Parent = value;
                this.Markers.Parent = value;
            }
        }

        internal bool DataPlotted
        {
            get
            {
                return m_dataPlotted;
            }
            set
            {
                // Only a real change is forwarded. The graph's DataPlotted takes the same value,
                // and only the plot area rectangle is invalidated.
                if (m_dataPlotted != value)
                {
                    m_dataPlotted = value;

                    if (this.Parent != null)
                    {
                        this.Parent.DataPlotted = value;
                        this.Parent.Invalidate(this.Parent.PlotArea.Bound);
                    }
                }
            }
        }

        internal bool ReadyToPlot
        {
            get
            {
                return m_readyToPlot;
            }
            set
            {
                m_readyToPlot = value;
            }
        }

        internal string DesignName
        {
            get
            {
                return m_designName;
            }
            set
            {
                m_designName = value;
            }
        }

        internal int TraceIndex
        {
            get
            {
                return m_trcIdx;
            }
            set
            {
                m_trcIdx = value;
            }
        }

        internal int PointCount
        {
            get
            {
                return m_pointCount;
            }
            set
            {
                // VerifyMarkerPointIndex runs before the repaint so that no marker keeps an index
                // at or beyond the new count when DrawMarkers indexes the scaled array.
                m_pointCount = value;
                VerifyMarkerPointIndex();
                if (m_parent != null)
                {
                    m_parent.Invalidate();
                }
            }
        }

        internal float[] XDataF
        {
            get { return m_xDataF; }
            set { m_xDataF = value; }
        }

        internal float[] YDataF
        {
            get { return m_yDataF; }
            set { m_yDataF = value; }
        }

        internal double[] XDataD
        {
            get { return m_xDataD; }
            set { m_xDataD = value; }
        }

        internal double[] YDataD
        {
            get { return m_yDataD; }
            set { m_yDataD = value; }
        }

        internal Point[] ScaledPointArray
        {
            get { return m_scaledPointArray; }
            set { m_scaledPointArray = value; }
        }
        
        internal DataSetType DataSetType
        {
            get
            {
                return m_dataSetType;
            }
            set
            {
                m_dataSetType = value;
            }
        }

        internal float XMinFloat
        {
            get { return m_xMinFloat; }
            set { m_xMinFloat = value; }
        }

        internal float XMaxFloat
        {
            get { return m_xMaxFloat; }
            set { m_xMaxFloat = value; }
        }

        internal float YMinFloat
        {
            get { return m_yMinFloat; }
            set { m_yMinFloat = value; }
        }

        internal float YMaxFloat
        {
            get { return m_yMaxFloat; }
            set { m_yMaxFloat = value; }
        }

        internal double XMinDouble
        {
            get { return m_xMinDouble; }
            set { m_xMinDouble = value; }
        }

        internal double XMaxDouble
        {
            get { return m_xMaxDouble; }
            set { m_xMaxDouble = value; }
        }

        internal double YMinDouble
        {
            get { return m_yMinDouble; }
            set { m_yMinDouble = value; }
        }

        internal double YMaxDouble
        {
            get { return m_yMaxDouble; }
            set { m_yMaxDouble = value; }
        }

        internal double XMin
        {
            get
            {
                // Complex and Double both read the double fields; only Float reads the float
                // copies.
                if (m_dataSetType == DataSetType.Float)
                {
                    return m_xMinFloat;
                }
                else
                {
                    return m_xMinDouble;
                }
            }
            set
            {
                if (m_dataSetType == DataSetType.Float)
                {
                    // Under Float the value is narrowed, so reading it back can differ. Example:
                    // setting 0.1 stores 0.1f, and the getter then returns about
                    // 0.100000001490116.
                    m_xMinFloat = (float)value;
                }
                else
                {
                    m_xMinDouble = value;
                }
            }
        }

        internal double XMax
        {
            get
            {
                if (m_dataSetType == DataSetType.Float)
                {
                    return m_xMaxFloat;
                }
                else
                {
                    return m_xMaxDouble;
                }
            }
            set
            {
                if (m_dataSetType == DataSetType.Float)
                {
                    m_xMaxFloat = (float)value;
                }
                else
                {
                    m_xMaxDouble = value;
                }
            }
        }

        internal double YMin
        {
            get
            {
                if (m_dataSetType == DataSetType.Float)
                {
                    return m_yMinFloat;
                }
                else
                {
                    return m_yMinDouble;
                }
            }
            set
            {
                if (m_dataSetType == DataSetType.Float)
                {
                    m_yMinFloat = (float)value;
                }
                else
                {
                    m_yMinDouble = value;
                }
            }
        }

        internal double YMax
        {
            get
            {
                if (m_dataSetType == DataSetType.Float)
                {
                    return m_yMaxFloat;
                }
                else
                {
                    return m_yMaxDouble;
                }

            }
            set
            {
                if (m_dataSetType == DataSetType.Float)
                {
                    m_yMaxFloat = (float)value;
                }
                else
                {
                    m_yMaxDouble = value;
                }
            }
        }

        /// <summary>
        /// Every marker whose PointIndex is at or past PointCount is sent back to 0. Example: if
        /// the count drops from 100 to 50, a marker on point 75 moves to point 0, while one on
        /// point 30 stays.
        /// </summary>
        internal void VerifyMarkerPointIndex()
        {
            for (int i = 0; i < Markers.Count; i++)
            {
                if (Markers[i].PointIndex >= PointCount)
                {
                    Markers[i].PointIndex = 0;
                }
            }
        }

        /// <summary>
        /// Stacks the design-time sample of each trace 11 pixels below the previous one, starting
        /// just inside the tick marks at the plot area's top-left. Example: idx 2 starts 22 pixels
        /// lower than idx 0.
        /// </summary>
        internal void DrawTraceOnDesigner(Graphics g, GraphBase parent, int idx)
        {
            Point startP;
            Point origin = parent.PlotArea.Location;
            startP = new Point(origin.X + parent.YAxis.MajorTick.Length + 2, parent.PlotArea.Location.Y + parent.XAxis.MajorTick.Length + 2 + (idx * 11));
            if (Visible)
            {
                DrawTrcDesignView(g, parent, startP);
            }
        }

        private void DrawTrcDesignView(Graphics g, GraphBase parent,
            Point point)
        {
            using (Pen pen = new Pen(Line.Color, Line.Thickness),
                Barpen = new Pen(FillBarStyle.Color, FillBarStyle.Width),
                Shapepen = new Pen(Points.Color, Points.LineThickness))
            {
                pen.DashStyle = Line.DashStyle;
                int x = point.X;
                int y = point.Y;
                int ExDisplayLen = 20;

                int length = parent.PlotArea.Size.Width;
                // length / ExDisplayLen is integer division before IntHalfUp sees it. Example: a
                // width of 410 gives 20 repetitions.
                int repeatCount = Utility.IntHalfUp(length / ExDisplayLen);

                try
                {
                    // Each pass draws a flat 19-pixel segment at y+6, then a peak rising to y-3
                    // and returning, and advances x by 19 twice. The sample point and the bar sit
                    // at the peak.
                    for (int loop = 0; loop < repeatCount; loop++)
                    {
                        if (Line.Visible)
                        {
                            g.DrawLine(pen, new Point(x, y + ExDisplayLen / 2 - 4), new Point(x + ExDisplayLen - 1, y + ExDisplayLen / 2 - 4));
                            // The peak is skipped only on the last pass when there are more than
                            // two passes; the break below uses the same test, so the sample then
                            // ends on a flat segment.
                            if (loop != repeatCount - 1 || loop <= 1)
                            {
                                g.DrawLine(pen, new Point(x + ExDisplayLen, y + ExDisplayLen / 2 - 4), new Point((x + ExDisplayLen - 1) + (ExDisplayLen / 4 * 2), y + 2 - 5));
                                g.DrawLine(pen, new Point((x + ExDisplayLen - 1) + (ExDisplayLen / 4 * 2), y + 2 - 5), new Point(x + ExDisplayLen - 1 + ExDisplayLen - 1, y + ExDisplayLen / 2 - 4));
                            }
                        }

                        if (Points.Visible)
                        {
                            Utility.DrawShape(g, Shapepen, new Point(x + ExDisplayLen / 4 * 2, y + ExDisplayLen / 2 - 4), Points.Type, Points.Size);
                            Utility.DrawShape(g, Shapepen, new Point(x, y + ExDisplayLen / 2 - 4), Points.Type, Points.Size);
                            Utility.DrawShape(g, Shapepen, new Point(x + ExDisplayLen - 1, y + ExDisplayLen / 2 - 4), Points.Type, Points.Size);
                        }

                        x = x + ExDisplayLen - 1;

                        if (loop == (repeatCount - 1) && loop > 1)
                        {
                            break;
                        }

                        if (Points.Visible)
                        {
                            Utility.DrawShape(g, Shapepen, new Point(x + ExDisplayLen / 4 * 2, y + 2 - 5), Points.Type, Points.Size);
                        }
                        if (FillBarStyle.Visible)
                        {
                            g.DrawLine(Barpen, new Point(x + ExDisplayLen / 4 * 2, y + 2 - 5), new Point(x + ExDisplayLen / 4 * 2, y + 2 - 5 + 8));
                        }

                        x = x + ExDisplayLen - 1;

                    }
                }
                finally
                {
                    if (pen != null) pen.Dispose();
                    if (Barpen != null) Barpen.Dispose();
                    if (Shapepen != null) Shapepen.Dispose();
                }
            }
        }

        /// <summary>
        /// Picks a width from the shape size (20 for Large down to 12 for Smallest, in steps of 2)
        /// and draws two side-by-side arcs. The first sweeps 180 to 360 degrees, which in GDI+ is
        /// the upper half; the second sweeps 0 to 180, the lower half. Together they form one wave.
        /// </summary>
        private void DrawTrcDesignLine40(Graphics g, Pen pen,
            Point point, ShapeSize shapeSize)
        {
            int x = point.X;
            int y = point.Y;

            int ExDisplayLen = 20;

            if (shapeSize == ShapeSize.Large)
            {
                ExDisplayLen = 20;
            }
            if (shapeSize == ShapeSize.Medium)
            {
                ExDisplayLen = 18;
            }
            if (shapeSize == ShapeSize.Small)
            {
                ExDisplayLen = 16;
            }
            if (shapeSize == ShapeSize.Smaller)
            {
                ExDisplayLen = 14;
            }
            if (shapeSize == ShapeSize.Smallest)
            {
                ExDisplayLen = 12;
            }

            g.DrawArc(pen,
                new Rectangle(new Point(x, y - 2),
                new Size(ExDisplayLen - 1, ExDisplayLen - 4 - 1)), 180, 180);
            g.DrawArc(pen,
                new Rectangle(new Point(x + ExDisplayLen, y - 2),
                new Size(ExDisplayLen - 1, ExDisplayLen - 4 - 1)), 0, 180);
        }

        /// <summary>
        /// Draws six sample shapes at fixed offsets from the start point. With ExDisplayLen 20 the
        /// X offsets are 2, 10, 18, 22, 29 and 37 and the Y offsets are +1, -3, +2, +9, +13 and
        /// +10.
        /// </summary>
        private void DrawTrcDesignPnt(Graphics g, Pen pen,
            Point point, ShapeStyle shape, ShapeSize shapeSize)
        {
            int x = point.X;
            int y = point.Y;
            int ExDisplayLen = 20;
            Utility.DrawShape(g, pen, new Point(x + (ExDisplayLen / 4 - 5 + 2), y + 4 - 3), shape, shapeSize);
            Utility.DrawShape(g, pen, new Point(x + (ExDisplayLen / 4 * 2), y + 2 - 5), shape, shapeSize);
            Utility.DrawShape(g, pen, new Point(x + (ExDisplayLen / 4 * 3 + 3), y + 4 - 2), shape, shapeSize);

            Utility.DrawShape(g, pen, new Point(x + (ExDisplayLen / 4 * 3 + 3 + 4), y + 4 - 3 + 8), shape, shapeSize);
            Utility.DrawShape(g, pen, new Point(x + (ExDisplayLen / 4 * 5 + 4), y + 2 - 5 + 8 * 2), shape, shapeSize);
            Utility.DrawShape(g, pen, new Point(x + (ExDisplayLen / 4 * 6 + 3 + 4), y + 4 + 8 - 2), shape, shapeSize);
        }

        /// <summary>
        /// Draws vertical bars at the same six X offsets used by DrawTrcDesignPnt, each running
        /// from that shape's Y offset down to y+5.
        /// </summary>
        private void DrawTrcDesignBar(Graphics g, Pen pen, Point point)
        {
            int x = point.X;
            int y = point.Y;
            int ExDisplayLen = 20;

            g.DrawLine(pen, new Point(x + (ExDisplayLen / 4 - 5 + 2), y + 4 - 3), new Point(x + (ExDisplayLen / 4 - 5 + 2), y + 5));
            g.DrawLine(pen, new Point(x + (ExDisplayLen / 4 * 2), y + 2 - 5), new Point(x + (ExDisplayLen / 4 * 2), y + 2 - 5 + 8));
            g.DrawLine(pen, new Point(x + (ExDisplayLen / 4 * 3 + 3), y + 4 - 2), new Point(x + (ExDisplayLen / 4 * 3 + 3), y + 5));

            g.DrawLine(pen, new Point(x + (ExDisplayLen / 4 * 3 + 3 + 4), y + 4 - 3 + 8), new Point(x + (ExDisplayLen / 4 * 3 + 3 + 4), y + 5));
            g.DrawLine(pen, new Point(x + (ExDisplayLen / 4 * 5 + 4), y + 2 - 5 + 8 * 2), new Point(x + (ExDisplayLen / 4 * 5 + 4), y + 5));
            g.DrawLine(pen, new Point(x + (ExDisplayLen / 4 * 6 + 3 + 4), y + 4 + 8 - 2), new Point(x + (ExDisplayLen / 4 * 6 + 3 + 4), y + 5));
        }

        internal void DrawTrace(Graphics g, GraphBase parent)
        {
            // A hidden trace is not even rescaled, so m_scaledPointArray keeps the points from its
            // last visible draw.
            if (!Visible)
            {
                return;
            }

            // Scaling must come first, because bars, line, shapes and markers all read the array
            // it rebuilds.
            ScalingXYDataArray(parent);

            // Bars are painted first so the line and point shapes land on top of them. Their
            // baseline is reset to the X axis's Y intercept on every draw.
            if (FillBarStyle.Visible)
            {
                FillBarStyle.YBaseLine = parent.XAxis.YIntercept;
                DrawBars(g, parent);
            }

            if (m_line.Visible)
            {
                float thick = m_line.Thickness;
                // A highlighted trace's line is drawn one pixel thicker than its configured
                // thickness.
                if (m_highlighted)
                {
                    thick++;
                }
                using (Pen pen = new Pen(m_line.Color, thick))
                {
                    pen.DashStyle = m_line.DashStyle;
                    try
                    {
                        DrawTraceLine(g, parent, pen);
                    }
                    finally
                    {
                        if (pen != null) pen.Dispose();
                    }
                }
            }

            if (Points.Visible)
            {
                using (Pen pen = new Pen(Points.Color, Points.LineThickness))
                {
                    try
                    {
                        // Shapes are drawn for the first PointCount scaled points only, so
                        // PointCount must not exceed the scaled array's length.
                        for (int loop = 0; loop < this.PointCount; loop++)
                        {
                            m_utility.DrawShape(g, pen, m_scaledPointArray[loop], Points.Type, Points.Size);
                        }
                    }
                    finally
                    {
                        if (pen != null) pen.Dispose();
                    }
                }
            }

            if (Markers.Count != 0)
            {
                DrawMarkers(g, parent);
            }
        }

        /// <summary>
        /// Virtual, so subclasses can draw the line differently. The base version joins every
        /// scaled point, and GDI+ DrawLines rejects an array with fewer than two points.
        /// </summary>
        internal virtual void DrawTraceLine(Graphics g, GraphBase parent, Pen pen)
        {    
            g.DrawLines(pen, this.m_scaledPointArray);
        }

        private void DrawBars(Graphics g, GraphBase parent)
        {
            using (Pen pen = new Pen(FillBarStyle.Color, FillBarStyle.Width),
                Borderpen = new Pen(FillBarStyle.Border.Color, FillBarStyle.Border.Thickness))
            {
                Borderpen.DashStyle = FillBarStyle.Border.DashStyle;
                try
                {
                    // Half the bar width is truncated to whole pixels for the border. Example:
                    // Width 5 gives 2.5, then 2, so the border edges sit at X-2 and X+2.
                    float bordSize = FillBarStyle.Width / 2f;
                    int bordSz = (int)bordSize;
                    // The baseline pixel comes from the one-argument YDataToPix, not from the
                    // per-trace YAxisMin/YAxisMax form used by Scaling.
                    int zeroPoint = parent.Scaler.YDataToPix(FillBarStyle.YBaseLine);

                    for (int loop = 0; loop < this.PointCount; loop++)
                    {
                        // Only every DataPointsPerBar-th point gets a bar, which must be nonzero.
                        // Example: a value of 3 draws bars at points 0, 3, 6 and so on.
                        if (0 == loop % FillBarStyle.DataPointsPerBar)
                        {
                            g.DrawLine(pen, m_scaledPointArray[loop], new Point(m_scaledPointArray[loop].X, zeroPoint));

                            if (FillBarStyle.Border.Visible)
                            {
                                g.DrawLine(Borderpen, new Point(m_scaledPointArray[loop].X - bordSz, m_scaledPointArray[loop].Y), new Point(m_scaledPointArray[loop].X - bordSz, zeroPoint));
                                g.DrawLine(Borderpen, new Point(m_scaledPointArray[loop].X + bordSz, m_scaledPointArray[loop].Y), new Point(m_scaledPointArray[loop].X + bordSz, zeroPoint));
                                g.DrawLine(Borderpen, new Point(m_scaledPointArray[loop].X - bordSz, m_scaledPointArray[loop].Y), new Point(m_scaledPointArray[loop].X + bordSz, m_scaledPointArray[loop].Y));
                            }
                        }
                    }
                }
                finally
                {
                    if (pen != null) pen.Dispose();
                    if (Borderpen != null) Borderpen.Dispose();
                }
            }
        }

        internal virtual void DrawMarkers(Graphics g, GraphBase parent)
        {
            Point start;
            Size invRgnSize;
            int loop;
            Rectangle invRgn = parent.PlotArea.ScalingBound;
            // The clip grows on each side by 6 pixels plus the thickest marker, so markers at the
            // edge are not cut. Example: ScalingBound (100,50,400,300) with MaxMkrThickness 2
            // gives a clip at (92,42) sized 416x316.
            start = new Point(invRgn.Location.X - 6 - parent.MaxMkrThickness, parent.PlotArea.ScalingBound.Y - 6 - parent.MaxMkrThickness);
            invRgnSize = new Size(invRgn.Size.Width + 12 + 2 * parent.MaxMkrThickness, parent.PlotArea.ScalingBound.Size.Height + 12 + 2 * parent.MaxMkrThickness);

            g.SetClip(new Rectangle(start, invRgnSize));
            for (loop = 0; loop < Markers.Count; loop++)
            {
                Markers[loop].ParentTrace = this;
                if (Markers[loop].Visible)
                {
                    // Markers whose data point scales outside the plot area are skipped.
                    // PointIndex must be below the scaled array's length, which
                    // VerifyMarkerPointIndex keeps true as long as PointCount matches the data.
                    if (parent.IsInPlotArea(ScaledPointArray[Markers[loop].PointIndex].X, ScaledPointArray[Markers[loop].PointIndex].Y))
                    {
                        Markers[loop].DrawMarker(g, Markers[loop].PointIndex, this, parent);
                    }
                }
            }
            // The clip is put back to the plot area's scaling bound for whatever the caller draws
            // next.
            g.SetClip(parent.PlotArea.ScalingBound);
        }

        internal void DrawMkrInfos(Graphics g, GraphBase parent)
        {
            DrawMkrInfos(g, parent, false);
        }

        internal void DrawMkrInfos(Graphics g, GraphBase parent, bool virtualMode)
        {
            bool ok = true;

            // While the graph's TraceMaxOn is set, only the highlighted trace shows marker
            // readouts.
            if(parent.TraceMaxOn)
            {
                ok = this.Highlight;
            }
            
            if(!ok)
            {
                return;
            }

            MenuItem mkrMenuItem;
            for (int loop = 0; loop < Markers.Count; loop++)
            {
                Markers[loop].ParentTrace = this;
                if (parent.IsDesignMode)
                {
                    // In design mode, unnamed markers get the resource prefix plus a 1-based
                    // position, such as prefix + "1" for the first marker.
                    if (Markers[loop].DisplayName == "")
                    {
                        Markers[loop].DisplayName = ResMgr.GetString("MkrNamePrefix") + (loop + 1);
                    }
                    Markers[loop].Shape.SetInitShapeType(parent.MarkerCount);
                }

                // MkrInfoInit makes unit and format setup happen once per marker, on the first
                // readout after it was set.
                if (Markers[loop].MkrInfoInit)
                {
                    Markers[loop].InitMkrFormatUnits(parent);
                    Markers[loop].MkrInfoInit = false;
                }
                
                if (Markers[loop].Visible)
                {
                    Markers[loop].DrawMkrInfo(g, parent, this, loop, virtualMode);
                    // The graph's longest marker header only grows here; DisplayName resets it to
                    // 0 so it can shrink.
                    parent.MarkerDisplay.LongestMkrHeader = Utility.GetMaxFrom(Markers[loop].MkrHeaderWidth, parent.MarkerDisplay.LongestMkrHeader);
                }

                // In virtual mode the readout is still drawn, but the marker counter and the
                // context menu are left untouched.
                if (!virtualMode)
                {
                    parent.MarkerCount ++;
                    // CtxtMenuAdded keeps each marker to one menu entry across repeated draws. The
                    // graph's table maps the entry back to the marker for OnViewMarkerClicked.
                    if (!Markers[loop].CtxtMenuAdded)
                    {
                        mkrMenuItem = new MenuItem(string.Format("{0} {1} {2}", Markers[loop].DisplayName, ResMgr.GetString("On"), DisplayName), new EventHandler(OnViewMarkerClicked));
                        parent.m_mkrCmTable.Add(mkrMenuItem, Markers[loop]);
                        parent.m_viewMarkerMenuItem.MenuItems.Add(mkrMenuItem);
                        Markers[loop].CtxtMenuAdded = true;
                    }
                }
            }
        }

        private void OnViewMarkerClicked(object sender, EventArgs e)
        {
            // Finds the clicked entry among the graph's View Marker items and looks up its marker.
            // If that marker's trace is ready to plot and the marker's data position lies outside
            // the plot area, it is moved to the first point index that is viewable.
            MenuItem menu = (MenuItem)sender;
            Marker mkr = null;

            if (Parent != null)
            {
                for (int i = 0; i < Parent.m_viewMarkerMenuItem.MenuItems.Count; i++)
                {
                    if (menu == Parent.m_viewMarkerMenuItem.MenuItems[i])
                    {
                        mkr = (Marker)Parent.m_mkrCmTable[menu];
                        break;
                    }
                }
                if (mkr != null)
                {
                    if (mkr.ParentTrace.ReadyToPlot)
                    {
                        if (!Parent.IsInPlotAreaFromData(mkr.X, mkr.Y))
                        {
                            mkr.PointIndex = mkr.GetPntIdxAt1stViewablePosition(mkr.ParentTrace, Parent);
                        }
                    }
                }
            }
        }

        internal void DrawTrcInfo(Graphics g, GraphBase parent)
        {
            // Hidden traces take no legend slot, and neither do unhighlighted ones while
            // TraceMaxOn is set, so LineCount is not advanced for them.
            if (!Visible || (parent.TraceMaxOn && !m_highlighted))
            {
                return;
            }

            Pen linePen, borderPen;
            SolidBrush lineBrush;

            // Highlighting swaps colors: the swatch is filled with the line color and the line is
            // drawn over it in the plot background color.
            if (m_highlighted)
            {
                linePen = new Pen(parent.PlotArea.BackColor, Line.Thickness);
                lineBrush = new SolidBrush(Line.Color);
                borderPen = new Pen(parent.PlotArea.BackColor);
            }
            else
            {
                linePen = new Pen(Line.Color, Line.Thickness);
                lineBrush = new SolidBrush(parent.TraceLegend.BackColor);
                borderPen = new Pen(Points.Color);
            }
            linePen.DashStyle = Line.DashStyle;

            Pen BarLinePen = new Pen(FillBarStyle.Color, FillBarStyle.Width);
            Pen FillBarBorderPen = new Pen(FillBarStyle.Border.Color, FillBarStyle.Border.Thickness);
            FillBarBorderPen.DashStyle = FillBarStyle.Border.DashStyle;
            SolidBrush FillBarBrush = new SolidBrush(FillBarStyle.Color);

            SolidBrush fontBrush;

            float xTemp, yTemp, TextMinimunWidth;
            string strExtend = "";
            // A legend to the left of the plot area lists one trace per row at row LineCount.
            // Otherwise two entries share each row: LineCount % 2 picks the column and LineCount /
            // 2 picks the row. Example: LineCount 3 lands in the right column of the second row.
            if (parent.TraceLegend.Location.X < parent.PlotArea.Location.X)
            {
                fontBrush = new SolidBrush(parent.TraceLegend.FontColor);

                if (!m_highlighted)
                {
                    // In the side legend an unhighlighted trace's swatch uses the plot background,
                    // replacing the brush made above, which is disposed.
                    lineBrush.Dispose();
                    lineBrush = new SolidBrush(parent.PlotArea.BackColor);
                }
                xTemp = parent.TraceLegend.Location.X;
                yTemp = parent.TraceLegend.Location.Y + parent.TraceLegend.LineCount * (int)parent.TraceLegend.LineHeight;
                TextMinimunWidth = 160;
            }
            else
            {
                fontBrush = new SolidBrush(Line.Color);
                xTemp = parent.TraceLegend.Location.X + parent.TraceLegend.LineCount % 2 * parent.TraceLegend.Size.Width / 2f;
                yTemp = parent.TraceLegend.Location.Y + parent.TraceLegend.LineCount / 2 * (int)parent.TraceLegend.LineHeight;
                TextMinimunWidth = parent.TraceLegend.Size.Width / 2f;
                string strYFormat = string.Format("{{0:{0}}}", parent.YAxis.TickLabels.ParsedFormat);
                // The extra text shows one tenth of the trace's Y range and its midpoint, each
                // followed by the Y units. Example: YAxisMin -100 and YAxisMax 0 give 10 and -50.
                string strTenthRangeValue = parent.YAxis.GetFormattedValueNearBound(strYFormat, (YAxisMax - YAxisMin) / 10);
                string strMidValue = parent.YAxis.GetFormattedValueNearBound(strYFormat, ((YAxisMin + YAxisMax) / 2)); 
                
                strExtend = " " + strTenthRangeValue +  Parent.YAxis.TickLabels.Units + " / " + strMidValue + Parent.YAxis.TickLabels.Units; 
                if (m_highlighted && parent.TraceMaxOn)
                {
                    strExtend = strExtend + " [Trace Max On]";
                }
            }

            PointF origin = new PointF(xTemp, yTemp);
            try
            {
                // Fixed offsets from the slot origin: a 36-pixel swatch, the bar at +30, the point
                // shape at +13, the line from +2 to +24, and the text from +36.
                PointF LinePoint = new Point((int)origin.X, (int)(origin.Y + 1));
                RectangleF lineRect = new RectangleF(LinePoint, new SizeF(36, parent.TraceLegend.LineHeight - 2));
                g.FillRectangle(lineBrush, lineRect);

                if (FillBarStyle.Visible)
                {
                    Point point1, point2;
                    point1 = new Point((int)(origin.X + 22 + 8), (int)(origin.Y + 2));
                    point2 = new Point((int)(origin.X + 22 + 8), (int)(origin.Y + 2 + 8));
                    g.DrawLine(BarLinePen, point1, point2);

                    if (FillBarStyle.Border.Visible)
                    {
                        Point[] pnts = new Point[4];
                        pnts[0] = new Point((int)(origin.X + 22 + 8 - FillBarStyle.Width / 2), (int)(origin.Y + 2 + 7));
                        pnts[1] = new Point((int)(origin.X + 22 + 8 - FillBarStyle.Width / 2), (int)(origin.Y + 2));
                        pnts[2] = new Point((int)(origin.X + 22 + 8 + FillBarStyle.Width / 2), (int)(origin.Y + 2));
                        pnts[3] = new Point((int)(origin.X + 22 + 8 + FillBarStyle.Width / 2), (int)(origin.Y + 2 + 7));
                        g.DrawLines(FillBarBorderPen, pnts);
                    }
                }

                if (Points.Visible)
                {
                    Point pntPoint = new Point((int)(origin.X + 6 + 3 + 4), (int)(origin.Y + 6));
                    m_utility.DrawShape(g, borderPen, pntPoint, Points.Type, Points.Size);
                }

                if (Line.Visible)
                {
                    Point point1 = new Point((int)(origin.X + 2), (int)(origin.Y + 6));
                    Point point2 = new Point((int)(origin.X + 16 + 8), (int)(origin.Y + 6));
                    g.DrawLine(linePen, point1, point2);
                }

                PointF stringPoint = new Point((int)(origin.X + 28 + 8), (int)origin.Y);
                RectangleF textRect = new RectangleF(stringPoint, new SizeF(TextMinimunWidth, parent.TraceLegend.LineHeight));
                string text = string.Format("{0}", DisplayName);
                text += strExtend;
                g.DrawString(text, parent.TraceLegend.Font, fontBrush, textRect);

            }
            finally
            {
                if (borderPen != null) borderPen.Dispose();
                if (linePen != null) linePen.Dispose();
                if (BarLinePen != null) BarLinePen.Dispose();
                if (FillBarBorderPen != null) FillBarBorderPen.Dispose();
                if (fontBrush != null) fontBrush.Dispose();
                if (lineBrush != null) lineBrush.Dispose();
            }
            // The slot just used is recorded for IsInTrcInfoArea, and the graph's LineCount moves
            // on so the next trace drawn takes the following slot.
            m_trcInfoIdx = parent.TraceLegend.LineCount;
            parent.TraceLegend.LineCount++;
        }

        internal bool IsInTrcInfoArea(int x, int y)
        {
            GraphBase parent = Parent;

            // Reads Parent, not an argument, so Parent must be set. While TraceMaxOn is set, only
            // the highlighted trace can be hit.
            if (Parent.TraceMaxOn && !m_highlighted)
            {
                return false;
            }

            float xTemp, yTemp, textWidth;
            string strText, strYFormat, strTenthRangeValue, strMidValue;
            Graphics g;
            SizeF measuredSize;
            PointF origin, stringPoint;
            RectangleF textRect;

            // Rebuilds DrawTrcInfo's layout from the recorded m_trcInfoIdx. A side legend is hit
            // anywhere across the legend's full width; the other layout measures the same text
            // DrawTrcInfo writes.
            if (parent.TraceLegend.Location.X < parent.PlotArea.Location.X)
            {
                xTemp = parent.TraceLegend.Location.X;
                yTemp = parent.TraceLegend.Location.Y + m_trcInfoIdx * (int)parent.TraceLegend.LineHeight;
                textWidth = parent.TraceLegend.Size.Width;
            }
            else
            {
                xTemp = parent.TraceLegend.Location.X + m_trcInfoIdx % 2 * parent.TraceLegend.Size.Width / 2f;
                yTemp = parent.TraceLegend.Location.Y + m_trcInfoIdx / 2 * (int)parent.TraceLegend.LineHeight;

                strText = string.Format("{0}", DisplayName);
                strYFormat = string.Format("{{0:{0}}}", parent.YAxis.TickLabels.ParsedFormat);
                strTenthRangeValue = parent.YAxis.GetFormattedValueNearBound(strYFormat, (YAxisMax - YAxisMin) / 10);
                strMidValue = parent.YAxis.GetFormattedValueNearBound(strYFormat, ((YAxisMin + YAxisMax) / 2));

                strText = strText + " " + strTenthRangeValue + Parent.YAxis.TickLabels.Units + " / " + strMidValue + Parent.YAxis.TickLabels.Units;
                if (m_highlighted && parent.TraceMaxOn)
                {
                    strText = strText + " [Trace Max On]";
                }
                
                // A Graphics object from the graph's window handle is used only to measure the
                // text, and it is disposed straight after. The 36 added pixels cover the swatch
                // that sits before the text.
                g = Graphics.FromHwnd(parent.Handle);
                measuredSize = g.MeasureString(strText, parent.TraceLegend.Font, new SizeF(parent.TraceLegend.Size.Width / 2f, parent.TraceLegend.LineHeight - 2));
                textWidth = measuredSize.Width + 28 + 8;
                g.Dispose();
            }

            origin = new PointF(xTemp, yTemp);
            stringPoint = new Point((int)origin.X, (int)(origin.Y + 1));
            // The hit rectangle starts one pixel below the slot top and is LineHeight - 2 high,
            // matching the swatch rather than the full row.
            textRect = new RectangleF(stringPoint, new SizeF(textWidth, parent.TraceLegend.LineHeight - 2));

            return textRect.Contains(x, y);
        }

        /// <summary>
        /// Returns the field nam for a component, assuming it follows the typical VS naming convention, like:
        /// private SomeType [m_][some]Name;
		/// </summary>
		internal string GetFieldName( object item, Hashtable componentNames, Control container) 
		{
			// Names found earlier are cached in componentNames, so later lookups for the same
			// object skip reflection.
			if (componentNames.Contains(item))
			{
				return (string)componentNames[item];
			}

			// Scans the container's public and non-public instance fields for one whose declared
			// type can hold the item and whose current value is that same instance. The field's
			// name is cached and returned, and null is returned when no field holds the item.
			FieldInfo[] infos = container.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
			Type type = item.GetType();

			for (int index = 0; index < infos.Length; index++) 
			{
				if (infos[index].FieldType.IsAssignableFrom(type)) 
				{
					if (infos[index].GetValue(container) == item) 
					{
						componentNames[item] = infos[index].Name;
						return infos[index].Name;
					}
				}
			}
			return null;
		}

        internal virtual void ScalingXYDataArray(GraphBase parent)
        {
            // Complex data is scaled from the same double arrays as Double. Any other DataSetType
            // value leaves m_scaledPointArray as it was.
            if (this.m_dataSetType == DataSetType.Float)
            {
                this.Scaling(this.m_xDataF, this.m_yDataF, parent);
            }
            else if (this.m_dataSetType == DataSetType.Double)
            {
                this.Scaling(this.m_xDataD, this.m_yDataD, parent);
            }
            else if (this.m_dataSetType == DataSetType.Complex)
            {
                this.Scaling(this.m_xDataD, this.m_yDataD, parent);
            }
        }

        internal void ResetMinMax()
        {
            // All eight extremes, float and double, go back to the inverted starting values
            // whatever DataSetType is current.
            this.XMinFloat = float.MaxValue;
            this.XMaxFloat = float.MinValue;
            this.YMinFloat = float.MaxValue;
            this.YMaxFloat = float.MinValue;
            this.XMinDouble = double.MaxValue;
            this.XMaxDouble = double.MinValue;
            this.YMinDouble = double.MaxValue;
            this.YMaxDouble = double.MinValue;
        }

        internal void InitDrawInfo(Graphics g, GraphBase parent, int i)
        {
            // Index and graph are assigned again on every call, so the trace follows its current
            // position in the graph. Each call also advances the legend's LineCount through
            // DrawTrcInfo.
            this.TraceIndex = i;
            this.Parent = parent;
            if (parent.TraceLegend.Visible)
            {
                g.SetClip(parent.TraceLegend.Bound);
                DrawTrcInfo(g, parent);
            }
            if (parent.IsDesignMode)
            {
                DesignModeInit(g, parent, i);
            }

            // Leaves the clip set for the caller: the marker display area when marker readouts are
            // drawn, otherwise the plot area's scaling bound.
            if (!parent.MarkerDisplay.Visible)
            {
                g.SetClip(parent.PlotArea.ScalingBound);
            }
            else
            {
                g.SetClip(parent.MarkerDisplay.Bound);
                DrawMkrInfos(g, parent);
            }
        }

        internal void DesignModeInit(Graphics g, GraphBase parent, int i)
        {
            // The line, point and fill bar setup is given the index offset by 0, 5 and 10, so the
            // three elements of one trace are passed different indices.
            InitDisplayName(i);

            this.Line.SetInitColor(i);
            Points.SetInitShapeColor(i + 5);
            Points.SetInitShapeType(i + 5);
            FillBarStyle.SetInitColor(i + 10);

            g.SetClip(parent.PlotArea.Bound);
            DrawTraceOnDesigner(g, parent, i);
        }

        /// <summary>
        /// Only an empty name is replaced: the first trace gets the "DefaultTrace" resource, and
        /// others get the "TraceNamePrefix" resource followed by the index, such as prefix + "2"
        /// for i = 2. DesignName is set to the same text.
        /// </summary>
        internal void InitDisplayName(int i)
        {
            if (DisplayName == "")
            {
                if (i == 0)
                {
                    DisplayName = ResMgr.GetString("DefaultTrace");
                }
                else
                {
                    DisplayName = ResMgr.GetString("TraceNamePrefix") + i;
                }
                DesignName = DisplayName;
            }
        }
    }
}
