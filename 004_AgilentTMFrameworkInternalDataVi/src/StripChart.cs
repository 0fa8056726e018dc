using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// StripChart is the class derived from GraphBase to derive all inherent behaviors of LinearGraph. 
    /// More specific, scrolling is a major specific function added.
    /// </summary>
    [Designer(typeof(StripChartDesigner))]
    [DefaultProperty("Traces")]
    [ToolboxBitmap(typeof(StripChart))]
    public sealed class StripChart : GraphBase
    {
        #region private member
        // Container of the components of this StripChart.
        private System.ComponentModel.IContainer components;

        // The time when the first plot on StripChart is called
        private DateTime m_startTime;

        // Whether a StripChart has finished initialization process.
        private bool m_afterInit;

        // Internal StripChart Trace collection to be used when casting the Traces of LinearGraph to more
        // specific StripChartTraceCollection.
        private StripChartTraceCollection m_stripTraceCollection;

        // HScrollBar object, which is shared amongst all StripChartTraces in the StripChartTraceCollection.
        // This HScrollBar is the public property allowed to be set by users.
        private HScrollBar m_hScrollBar;     
        
        // ScrollBarStyle instance which has nested ScrollBar class so as to encapsulate the customized
        // scrollbar, which handle resize event and remain constant scrollbar height when resizing
        private ScrollBarStyle m_scrollBarStyle;

        // The last StripChartTrace being plotted. We don't want to set scrollbar every time a 
        // StripChartTrace is being plotted. It is too CPU resource consuming. We want to invoke setting
        // scrollbar  only when the last StripChartTrace is plotted. The purpose is that when the new scrollbar 
        // range is set, it will remain unchanged constant until next plot cycle.
        private StripChartTrace m_lastPlottedTrace;

        // Time interval, or distance between two continuously X-axis plotted values, 
        // default is 1. We may add the data one by one. Between different time, there should be a time 
        // interval; otherwise, it may not make any sense if just using XAxis.MaxValue-XAxis.MinValue to 
        // deduce the time between two time points if the time interval is not constant. You could specify
        // the m_timeBetweenPoints such that it is obvious how long a time span it is from point one
        // to another.
        private double m_timeBetweenPoints;  

        // Labels showing the minimum and the maximum of the StripChart.
        private System.Windows.Forms.Label minLabel;
        private System.Windows.Forms.Label maxLabel;

        // Size of the buffer of x and y data.
        private int m_buffSize;
        #endregion

        /// <summary>
        /// static const variables specifying the INITIAL margins when the StripChart is initially loaded. 
        /// </summary>
        private const int SPACEBTOXAXISCAPTION = 2;
        private const int INITMARGINBTM = 50;// MarginBottom
        private const int DEFAULTBUFFERSIZE = 2000;

        // least value to use in the scroll bar for smallChange when user clicks at the left/right arrow
		private const int	c_smallChangeDivisor = 20;

        /// <summary>
        /// Constructor for this StripChart class, which inisitalizes the necessary scrollbars, default
        /// sizes, margins and vertical and horizontal alignments etc.
        /// </summary>
        public StripChart()
        {     
            // This call is required by the Windows.Forms Form Designer.
            InitializeComponent();

            this.GraphType = GraphType.StripChart;
            
            // 1753-01-01 marks the start time as not yet set.
            m_startTime = new DateTime(1753, 1, 1, 0, 0, 0, 0); // value indicating StartTime is not set yet.
                        
            // The instance of StripChartTraceCollection inheriting from TraceCollection, which is 
            // customized to only allow StripChartTrace to be added.
            m_stripTraceCollection = new StripChartTraceCollection(this);
            // The typed collection is handed to GraphBase, so the base drawing code and the Traces
            // property work on the same instances.
            TracesInternal = m_stripTraceCollection;

            // Margins used by GraphBase to specify how large
            MarginBottom = INITMARGINBTM;
            MarginRight = 32;

            // StripChart default Title, and XYAxis default Captions
            Title.Text = "StripChart";
            XAxis.Caption.Text = "Index";
            // XAxis tick labels initial format
            this.XAxis.TickLabels.Format = "G";
            this.XAxis.TickLabels.TicksPerLabel = 1;

            //XAxis y-intercept and initial start and end
            XAxis.YIntercept = 0;
            // Initial visible window is 0 to 400; the Init values are what ResetXMinMax restores
            // before a new plot run.
            XAxis.MinValue = 0.0;
            XAxis.MaxValue = 400.0;
            XAxis.InitMinValue = XAxis.MinValue;
            XAxis.InitMaxValue = XAxis.MaxValue;

            XAxis.MajorTick.Spacing = 50.0;            

            // YAxis tick labels initial format and y-intercept
            this.YAxis.XIntercept = 0.0;
            this.YAxis.TickLabels.TicksPerLabel = 1;
            // Automatic scaling is off on both axes by default, so PlotAll only pans the window to
            // follow new data instead of rescaling.
            this.YAxis.AutomaticScaling = false;
            this.XAxis.AutomaticScaling = false;
            YAxis.Caption.Position = ContentAlignment.MiddleLeft;

            m_timeBetweenPoints = 1.0; // initial to be 1

            // Create a new scroll bar and put it below x axis caption on the screen.
            m_scrollBarStyle = new ScrollBarStyle();
            m_scrollBarStyle.Parent = this;

            this.m_buffSize = DEFAULTBUFFERSIZE;

            // The flag is set before UpdateScrollBar so that margin changes from now on also move
            // the scroll bar.
            m_afterInit = true;     // Finished initializing StripChart.

            // With no traces yet, the scroll range comes from the X axis alone: minimum 0, maximum
            // 400, large change 401, small change 20.
            UpdateScrollBar();
        }

        /// <summary>
        /// Clean up the components and all the traces of the StripChart.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Each trace is disposed along with the chart, so traces must not be shared
                // between charts.
                for (int i = 0; i < Traces.Count; i++)
                {
                    Traces[i].Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region C# public Property
        /// <summary>
        /// Collection of the Trace that holds Markers and data display configurations for each data channel
        ///  
        /// </summary>
        [Category("Graph Appearance")]
        [Description("Collection of the Trace that holds Markers and data display "
                         +"configurations for each data channel.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public StripChartTraceCollection Traces
        {
            get
            {  
                return m_stripTraceCollection;
            }
        }
        
        #region Margins 

        /// <summary>
        /// Encapsulate the MarginLeft to adjust the size of plot area of StripChart 
        /// </summary>
        public override int MarginLeft
        {
            get
            {
                return base.MarginLeft;
            }
            set
            {
                // The scroll bar is shifted by the change in left margin, not set to an absolute
                // position, so it stays lined up under the plot area.
                int deltaX = value - base.MarginLeft; // changes of left margin
                base.MarginLeft = value;
                
                m_hScrollBar.Size = new Size(this.PlotArea.Size.Width, m_hScrollBar.Size.Height);
                m_hScrollBar.Location = new Point(m_hScrollBar.Location.X + deltaX, m_hScrollBar.Location.Y);
             
                Invalidate();
            }
        }

        /// <summary>
        /// Encapsulate the MarginRight to adjust the size of plot area of StripChart 
        /// </summary>
        public override int MarginRight
        {
            get
            {
                return base.MarginRight;
            }
            set
            {
                base.MarginRight = value;
                
                m_hScrollBar.Size = new Size(this.PlotArea.Size.Width, m_hScrollBar.Size.Height);
            }
        }

        /// <summary>
        /// Encapsulate the MarginBottom to adjust the size of plot area of the StripChart 
        /// </summary>
        public override int MarginBottom
        {
            get
            {
                return base.MarginBottom;
            }
            set
            {
                int deltaY = value - base.MarginBottom; // changes of bottom margin  
                base.MarginBottom = value;
                
                // The base constructor may set margins before InitializeComponent has created the
                // scroll bar, so the bar is moved only after initialization.
                if(this.m_afterInit) // able to set hsbar's location after init.
                {
                    // A larger bottom margin raises the plot's bottom edge, so the scroll bar
                    // moves up by the same amount.
                    m_hScrollBar.Location = new Point(m_hScrollBar.Location.X, m_hScrollBar.Location.Y - deltaY);
                    this.Invalidate();
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets and sets the horizontal scroll bar used for panning the StripChart. 
        /// </summary>
        [Description(" The horizontal scrolling bar for panning the StripChart.")]
        [Category("StripChart")]
        internal System.Windows.Forms.HScrollBar HScrollBar
        {
            get
            {
                return m_hScrollBar;
            }
            set
            {
                m_hScrollBar = value;
                Invalidate();
            }
        }
        
        /// <summary>
        /// Gets and sets the time interval between two plotted points in the StripChart
        /// </summary>
        [DefaultValue(1.0)]
        [Category("StripChart")]
        [Description("Time interval between two plotted points.")]
        public double TimeBetweenPoints
        {
            get
            {
                return m_timeBetweenPoints;
            }
            set
            {
                // No range check here: zero or negative values are accepted as given.
                if (m_timeBetweenPoints != value)
                    m_timeBetweenPoints = value;
            }
        }

        /// <summary>
        /// Gets and sets the size of buffer to buffer x and y data.
        /// </summary>
        [Description("Size of buffer to buffer the data received. ")]
        [Category("StripChart")]
        public int BufferSize
        {
            get
            {
                return m_buffSize;
            }
            set
            {
                // Zero or negative sizes are rejected before any change, so a rejected value
                // leaves both the chart and its traces unchanged.
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException(ResMgr.GetString("RequirePositive"));
                }
                m_buffSize = value;

                // The new size is pushed to every existing trace; traces added later have to pick
                // it up separately.
                if (Traces.Count != 0)
                {
                    for (int i = 0; i < Traces.Count; i++)
                    {
                        this.Traces[i].BufferSize = value;
                    }
                }
            }
        }
         
        #endregion

        #region C# internal property
        /// <summary>
        /// Gets the default buffer size of x and y double array.
        /// </summary>
        internal static int DefaultBufferSize
        {
            get
            {
                return DEFAULTBUFFERSIZE;
            }
        }

        /// <summary>
        /// Gets and sets the StartTime of a StripChart when it is called the first time.
        /// </summary>
        internal System.DateTime StartTime
        {
            get
            {
                return m_startTime;
            }
            set
            {
                m_startTime = value;
            }
        }
        #endregion

        #region C# public method
        /// <summary>
        /// Set a single y value to the first trace and plot all traces.
        /// </summary>
        public void PlotDefaultTrace(double yData)
        {
            // Throws if no trace has been added yet, since index 0 is used directly.
            Traces[0].SetData(yData);
            PlotAll();
        }

        /// <summary>
        /// Set the y values to the first trace and plot all traces.
        /// </summary>
        public void PlotDefaultTrace(double[] yData)
        {
            Traces[0].SetData(yData);
            PlotAll();
        }

        /// <summary>
        /// Override the generic PlotAll method to handle specific operations which are only 
        /// applicable to StripChart such as scrolling.
        /// </summary>
        public override void PlotAll()
        {            
            PlotCnt ++;

            // The start time is taken only on the first plot; PlotCnt keeps counting afterwards.
            if (this.GraphType == GraphType.StripChart && PlotCnt == 1)
                this.InitPlotTime = System.DateTime.Now;
            
            // Get XMin, XMax, YMin, YMax data before plot so as to prepare for pop up warnings about
            // AutoMagic and calcuating ReferenceValues for traces
            SetXYMinMaxInGraph();

            // Make sure the scroll bar to always show all the data points from the bottom up as we go.
            bool bottomChanged = m_hScrollBar.Value + m_hScrollBar.LargeChange >= m_hScrollBar.Maximum;
            if(bottomChanged)
            {
                // Maintain the visible Min-Max Range
                double width = this.XAxis.MaxValue - this.XAxis.MinValue + 1;
                double maxXValueOfAllTraces = GetMaxXValueOfAllTraces();
                double newMax = Math.Max(maxXValueOfAllTraces, this.XAxis.MaxValue);
                this.XAxis.MinV = newMax - width + 1;
                this.XAxis.MaxV = newMax;
            }

            // Update Scroll Bar before plot each trace such that we can do mouse marker 
            // auto-tracking during any interruption. If the display is not updated
            // during interruptIntervalInMilliSeconds, this Scroll bar will allow us to 
            // get the correct marker value.
            UpdateScrollBar();

            // When bottom is moved, set the new scrollbar value to be -largeChange+1 + maximum
            if(bottomChanged)
                m_hScrollBar.Value = m_hScrollBar.Maximum - m_hScrollBar.LargeChange + 1;

            DataPlotted = true;

            // Which auto-scaling runs depends on which axes have AutomaticScaling set; with both
            // off, only the window panning above applies.
            if( this.XAxis.AutomaticScaling && !this.YAxis.AutomaticScaling) 
                AutoScaleX();			
            else if(this.YAxis.AutomaticScaling && !this.XAxis.AutomaticScaling)	
                AutoScaleY();
            else if(this.XAxis.AutomaticScaling && this.YAxis.AutomaticScaling) 
                AutoScaleXY();

            SaveInitXYAxisState();
        }

        /// <summary>
        /// Clear the data in the buffer of the StripChart such that the next plot will start from the
        /// bottom of the X-axis, that is XAxis.MinValue
        /// </summary>
        public void ClearBuffer()
        {
            // ClearBuffer keeps the current window width but moves its start to 0; with a 50 to
            // 450 window the result is 0 to 400.
            double width = this.XAxis.MaxValue - this.XAxis.MinValue+1;
            this.XAxis.MinV = 0;
            this.XAxis.MaxV = this.XAxis.MinValue + width -1;

            for(int i = 0; i < Traces.Count; i++)
            {          
                Traces[i].ClearBuffer();
            }

            Invalidate();
        }

        /// <summary>
        /// Reset the X xais max and min before a plot is started. This will make sure each channel
        /// will always start at XAxis.MinValue for the StripChart.
        /// </summary>
        internal void ResetXMinMax()
        {
            this.XAxis.MinValue = this.XAxis.InitMinValue;
            this.XAxis.MaxValue = this.XAxis.InitMaxValue;
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Handle the resize event by changing size of plot area.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);    

            // Resize the scroll bar, if it exists.
            if(m_scrollBarStyle != null)
            {
                // if width is changed, resize the scroll bar and move the max label accordingly
                if(this.Size.Width != m_scrollBarStyle.ParentWidth)
                {
                    m_scrollBarStyle.ParentWidth = this.Size.Width;
                    m_scrollBarStyle.Size = new Size(this.PlotArea.Size.Width, m_scrollBarStyle.Size.Height);

                    // m_deltaXOnResize is used as computed by the base resize, so base.OnResize
                    // must run first.
                    maxLabel.Location = new Point(maxLabel.Location.X + m_deltaXOnResize, maxLabel.Location.Y);
                }
                if(this.Size.Height != m_scrollBarStyle.ParentHeight)
                {
                    m_scrollBarStyle.ParentHeight = this.Size.Height;
                 
                    // The bar is placed just below the X axis caption, at the same spacing
                    // DrawTracesAndInfoAreas uses.
                    int y = this.XAxis.Caption.Location.Y + this.XAxis.Caption.Size.Height + SPACEBTOXAXISCAPTION;
                    m_scrollBarStyle.Location = new Point(m_hScrollBar.Location.X, y);
                    minLabel.Location = new Point(minLabel.Location.X, minLabel.Location.Y + m_deltaYOnResize);
                    maxLabel.Location = new Point(maxLabel.Location.X, maxLabel.Location.Y + m_deltaYOnResize);
                }
            }
        }

        /// <summary>
        /// Handle the mouse down event for StripChart in the case that when mouse is below the HScrollBar, 
        /// but is still contained in the plot area. In this case mouse should still be able to track 
        /// StripChart trace marker.  
        /// </summary>
        /// <param name="e"></param>
        internal override void OnMouseDownEnableMarkerTracking(MouseEventArgs e)
        {
            // When mouse mode is set to EnableAll, Set TrackableMarker by finding 
            // mouseCoveredMarker.  If found, disable mouse covered marker 
            // Set lastMarker to mouse covered marker
            // Cache the disabled marker in MouseCoveredMarker
            if (this.MouseMode == MouseMode.EnableAll 
                || this.MouseMode == MouseMode.MoveMarker)
            {
                Marker marker = this.MouseCoveredMarker;
                if (marker != null)
                {
                    if (this.TrackableMarker != null)
                    {
                        this.TrackableMarker.TrackingEnabled = false;
                    }
                    this.TrackableMarker = marker;
                    this.TrackableMarker.TrackingEnabled = true;
                    
                    this.MouseModeInternal = MouseModeInternal.MoveMarker;
                }
            }            
        }

        #endregion

        /// <summary>
        /// Initialize HScrollBar to hold StripChart panning, and the min and max labels.
        /// </summary>
        private void InitializeComponent()
        {       
            this.components = new System.ComponentModel.Container();
            this.m_hScrollBar = new System.Windows.Forms.HScrollBar();
            this.minLabel = new System.Windows.Forms.Label();
            this.maxLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_hScrollBar
            // 
            this.m_hScrollBar.Location = new System.Drawing.Point(64, 210);
            this.m_hScrollBar.Name = "m_hScrollBar";
            this.m_hScrollBar.Size = new System.Drawing.Size(250, 14);
            this.m_hScrollBar.TabIndex = 0;
            this.m_hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HandleHScrollBarScrollEvent);
            // 
            // minLabel
            // 
            this.minLabel.Location = new System.Drawing.Point(112, 512);
            this.minLabel.Name = "minLabel";
            this.minLabel.Size = new System.Drawing.Size(56, 16);
            this.minLabel.TabIndex = 1;
            this.minLabel.Text = "Min";
            // 
            // maxLabel
            // 
            this.maxLabel.Location = new System.Drawing.Point(504, 512);
            this.maxLabel.Name = "maxLabel";
            this.maxLabel.Size = new System.Drawing.Size(48, 16);
            this.maxLabel.TabIndex = 2;
            this.maxLabel.Text = "Max";
            this.maxLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // adding new controls 
            //
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.maxLabel,
                                                                          this.minLabel,
                                                                          this.m_hScrollBar});
            this.Name = "StripChart";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Need to rearrange the locations of all plot area, tracegraphics and infoareas components. 
        /// </summary>
        /// <param name="g"></param>
        internal override void DrawTracesAndInfoAreas(Graphics g)
        {
            // location of scrollbar depending on the location of the xaxis caption that is not set yet 
            this.m_hScrollBar.Location = new Point(this.PlotArea.Location.X, 
                this.XAxis.Caption.Location.Y + this.XAxis.Caption.Size.Height + SPACEBTOXAXISCAPTION);
            
            base.DrawTracesAndInfoAreas(g);
        }

        /// <summary>
        /// Calculate the data point index based on mouse position. It first converts the marker point index 
        /// to the index of double array of arrays, that is the internal buffer. And then it converts that 
        /// to index to the actual scaled to be plotted in that buffer.
        /// </summary>
        internal override int ToDataPointIndex(int j)
        {
            int index = j;

            // Convert buffer index to data array index and see if that index is in the range of
            // 0 to (ScaledPtValues.Length-1)
            if (this.TrackableMarker != null
                && this.TrackableMarker.ParentTrace != null 
                && this.Traces[this.TrackableMarker.ParentTrace.TraceIndex] != null)
            {
                index = this.Traces[this.TrackableMarker.ParentTrace.TraceIndex
                    ].BufferIndexFromDataIndex(j, this);
            }
            return index;
        }
        private void HandleHScrollBarScrollEvent(object sender, ScrollEventArgs e)
		{
            // Return if nothing changed
            if(e.NewValue == m_hScrollBar.Value) 
                return;

            // Check if new value is within range
            e.NewValue = Math.Max(e.NewValue, m_hScrollBar.Minimum);
            e.NewValue = Math.Min(e.NewValue, m_hScrollBar.Maximum);

            // Update Graph XValue Range
            double width = this.XAxis.MaxValue - this.XAxis.MinValue + 1;
            this.XAxis.MinV = e.NewValue;
            this.XAxis.MaxV = e.NewValue + width - 1;
            this.Invalidate();
		}

        /// <summary>
        /// Update the horizontal scroll bar based on the maximum and minimum XValue range of all traces
        /// in the Stripchart.
        /// </summary>
        public void UpdateScrollBar()
        {
            // Set Minimum
            double minXValueOfAllTraces = GetMinXValueOfAllTraces();
            // The bar range covers both the buffered data and the current axis window, so the
            // window stays reachable even before any data exists. The cast truncates fractional X
            // values.
            m_hScrollBar.Minimum = (int)Math.Min(minXValueOfAllTraces, this.XAxis.MinValue);

            // Set Maximum
            double maxXValueOfAllTraces = GetMaxXValueOfAllTraces();
            m_hScrollBar.Maximum = (int)Math.Max(maxXValueOfAllTraces, this.XAxis.MaxValue);

            // Set LargeChange
            m_hScrollBar.LargeChange = (int)(this.XAxis.MaxValue - this.XAxis.MinValue + 1);

            // Set SmallChange
            m_hScrollBar.SmallChange = Math.Max(1, m_hScrollBar.LargeChange/c_smallChangeDivisor);
        }

        /// <summary>
        /// Get the minimum XValue of all traces in the Stripchart, otherwise Int32.MaxValue.
        /// </summary>
        /// <returns>Minimum XValue of all traces</returns>
        private double GetMinXValueOfAllTraces()
        {
            // With no non-empty traces the result stays at Int32.MaxValue, and the Math.Min with
            // the axis minimum in UpdateScrollBar picks the axis value instead.
            double minXValOfAllTraces = Int32.MaxValue;

            foreach( StripChartTrace trace in Traces)
            {                
                // If this StripChartTrace is empty, we don't use it
                if (trace.PointCount == 0)
                    continue;

                // Data index 0 is mapped through the buffer so the oldest point is read, wherever
                // it sits in the buffer.
                if (trace.XDataD[trace.BufferIndexFromDataIndex(0, this)] < minXValOfAllTraces)
                    minXValOfAllTraces = trace.XDataD[trace.BufferIndexFromDataIndex(0, this)];
            }
            return minXValOfAllTraces;
        }

        /// <summary>
        /// Get the maximum XValue of all traces in the Stripchart, otherwise Int32.MinValue.
        /// </summary>
        /// <returns>Maximum XValue of all traces</returns>
        private double GetMaxXValueOfAllTraces()
        {
            double maxXValOfAllTraces = Int32.MinValue;

            foreach (StripChartTrace trace in Traces)
            {
                // If this StripChartTrace is empty, we don't use it
                if(trace.PointCount == 0)
                    continue;

                // The newest point is data index PointCount - 1 mapped into the buffer; with no
                // data the Int32.MinValue sentinel loses to the axis maximum.
                if (trace.XDataD[trace.BufferIndexFromDataIndex(trace.PointCount - 1, this)] 
                    > maxXValOfAllTraces)
                    maxXValOfAllTraces 
                        = trace.XDataD[trace.BufferIndexFromDataIndex(trace.PointCount - 1, this)];
            }
            return maxXValOfAllTraces;
        }

        /// <summary>
        /// Based on the mouse pos in Pixel unit, find out the closest marker on the mouse  
        /// </summary>
        /// <param name="eX">mouse position in x direction</param>
        /// <param name="eY">mouse position in y direction </param>
        /// <returns>the marker close to the mouse position</returns>
        internal override Marker GetMkrOnMouse(int eX, int eY)
        {
            double currX = 0;  // currX/Y are in DataPoint unit.
            double currY = 0;

            double dis; // The distance between the marker point and mouse point

            int nCurveHit = 0;
            int nMarkerHit = 0;
            bool mkHit = false;

            // Distance is measured in data units across both axes together, so the 10-unit hit
            // radius depends on the axis scales.
            double shortestDis = 10; // Need to be reset to true point every time while searching

            // Convert mouse position unit back to DataPoint unit.
            double x = Scaler.XPixToData(eX);
            double y = Scaler.YPixToData(eY);
            
            if (Traces.Count != 0)
            {
                mkHit = false;
                for (nCurveHit = 0; nCurveHit < Traces.Count; nCurveHit ++)
                {
                    for (nMarkerHit = 0; 
                        nMarkerHit < Traces[nCurveHit].Markers.Count; nMarkerHit ++)
                    {
                        // Only visible marker and valid point will be considered.
                        if ((Traces[nCurveHit].Markers[nMarkerHit].Visible)
                            && (Traces[nCurveHit].ScaledPointArray != null))
                        {
                            // An empty scaled array counts as a hit, leaving the indexes at the
                            // current trace and marker.
                            if (Traces[nCurveHit].ScaledPointArray.Length == 0)
                            {
                                mkHit = true;// mouse cover something, may not exactly on marker 
                                break;
                            }

                            int index = Traces[nCurveHit].Markers[nMarkerHit].PointIndex;

                            if (Traces[nCurveHit].XDataD != null 
                                && Traces[nCurveHit].YDataD != null)
                            {
                                currX = Traces[nCurveHit].XDataD[index];
                                currY = Traces[nCurveHit].YDataD[index];
                            }
                            else if (Traces[nCurveHit].XDataF != null 
                                && Traces[nCurveHit].YDataF != null)
                            {
                                currX = Traces[nCurveHit].XDataF[index];
                                currY = Traces[nCurveHit].YDataF[index];
                            }

                            // Use Pythargon formula to calculate the distance. It is the same
                            // as abs((x-currX)^2 + (y-currY)^2)
                            dis = Math.Sqrt(Math.Abs(currX-x)*Math.Abs(currX-x) +
                                            Math.Abs(currY-y)*Math.Abs(currY-y));

                            // While marker dragging is enabled, the first visible marker counts as
                            // hit whatever its distance.
                            if(dis <= shortestDis || this.MouseMovingMkrEnabled)
                            {
                                // Set Dragging hand cursor when mouse hovers the Marker for Moving Dragging mode
                                if(this.DraggingMode != DraggingMode.DrawBox 
                                    && this.DraggingMode != DraggingMode.NoDraggingAllowed)
                                    this.Cursor = Cursors.Hand;
                                mkHit = true;

                                break;
                            }
                            else
                            {
                                // Set Dragging Cross for true drawbox dragging
                                // The default cursor for StripChart is hand.
                                if(this.DraggingMode == DraggingMode.DrawBox )
                                    this.Cursor = Cursors.Cross;
                                else
                                    this.Cursor = Cursors.Default;
                            }
                        }
                    }
                    // Fix bug: PR81 The use of GDI like resource, 
                    // mkHit=true may not be the correct index for Trace and Marker
                    if(mkHit)
                        break;
                }
            }

            if(!mkHit) return null;

            return Traces[nCurveHit].Markers[nMarkerHit];
        }

        internal override Trace CreateTrace()
        {
            return new StripChartTrace();
        }

        /// <summary>
        /// Retrieve all XData Min-Max and YData Min-Max from all Traces contained in the 
        /// that corresponds to a StripChart Graph Object. We need to take the min-max of all XY data from
        /// all traces that are visible into account. 
        /// </summary>
        internal override void SetXYMinMaxInGraph()
        {
            ResetMinMax();

            for(int i = 0; i < Traces.Count ; i ++)
            {
                StripChartTrace tr = Traces[i];
                if(tr !=null && tr.XDataD != null)
                {
                    if(tr.ReadyToPlot)
                    {
                        // Ends as the last trace that is ready to plot.
                        this.m_lastPlottedTrace = tr;
                    }
                
                    // Hidden traces do not widen the graph's X and Y extents.
                    if(tr.Visible)
                    {   
                        // XMax, XMin
                        if(tr.XMinDouble < this.XMin)
                        {
                            this.XMin = tr.XMinDouble;
                        }
                        if(tr.XMaxDouble > this.XMax)
                        {
                            this.XMax = tr.XMaxDouble;
                        }

                        // YMax, YMin
                        if(tr.YMinDouble < this.YMin)
                        {
                            this.YMin = tr.YMinDouble;
                        }
                        if(tr.YMaxDouble > this.YMax)
                        {
                            this.YMax = tr.YMaxDouble;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Move marker by mouse moving.
        /// </summary>
        internal override void MoveMarkerByMouseMove(MouseEventArgs e)
        {
            if(this.TrackableMarker != null
                && this.MouseMovingMkrEnabled)
            {
                double x = this.Scaler.XPixToData(e.X);
                double y = this.Scaler.YPixToData(e.Y);
                double currX = 0;
                double currY = 0;
                double dis = 0;
                double miniDis = Double.MaxValue; // Shortest distance to mark point.

                if (this.TrackableMarker.ParentTrace != null)
                {
                    // Only plotted points are searched, read by raw buffer index i, and PointIndex
                    // is set to that same index.
                    for(int i=0; i < this.TrackableMarker.ParentTrace.PlottedPointCount ; i++)
                    {
                        if (this.TrackableMarker.Visible)
                        {
                            if (TrackableMarker.ParentTrace.XDataD!=null
                                && TrackableMarker.ParentTrace.YDataD!=null)
                            {
                                currX = TrackableMarker.ParentTrace.XDataD[i];
                                currY = TrackableMarker.ParentTrace.YDataD[i];
                            }
                            else if (TrackableMarker.ParentTrace.XDataF!=null
                                && TrackableMarker.ParentTrace.YDataF!=null)
                            {
                                currX = TrackableMarker.ParentTrace.XDataF[i];
                                currY = TrackableMarker.ParentTrace.YDataF[i];
                            }
                            dis = Math.Sqrt(Math.Abs(currX-x)*Math.Abs(currX-x) 
                                + Math.Abs(currY-y)*Math.Abs(currY-y));
                            miniDis = Math.Min(miniDis, dis);
                            // Ties go to the later point, because an equal distance also matches
                            // the new minimum.
                            if(dis == miniDis)
                            {
                                this.TrackableMarker.PointIndex = i;
                                this.TrackableMarker.MoveLinkedMarkers();
                            }
                        }
                    }
                }
            }
        }

        #region StripChartDesigner
        /// <summary>
        /// Designer for the StripChart.
        /// </summary>
        internal class StripChartDesigner : System.Windows.Forms.Design.ControlDesigner
        {
            public override System.Collections.ICollection AssociatedComponents
            {
            
                // Override this method to restrict the desinger to only pay attention 
                // to certain properties or components
                // When this StripChartDesigner is used, we want to expose all the Traces as 
                // associated components such that we can set their properties inside the Designer.
                get
                {
                    // The traces are exposed as associated components so the designer lets users
                    // select and edit each one.
                    return ((StripChart)this.Component).Traces;
                }
            }
        }
        #endregion
    }
}
