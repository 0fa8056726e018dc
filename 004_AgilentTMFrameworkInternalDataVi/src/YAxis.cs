/*
 * Draws a graph's vertical axis: the axis line at the pixel column of XIntercept, major and minor
 * ticks, and tick labels, on a linear or logarithmic scale. DrawAxisY is the entry point. It
 * refreshes MinPix, MaxPix and m_gXInterceptPix, then dispatches to the linear or log tick
 * routine, both of which read that pixel column. DrawYMinMaxLabels places the min and max labels
 * and keeps their rectangles in fields; the label routines test other labels against those
 * rectangles, so it should have run for the current layout. The linear path tunes
 * TickLabels.TicksPerLabelV across paints, raising it and stopping early whenever labels crowd.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Configuration.Assemblies;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.Win32;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class YAxis : Axis
	{
		/// <summary>
		/// Data-space X value at which the vertical axis is drawn; only changed through XIntercept
		/// so that a change requests a repaint.
		/// </summary>
		private double m_xIntercept;
		private Int32 m_xInterceptPix;
		/// <summary>
		/// Pixel column actually used for drawing; DrawAxisY recomputes it from XIntercept on every
		/// call, and every tick and label routine measures tick extents from it.
		/// </summary>
		private Int32 m_gXInterceptPix;
		/// <summary>
		/// Label rectangles written by DrawYMinMaxLabels and DrawTickLabelsReturnBreak and read by
		/// the overlap and crowding tests; the 1x1 sizes only matter before the first measurement.
		/// </summary>
		private Point m_maxValueTextLctn;
		private Point m_minValueTextLctn;
		private Point m_1stLabelTextLctn;
		private SizeF m_maxValueTextSize = new SizeF(1.0F, 1.0F);
		private SizeF m_minValueTextSize = new SizeF(1.0F, 1.0F);
		private SizeF m_1stLabelTextSize = new SizeF(1.0F, 1.0F);

		internal YAxis(GraphBase parentGraph):base(parentGraph)
		{
			// Marks this axis as vertical and gives its caption vertical text, so the base class
			// and caption treat it as the Y axis.
			this.IsAxisX = false;
			this.Caption.CaptionType = CaptionType.YAxis;
			this.Caption.Text = "YAxis";
			this.Caption.Vertical = true;
			this.Caption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0F, System.Drawing.FontStyle.Regular);
		    
			m_xIntercept = 0.0;
			m_xInterceptPix = 0;
			m_gXInterceptPix = m_xInterceptPix+128;

		}

        /// <summary>
        /// This constructor will be removed in the future
        /// </summary>
        [Obsolete("This constructor will be removed in the future")]
		public YAxis(CoordStyle coordStyle, double maxValue, double minValue,
			bool isAutoScale, double zoomFactor, System.Drawing.Color lineColor, Caption caption,
			float lineThickness, bool visible, double xIntercept, 
			double majorTickSpacing, int majorTickLength, int minorTickLength, 
			int minorTicksPerMajorTick, TickLabels labels, int autoScaleMargin) : base(null)
		{
			// This overload passes null to the base constructor, so Parent is null here and the
			// setters used below must tolerate that, as XIntercept and XInterceptPix do.
			this.IsAxisX = false;
			this.Caption.CaptionType = CaptionType.YAxis;
			
			m_xInterceptPix = 320;
			m_gXInterceptPix = m_xInterceptPix+32;
			m_xIntercept = xIntercept;

			this.CoordStyle = coordStyle;
			this.MaxValue = maxValue;
			this.MinValue = minValue;
			this.InitMaxValue = maxValue;
			this.InitMinValue = minValue;
			// The Init values record the starting range and spacing alongside the live ones set
			// just above.
			this.InitMajorTickSpacing = majorTickSpacing;
			this.InitTicksPerLabel = labels.TicksPerLabel;
			
			this.AutoScale = isAutoScale;
			this.Caption = caption;
			this.Color = lineColor;
			this.Thickness = lineThickness;
			this.Visible = visible;
			this.MajorTickSpacing = majorTickSpacing;
			this.MajorTickLength = majorTickLength;
			this.TickLabels = labels;
			this.MinorTickLength = minorTickLength;
			this.MinorTicksPerMajorTick = minorTicksPerMajorTick;
			this.AutoScaleMargin = autoScaleMargin;
		}
        /// <summary>
        /// Where the Y axis intercepts the X axis.
        /// </summary>
        [DefaultValue(0.0D)]
        [Description("Where the Y axis intercepts the X axis.")]
		public double XIntercept
		{
			get
			{
				return m_xIntercept;
			}
			set
			{
				// Invalidation happens only on a real change; DrawAxisY writes through this setter
				// when it resets the intercept, so an unchanged value requests no extra repaint.
				if(m_xIntercept != value)
				{
					m_xIntercept = value;
					if(this.Parent != null)
						this.Parent.Invalidate();
				}
			}
		}

		internal Int32 XInterceptPix
		{
			get
			{
				return m_xInterceptPix;
			}
			set
			{
				// Unlike XIntercept, this setter requests invalidation even when the value is
				// unchanged.
				m_xInterceptPix = value;
				if(this.Parent != null)
					this.Parent.Invalidate();				
			}
		}

		internal Int32 XInterceptPixDerived
		{
			get
			{
				return XInterceptPix;
			}
		}

		/// <summary>
		/// The number of major ticks to on the Y axis.
		/// </summary>
		internal Int32 MajorTickCountLinear
		{
			get
			{
			    // Counts the tick positions from MinValue to MaxValue inclusive, then caps the
			    // count at half the plot height in pixels. Example: range 0..10 with spacing 2
			    // gives 10/2+1 = 6; with a 400-pixel plot the cap is 200, so 6 stands. The cast
			    // truncates, so a partial last interval adds no tick.
			    Int32 count = (Int32) ((this.MaxValue - this.MinValue)/this.MajorTick.Spacing) + 1;
                count = Math.Min(count, Parent.PlotArea.Size.Height / 2);
                return count;
			}
		}



		internal void DrawAxisY(System.Drawing.Graphics g, GraphBase parent)
		{
			// MinPix and MaxPix are refreshed first because the axis line below is drawn between
			// them.
			this.MinPix = GetMinPix(parent);
			this.MaxPix = GetMaxPix(parent);

			// If the user has panned far from the origin causing a zoom skew problem then move the origin back to origin.
			if ((System.Math.Abs(this.XIntercept) / (parent.XAxis.MaxValue - parent.XAxis.MinValue)) > 1000.0)
			{
				// Resets a far-panned intercept when it is more than 1000 X ranges from zero.
				// Example: X range 0..10 and XIntercept 20000 gives 2000, so the intercept becomes
				// 0; the setter then requests a repaint.
				this.XIntercept = parent.XAxis.MinValue;
			}

			// The mapping follows the X axis's scale, because the intercept is an X data value.
			if (parent.XAxis.CoordStyle == CoordStyle.Log)
			{
				m_gXInterceptPix = parent.Scaler.XLogDataToPix(this.XIntercept);
			}
			
			else
			{
				m_gXInterceptPix = parent.Scaler.XDataToPix(this.XIntercept);
			}

			if(this.Visible)
			{
				System.Drawing.Pen pen = new Pen(this.Color, this.Thickness);
				System.Drawing.Pen graticulePen = new System.Drawing.Pen(this.Parent.Graticule.Color, this.Parent.Graticule.Thickness);

				pen.DashStyle = this.DashStyle;
			    if (this.Thickness > 1.0)
			    { pen.Alignment = PenAlignment.Right; }

				try
				{
					// The line is drawn only when its column lies strictly within the plot's
					// horizontal span widened by one major tick length on each side; ticks and
					// labels are still drawn when it is outside.
					if(m_gXInterceptPix > parent.MarginLeft - MajorTick.Length)
					{
						if(m_gXInterceptPix < parent.MarginLeft + parent.PlotArea.Size.Width + MajorTick.Length)
						{
							g.DrawLine(pen, new Point(m_gXInterceptPix, MinPix),
								new Point(m_gXInterceptPix, MaxPix));
						}
					}
					DrawYMajorTicks(g, parent, pen, graticulePen);
				}

				finally
				{
					// Both pens are disposed in finally, so an exception while drawing ticks
					// doesn't leak them.
					if(pen != null)
						pen.Dispose();
					if(graticulePen != null)
						graticulePen.Dispose();
				}
			}
		}


		private void DrawYMajorTicks(System.Drawing.Graphics g, GraphBase parent, System.Drawing.Pen axisPen, System.Drawing.Pen graticulePen)
		{
			// Only Linear takes the linear routine; any other CoordStyle is drawn as log.
			if(this.CoordStyle == CoordStyle.Linear)
			{
				DrawYMajorTicksLinear(g, parent, axisPen, graticulePen);
			}
			else
			{
				DrawYMajorTicksLog(g, parent, axisPen, graticulePen);
			}
		}

		private void DrawYMajorTicksLinear(System.Drawing.Graphics g, GraphBase parent, System.Drawing.Pen pen, System.Drawing.Pen graticulePen)
		{
			Int32 yTickCnt = this.MajorTickCountLinear; 
			// Widens the tick by the line thickness beyond one pixel. Example: length 5 and
			// thickness 3 give 7, so major ticks span intercept−7 to intercept+7.
			Int32 gMajorTickLength = this.MajorTick.Length + (Int32)(this.Thickness - 1);
			Int32 gAxisLftMajTickLft = this.m_gXInterceptPix - gMajorTickLength;

			Int32 gAxisRtMajTickRt = this.m_gXInterceptPix + gMajorTickLength;

			Int32 gCurTickBotPix = 0;
			Int32 gPrviousTickBotPix = gCurTickBotPix;

			Int32 gMinorTickLft = this.m_gXInterceptPix - MinorTickLength;
			Int32 gMinorTickRt = this.m_gXInterceptPix + MinorTickLength;
			Int32 gMinorTickTop = 0;
			Int32 gMinorTickBot = 0;

			double curTickValue = 0;
			double minorTickValue;

			System.Int32 i = 0;
			System.Int32 j = 0;
			// The first label estimate measures the text for 0, which serves only to size the
			// label budget below.
			string minTickValue = curTickValue.ToString();
			string labelText = (parent.YAxis.TickLabels.UnitsVisible) ? minTickValue + parent.YAxis.TickLabels.Units : minTickValue;
			System.Drawing.SizeF textSize = g.MeasureString(labelText, parent.YAxis.TickLabels.Font);

			double heightTotal = textSize.Height / 2;
			double maxLabelCount;
			Int32  minTickCntPerLabel;
			System.Drawing.SolidBrush brush = new SolidBrush(parent.YAxis.TickLabels.Color);

			// Number of label-height rows that fit in the plot after reserving one row. Example:
			// height 300 and text height 15 give 19; with 40 ticks, minTickCntPerLabel is
			// (int)(40/19) = 2.
			maxLabelCount = (parent.PlotArea.Size.Height - textSize.Height) / textSize.Height;

			minTickCntPerLabel = (int) (yTickCnt / maxLabelCount );

			// Make sure y axis minor ticks are always drawn visually correctly.
			pen.Alignment = PenAlignment.Center;

			if (parent.XAxis != null)
			{
				// Make sure the starting point of grid is on the bottom of plotarea
				if(parent.XAxis.YIntercept <= MinValue)
				{
					// Aligns the first tick to the X axis's YIntercept in whole spacing steps, at
					// or below MinValue. Example: YIntercept 0, MinValue 3.5, spacing 1 gives 0 +
					// 1·(int)3.5 = 3.
					curTickValue = parent.XAxis.YIntercept + (MajorTick.Spacing * ((int) ((MinValue - parent.XAxis.YIntercept) / MajorTick.Spacing)));

				}
				else
				{
					// When YIntercept is above MinValue, the truncation goes toward zero, so one
					// more step down is taken. Example: YIntercept 5, MinValue 3.5, spacing 1
					// gives (int)(−1.5) − 1 = −2, so the start is 3.
					curTickValue = parent.XAxis.YIntercept + (MajorTick.Spacing * ((int) ((MinValue - parent.XAxis.YIntercept) / MajorTick.Spacing) - 1));
				}
			}

			// Runs yTickCnt + 1 times. On the first pass gCurTickBotPix is still 0, so no major
			// tick is drawn and only the minor ticks above the start value are produced.
			for (i= 0 ; i< yTickCnt + 1 ; i++)
			{
				//Do not draw line if the pixel value equals zero
				if(i > 0 && gCurTickBotPix > parent.MarginTop)
				{
					// A tick is drawn only when its pixel row is inside the plot's vertical span
					// and the intercept lies within the X axis range.
					if (gCurTickBotPix <= parent.PlotArea.Size.Height + parent.MarginTop && XIntercept >= parent.XAxis.MinValue && XIntercept <= parent.XAxis.MaxValue)
					{
						DrawEachYTick(g, pen, parent, MajorTickLength, gAxisLftMajTickLft, gAxisRtMajTickRt, gCurTickBotPix, gPrviousTickBotPix);
					}
				}

					if (TickLabels.Visible == true)
					{
						// A true result means the labels crowd. TicksPerLabelV has already been
						// raised, so the brush is disposed and the rest of this paint is
						// abandoned, leaving a later paint to retry with sparser labels.
						if (DrawTickLabelsReturnBreak(g, brush, graticulePen, curTickValue, gCurTickBotPix, yTickCnt, minTickValue, labelText, i, ref heightTotal, maxLabelCount, minTickCntPerLabel, textSize, 0, 0))
						{
							brush.Dispose();
							return;
						}
					}

				for (j = 0; j < MinorTicksPerMajorTick; j++)
				{
					minorTickValue = curTickValue;
					// Minor ticks split the major spacing evenly. Example: spacing 1 and 4 minors
					// give offsets 0.25, 0.5, 0.75 and 1.0, and the last lands on the next major
					// position.
					minorTickValue += (MajorTick.Spacing / MinorTicksPerMajorTick) * (j+1);
					if (CoordStyle == Agilent.TMFrameworkInternal.DataVisualization.CoordStyle.Linear)
					{
						gMinorTickTop = parent.Scaler.YDataToPix(minorTickValue);
					}
					else
					{
						gMinorTickTop = parent.Scaler.YLogDataToPix(minorTickValue);
					}
					gMinorTickBot = gMinorTickTop;
										
					//Do not draw line if the pixel value equals zero
					if (gMinorTickTop > parent.MarginTop)
					{
						if (gMinorTickTop <= parent.PlotArea.Size.Height+parent.MarginTop && XIntercept >= parent.XAxis.MinValue && XIntercept <= parent.XAxis.MaxValue)
						{
							DrawEachYTick(g, pen, parent, MinorTickLength, gMinorTickLft, gMinorTickRt, gMinorTickTop, gMinorTickBot);
						}
						
					}
				}

				// Advances to the next major value and its pixel row. Setting the previous row
				// equal makes DrawEachYTick receive the same y for both ends, so each tick is
				// horizontal.
				curTickValue += MajorTick.Spacing;
				if (CoordStyle == Agilent.TMFrameworkInternal.DataVisualization.CoordStyle.Linear)
				{
					gCurTickBotPix = parent.Scaler.YDataToPix(curTickValue);
				}
				else
				{
					gCurTickBotPix = parent.Scaler.YLogDataToPix(curTickValue);
				}
				gPrviousTickBotPix = gCurTickBotPix;
			}
			brush.Dispose();
		}

		private void DrawYMajorTicksLog(System.Drawing.Graphics g, GraphBase parent, System.Drawing.Pen pen, System.Drawing.Pen graticulePen)
		{
			// The log path widens ticks by half the extra thickness and extends the right end by
			// one pixel. Example: length 5 and thickness 3 give 6, so a tick spans intercept−6 to
			// intercept+7.
			Int32 gMajorTickLength = this.MajorTickLength + (Int32)((this.Thickness-1) / 2.0);
			Int32 gMajorTickLft = this.m_gXInterceptPix - gMajorTickLength;
			Int32 gMajorTickRt = this.m_gXInterceptPix + gMajorTickLength + 1;

			
			Int32 gMinorTickLength = this.MinorTickLength + (Int32)((this.Thickness-1) / 2.0);
			Int32 gMinorTickLft = this.m_gXInterceptPix - gMinorTickLength;
			Int32 gMinorTickRt = this.m_gXInterceptPix + gMinorTickLength + 1;
			Graticule.DrawHorzLogLines(g, parent, pen, gMajorTickLft, gMajorTickRt, gMinorTickLft, gMinorTickRt);
			if (this.TickLabels.Visible == true)
			{
				// The data values are read in groups of nine. The label loops below visit offsets
				// 0, then 4, then the rest, so each later group is placed only where earlier ones
				// left room.
				Double[] graticuleLocation = Graticule.GetYAxisLogDataValues(parent);
				if (graticuleLocation.Length > 0)
				{
					using (System.Drawing.Pen line = (Pen)graticulePen.Clone())
					using (System.Drawing.SolidBrush brush = new SolidBrush(this.TickLabels.Color))
					{
						line.Color = brush.Color;
						Single halfOfHeight = this.TickLabels.Font.Height / 2;
						
						// The list of occupied rectangles is seeded with the min and max label
						// rectangles, so the stored DrawYMinMaxLabels geometry takes precedence.
						// Every rectangle is padded by half a font height to keep a gap between
						// labels.
						System.Collections.ArrayList arrayOfEnityRectangle = new System.Collections.ArrayList();
						RectangleF rMin = new RectangleF(this.m_minValueTextLctn, this.m_minValueTextSize);
						RectangleF rMax = new RectangleF(this.m_maxValueTextLctn, this.m_maxValueTextSize);
						rMin.Height += halfOfHeight;
						rMax.Height += halfOfHeight;
						arrayOfEnityRectangle.Add(rMin);
						arrayOfEnityRectangle.Add(rMax);

						// First pass: offset 0 of each group. Values at or below MinValue are
						// skipped because the min label already covers that end.
						for (Int32 entityIndex = 0; entityIndex < graticuleLocation.Length; entityIndex = entityIndex + 9)
						{
							if(graticuleLocation[entityIndex] <= MinValue)
								continue;

							Int32 gTickPix = parent.Scaler.YLogDataToPix(graticuleLocation[entityIndex]);
							string gValueText = this.GetTickLabelStringForDataValue(graticuleLocation[entityIndex]);
							SizeF stringSize = g.MeasureString(gValueText, this.TickLabels.Font);
							// Labels are right-aligned to the min label's right edge and centred
							// vertically on their tick row.
							PointF gLabelPosit = new PointF(rMin.Right - stringSize.Width, gTickPix - stringSize.Height / 2);
							RectangleF rEntity = new RectangleF(gLabelPosit, stringSize);
							rEntity.Height += halfOfHeight;
							bool isOverlapped = false;
							foreach (RectangleF rEach in arrayOfEnityRectangle)
							{
								isOverlapped = rEntity.IntersectsWith(rEach);
								if (isOverlapped)
									break;
							}
							// A label is drawn only if it clears every rectangle placed so far;
							// the leader line then runs from just right of the label to just left
							// of the plot.
							if (!isOverlapped)
							{
								g.DrawString(gValueText, this.TickLabels.Font, brush, rEntity);
								g.DrawLine(line, new System.Drawing.Point((int)rEntity.Right+1, gTickPix), new System.Drawing.Point(parent.PlotArea.Bound.Left-1, gTickPix));
								arrayOfEnityRectangle.Add(rEntity);
							}
						}

						// Second pass: offset 4 of each group, placed only where the first pass
						// left room.
						for (Int32 gMinorEntityIndex = 4; gMinorEntityIndex < graticuleLocation.Length; gMinorEntityIndex = gMinorEntityIndex + 9)
						{
							if(graticuleLocation[gMinorEntityIndex] > MinValue && gMinorEntityIndex % 9 != 0)
							{
								Int32 gTickPix = parent.Scaler.YLogDataToPix(graticuleLocation[gMinorEntityIndex]);
								string gValueText = this.GetTickLabelStringForDataValue(graticuleLocation[gMinorEntityIndex]);
								SizeF stringSize = g.MeasureString(gValueText, this.TickLabels.Font);
								PointF gLabelPosit = new PointF(rMin.Right - stringSize.Width, gTickPix - stringSize.Height / 2);
								RectangleF rEntity = new RectangleF(gLabelPosit, stringSize);
								rEntity.Height += halfOfHeight;
								// check whether the label location is already taken
								bool isOverlapped = false;
								foreach (RectangleF rEach in arrayOfEnityRectangle)
								{
									isOverlapped = rEntity.IntersectsWith(rEach);
									if (isOverlapped)
										break;
								}
								if (!isOverlapped)
								{
									g.DrawString(gValueText, this.TickLabels.Font, brush, rEntity);
									g.DrawLine(line, new System.Drawing.Point((int)rEntity.Right+1, gTickPix), new System.Drawing.Point(parent.PlotArea.Bound.Left-1, gTickPix));
									arrayOfEnityRectangle.Add(rEntity);
								}
							}
						}
						//for minor reset
						bool quit = false;
						// Remaining offsets use two rounds. Round 0 only tests and reserves
						// rectangles; the first collision sets quit, and then none of these labels
						// are drawn. Round 1 draws all of them, so this tier appears whole or not
						// at all.
						for (Int32 count = 0; count <= 1; count++)
						{
							for (Int32 gMinorEntityIndex = 1; gMinorEntityIndex < graticuleLocation.Length; gMinorEntityIndex++)
							{
								if(graticuleLocation[gMinorEntityIndex] > MinValue && gMinorEntityIndex % 9 != 0)
								{
									//order here is important
									if(gMinorEntityIndex >= 4 && ((gMinorEntityIndex - 4) % 9 == 0))
										continue;

									Int32 gTickPix = parent.Scaler.YLogDataToPix(graticuleLocation[gMinorEntityIndex]);
									string gValueText = GetTickLabelStringForDataValue(graticuleLocation[gMinorEntityIndex]);
									SizeF stringSize = g.MeasureString(gValueText, this.TickLabels.Font);
									PointF gLabelPosit = new PointF(rMin.Right - stringSize.Width, gTickPix - stringSize.Height / 2);
									RectangleF rEntity = new RectangleF(gLabelPosit, stringSize);
									rEntity.Height += halfOfHeight;
									if (count == 0)
									{
										bool isIntersected = false;
										foreach (RectangleF rEach in arrayOfEnityRectangle)
										{
											isIntersected = rEntity.IntersectsWith(rEach);
											if (isIntersected)
												break;
										}
										// Here is the tricky part, minor reset is with the lowest priority, so if one minor reset intersects, no need to consider other minor reset
										// also we should quit on range of minor reset rather than rEach.
										if (isIntersected)
										{
											quit = true;
											break;
										}
										arrayOfEnityRectangle.Add(rEntity);
									}
									else
									{
										g.DrawString(gValueText, this.TickLabels.Font, brush, rEntity);
										g.DrawLine(line, new System.Drawing.Point((int)rEntity.Right+1, gTickPix), new System.Drawing.Point(parent.PlotArea.Bound.Left-1, gTickPix));
									}
								}
							}
							if (quit)
								break;
						}
					}
				}
			}
		}

		internal void DrawYMinMaxLabels(System.Drawing.Graphics g, GraphBase Parent)
		{
			if (!Visible)
				return;
			
			if(Parent.YAxis != null) 
			{
				// Middle Gray labels on a White background are invisible.
				System.Drawing.SolidBrush brush = new SolidBrush(Parent.YAxis.TickLabels.Color);
				string minValueText;
				string maxValueText;

                // Builds a composite format string around the parsed format. Example: ParsedFormat
                // "F2" gives "{0:F2}".
                string lFormat = String.Format("{{0:{0}}}", this.TickLabels.ParsedFormat);
                minValueText = GetFormattedValueNearBound(lFormat, this.MinValue);
                maxValueText = GetFormattedValueNearBound(lFormat, this.MaxValue);

			    string minLabelText = (Parent.YAxis.TickLabels.UnitsVisible) ? minValueText + Parent.YAxis.TickLabels.Units : minValueText;
				m_minValueTextSize = g.MeasureString(minLabelText, Parent.YAxis.TickLabels.Font);

				// Right-aligns the min label so it ends Offset + 4 pixels left of the plot,
				// centred on the plot's bottom edge and raised 2 pixels.
				Int32 minValueTextLeftEnd = Parent.MarginLeft - (Int32) m_minValueTextSize.Width - this.TickLabels.Offset - 4;
				Int32 minValueTextTopEnd = Parent.MarginTop + Parent.PlotArea.Size.Height - (Int32)(m_minValueTextSize.Height / 2) - 2;
				m_minValueTextLctn = new Point(minValueTextLeftEnd, minValueTextTopEnd);

			    string maxLabelText = (Parent.YAxis.TickLabels.UnitsVisible) ? maxValueText + Parent.YAxis.TickLabels.Units : maxValueText;
				m_maxValueTextSize = g.MeasureString(maxLabelText, Parent.YAxis.TickLabels.Font);

				Int32 maxValueTextLeftEnd = Parent.MarginLeft - (Int32) m_maxValueTextSize.Width - this.TickLabels.Offset - 4;
				// The max label is vertically centred on GetMinPix, with its half height rounded
				// by IntHalfUp.
				Int32 maxValueTextTopEnd = this.GetMinPix(Parent) - this.Utility.IntHalfUp(m_maxValueTextSize.Height);
				m_maxValueTextLctn = new Point(maxValueTextLeftEnd, maxValueTextTopEnd);

				try
				{
					g.DrawString(minLabelText, Parent.YAxis.TickLabels.Font, brush, new RectangleF(m_minValueTextLctn, m_minValueTextSize));
					g.DrawString(maxLabelText, Parent.YAxis.TickLabels.Font, brush, new RectangleF(m_maxValueTextLctn, m_maxValueTextSize));
				}

				finally
				{
					if(brush != null)
						brush.Dispose();
				}
			}    
		}

		/// <returns>true if unable to draw all tick marks and labels in the plot area.</returns>
		private bool DrawTickLabelsReturnBreak(System.Drawing.Graphics g, System.Drawing.SolidBrush brush, System.Drawing.Pen pen, Double yUnit, Int32 yLeft, Int32 tickCount, string valueText, string labelText, System.Int32 i, ref double heightTotal, double maxLabelCount, System.Int32 minTickCntPerLabel, SizeF textSize, System.Int32 xLabel, System.Int32 yLabel)
		{
			// Keeps the label interval below the tick count. Example: interval 9 with 10 ticks
			// exceeds 7, so it becomes 3. With three or fewer ticks, every tick is labelled.
			if (this.TickLabels.TicksPerLabelV > tickCount-3 && this.TickLabels.TicksPerLabelV >= 3)
			{
				this.TickLabels.TicksPerLabelV = this.TickLabels.TicksPerLabelV / 3;
			}
			if (tickCount <= 3)
			{
				this.TickLabels.TicksPerLabelV = 1;
			}

			// Labels fall only on multiples of the interval and never on the starting tick.
			// valueText, labelText, textSize, xLabel, yLabel, maxLabelCount and minTickCntPerLabel
			// are by-value copies, so the recalculations below stay local; only heightTotal flows
			// back to the caller.
			if (i % this.TickLabels.TicksPerLabelV == 0 && i != 0)
			{
                string format = String.Format("{{0:{0}}}", this.TickLabels.ParsedFormat);
				if(this.TickLabels.FormatProvider != null)
				{
					valueText = string.Format(this.TickLabels.FormatProvider, format, yUnit);
				}
				else
				{
					valueText = string.Format(format, yUnit);
				}

				labelText = (this.TickLabels.UnitsVisible) ? valueText + this.TickLabels.Units : valueText;
				textSize = g.MeasureString(labelText, this.TickLabels.Font);
				this.PreviousLabelSize = g.MeasureString(labelText, this.TickLabels.Font);

				xLabel = Parent.MarginLeft - (Int32) textSize.Width - this.TickLabels.Offset - 4;
				yLabel = yLeft - (Int32) (textSize.Height / 2);
				
				//storing location of lowest Yvalue tick-label
				if(i == this.TickLabels.TicksPerLabelV)
				{
					m_1stLabelTextLctn = new Point(xLabel, yLabel);
					m_1stLabelTextSize = new SizeF(textSize.Width, textSize.Height);
				}

				maxLabelCount = (this.Parent.PlotArea.Size.Height - textSize.Height) / textSize.Height;
				minTickCntPerLabel = (int) (tickCount / maxLabelCount);

				//if the very next label Ytick-label will meet or go above the --
				//-- first Y-tick label if printed --> increase TicksPerLabel & start again
				if (yLabel < (m_1stLabelTextLctn.Y + textSize.Height + this.m_labelMinSpacing) && this.TickLabels.TicksPerLabelV < minTickCntPerLabel)
				{
					this.TickLabels.TicksPerLabelV ++;
					return true;
				}
				// heightTotal accumulates the space used by drawn labels, starting from half a
				// label height. Exceeding the plot height plus the max label height also forces a
				// sparser interval.
				if (heightTotal > Parent.PlotArea.Size.Height + m_maxValueTextSize.Height + this.m_labelMinSpacing)
				{										
					this.TickLabels.TicksPerLabelV ++;
					return true;
				}

				// Values equal to MinValue or MaxValue are left to DrawYMinMaxLabels. Other labels
				// are drawn only between the max and min labels, with a 3-pixel tolerance.
				if (yUnit != MaxValue && yUnit != MinValue)
				{
					if ( ((m_maxValueTextLctn.Y + textSize.Height + this.m_labelMinSpacing) <= yLabel + 2 + 1) && (m_minValueTextLctn.Y - textSize.Height - this.m_labelMinSpacing >= yLabel - 2 - 1) )
					{
						g.DrawString(labelText, this.TickLabels.Font, brush, new RectangleF(new Point(xLabel, yLabel), textSize));
                        // Draws a short leader, Offset pixels long, starting one pixel right of
                        // the label plus Offset.
                        g.DrawLine(pen, xLabel + (int)textSize.Width + 1 + this.TickLabels.Offset, yLeft, xLabel + (int)textSize.Width + 1 + this.TickLabels.Offset + this.TickLabels.Offset, yLeft);
					    heightTotal += textSize.Height + this.m_labelMinSpacing;
					}
				}
			}
			// Set only on paths that return false.
			TicksPerLabelIsSet = true;
			
			return false;
		}

		private void DrawEachYTick(System.Drawing.Graphics g, System.Drawing.Pen pen, GraphBase parent,
			Int32 tickLength, Int32 xLeft, Int32 xRight, Int32 yLeft, Int32 yRight)
		{
			double xPlotLeft = 0;
			double xPlotRight = 0;

			if(parent.XAxis.CoordStyle == Agilent.TMFrameworkInternal.DataVisualization.CoordStyle.Linear)
			{
				//Determine where the extended grid line deltas are - if the extended graticule overlaps these values, the extended grid line must drop
				xPlotLeft = parent.XAxis.MinValue + (parent.Scaler.XPixToXDelta(tickLength)); 
				xPlotRight = parent.XAxis.MaxValue - (parent.Scaler.XPixToXDelta(tickLength)); 
			}
			else //we have a log axis - get the appropriate points
			{
				xPlotLeft   = parent.Scaler.XPixToLogData(parent.XAxis.GetMinPix(parent) + tickLength); 
				xPlotRight  = parent.Scaler.XPixToLogData(parent.XAxis.GetMaxPix(parent) - tickLength); 
			
			}
																																	  
			//if the x-intercept is near origin (left) & the extended tick is too left => clip it
			if(XIntercept >= parent.XAxis.MinValue && XIntercept <= xPlotLeft)
			{
				this.Utility.DrawTick(g, pen, xLeft + tickLength, yLeft, xRight , yRight);
				return;
			}

			//if the x-intercept is near the right edge of the plot area & its extended tick is too high => clip it
			if(XIntercept <= parent.XAxis.MaxValue && XIntercept >= xPlotRight)
			{
				this.Utility.DrawTick(g, pen, xLeft, yLeft, xRight - tickLength, yRight);
				return;
			}
			
			this.Utility.DrawTick(g, pen, xLeft, yLeft, xRight, yRight);
		}		
	}
}
