using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Graticule
    {
        #region Private Fields
        //Define the graphbase
        private GraphBase m_parent;
        //Color of tick marks
        private Color m_color;
        //Color of XLines
        private Color m_xColor;
        //Color of YLines.
        private Color m_yColor;
        //DashStyle of grid lines
        private DashStyle m_gridDashStyle;
        //Indicates Edge tick marks Orientation
        private AnchorStyles m_tickStyle;
        //Indicates grid style orientation.
        private GridStyle m_gridStyle;
        //This is the float number indicating the thickness of lines(particularly grid lines) inside the plot area
        //It does not apply to any DrawLines outside the plot area.
        private float m_gridThickness = 1.0f;
        //Graphics pixel y position where Y axis intercept the graph. (Used for drawing the vert grid lines)
        private int m_gYInterceptPix;
        //Graphics pixel x position where X axis intercept the graph. (Used for drawing the horz grid lines)
        private int m_gXInterceptPix;
        //Line thickness
        private float m_thickness = 1.0f;
        private Utility m_utility;
        #endregion //Private Fields

        #region Constructors
        //Constructs a blank graticule.
        public Graticule()
        {
            m_color = Color.Silver;
            m_xColor = Color.Silver;
            m_yColor = Color.Silver;
            m_gridDashStyle = DashStyle.Solid;

            m_gYInterceptPix = 0;

            this.m_gridStyle = GridStyle.None;
            // By default ticks are drawn on all four edges and no grid is drawn.
            this.m_tickStyle = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;

            m_utility = new Utility();
        }

        /// <summary>
        /// Constructs an new graticule object
        /// </summary>
        /// <param name="color">Color</param>
        public Graticule(Color color,
                         DashStyle lineStyle,
                         AnchorStyles tickStyle,
                         GridStyle gridStyle,
                         float thick,
                         Color xColor,
                         Color yColor)
        {
            m_color = color;
            m_xColor = xColor;
            m_yColor = yColor;
            // The constructor goes through the properties, so a Custom dash style or a
            // non-positive thickness throws here as well.
            GridDashStyle = lineStyle;
            Thickness = thick;
            m_gridStyle = gridStyle;
            m_tickStyle = tickStyle;
            m_utility = new Utility();
        }

        #endregion //Constructors

        #region Public/Internal Properties

        //Indicates at which edges of the graticule tick marks are drawn.
        [DefaultValue(AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom)]
        [Description("Ticking Style at the verticle and horizontal " +
"edge of graticule.")]
        public AnchorStyles TickStyle
        {
            get { return m_tickStyle; }
            set
            {
                // Only a real change repaints, and only if the graticule is attached to a parent.
                if (this.m_tickStyle != value)
                {
                    m_tickStyle = value;
                    if (this.Parent != null)
                        Parent.Invalidate(Parent.PlotArea.Bound);
                }
            }
        }

        //Indicates the directions in which grid lines are drawn.
        [DefaultValue(GridStyle.None)]
        [NotifyParentProperty(true)]
        [Description("Gridding Style at the verticle and horizontal direction of graticule")]
        public GridStyle GridStyle
        {
            get { return m_gridStyle; }
            set
            {
                if (m_gridStyle != value)
                {
                    m_gridStyle = value;
                    if (Parent != null)
                        Parent.Invalidate(Parent.PlotArea.Bound);
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the graticule.
        /// </summary>
        [Description("The color of the graticule lines.")]
        [DefaultValue(typeof(Color), "Silver")]
        [NotifyParentProperty(true)]
        public Color Color
        {
            get { return m_color; }
            set
            {
                // XColor and YColor follow this colour, with or without a parent.
                if (m_color != value)
                {
                    m_color = value;
                    this.XColor = value;
                    this.YColor = value;
                    if (Parent != null)
                    {
                        Parent.Invalidate(Parent.PlotArea.Bound);
                    }
                }
            }
        }

        /// <summary>
        /// Indicates the dash style for the grid line
        /// </summary>
        [DefaultValue(DashStyle.Solid)]
        [Description("Indicates selected dash style in the DashStyle Enumeration when drawing a line. ")]
        public DashStyle GridDashStyle
        {
            get { return m_gridDashStyle; }
            set
            {
                if (this.m_gridDashStyle != value)
                {
                    // Custom is rejected because no dash pattern is ever supplied here. The check
                    // only runs when the value differs from the current one.
                    if (value == DashStyle.Custom)
                        throw new ArgumentException(ResMgr.GetString("InvalidDashStyle"));
                    m_gridDashStyle = value;
                    if (Parent != null)
                        Parent.Invalidate(Parent.PlotArea.Bound);
                }
            }
        }

        /// <summary>
        /// Line thickness, in float data type
        /// </summary>
        [DefaultValue(1.0f)]
        [Description("Line thickness, in float data type")]
        public float Thickness
        {
            get { return m_thickness; }
            set
            {
                if (m_thickness != value)
                {
                    // Zero or negative values throw. Setting this also resets GridThickness, so
                    // any separate grid width set earlier is lost.
                    if (value <= 0)
                        throw new ArgumentException(ResMgr.GetString("RequirePositive"));
                    m_thickness = value;
                    m_gridThickness = value;
                    if (Parent != null)
                        Parent.Invalidate(Parent.PlotArea.Bound);
                }
            }
        }

        #endregion //Public/Internal Properties


        #region Internal/Private Properties

        internal GraphBase Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }

        /// <summary>
        /// Line thickness, in float data type
        /// </summary>
        [DefaultValue(1.0f)]
        [Description("Line thickness, in float data type")]
        [Category("Graph")]
        internal float GridThickness
        {
            get { return m_gridThickness; }
            set
            {
                if (m_gridThickness != value)
                {
                    m_gridThickness = value;
                    if (Parent != null)
                        Parent.Invalidate(Parent.PlotArea.Bound);
                }
            }
        }

        internal Utility Utility
        {
            get { return m_utility; }
        }

        /// <summary>
        /// Gets or sets the color of the graticule for X Axis
        /// </summary>
        internal Color XColor
        {
            get { return m_xColor; }
            set
            {
                if (m_xColor != value)
                {
                    m_xColor = value;
                    if (Parent != null)
                        Parent.Invalidate(Parent.PlotArea.Bound);
                }
            }
        }
        /// <summary>
        /// Gets or sets the color of the graticule for Y Axis
        /// </summary>
        internal Color YColor
        {
            get { return m_yColor; }
            set
            {
                if (m_yColor != value)
                {
                    m_yColor = value;
                    if (Parent != null)
                        Parent.Invalidate(Parent.PlotArea.Bound);
                }
            }
        }


        #endregion //Internal/Private Properties



        public override string ToString()
        {
            return string.Format("GridStyle={0}, Color={1}", this.GridStyle,
Color);
        }
        #region Internal/Private Methods



        /// <summary>
        /// Draw the graticule
        /// </summary>
        internal void DrawGraticule(Graphics g, GraphBase parent)
        {
            using (Pen gridPenX = new Pen(m_xColor, m_gridThickness))
            using (Pen gridPenY = new Pen(m_yColor, m_gridThickness))
            {
                gridPenX.DashStyle = m_gridDashStyle;
                gridPenY.DashStyle = m_gridDashStyle;
                if (m_gridStyle == GridStyle.Both ||
                    m_gridStyle == GridStyle.VerticalOnly)
                    DrawVertGrid(g, parent, gridPenX);

                if (m_gridStyle == GridStyle.Both ||
                    m_gridStyle == GridStyle.HorizontalOnly)
                    DrawHorzGrid(g, parent, gridPenY);

                gridPenX.Width = m_thickness;
                gridPenX.DashStyle = DashStyle.Solid;

                gridPenY.Width = m_thickness;
                gridPenY.DashStyle = DashStyle.Solid;

                // The X pen draws the top and bottom edges and the Y pen the left and right ones,
                // so XColor colours the vertical tick marks and YColor the horizontal ones. The
                // grid follows the same split: XColor for vertical lines, YColor for horizontal
                // ones.
                if ((m_tickStyle & AnchorStyles.Top) == AnchorStyles.Top)
                    DrawTopHorzEdge(g, parent, gridPenX);

                if ((m_tickStyle & AnchorStyles.Left) == AnchorStyles.Left)
                    DrawLeftVertEdge(g, parent, gridPenY);

                if ((m_tickStyle & AnchorStyles.Bottom) == AnchorStyles.Bottom)
                    DrawBottomHorzEdge(g, parent, gridPenX);

                if ((m_tickStyle & AnchorStyles.Right) == AnchorStyles.Right)
                    DrawRightVertEdge(g, parent, gridPenY);
            }
        }


        /// <summary>
        /// Draw the Vertical grid.
        /// </summary>
        private void DrawVertGrid(Graphics g, GraphBase parent, Pen pen)
        {
            if (parent.XAxis.CoordStyle == CoordStyle.Linear)
                DrawVertGridLinear(g, parent, pen);
            else
                DrawVertGridLog(g, parent, pen);
        }

        /// <summary>
        /// Draw the Horizontal grid.
        /// </summary>
        private void DrawHorzGrid(Graphics g, GraphBase parent, Pen pen)
        {
            if (Parent.YAxis.CoordStyle == CoordStyle.Linear)
                DrawHorzGridLinear(g, parent, pen);
            else
                DrawHorzGridLog(g, parent, pen);
        }

        /// <summary>
        /// Draw the graticule. Assumes that plot area already exists.
        /// </summary>
        private void DrawTopHorzEdge(Graphics g, GraphBase parent, Pen pen)
        {
            if (parent.XAxis.CoordStyle == CoordStyle.Linear)
                DrawXGridTopMajorTicksLinear(g, parent, pen);
            else
                DrawXGridTopMajorTicksLog(g, parent, pen);

        }

        /// <summary>
        /// Draw the graticule. Assumes that plot area already exists.
        /// </summary>
        private void DrawBottomHorzEdge(Graphics g, GraphBase parent, Pen pen)
        {
            if (parent.XAxis.CoordStyle == CoordStyle.Linear)
                DrawXGridBottomMajorTicksLinear(g, parent, pen);
            else
                DrawXGridBottomMajorTicksLog(g, parent, pen);
        }

        /// <summary>
        /// Draw the graticule. Assumes that plot area already exists.
        /// </summary>
        private void DrawLeftVertEdge(Graphics g, GraphBase parent, Pen pen)
        {
            if (parent.YAxis.CoordStyle == CoordStyle.Linear)
                DrawYGridLeftMajorTicksLinear(g, parent, pen);
            else
                DrawYGridLeftMajorTicksLog(g, parent, pen);
        }

        /// <summary>
        /// Draw the graticule. Assumes that plot area already exists.
        /// </summary>
        private void DrawRightVertEdge(Graphics g, GraphBase parent, Pen pen)
        {
            if (parent.YAxis.CoordStyle == CoordStyle.Linear)
                DrawYGridRightMajorTicksLinear(g, parent, pen);
            else
                DrawYGridRightMajorTicksLog(g, parent, pen);
        }

        /// <summary>
        /// Draw the vertical graticule line.
        /// </summary>
        private void DrawVertGridLinear(Graphics g, GraphBase Parent, Pen pen)
        {
            // The grid line is drawn from the bottom pixel row of the plot area (top margin +
            // height - 1) up to the top margin. This field is shared, and each draw method
            // overwrites it.
            m_gYInterceptPix = Parent.MarginTop + Parent.PlotArea.Size.Height - 1;
            //this contains the number(in int) of vertical gridlines that we can possibly draw on top of the plotarea.
            int gridlines = Parent.XAxis.MajorTickCountLinear;

            //Declare the variable to hold the x,y pixel position where the gridline starts and ends.
            //Start/EndXPix are initially set to 0
            int StartXPix = 0;
            //StartYPix is always set to Y Value of Graph bottom edge of plot area.
            //EndYPix is always set to the Y Value of Graph top edge of plot area.
            int StartYPix = m_gYInterceptPix;
            int EndXPix = StartXPix;
            int EndYPix = Parent.MarginTop;
            //Initialize data variables
            double xDataVal = 0;
            pen.Alignment = PenAlignment.Center;

            if (Parent.YAxis != null)
            {
                // This finds the first major line position, on the intercept's spacing grid, at or
                // just below MinValue. With intercept 0, min 2.5 and spacing 1: trunc(2.5) = 2, so
                // the start is 2. With intercept 5 and min 2.5: trunc(-2.5) = -2, minus 1 gives
                // -3, so the start is 2. An exact multiple above the intercept starts one step
                // lower; with intercept 5 and min 2 the start is 1.
                if (Parent.YAxis.XIntercept <= Parent.XAxis.MinValue)
                    xDataVal = Parent.YAxis.XIntercept +
(int)((Parent.XAxis.MinValue - Parent.YAxis.XIntercept) /
Parent.XAxis.MajorTick.Spacing) * Parent.XAxis.MajorTick.Spacing;
                else
                    xDataVal = Parent.YAxis.XIntercept +
((int)((Parent.XAxis.MinValue - Parent.YAxis.XIntercept) /
Parent.XAxis.MajorTick.Spacing) - 1) * Parent.XAxis.MajorTick.Spacing;
            }


            //iterate and draw the vert line. Number of times = gridlines.
            for (int vertcount = 0; vertcount <= gridlines; vertcount++)
            {
                // Draw the grid line.
                this.Utility.DrawTick(g, pen, StartXPix, EndYPix, EndXPix, StartYPix);
                xDataVal = xDataVal + Parent.XAxis.MajorTick.Spacing;
                // Convert the value to pixel position.
                if (Parent.XAxis.CoordStyle == CoordStyle.Linear)
                    StartXPix = Parent.Scaler.XDataToPix(xDataVal);
                else
                    StartXPix =
Parent.Scaler.XLogDataToPix(xDataVal);
                //EndX is the same as startx, since its a vertical line.
                EndXPix = StartXPix;
            }

        }

        /// <summary>
        /// Draw the major and minor ticks on the top edge.
        /// </summary>
        private void DrawXGridTopMajorTicksLinear(Graphics g, GraphBase Parent, Pen pen)
        {
            // MinPix and MaxPix on the axis are refreshed here as a side effect of drawing the
            // ticks. EndXPix below starts at MinPix.
            Parent.XAxis.MinPix = Parent.XAxis.GetMinPix(Parent);
            Parent.XAxis.MaxPix = Parent.XAxis.GetMaxPix(Parent);


            m_gYInterceptPix = Parent.MarginTop;

            //this contains the number(in int) of vertical gridlines that we can possibly draw on top of the plotarea.
            int gridlines = Parent.XAxis.MajorTickCountLinear;
            //Declare the variable to hold the x,y pixel position where the gridline starts and ends.
            //Start/EndXPix are initially set to 0
            int StartXPix = 0;
            int MinorStartXPix;
            int MinorEndXPix;
            //StartY is added by the thickness, length, and print adjustment;
            int tickLength = Parent.XAxis.MajorTick.Length + (int)(Parent.XAxis.Thickness * 2.0f - 1.0f);
            //StartY is always set to the zero or the y intercept of the graph.
            //calculated in the loop.
            //is always constant since above loop never changes it.
            int StartYPix = m_gYInterceptPix - tickLength;
            int EndXPix = Parent.XAxis.MinPix;
            int EndYPix = m_gYInterceptPix + tickLength;
            // The extra pixel goes below the edge only, so the minor tick straddles the top line
            // with one more pixel inside the plot.
            int MinorStartYPix = m_gYInterceptPix - Parent.XAxis.MinorTickLength;
            int MinorEndYPix = m_gYInterceptPix + Parent.XAxis.MinorTickLength + 1;
            //Initialize data variables
            double xDataVal = 0;
            double xTempVal;
            pen.Alignment = PenAlignment.Center;

            if (Parent.YAxis != null)
            {
                // This uses the same alignment as the vertical grid: the first major value lands
                // on the intercept's spacing grid, at or below MinValue.
                if (Parent.YAxis.XIntercept <= Parent.XAxis.MinValue)
                    xDataVal = Parent.YAxis.XIntercept +
(int)((Parent.XAxis.MinValue - Parent.YAxis.XIntercept) /
Parent.XAxis.MajorTick.Spacing) * Parent.XAxis.MajorTick.Spacing;
                else
                    xDataVal = Parent.YAxis.XIntercept +
((int)((Parent.XAxis.MinValue - Parent.YAxis.XIntercept) /
Parent.XAxis.MajorTick.Spacing) - 1) * Parent.XAxis.MajorTick.Spacing;
            }

            //iterate and draw the vert line. Number of times = gridlines.
            for (int vert_count = 0; vert_count <= gridlines + 1; vert_count++)
            {
                //start calculate the lower grid vert position
                if (vert_count > 0)
                {
                    this.Utility.DrawTick(g, pen, StartXPix, StartYPix, EndXPix, EndYPix);
                }
                for (int minor_tick_count = 0; minor_tick_count < Parent.XAxis.MinorTicksPerMajorTick; minor_tick_count++)
                {
                    xTempVal = xDataVal;
                    // The minor step is spacing / MinorTicksPerMajorTick. With spacing 1 and 4
                    // minors, the ticks fall at +0.25, +0.5, +0.75 and +1.0. The last one
                    // coincides with the next major value.
                    xTempVal = xTempVal + (Parent.XAxis.MajorTick.Spacing / Parent.XAxis.MinorTicksPerMajorTick) * (minor_tick_count + 1);
                    if (Parent.XAxis.CoordStyle == CoordStyle.Linear)
                        MinorStartXPix = Parent.Scaler.XDataToPix(xTempVal);
                    else
                        MinorStartXPix =
Parent.Scaler.XLogDataToPix(xTempVal);
                    MinorEndXPix = MinorStartXPix;
                    this.Utility.DrawTick(g, pen, MinorStartXPix, MinorStartYPix, MinorEndXPix, MinorEndYPix);
                }
                xDataVal = xDataVal + Parent.XAxis.MajorTick.Spacing;
                // Convert the value to pixel position.
                if (Parent.XAxis.CoordStyle == CoordStyle.Linear)
                    StartXPix = Parent.Scaler.XDataToPix(xDataVal);
                else
                    StartXPix =
Parent.Scaler.XLogDataToPix(xDataVal);

                //EndX is the same as startx, since its a vertical line.
                EndXPix = StartXPix;
            }

        }

        /// <summary>
        /// Draw the major and minor ticks on the bottom edge.
        /// </summary>
        private void DrawXGridBottomMajorTicksLinear(Graphics g, GraphBase Parent, Pen pen)
        {
            m_gYInterceptPix = Parent.MarginTop + Parent.PlotArea.Size.Height - 1;

            Parent.XAxis.MinPix = Parent.XAxis.GetMinPix(Parent);
            Parent.XAxis.MaxPix = Parent.XAxis.GetMaxPix(Parent);


            //this contains the number(in int) of vertical gridlines that we can possibly draw on top of the plotarea.
            int gridlines = Parent.XAxis.MajorTickCountLinear;
            //Declare the variable to hold the x,y pixel position where the gridline starts and ends.
            //Start/EndXPix are initially set to 0
            int StartXPix = 0;
            int MinorStartXPix;
            int MinorEndXPix;
            //StartY is added by the thickness, length, and print adjustment;
            int tickLength = Parent.XAxis.MajorTick.Length + (int)(Parent.XAxis.Thickness * 2.0f - 1.0f);
            //StartY is always set to the zero or the y intercept of the graph.
            //calculated in the loop.
            //is always constant since above loop never changes it.
            int StartYPix = m_gYInterceptPix - tickLength;
            int EndXPix = Parent.XAxis.MinPix;
            int EndYPix = m_gYInterceptPix + tickLength;
            // The extra pixel goes above the edge only, so the minor tick reaches one more pixel
            // into the plot from the bottom line.
            int MinorStartYPix = m_gYInterceptPix - Parent.XAxis.MinorTickLength - 1;
            int MinorEndYPix = m_gYInterceptPix + Parent.XAxis.MinorTickLength;
            //Initialize data variables
            double xDataVal = 0;
            double xTempVal;

            pen.Alignment = PenAlignment.Center;

            if (Parent.YAxis != null)
            {
                // This uses the same alignment as the vertical grid: the first major value lands
                // on the intercept's spacing grid, at or below MinValue.
                if (Parent.YAxis.XIntercept <= Parent.XAxis.MinValue)
                    xDataVal = Parent.YAxis.XIntercept +
(int)((Parent.XAxis.MinValue - Parent.YAxis.XIntercept) /
Parent.XAxis.MajorTick.Spacing) * Parent.XAxis.MajorTick.Spacing;
                else
                    xDataVal = Parent.YAxis.XIntercept +
((int)((Parent.XAxis.MinValue - Parent.YAxis.XIntercept) /
Parent.XAxis.MajorTick.Spacing) - 1) * Parent.XAxis.MajorTick.Spacing;
            }
            //iterate and draw the vert line. Number of times = gridlines.
            for (int vert_count = 0; vert_count <= gridlines + 1; vert_count++)
            {
                //start calculate the lower grid vert position
                if (vert_count > 0)
                {
                    this.Utility.DrawTick(g, pen, StartXPix, StartYPix, EndXPix, EndYPix);
                }
                for (int minor_tick_count = 0; minor_tick_count < Parent.XAxis.MinorTicksPerMajorTick; minor_tick_count++)
                {
                    xTempVal = xDataVal;
                    xTempVal = xTempVal + (Parent.XAxis.MajorTick.Spacing / Parent.XAxis.MinorTicksPerMajorTick) * (minor_tick_count + 1);
                    if (Parent.XAxis.CoordStyle == CoordStyle.Linear)
                        MinorStartXPix = Parent.Scaler.XDataToPix(xTempVal);
                    else
                        MinorStartXPix =
Parent.Scaler.XLogDataToPix(xTempVal);
                    MinorEndXPix = MinorStartXPix;
                    this.Utility.DrawTick(g, pen, MinorStartXPix, MinorStartYPix, MinorEndXPix, MinorEndYPix);

                }
                xDataVal = xDataVal + Parent.XAxis.MajorTick.Spacing;
                // Convert the value to pixel position.
                if (Parent.XAxis.CoordStyle == CoordStyle.Linear)
                    StartXPix = Parent.Scaler.XDataToPix(xDataVal);
                else
                    StartXPix =
Parent.Scaler.XLogDataToPix(xDataVal);

                //EndX is the same as startx, since its a vertical line.
                EndXPix = StartXPix;
            }
        }


        /// <summary>
        /// Draw the Horizontal grid lines.
        /// </summary>
        private void DrawHorzGridLinear(Graphics g, GraphBase Parent, Pen pen)
        {
            // Horizontal grid lines span from the left margin across the full plot width.
            m_gXInterceptPix = Parent.MarginLeft;

            //this contains the number(in int) of horizontal gridlines that we can possibly draw on top of the plotarea.
            int gridlines = Parent.YAxis.MajorTickCountLinear;

            //Declare the variable to hold the x,y pixel position where the gridline starts and ends.
            //Start/EndYPix are initially set to 0

            //StartXPix is always set to the x intercept of the graph.
            int StartXPix = m_gXInterceptPix;
            //between left and right edge of graph.
            int EndXPix = StartXPix + Parent.PlotArea.Size.Width;
            int StartYPix = 0;
            int EndYPix = StartYPix;

            //Initialize the data valiable
            double yDataVal = 0;
            //Use for print adjustment
            pen.Alignment = PenAlignment.Center;

            if (Parent.XAxis != null)
            {
                // This aligns on the Y axis: the start is the multiple of the Y spacing from
                // XAxis.YIntercept, at or just below YAxis.MinValue. With intercept 0, min 0.5 and
                // spacing 0.2 the start is 0.4.
                if (Parent.XAxis.YIntercept <= Parent.YAxis.MinValue)
                    yDataVal = Parent.XAxis.YIntercept +
(int)((Parent.YAxis.MinValue - Parent.XAxis.YIntercept) /
Parent.YAxis.MajorTick.Spacing) * Parent.YAxis.MajorTick.Spacing;
                else
                    yDataVal = Parent.XAxis.YIntercept +
((int)((Parent.YAxis.MinValue - Parent.XAxis.YIntercept) /
Parent.YAxis.MajorTick.Spacing) - 1) * Parent.YAxis.MajorTick.Spacing;
            }
            //iterate and draw the horz line. Number of times = gridlines.
            for (int horzcount = 0; horzcount <= gridlines; horzcount++)
            {
                // Draw the grid line.
                this.Utility.DrawTick(g, pen, StartXPix, StartYPix, EndXPix, EndYPix);

                yDataVal = yDataVal + Parent.YAxis.MajorTick.Spacing;
                // Convert the value to pixel position.
                if (Parent.YAxis.CoordStyle == CoordStyle.Linear)
                    StartYPix = Parent.Scaler.YDataToPix(yDataVal);
                else
                    StartYPix =
Parent.Scaler.YLogDataToPix(yDataVal);
                //EndY is the same as startY, since its a horizontal line.
                EndYPix = StartYPix;
            }

        }
        /// <summary>
        /// Draw the major and minor ticks on the left edge.
        /// </summary>
        private void DrawYGridLeftMajorTicksLinear(Graphics g, GraphBase Parent, Pen pen)
        {
            m_gXInterceptPix = Parent.MarginLeft;

            // MinPix and MaxPix on the Y axis are refreshed as a side effect of drawing the left
            // ticks.
            Parent.YAxis.MinPix = Parent.YAxis.GetMinPix(Parent);
            Parent.YAxis.MaxPix = Parent.YAxis.GetMaxPix(Parent);


            //this contains the number(in int) of horizontal gridlines that we can possibly draw on top of the plotarea.
            int gridlines = Parent.YAxis.MajorTickCountLinear;
            //Declare the variable to hold the x,y pixel position where the gridline starts and ends.
            //Start/EndYPix are initially set to 0
            int StartYPix = 0;
            int MinorStartYPix;
            int MinorEndYPix;
            //StartX is added by the thickness, length, and print adjustment;
            int tickLength = Parent.YAxis.MajorTick.Length + (int)(Parent.YAxis.Thickness * 2.0f - 1.0f);
            int StartXPix = m_gXInterceptPix - tickLength;
            // The extra pixel goes to the right only, into the plot, for the left edge.
            int MinorStartXPix = m_gXInterceptPix - Parent.YAxis.MinorTickLength;
            int MinorEndXPix = m_gXInterceptPix + Parent.YAxis.MinorTickLength + 1;
            int EndXPix = m_gXInterceptPix + tickLength;
            int EndYPix = StartYPix;
            //Initialize data variables
            double yDataVal = 0;
            double yTempVal;
            pen.Alignment = PenAlignment.Center;

            if (Parent.XAxis != null)
            {
                // This uses the same alignment as the horizontal grid: the first major value lands
                // on the Y intercept's spacing grid, at or below MinValue.
                if (Parent.XAxis.YIntercept <= Parent.YAxis.MinValue)
                    yDataVal = Parent.XAxis.YIntercept +
(int)((Parent.YAxis.MinValue - Parent.XAxis.YIntercept) /
Parent.YAxis.MajorTick.Spacing) * Parent.YAxis.MajorTick.Spacing;
                else
                    yDataVal = Parent.XAxis.YIntercept +
((int)((Parent.YAxis.MinValue - Parent.XAxis.YIntercept) /
Parent.YAxis.MajorTick.Spacing) - 1) * Parent.YAxis.MajorTick.Spacing;
            }

            //iterate and draw the tick. Number of times = gridlines.
            for (int horz_count = 0; horz_count <= gridlines; horz_count++)
            {
                // The first pass skips the major tick, because StartYPix is still the placeholder
                // 0. Only the minor ticks above the start value are drawn on that pass.
                if (horz_count > 0)
                {
                    this.Utility.DrawTick(g, pen, StartXPix, StartYPix, EndXPix, EndYPix);
                }
                for (int minor_tick_count = 0; minor_tick_count < Parent.YAxis.MinorTicksPerMajorTick; minor_tick_count++)
                {
                    yTempVal = yDataVal;
                    yTempVal = yTempVal + (Parent.YAxis.MajorTick.Spacing / Parent.YAxis.MinorTicksPerMajorTick) * (minor_tick_count + 1);

                    if (Parent.YAxis.CoordStyle == CoordStyle.Linear)
                        MinorStartYPix = Parent.Scaler.YDataToPix(yTempVal);
                    else
                        MinorStartYPix =
Parent.Scaler.YLogDataToPix(yTempVal);
                    MinorEndYPix = MinorStartYPix;
                    this.Utility.DrawTick(g, pen, MinorStartXPix, MinorStartYPix, MinorEndXPix, MinorEndYPix);

                }
                yDataVal = yDataVal + Parent.YAxis.MajorTick.Spacing;
                // Convert the value to pixel position.
                if (Parent.YAxis.CoordStyle == CoordStyle.Linear)
                    StartYPix = Parent.Scaler.YDataToPix(yDataVal);
                else
                    StartYPix =
Parent.Scaler.YLogDataToPix(yDataVal);

                //EndY is the same as startY, since its a horizontal line.
                EndYPix = StartYPix;
            }

        }


        /// <summary>
        /// Draw the major and minor ticks on the right edge.
        /// </summary>
        private void DrawYGridRightMajorTicksLinear(Graphics g, GraphBase Parent, Pen pen)
        {
            // The right edge ticks are centred on the column just past the plot width.
            m_gXInterceptPix = Parent.MarginLeft + Parent.PlotArea.Size.Width;

            Parent.YAxis.MinPix = Parent.YAxis.GetMinPix(Parent);
            Parent.YAxis.MaxPix = Parent.YAxis.GetMaxPix(Parent);


            //this contains the number(in int) of horizontal gridlines that we can possibly draw on top of the plotarea.
            int gridlines = Parent.YAxis.MajorTickCountLinear;
            //Declare the variable to hold the x,y pixel position where the gridline starts and ends.
            //Start/EndYPix are initially set to 0
            int StartYPix = 0;
            int MinorStartYPix;
            int MinorEndYPix;
            //StartX is added by the thickness, length, and print adjustment;
            int tickLength = Parent.YAxis.MajorTick.Length + (int)(Parent.YAxis.Thickness * 2.0f - 1.0f);
            int StartXPix = m_gXInterceptPix - tickLength;
            // The extra pixel goes to the left only, into the plot, for the right edge.
            int MinorStartXPix = m_gXInterceptPix - Parent.YAxis.MinorTickLength - 1;
            int MinorEndXPix = m_gXInterceptPix + Parent.YAxis.MinorTickLength;
            int EndXPix = m_gXInterceptPix + tickLength;
            int EndYPix = StartYPix;
            //Initialize data variables
            double yDataVal = 0;
            double yTempVal;

            pen.Alignment = PenAlignment.Center;

            if (Parent.XAxis != null)
            {
                // This uses the same alignment as the horizontal grid: the first major value lands
                // on the Y intercept's spacing grid, at or below MinValue.
                if (Parent.XAxis.YIntercept <= Parent.YAxis.MinValue)
                    yDataVal = Parent.XAxis.YIntercept +
(int)((Parent.YAxis.MinValue - Parent.XAxis.YIntercept) /
Parent.YAxis.MajorTick.Spacing) * Parent.YAxis.MajorTick.Spacing;
                else
                    yDataVal = Parent.XAxis.YIntercept +
((int)((Parent.YAxis.MinValue - Parent.XAxis.YIntercept) /
Parent.YAxis.MajorTick.Spacing) - 1) * Parent.YAxis.MajorTick.Spacing;
            }

            //iterate and draw the tick. Number of times = gridlines.
            for (int horz_count = 0; horz_count <= gridlines; horz_count++)
            {
                // The first pass skips the major tick, because StartYPix is still the placeholder
                // 0. Only the minor ticks above the start value are drawn on that pass.
                if (horz_count > 0)
                {
                    this.Utility.DrawTick(g, pen, StartXPix, StartYPix, EndXPix, EndYPix);
                }
                for (int minor_tick_count = 0; minor_tick_count < Parent.YAxis.MinorTicksPerMajorTick; minor_tick_count++)
                {
                    yTempVal = yDataVal;
                    yTempVal = yTempVal + (Parent.YAxis.MajorTick.Spacing / Parent.YAxis.MinorTicksPerMajorTick) * (minor_tick_count + 1);
                    if (Parent.YAxis.CoordStyle == CoordStyle.Linear)
                        MinorStartYPix = Parent.Scaler.YDataToPix(yTempVal);
                    else
                        MinorStartYPix =
Parent.Scaler.YLogDataToPix(yTempVal);
                    MinorEndYPix = MinorStartYPix;
                    this.Utility.DrawTick(g, pen, MinorStartXPix, MinorStartYPix, MinorEndXPix, MinorEndYPix);

                }
                yDataVal = yDataVal + Parent.YAxis.MajorTick.Spacing;
                // Convert the value to pixel position.
                if (Parent.YAxis.CoordStyle == CoordStyle.Linear)
                    StartYPix = Parent.Scaler.YDataToPix(yDataVal);
                else
                    StartYPix =
Parent.Scaler.YLogDataToPix(yDataVal);

                //EndY is the same as startY, since its a horizontal line.
                EndYPix = StartYPix;
            }
        }

        /// <summary>
        /// Find out the Top and Bottom pixel positions when drawing a log graph
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="top">Top edge of the plot area</param>
        /// <param name="bottom">Bottom edge of the plot area</param>
        private void GetVertLogGridLineBounds(GraphBase parent, out int top, out int bottom)
        {
            top = parent.MarginTop;
            // The bottom is the last pixel row inside the plot: top + height - 1.
            bottom = top + parent.PlotArea.Size.Height - 1;
        }

        /// <summary>
        /// Draws the vertical log lines
        /// </summary>
        private void DrawVertGridLog(Graphics g, GraphBase parent, Pen pen)
        {
            int majorLineBottom, majorLineTop;

            GetVertLogGridLineBounds(
                parent,
                out majorLineTop,
                out majorLineBottom);

            DrawVertLogLines(
                g,
                parent,
                pen,
                majorLineTop,
                majorLineBottom,
                majorLineTop,
                majorLineBottom);
        }

        /// <summary>
        /// Draws the top ticks on a log grid
        /// </summary>
        private void DrawXGridTopMajorTicksLog(Graphics g, GraphBase parent, Pen pen)
        {
            int majorLineBottom, majorLineTop;

            GetVertLogGridLineBounds(
                parent,
                out majorLineTop,
                out majorLineBottom);

            // Log top ticks run downward from the top edge into the plot, majors by
            // MajorTickLength and minors by MinorTickLength.
            int majorTickBottom = majorLineTop + parent.XAxis.MajorTickLength;
            int minorTickBottom = majorLineTop + parent.XAxis.MinorTickLength;

            DrawVertLogLines(
                g,
                parent,
                pen,
                majorLineTop,
                majorTickBottom,
                majorLineTop,
                minorTickBottom);
        }

        /// <summary>
        /// Draws the bottom ticks on a log grid
        /// </summary>
        private void DrawXGridBottomMajorTicksLog(Graphics g, GraphBase parent, Pen pen)
        {
            int majorLineBottom, majorLineTop;

            GetVertLogGridLineBounds(
                parent,
                out majorLineTop,
                out majorLineBottom);

            // Log bottom ticks run upward from the bottom pixel row into the plot.
            int majorTickTop = majorLineBottom - parent.XAxis.MajorTickLength;
            int minorTickTop = majorLineBottom - parent.XAxis.MinorTickLength;

            DrawVertLogLines(
                g,
                parent,
                pen,
                majorTickTop,
                majorLineBottom,
                minorTickTop,
                majorLineBottom);
        }

        /// <summary>
        /// Gets the data values of the log lines on the X axis
        /// </summary>
        internal static double[] GetXAxisLogDataValues(GraphBase parent)
        {
            // Both MinValue and MaxValue must be positive for Log10 to give finite decades.
            double minTickVal = parent.XAxis.MinValue;
            double maxTickVal = parent.XAxis.MaxValue;

            double minLog = Math.Log10(minTickVal);
            double maxLog = Math.Log10(maxTickVal);

            // This rounds out to whole decades. Min 20 and max 3000 give startPow 10, endPow 10000
            // and totalCount 3, so there are 27 slots.
            double startPow = Math.Pow(10.0, Math.Floor(minLog));
            double endPow = Math.Pow(10.0, Math.Ceiling(maxLog));

            int totalCount = (int)(Math.Log10(endPow) - Math.Log10(startPow) + 0.5);

            double[] temp = new double[totalCount * 9];
            double curLoc = startPow;

            int i = 0;
            for (; i < temp.Length; i++)
            {
                // Each decade gets nine lines, j*10^k for j = 1..9. With the example above this
                // yields 10, 20, ..., 90, 100, ..., 900, 1000, 2000, 3000, and 4000 stops the
                // loop. Values below MinValue, such as 10 here, are kept and left to the clip.
                int j = (i % 9) + 1;
                double val = j * curLoc;
                if (val > maxTickVal)
                    break;
                temp[i] = val;
                if (j == 9)
                    curLoc *= 10.0;  // next decade
            }

            // The result is trimmed to the values actually filled. If MaxValue is below startPow
            // it can be empty, and then no log lines are drawn.
            double[] ret = new double[i];
            Array.Copy(temp, ret, i);
            return ret;
        }

        internal static void DrawVertLogLines(Graphics g, GraphBase parent, Pen pen, int topMaj, int botMaj, int topMin, int botMin)
        {
            pen.Alignment = PenAlignment.Center;

            // The caller's clip is saved and restored in finally, so lines outside the plot area,
            // such as values below MinValue, are cut off without leaking the clip to later
            // drawing.
            Region clipRegion = g.Clip;

            try
            {
                g.SetClip(parent.PlotArea.Bound);

                double[] logLineVals = GetXAxisLogDataValues(parent);

                for (int i = 0; i < logLineVals.Length; i++)
                {
                    int pix = parent.Scaler.XLogDataToPix(logLineVals[i]);
                    // Index 0, 9, 18, ... is always a 1*10^k value, so only the decade lines get
                    // the major extent and the rest get the minor one.
                    int top = i % 9 == 0 ? topMaj : topMin;
                    int bot = i % 9 == 0 ? botMaj : botMin;

                    g.DrawLine(pen, new Point(pix, top), new Point(pix, bot));
                }
            }
            finally
            {
                g.Clip = clipRegion;
                clipRegion.Dispose();
            }
        }

        /// <summary>
        /// Figure out the left and right values in pixels for a horz log grid
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="left"></param>
        /// <param name="right"></param>
        private void GetHorzLogGridLineBounds(GraphBase parent, out int left, out int right)
        {
            left = parent.MarginLeft;
            // The right bound is width - 2, not width - 1 as the vertical bounds use for height.
            right = left + parent.PlotArea.Size.Width - 2;
        }

        /// <summary>
        /// Draws the Horizontal log lines.
        /// </summary>
        private void DrawHorzGridLog(Graphics g, GraphBase parent, Pen pen)
        {
            int majorLineLeft, majorLineRight;

            GetHorzLogGridLineBounds(
                parent,
                out majorLineLeft,
                out majorLineRight);

            DrawHorzLogLines(g, parent, pen, majorLineLeft, majorLineRight, majorLineLeft, majorLineRight);
        }
		
        /// <summary>
        /// Draw the left ticks on a log graph
        /// </summary>
        private void DrawYGridLeftMajorTicksLog(Graphics g, GraphBase parent, Pen pen)
        {
            int majorLineLeft, majorLineRight;

            GetHorzLogGridLineBounds(
                parent,
                out majorLineLeft,
                out majorLineRight);

            // Log left ticks run rightward from the left margin into the plot.
            int majorTickRight = majorLineLeft + parent.YAxis.MajorTickLength;
            int minorTickRight = majorLineLeft + parent.YAxis.MinorTickLength;

            DrawHorzLogLines(g, parent, pen, majorLineLeft, majorTickRight, majorLineLeft, minorTickRight);
        }

        /// <summary>
        /// Draw the right ticks on a log graph
        /// </summary>
        private void DrawYGridRightMajorTicksLog(Graphics g, GraphBase parent, Pen pen)
        {
            int majorLineLeft, majorLineRight;

            GetHorzLogGridLineBounds(
                parent,
                out majorLineLeft,
                out majorLineRight);

            // Log right ticks run leftward from the right bound into the plot.
            int majorTickLeft = majorLineRight - parent.YAxis.MajorTickLength;
            int minorTickLeft = majorLineRight - parent.YAxis.MinorTickLength;

            DrawHorzLogLines(g, parent, pen, majorTickLeft, majorLineRight, minorTickLeft, majorLineRight);
        }

        internal static double[] GetYAxisLogDataValues(GraphBase parent)
        {
            // Both MinValue and MaxValue must be positive. The same nine-per-decade rule applies:
            // min 0.5 and max 20 give 0.1, 0.2, ..., 1, ..., 10 and 20.
            double minTickVal = parent.YAxis.MinValue;
            double maxTickVal = parent.YAxis.MaxValue;

            double minLog = Math.Log10(minTickVal);
            double maxLog = Math.Log10(maxTickVal);

            double startPow = Math.Pow(10.0, Math.Floor(minLog));
            double endPow = Math.Pow(10.0, Math.Ceiling(maxLog));

            int totalCount = (int)(Math.Log10(endPow) - Math.Log10(startPow) + 0.5);

            double[] temp = new double[totalCount * 9];
            double curLoc = startPow;

            int i = 0;
            for (; i < temp.Length; i++)
            {
                int j = (i % 9) + 1;
                double val = j * curLoc;
                if (val > maxTickVal)
                    break;
                temp[i] = val;
                if (j == 9)
                    curLoc *= 10.0;  // next decade
            }

            double[] ret = new double[i];
            Array.Copy(temp, ret, i);
            return ret;
        }

        internal static void DrawHorzLogLines(Graphics g, GraphBase parent, Pen pen, int leftMaj, int rightMaj, int leftMin, int rightMin)
        {
            pen.Alignment = PenAlignment.Center;

            // The caller's clip is saved and restored in finally, so lines outside the plot area
            // are cut off without changing later drawing.
            Region clipRegion = g.Clip;

            try
            {
                g.SetClip(parent.PlotArea.Bound);

                double[] logLineVals = GetYAxisLogDataValues(parent);

                for (int i = 0; i < logLineVals.Length; i++)
                {
                    int pix = parent.Scaler.YLogDataToPix(logLineVals[i]);
                    // Index multiples of 9 are the decade lines and get the major extent. The
                    // other lines get the minor extent.
                    int left = i % 9 == 0 ? leftMaj : leftMin;
                    int right = i % 9 == 0 ? rightMaj : rightMin;

                    g.DrawLine(pen, new Point(left, pix), new Point(right, pix));
                }
            }
            finally
            {
                g.Clip = clipRegion;
                clipRegion.Dispose();
            }
        }


        #endregion //Internal/Private Methods
    }
}
