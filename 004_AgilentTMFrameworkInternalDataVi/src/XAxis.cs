/*
 * Draws a graph's horizontal axis on a linear or logarithmic scale. It maps the Y intercept to a
 * pixel row, draws the axis line on that row, then draws the major and minor ticks and their
 * labels. DrawAxisX is the entry point: it picks the linear or log tick routine, and it runs the
 * linear one a second time when that pass changed the label spacing and stopped early.
 * DrawXMinMaxLabels stores the sizes and positions of the end labels in fields, and both tick
 * routines read those fields to keep other labels clear of them, so it should run first in a
 * paint. The inherited TickLabels.TicksPerLabelV and TicksPerLabelIsSet carry the linear label
 * density from one call to the next.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// Summary description for XAxis.
    /// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
    public class XAxis : Axis
    {
        /// <summary>
        /// Sizes and positions of the max and min end labels, written by DrawXMinMaxLabels. Until
        /// that method runs they stay 1x1 at the origin.
        /// </summary>
        private SizeF m_maxValueTextSize = new SizeF(1, 1);
        private SizeF m_minValueTextSize = new SizeF(1, 1);
        private SizeF m_1stLabelTextSize = new SizeF(1, 1);
        /// <summary>
        /// Pixel row kept for the YInterceptPix property. The drawing code works from
        /// m_gYInterceptPix, which DrawAxisX recomputes from m_yIntercept on every draw.
        /// </summary>
        private int m_yInterceptPix;
        private int m_gYInterceptPix;
        private double m_yIntercept;
        private Point m_maxValueTextLctn;
        private Point m_minValueTextLctn;
        /// <summary>
        /// Left edge of the label slot for the previous major tick. It is set on every iteration of
        /// the linear loop, whether or not a label was drawn there.
        /// </summary>
        private int m_lastLabelX;

        #region Construtors and overloads

		/// <summary>
		/// Used by the owning graph. Only the caption type and the intercept defaults are set here;
		/// the rest comes from the base Axis.
		/// </summary>
		internal XAxis(GraphBase parentGraph) : base(parentGraph)
		{
            this.IsAxisX = true;

            this.Caption.CaptionType = CaptionType.XAxis;
            m_yInterceptPix = 320;
            m_gYInterceptPix = 352;
            m_yIntercept = 0.0;
		}

		/// <summary>
		/// Constructor that initializes the axis from the given values.
		/// </summary>
		[Obsolete("This constructor will be removed in the future")]
		public XAxis(CoordStyle coordStyle, double maxValue, double minValue, bool isAutoScale, double zoomFactor, Color 
			lineColor, Caption caption, float lineThickness, bool visible, double yIntercept, 
            double majorTickSpacing, int majorTickLength, int minorTickLength, int minorTicksPerMajorTick, TickLabels labels, int autoScaleMargin) : base(null)
		{
            // base(null) leaves Parent null, which is why the property setters test Parent before
            // they call Invalidate. The max, min, tick spacing and ticks per label are also copied
            // into the Init* properties.
            this.IsAxisX  = true;

            this.Caption.CaptionType = CaptionType.XAxis;
            m_yInterceptPix = 320;
            m_gYInterceptPix = 352;
            m_yIntercept = yIntercept;

			this.CoordStyle = coordStyle;
			this.MaxValue = maxValue;
			this.MinValue = minValue;
            this.InitMaxValue = maxValue;
            this.InitMinValue = minValue;
            this.InitMajorTickSpacing = majorTickSpacing;
            this.InitTicksPerLabel = labels.TicksPerLabel;
            this.AutoScale = isAutoScale;
            this.Caption = caption;

			this.MajorTickSpacing = majorTickSpacing;
			this.MajorTickLength = majorTickLength;
			this.TickLabels = labels;
			this.MinorTickLength = minorTickLength;
            this.MinorTicksPerMajorTick = minorTicksPerMajorTick;

			this.Color = lineColor;
			this.Thickness = lineThickness;
			this.Visible = visible;
            this.AutoScaleMargin = autoScaleMargin;		
		}
 		
        #endregion Construtors and overloads

        #region Properties
        /// <summary>
        /// Setting a different value invalidates the parent graph, if there is one, so it repaints.
        /// Setting the same value does nothing.
        /// </summary>
        internal int YInterceptPix
        {
            get { return m_yInterceptPix; }
            set
            {
                if (m_yInterceptPix != value)
                {
                    m_yInterceptPix = value;
                    if (Parent != null)
                        Parent.Invalidate();
                }
            }
        }

        internal int YInterceptPixDerived
        {
            get { return YInterceptPix; }
        }

        /// <summary>
        /// Example: with a range of 0 to 10 and a spacing of 1 this gives 11 ticks. The count is
        /// capped at half the plot width in pixels, so a 400 px plot allows at most 200 ticks. It
        /// needs Parent to be non-null.
        /// </summary>
        internal int MajorTickCountLinear
        {
            get
            {
                int iTickCount = (int)((MaxValue - MinValue) / this.MajorTick.Spacing) + 1;
                iTickCount = Math.Min(iTickCount, Parent.PlotArea.Size.Width / 2);
                return iTickCount;
            }
        }


		#endregion Properties

        #region Properties - DesignModel

		/// <summary>
		/// This is a value in Y axis data units, not a pixel. A change invalidates the parent when
		/// there is one.
		/// </summary>
		[Description("Where the X axis intercepts the Y axis.")]
        [DefaultValue(0.0)]
        public double YIntercept
        {
            get { return m_yIntercept; }
            set
            {
                if (m_yIntercept != value)
                {
                    m_yIntercept = value;
                    if (Parent != null)
                        Parent.Invalidate();
                }
            }
        }

        #endregion Properties - DesignModel

        #region Methods

        internal void DrawAxisX(Graphics g, GraphBase parent)
		{
			// MinPix and MaxPix are refreshed from the parent on every draw, before anything else
			// uses them.
			MinPix = GetMinPix(parent);
			MaxPix = GetMaxPix(parent);

            // An intercept more than 1000 Y ranges away from zero is taken as stale and reset to
            // the Y axis's MinValue, so the pixel mapping below stays in range.
            if (Math.Abs(YIntercept) / (parent.YAxis.MaxValue - parent.YAxis.MinValue) > 1000)
                this.YIntercept = parent.YAxis.MinValue;

            // On a log Y axis the intercept is mapped with the log scaler, so it must be positive
            // there. The resulting row is reused by every tick routine during this draw.
            if (parent.YAxis.CoordStyle == CoordStyle.Log)
                m_gYInterceptPix = parent.Scaler.YLogDataToPix(YIntercept);
            else
                m_gYInterceptPix = parent.Scaler.YDataToPix(YIntercept);

			// drawing the x axis
			if (this.Visible)
			{
                // Both pens are disposed at the end of the block. axisPen draws the axis line and
                // the ticks, and gridPen draws the short label lines.
                using (Pen axisPen = new Pen(Color, Thickness))
                using (Pen gridPen = new Pen(parent.Graticule.Color, parent.Graticule.Thickness))
                {
                    axisPen.DashStyle = this.DashStyle;

                    // An inset pen keeps a thick line from spreading outside the stroke it is
                    // asked to draw.
                    if (Thickness > 1)
                        axisPen.Alignment = PenAlignment.Inset;

                    // The axis line is drawn only when its row lies within the plot area. The
                    // ticks below are still attempted, and they apply their own range checks.
                    if ((m_gYInterceptPix >= parent.MarginTop) && (m_gYInterceptPix <= parent.MarginTop + parent.PlotArea.Size.Height))
                        g.DrawLine(axisPen, new Point(MinPix, m_gYInterceptPix), new Point(MaxPix, m_gYInterceptPix));

                    DrawXMajorTicks(g, parent, axisPen, gridPen);
                    // The flag is set when the first linear pass changed TicksPerLabelV and
                    // stopped early. One more pass redraws with the new spacing, and there is
                    // never a third pass.
                    if (IsLoopBreakByTicksPerLabelSet)
                        DrawXMajorTicks(g, parent, axisPen, gridPen);
                }
			}
		}

        private void DrawXMajorTicks(Graphics g, GraphBase parent, Pen axisPen, Pen graticulePen)
        {
            if (this.CoordStyle == CoordStyle.Linear)
                DrawXMajorTicksLinear(g, parent, axisPen, graticulePen);
            else
                DrawXMajorTicksLog(g, parent, axisPen, graticulePen);
        }

        /// <summary>
        /// Walks the grid values from the first one at or below MinValue, a major spacing at a
        /// time. For each major tick it draws the tick, optionally its label, and the minor ticks
        /// up to the next major value. Iteration 0 only primes the position and draws the minor
        /// ticks, because xDownMajor is still 0 at that point.
        /// </summary>
        private void DrawXMajorTicksLinear(Graphics g, GraphBase parent, Pen pen, Pen graticulePen)
        {
            // The flag is cleared so that it reports only what happens during this pass.
            if (IsLoopBreakByTicksPerLabelSet)
                IsLoopBreakByTicksPerLabelSet = false;

            int iTickCount = MajorTickCountLinear;

            int xLast = 0;

            // A thicker axis lengthens each major tick by the extra thickness, so a 3 px pen adds
            // 2 px.
            int lengthMajor = MajorTick.Length + (int)(Thickness - 1);
            int yMajorUp = m_gYInterceptPix - lengthMajor;
            int xDownMajor = xLast;
            int yMajorDown = m_gYInterceptPix + lengthMajor;

            int xUp;
            int yMinorUp = m_gYInterceptPix - MinorTickLength;
            int xDownMinor;
            int yMinorDown = m_gYInterceptPix + MinorTickLength;

            double xUnit = 0;
            double xMinorUnit;
            int iLabelCount = 0;

            // Labels sit below the bottom of the plot area, shifted down by TickLabels.Offset.
            int yLabels = parent.PlotArea.Size.Height + parent.MarginTop + TickLabels.Offset;
            // xUnit is still 0 here, so textSize is the size of the "0" label plus units. It
            // serves as the reference label width for the spacing estimates and for
            // PreviousLabelSize.
            string valueText = xUnit.ToString();
            string labelText = valueText + parent.XAxis.TickLabels.Units;

            SizeF textSize = g.MeasureString(labelText, parent.XAxis.TickLabels.Font);
            SolidBrush tickLabelBrush = new SolidBrush(parent.XAxis.TickLabels.Color);
            try
            {
                float widHalf = textSize.Width / 2;

                // Example: a 400 px plot and 20 px labels give (400-20)/20 = 19 labels. With 11
                // ticks, minTickCntPerLabel is then (int)(11/19) = 0.
                double maxLabelCount = (parent.PlotArea.Size.Width - textSize.Width) / textSize.Width;
                int minTickCntPerLabel = (int)(iTickCount / maxLabelCount);

                pen.Alignment = PenAlignment.Center;

                //Find out the minimum XUnit Value to draw the tickmarks from
                if (parent.YAxis != null)
                {
                    // Both branches snap to the grid anchored at the Y axis's XIntercept. Example
                    // with spacing 1 and MinValue 2.5: an intercept of 0 gives 0+1*2 = 2, and an
                    // intercept of 5 gives 5+1*(-2-1) = 2. The extra -1 is needed because the cast
                    // truncates a negative quotient toward zero.
                    if (parent.YAxis.XIntercept <= MinValue)
                        xUnit = parent.YAxis.XIntercept + MajorTick.Spacing * (int)((MinValue - parent.YAxis.XIntercept) / MajorTick.Spacing);
                    else
                        xUnit = parent.YAxis.XIntercept + MajorTick.Spacing * ((int)((MinValue - parent.YAxis.XIntercept) / MajorTick.Spacing) - 1);
                }

                int iLastWhileLoop = 0;
                // There are iTickCount+2 iterations, so the loop also covers ticks past the end of
                // the range. The horizontal bound checks below drop any tick that falls outside
                // the plot.
                for (int i = 0; i <= iTickCount + 1; i++)
                {
                    // Draw and label the major tick marks
                    if (i > 0 && xDownMajor > parent.MarginLeft)
                    {
                        // A major tick is drawn only when it is strictly inside the plot
                        // horizontally and the intercept lies within the Y range.
                        if (xDownMajor < parent.PlotArea.Size.Width + parent.MarginLeft && YIntercept >= parent.YAxis.MinValue && YIntercept <= parent.YAxis.MaxValue)
                            DrawEachXTick(g, pen, parent, MajorTickLength, xDownMajor, xLast, yMajorUp, yMajorDown);
                    }
                    
                    if (TickLabels.Visible)
                    {
                        bool breakWhile = DrawTickLabelsReturnBreak(g, tickLabelBrush, graticulePen, xUnit, xDownMajor, iTickCount, valueText, labelText, i, widHalf, maxLabelCount, minTickCntPerLabel, textSize, iLabelCount, yLabels);

                        if (breakWhile == true)
                        {
                            if (parent.IsDesignMode)
                            {
                                IsLoopBreakByTicksPerLabelSet = true;
                                break;
                            }

                            // For a graph anchored top-left, the same tick is retried with the new
                            // TicksPerLabelV. continue skips the xUnit advance at the bottom, and
                            // after 21 retries the loop gives up.
                            if (parent.Anchor == (AnchorStyles.Top | AnchorStyles.Left))
                            {
                                if (iLastWhileLoop++ > 20)
                                    break;
                                i--;
                                continue;
                            }
                            else
                            {
                                // For any other anchoring the pass stops here, and DrawAxisX makes
                                // the single second pass.
                                IsLoopBreakByTicksPerLabelSet = true;
                                break;
                            }
                        }
                    }

                    for (int k = 0; k < this.MinorTicksPerMajorTick; k++)
                    {
                        xMinorUnit = xUnit;
                        // Example: a spacing of 1 with 4 minor ticks per major places them at
                        // xUnit+0.25, +0.5, +0.75 and +1. The last one lands on the next major
                        // position.
                        xMinorUnit += MajorTick.Spacing / this.MinorTicksPerMajorTick * (k + 1);
                        
                        if (CoordStyle == CoordStyle.Linear)
                            xUp = parent.Scaler.XDataToPix(xMinorUnit);
                        else
                            xUp = parent.Scaler.XLogDataToPix(xMinorUnit);

                        xDownMinor = xUp;

                        if (xDownMinor > parent.MarginLeft)
                        {
                            // The +1 keeps a minor tick off the right edge of the plot. The same
                            // intercept range check as for major ticks applies.
                            if (xDownMinor + 1 < parent.PlotArea.Size.Width + parent.MarginLeft && YIntercept >= parent.YAxis.MinValue && YIntercept <= parent.YAxis.MaxValue)
                                DrawEachXTick(g, pen, parent, MinorTickLength, xUp, xDownMinor, yMinorUp, yMinorDown);
                        }
                    }
                    // This records the slot for the current major tick using the reference width,
                    // not the width of any label drawn at this tick.
                    m_lastLabelX = xDownMajor - (int)(textSize.Width / 2);
                    PreviousLabelSize = new SizeF(textSize.Width, textSize.Height);

                    xUnit += this.MajorTick.Spacing;

                    // xUnit has just moved on a full spacing, so the next iteration's tick and
                    // label both refer to this new pixel position.
                    if (CoordStyle == CoordStyle.Linear)
                        xDownMajor = parent.Scaler.XDataToPix(xUnit);
                    else
                        xDownMajor = parent.Scaler.XLogDataToPix(xUnit);
                    
                    xLast = xDownMajor;
                } // for       
            }
            finally
            {
                if (tickLabelBrush != null) tickLabelBrush.Dispose();
            }
        }

        /// <summary>
        /// Tick lengths grow by half the extra pen thickness, and the +1 extends each tick one
        /// pixel below the axis row. Labels are placed by priority in three passes. Each label is
        /// kept only if its rectangle, padded on the right, misses every rectangle already
        /// reserved, and the reserved set starts with the min and max labels.
        /// </summary>
        private void DrawXMajorTicksLog(Graphics g, GraphBase parent, Pen pen, Pen graticulePen)
        {
            int iLengthMajor = MajorTickLength + (int)((Thickness - 1) / 2);
            int yMajorUp = m_gYInterceptPix - iLengthMajor;
            int yMajorDown = m_gYInterceptPix + iLengthMajor + 1;

            int iLengthMinor = MinorTickLength + (int)((Thickness - 1) / 2);
            int yMinorUp = m_gYInterceptPix - iLengthMinor;
            int yMinorDown = m_gYInterceptPix + iLengthMinor + 1;

            Graticule.DrawVertLogLines(g, parent, pen, yMajorUp, yMajorDown, yMinorUp, yMinorDown);

            if (this.TickLabels.Visible)
            {
                // Values at or below MinValue are skipped in every pass below.
                double[] logValues = Graticule.GetXAxisLogDataValues(parent);
                if (logValues.Length > 0)
                {
                    using (Pen wallPen = (Pen)graticulePen.Clone() )
                    using (SolidBrush tickLabelBrush = new SolidBrush(this.TickLabels.Color))
                    {
                        // The lines that join the plot bottom to each label use the label color
                        // with the graticule pen's other settings.
                        wallPen.Color = tickLabelBrush.Color;

                        string testString = "abefilrwABEFILRW";
                        // The average character width of a fixed sample string serves as padding
                        // between neighbouring labels.
                        float averageStringWidth = g.MeasureString(testString, this.TickLabels.Font).Width / testString.Length;

                        float shiftOffset = averageStringWidth;

                        ArrayList rects = new ArrayList();
                        RectangleF minRect = new RectangleF(m_minValueTextLctn, m_minValueTextSize);
                        RectangleF maxRect = new RectangleF(m_maxValueTextLctn, m_maxValueTextSize);

                        // The min label is padded on its right, and the max label is extended by
                        // the same amount to its left.
                        minRect.Width += shiftOffset;
                        maxRect.X -= shiftOffset;

                        rects.Add(minRect);
                        rects.Add(maxRect);

                        // First pass, with the highest priority: indices 0, 9, 18 and so on. Each
                        // label that fits is drawn at once and reserves its space.
                        for (int i = 0; i < logValues.Length; i += 9)
                        {
                            if (logValues[i] <= this.MinValue) continue;

                            int xPos = parent.Scaler.XLogDataToPix(logValues[i]);
                            string text = GetTickLabelStringForDataValue(logValues[i]);
                            SizeF textSize = g.MeasureString(text, this.TickLabels.Font);
                            PointF textPos = new PointF(xPos - textSize.Width / 2, minRect.Y);
                            RectangleF textRect = new RectangleF(textPos, textSize);
                            textRect.Width += shiftOffset;
                            bool overlaps = false;
                            foreach (RectangleF rect in rects)
                            {
                                overlaps = textRect.IntersectsWith(rect);
                                if (overlaps == true)
                                    break;
                            }
                            if (overlaps == false)
                            {
                                g.DrawString(text, this.TickLabels.Font, tickLabelBrush, textRect);
                                // The line runs from the bottom of the plot area down to one pixel
                                // below the top of the label.
                                g.DrawLine(wallPen, new Point(xPos, parent.PlotArea.Bound.Bottom), new Point(xPos, (int)textRect.Y + 1));
                                rects.Add(textRect);
                            }
                        }
                        // Second pass: indices 4, 13, 22 and so on, placed around what the first
                        // pass reserved.
                        for (int i = 4; i < logValues.Length; i += 9)
                        {
                            if (logValues[i] <= this.MinValue) continue;

                            if (i % 9 == 0)
                                continue;

                            int xPos = parent.Scaler.XLogDataToPix(logValues[i]);
                            string text = GetTickLabelStringForDataValue(logValues[i]);
                            SizeF textSize = g.MeasureString(text, this.TickLabels.Font);
                            PointF textPos = new PointF(xPos - textSize.Width / 2, minRect.Y);
                            RectangleF textRect = new RectangleF(textPos, textSize);
                            textRect.Width += shiftOffset;
                            bool overlaps = false;
                            foreach (RectangleF rect in rects)
                            {
                                overlaps = textRect.IntersectsWith(rect);
                                if (overlaps == true)
                                    break;
                            }
                            if (overlaps == false)
                            {
                                g.DrawString(text, this.TickLabels.Font, tickLabelBrush, textRect);
                                g.DrawLine(wallPen, new Point(xPos, parent.PlotArea.Bound.Bottom), new Point(xPos, (int)textRect.Y + 1));
                                rects.Add(textRect);
                            }
                        }
                        // The remaining indices are all-or-nothing. Pass j=0 only tests and
                        // reserves them, including against each other. If any one overlaps, none
                        // are drawn. Otherwise pass j=1 draws every one.
                        bool anyOverlaps = false;
                        for (int j = 0; j <= 1; j++)
                        {
                            for (int i = 1; i < logValues.Length; i++)
                            {
                                if (logValues[i] <= this.MinValue) continue;

                                if (i % 9 == 0 || (i >= 4 && (i - 4) % 9 == 0))
                                    continue;

                                int xPos = parent.Scaler.XLogDataToPix(logValues[i]);
                                string text = GetTickLabelStringForDataValue(logValues[i]);
                                SizeF textSize = g.MeasureString(text, this.TickLabels.Font);
                                PointF textPos = new PointF(xPos - textSize.Width / 2, minRect.Y);
                                RectangleF textRect = new RectangleF(textPos, textSize);
                                textRect.Width += shiftOffset;

                                if (j == 0)
                                {
                                    foreach (RectangleF rect in rects)
                                    {
                                        anyOverlaps = textRect.IntersectsWith(rect);
                                        if (anyOverlaps == true)
                                            break;
                                    }
                                    if (anyOverlaps == true)
                                        break;
                                    rects.Add(textRect);
                                }
                                else
                                {
                                    g.DrawString(text, this.TickLabels.Font, tickLabelBrush, textRect);
                                    g.DrawLine(wallPen, new Point(xPos, parent.PlotArea.Bound.Bottom), new Point(xPos, (int)textRect.Y + 1));
                                }
                            }
                            if (anyOverlaps == true)
                                break;
                        }
                    }
                }
            }
        }

		/// <summary>
		/// 	Draws the min and max labels on the X axis.
		/// </summary>
		/// <param name="g">
		/// 	Drawing device.
		/// </param>
		/// <param name="Parent">
		/// 	Graphbase parent.
		/// </param>
		internal void DrawXMinMaxLabels(Graphics g, GraphBase Parent)
		{
			// The min and max label sizes and positions stay unchanged when the axis is hidden.
			if (!Visible) return;

			#region "Configure Parameters"
			SolidBrush tickLabelBrush = new SolidBrush(Parent.XAxis.TickLabels.Color);

			if (Parent.XAxis != null)
			{
				// This wraps the parsed format into a composite format string. For example, a
				// format of F2 becomes {0:F2}.
				string formatString = String.Format("{{0:{0}}}", TickLabels.ParsedFormat);
				string minValueText = GetFormattedValueNearBound(formatString, MinValue);
                string tickLabelTextMin = minValueText + Parent.XAxis.TickLabels.Units;

                // measure the minimum x axis text
                m_minValueTextSize = g.MeasureString(tickLabelTextMin, Parent.XAxis.TickLabels.Font);
                // The min label is centred on the left edge of the plot, at the same row as the
                // tick labels.
                int xMinValueTextLctn = Parent.MarginLeft - (int)(m_minValueTextSize.Width / 2);
                int yMinValueTextLctn = Parent.PlotArea.Size.Height + Parent.MarginTop + TickLabels.Offset;
                m_minValueTextLctn = new Point(xMinValueTextLctn, yMinValueTextLctn);

                string maxValueText = GetFormattedValueNearBound(formatString, MaxValue);
                string tickLabelTextMax = maxValueText + Parent.XAxis.TickLabels.Units;

                // measure the max x axis text
                m_maxValueTextSize = g.MeasureString(tickLabelTextMax, Parent.XAxis.TickLabels.Font);
                int yMaxValueTextLctn = Parent.PlotArea.Size.Height + Parent.MarginTop + TickLabels.Offset;
                // The max label is centred on the right edge of the plot. The tick routines keep
                // their labels between these two boxes.
                int xMaxValueTextLctn = Parent.PlotArea.Size.Width + Parent.MarginLeft - (int)(m_maxValueTextSize.Width / 2);
                m_maxValueTextLctn = new Point(xMaxValueTextLctn, yMaxValueTextLctn);
            #endregion "Configure Parameters"
			
				
				#region "Draw Tick Labels"
                try
                {
                    g.DrawString(tickLabelTextMin, Parent.XAxis.TickLabels.Font, tickLabelBrush, new RectangleF(m_minValueTextLctn, m_minValueTextSize));
                    g.DrawString(tickLabelTextMax, Parent.XAxis.TickLabels.Font, tickLabelBrush, new RectangleF(m_maxValueTextLctn, m_maxValueTextSize));
                }
                finally
                {
                    if (tickLabelBrush != null)
                        tickLabelBrush.Dispose();
                }
				#endregion "Draw Tick Labels"
			}
		}

        /// <summary>
        /// Draws the label of the current major tick when it fits; returns true when the
        /// ticks per label were changed and the labels must be laid out again.
        /// </summary>
        private bool DrawTickLabelsReturnBreak(Graphics g, SolidBrush brush, Pen pen, double xUnit, int xUp, int tickCount, string valueText, string labelText, int i, double widHalf, double maxLabelCount, int minTickCntPerLabel, SizeF textSize, int xLabels, int yLabels)
        {
            // Only while TicksPerLabelIsSet is false: a ticks-per-label value close to the tick
            // count is divided by 3. With three or fewer ticks, every tick gets a label.
            if ((TickLabels.TicksPerLabelV > tickCount - 3) && (TickLabels.TicksPerLabelV >= 3) && TicksPerLabelIsSet == false)
                TickLabels.TicksPerLabelV = TickLabels.TicksPerLabelV / 3;

            if (tickCount <= 3 && TicksPerLabelIsSet == false)
                TickLabels.TicksPerLabelV = 1;

            // Labels are considered only on every TicksPerLabelV-th tick, and never on the priming
            // iteration 0.
            if ((i % TickLabels.TicksPerLabelV == 0) && (i != 0))
            {
                string formatString = String.Format("{{0:{0}}}", TickLabels.ParsedFormat);

                // A FormatProvider, when present, controls culture-specific formatting of the
                // value.
                if (TickLabels.FormatProvider != null)
                    valueText = String.Format(TickLabels.FormatProvider, formatString, xUnit);
                else
                    valueText = String.Format(formatString, xUnit);

                labelText = valueText + TickLabels.Units;

                textSize = g.MeasureString(labelText, TickLabels.Font);

                // The label is centred on the tick's pixel column.
                xLabels = xUp - (int)(textSize.Width / 2);

                maxLabelCount =(Parent.PlotArea.Size.Width - textSize.Width) /textSize.Width;
                minTickCntPerLabel = (int)(tickCount / maxLabelCount);

                // If the label would start before the previous slot ends plus the minimum gap,
                // ticks per label is raised by one and true is returned so the caller relays out.
                // This happens only while the value is still at most the estimated minimum.
                if (xLabels < m_lastLabelX + PreviousLabelSize.Width + m_labelMinSpacing) 
                {
                    if (TickLabels.TicksPerLabelV <= minTickCntPerLabel)
                    {
                        TickLabels.TicksPerLabelV = TickLabels.TicksPerLabelV + 1;
                        return true;
                    }
                }
                else
                {
                    // When the label fits and no value has been fixed yet, the density is set to
                    // one more than the estimated minimum. Both branches assign the same value.
                    if (TicksPerLabelIsSet == false)
                    {
                        if (minTickCntPerLabel == 0)
                            TickLabels.TicksPerLabelV = minTickCntPerLabel + 1;
                        else
                            TickLabels.TicksPerLabelV = minTickCntPerLabel + 1;
                    }
                }

                // When the accumulated width already exceeds the room between the halves of the
                // min and max labels, the labels are spread further apart and a relayout is
                // requested.
                if (widHalf > Parent.PlotArea.Size.Width - m_maxValueTextSize.Width / 2 - m_minValueTextSize.Width / 2)
                {
                    if (TicksPerLabelIsSet == false)
                        TickLabels.TicksPerLabelV = TickLabels.TicksPerLabelV + 1;

                    return true;
                }	

                // A label is drawn only if its value is not exactly a bound and its box fits
                // between the min and max labels with the minimum gap on both sides.
                if ((xUnit != MaxValue && xUnit != MinValue) && ((m_maxValueTextLctn.X >= xLabels + textSize.Width + m_labelMinSpacing &&
                    xLabels >= m_minValueTextLctn.X + m_minValueTextSize.Width + m_labelMinSpacing)))
                {
                    g.DrawString(labelText, TickLabels.Font, brush, new RectangleF(xLabels, yLabels, textSize.Width, textSize.Height));
                    // The short line starts 2 px below the bottom of the plot area and extends
                    // down by TickLabels.Offset.
                    g.DrawLine(pen, new Point(xUp, yLabels - TickLabels.Offset + 2), new Point(xUp, (yLabels - TickLabels.Offset + 2) - TickLabels.Offset));

                    widHalf += textSize.Width + m_labelMinSpacing;
                }
            }
            // Once one call has returned false, the density is treated as fixed. After that, the
            // automatic adjustments above no longer change TicksPerLabelV.
            TicksPerLabelIsSet = true;
            return false;
        }

		/// <summary>
		/// Draws one tick on the X axis, kept inside the plot area at its top and bottom edges.
		/// </summary>
		/// <param name="g">
		/// 	Drawing device.
		/// </param>
		/// <param name="pen">
		/// 	Pen to be used by notches on your x axis.
		/// </param>
		/// <param name="parent">
		/// 	Parent graph base.
		/// </param>
		/// <param name="tickLength">
		/// 	Length of the tick.
		/// </param>
		/// <param name="xUp">
		/// 	Top x coordinate.
		/// </param>
		/// <param name="xDown">
		/// Bottom x coordinate.
		/// </param>
		/// <param name="yUp">
		/// 	Top y coordinate.
		/// </param>
		/// <param name="yDown">
		/// Bottom y coordinate.
		/// </param>
		private void DrawEachXTick(Graphics g, Pen pen, GraphBase parent, int tickLength, int xUp, int xDown, int yUp, int yDown)
		{
            // These are the Y values lying tickLength pixels inside the bottom and top of the Y
            // range. Example: a range of 0 to 10 over 100 px with 5 px ticks gives 0.5 and 9.5.
            double maxYTickVal = 0.0;
            double minYTickVal = 0.0;

            if (parent.YAxis.CoordStyle == CoordStyle.Linear)
            {
                minYTickVal = parent.YAxis.MinValue + parent.Scaler.YPixToYDelta(tickLength);
                maxYTickVal = parent.YAxis.MaxValue - parent.Scaler.YPixToYDelta(tickLength);
            }
            else
            {
                // On a log Y axis the limits come from offsetting the axis's end pixels by
                // tickLength and converting those pixels back to data values.
                minYTickVal = parent.Scaler.YPixToLogData(parent.YAxis.GetMaxPix(parent) - tickLength);
                maxYTickVal = parent.Scaler.YPixToLogData(parent.YAxis.GetMinPix(parent) + tickLength);
            }

            // Near the Y minimum, the part below the axis is cut off so the tick does not cross
            // the plot edge. With the example above, an intercept of 0.2 draws only the upper
            // half.
            if (YIntercept >= parent.YAxis.MinValue && YIntercept <= minYTickVal)
            {
                Utility.DrawTick(g, pen, xUp, yUp, xDown, yDown - tickLength);
                return;
            }
            else if (YIntercept <= parent.YAxis.MaxValue && YIntercept >= maxYTickVal)
            {
                // Near the Y maximum the upper part is cut off instead. Anywhere else the full
                // tick is drawn on both sides.
                Utility.DrawTick(g, pen, xUp, yUp + tickLength, xDown, yDown);
                return;
            }
            else
            {
                Utility.DrawTick(g, pen, xUp, yUp, xDown, yDown);
                return;
            }
        
		}
        #endregion Methods
    }
}
