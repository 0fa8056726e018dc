using System;
using System.Drawing;
using System.ComponentModel;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	///	Abstract base class for a linear or logarithmic axis of the 2D Graph Control.
	///	To instantiate an Axis indirectly, use one of the XAxis and
	///	YAxis subclasses.
	/// </summary>
	/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.XAxis"/>
	/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.YAxis"/>
	/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Graph"/>
	/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.ILGraph"/>
	/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.GraphBase"/>
	public abstract class Axis : Line
	{
		private static double double_precision = 12d;
		private static double tol = Math.Pow(10.0, -double_precision);
		internal const int LOGCYCLE = 4;
		// caption
		private Caption m_caption;
		private int m_logCycle;
		// if ticks per label set by user, it can not be changed when user resizes. 
		private bool m_isLoopBreakByTicksPerLabelSet;
		// to indicate whether user sets ticks per label
		private bool m_ticksPerLabelIsSet;
		// minimum space between label in pixels
		internal int m_labelMinSpacing = 2;
		private int m_autoScaleMargin;
		private int m_minPix;
		private int m_maxPix;
		private bool m_needRescale;
		// this flag is set when control is loaded.
		internal bool m_isInitialDraw; 
		private double m_maxValue; // the maximum value of this axis.
		// the maximum value between the two axes before any changes are made.
		private double m_initMax; 
		// the maximum value of trace.PreLogValues when Axis.CoordStyle is Log
		private double m_logMax; 
		private double m_zoomStartMax;
		// the minimum value of this axis
		private double m_minValue; 
		// the minimum value of the Axis before any changes are made.
		private double m_initMin; 
		// the minimum value of the trace.PreLogValues when Axis.CoordStyle is Log	
		private double m_logMin; 
		private double m_zoomStartMin;
		// this value is the initial value of MajorTickSpacing
		private double m_initMajorTickSpacing;
		// this value is the initial value of TicksPerLabel
		private int m_initTicksPerLabel;
		// kept track of when min is set larger than max or vice versa, and the action needs to be delayed.
		private double m_savedMaxV;
		private double m_savedMinV;
		private bool m_setMinAfterMaxNeeded;
		private bool m_setMaxAfterMinNeeded;
		private bool m_zoomFactorSetByMinMax;
		private bool m_zoomFactorRestored;
		private bool m_isAxisX;
		private double m_zoomFactor;
		private bool m_isCenter;
		// Log or Linear
		private CoordStyle m_coordStyle;
		private bool m_isAutoScale;
		private int m_seq125;
		// major tick
		private MajorTick m_majorTick; 
		// the Label configuration for Ticks
		private TickLabels m_tickLabels; 
		// Distance between the Border and the ticks	
		private int m_tickMarginDelta;
		// MinorTick Length
		private int m_minorTickLength;
		// The Number of MinorTicks between two MajorTicks.
		private int m_minorTicksPerMajorTick; 
		private Utility m_utility;
		private bool m_linearChangedToLog;
		private bool m_logChangedToLinear;
		private double m_preLogMinValue;
		private double m_preLogMaxValue;
		private System.Drawing.SizeF m_previousLabelSize = new System.Drawing.SizeF(25, 12);

		internal Axis( GraphBase parentGraph )
		{
			Parent = parentGraph;
			this.m_logCycle = LOGCYCLE;
			m_autoScaleMargin = 0;
			this.m_isAxisX = true;
			this.m_caption = new Caption(parentGraph);
			this.m_majorTick = new MajorTick(this);
			this.m_tickLabels = new TickLabels(this);
			this.m_tickMarginDelta = 0;
			this.m_initTicksPerLabel = this.m_tickLabels.TicksPerLabel;
			this.m_isCenter = false;
			this.m_coordStyle = CoordStyle.Linear;
			this.m_linearChangedToLog = false;
			this.m_logChangedToLinear = false;
			this.m_isAutoScale = true;
			this.m_seq125 = 0;
			this.m_minPix = 128;
			this.m_maxPix = 528;
			// This copies m_minValue before it is assigned below, so the pre-log min starts at 0
			// rather than -100.
			this.m_preLogMinValue = this.m_minValue;
			this.m_minValue = -100.0;
			this.m_maxValue = 100.0;
			this.m_initMin = this.m_minValue;
			this.m_initMax = this.m_maxValue;
			// Only the stored initial spacing is set here. The MajorTick keeps whatever spacing it
			// was constructed with.
			this.m_initMajorTickSpacing = 25.0; // old default value.
			this.m_savedMaxV = Double.MaxValue;
			this.m_savedMinV = Double.MinValue;
			this.m_setMinAfterMaxNeeded = false;
			this.m_setMaxAfterMinNeeded = false;
			this.m_zoomFactorSetByMinMax = false;
			this.m_zoomFactorRestored = false;
			this.m_zoomFactor = 1.0;
			this.m_minorTickLength = 3;
			this.m_minorTicksPerMajorTick = 5;
			m_isInitialDraw = true;
			this.m_needRescale = false;
			m_utility = new Utility();
		}

		/// <summary>
		///	Gets or sets the Spacing of the Major Ticks measured in DataValue units.
		/// </summary>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.TickLabels.TicksPerLabel"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.TickLabels.TickLabelVisible"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.MajorTickLength"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.MinorTicksPerMajorTick"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.Color"/>
		[DefaultValue((double)25)]
		[Description("Spacing in DataValue units between Major Ticks.")]
		public double MajorTickSpacing
		{
			get
			{
				return this.MajorTick.Spacing;
			}
			set
			{
				if (value <= 0)
				{
					throw new System.ArgumentOutOfRangeException(Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("RequirePositive"));
				}
				else
				{
					this.MajorTick.Spacing = value;
				}
			}
		}

		/// <summary>
		///	Gets or sets the length of the Major Ticks measured in pixels.
		/// </summary>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.MajorTickSpacing"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.MinorTicksPerMajorTick"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.TickLabels.TickLabelVisible"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.TickLabels.TicksPerLabel"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.Color"/>
		[DefaultValue((int)6)]
		[Description("The length of the Major Ticks measured in pixels.")]
		public int MajorTickLength
		{
			get
			{
				return this.MajorTick.Length;
			}

			set
			{
				if (value < 0)
				{
					throw new System.ArgumentException(Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("NoLessThan0"));
				}

				if (this.MajorTick.Length == value)
				{
					return;
				}
				
				this.MajorTick.Length = value;
			}
		}

		/// <summary>
		///	Gets or sets the Line color of the Axis.
		/// </summary>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.MajorTickSpacing"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.MinorTicksPerMajorTick"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.TickLabels.TickLabelVisible"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.TickLabels.TicksPerLabel"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Graticule.XColor"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Graticule.YColor"/>
		[Category("The Appearance")]
		public override Color Color
		{
			get
			{
				return base.Color;
			}
			set
			{
				if (base.Color == value)
				{
					return;
				}
				base.Color = value;

				if (Parent != null)
				{
					if (this.IsAxisX)
					{
						Parent.Graticule.XColor = value;
					}
					else
					{
						Parent.Graticule.YColor = value;
					}
					Parent.Invalidate();
				}	
			}
		}

		/// <summary>
		///	Gets or sets the MajorTick configuration for the Axis.
		/// </summary>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.MajorTick"/>
		[Description("MajorTick's configuration.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		internal MajorTick MajorTick
		{
			get
			{
				return this.m_majorTick;
			}

			set
			{
				value.ParentAxis = this;
				// ParentAxis is reassigned even when the same instance is set again. Only a
				// different instance triggers a repaint.
				if ( (object)this.m_majorTick != (object)value)
				{
					this.m_majorTick = value;
					if (Parent != null)
						Parent.Invalidate();
				}
			}		
		}

		/// <summary>
		///	Gets or Sets the Label configuration for the Ticks.
		/// </summary>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.TickLabels"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.FontInfoConsumer"/>
		[Description("The Label configuration for Ticks.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TickLabels TickLabels
		{
			get
			{
				return this.m_tickLabels;
			}
			set
			{
				value.ParentAxis = this;
				m_tickLabels.ParentAxis = this;
				// The incoming TicksPerLabel is copied into the current labels before the swap, so
				// the old object also carries the new value.
				m_tickLabels.TicksPerLabel = value.TicksPerLabel;
				
				if ( (object)m_tickLabels != (object)value)
				{
					m_tickLabels = value;
					if (Parent != null)
						Parent.Invalidate();
				}
			}
		}

		/// <summary>
		///	Gets or sets this Axis's caption. The caption is drawn beside the Axis. It is the title.
		/// </summary>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Caption"/>
		[Description("The Axis Caption is drawn beside the Axis. It is the title.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Caption Caption
		{
			get
			{
				return this.m_caption;
			}
			set
			{
				// The caption takes this axis's Parent before the identity check. Its caption type
				// follows IsAxisX only when a different instance is assigned.
				value.Parent = this.Parent;
				if ( (object)m_caption != (object)value )
				{
					if (this.IsAxisX)
					{
						value.CaptionType = CaptionType.XAxis;
					}
					else
					{
						value.CaptionType = CaptionType.YAxis;
					}
					this.m_caption = value;
					if (Parent != null)
						Parent.Invalidate();
				}
			}
		}

		private bool ShouldSerializeMinValue()
		{
			// A range equal to its initial value is left out of designer-generated code.
			if (this.m_minValue == this.m_initMin)
				return false;
			else
				return true;
		}

		/// <summary>
		///	Gets or sets the minimum data value which will be displayed by this axis.
		///	Setting this value does not change the min and max of the associated traces.
		/// </summary>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.MaxValue"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Trace.XAxisMin"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Trace.YAxisMin"/>
		[Description("Minimum data value setting for the Axes in the PlotArea.")]
		public double MinValue
		{
			get
			{
				return this.m_minValue;
			}
			set
			{
				Trace tr = null;
				// A highlighted trace takes the new bound alone, and the loop stops at the first
				// one found. Only when none is highlighted does every visible trace receive it.
				foreach (Trace trace in Parent.TracesInternal)
				{
					if (trace.Highlight == true)
					{
						tr = trace;
						if (this.IsAxisX)
						{
							trace.XAxisMin = value;
							// When Seq125 is 3 (not scaled), the trace keeps its own X tick
							// spacing rather than copying the axis spacing.
							if (Parent.XAxis.Seq125 != 3)
							{
								trace.XMajorTickSpacing = Parent.XAxis.MajorTickSpacing;
							}
							break;
						}
						else
						{
							trace.YAxisMin = value;
							break;
						}
				    }
				}

				if (tr == null)
				{
					for (int i = 0; i < Parent.TracesInternal.Count; i++)
					{
						Trace t = (Trace)Parent.TracesInternal[i];
						
						if (t.Visible == true)
						{
							if (this.IsAxisX)
							{
								t.XAxisMin = value;
								if (Parent.XAxis.Seq125 != 3)
								{
									t.XMajorTickSpacing = Parent.XAxis.MajorTickSpacing;
								}
							}
							else
							{
								t.YAxisMin = value;
							}
						}
					}
				}

				// if the traces are in log scale, use the same method to calculate
				// the zoom factor so that they are zoomed exact the same factor
				// as if they are linear scale (don't call t.CalcZoomFactorForLog).
				if (m_zoomFactorSetByMinMax)
				{
					// Rescales the zoom factor against the initial range with the new min and the
					// current max. Example: initial range -100..100 and a new range 0..100 give
					// 200 / 100 = 2. If value equals m_maxValue this divides by zero and yields
					// infinity rather than throwing.
					m_zoomFactor = (m_initMax - m_initMin) / (m_maxValue - value);
				}

				// Outside design mode an inverted or equal min is parked in m_savedMinV rather
				// than rejected, so the caller can set max next. The MaxValue setter applies it
				// once max exceeds it, or throws then.
				if (value >= this.MaxValue)
				{
					if (Parent != null)
					{
						if (Parent.IsDesignMode)
						{
							// This repeats the outer test, so in design mode the branch always
							// throws.
							if (value >= this.MaxValue)
								throw new System.ArgumentException(Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("MinNoLessThanMax"));
						}
						else
						{
							// The highlighted or visible traces have already received the parked
							// value above, even though the axis min stays unchanged for now.
							this.m_savedMinV = value;
							this.m_setMinAfterMaxNeeded = true;
							return;
						}
					}
					else
						return;
				}
				else
				{
					this.m_minValue = value;
					this.m_needRescale = true;
					if (Parent != null) 
					{
						ResetValueTruncated();

						// Any explicit min set in design mode or before data is plotted always
						// turns auto scaling off.
						if (Parent.IsDesignMode || !Parent.DataPlotted)
						{
							if (this.m_isAutoScale)
							{
								this.m_isAutoScale = false;
							}
						}

						if (Parent.DataPlotted)
						{
							if (this.IsAxisX)
							{
								// don't compare the values directly, because the trace's Min/Max may be 
								// changed by auto determination, so there is a precision error.
								if (this.m_isAutoScale &&
									((tr != null && this.MinValue != (tr.XMin - m_autoScaleMargin * (tr.XMax - tr.XMin) / 100))
									|| (tr == null && this.MinValue != (Parent.XMin - m_autoScaleMargin * (Parent.XMax - Parent.XMin) / 100))
									))
								{
									this.m_isAutoScale = false;
								}
							
							}
							else
							{
								// don't compare the values directly, because the trace's Min/Max may be 
								// changed by auto determination, so there is a precision error.
								if (this.m_isAutoScale && 
									((tr != null && this.MinValue != (tr.YMin - m_autoScaleMargin * (tr.YMax - tr.YMin) / 100))
									|| (tr == null && this.MinValue != (Parent.YMin - m_autoScaleMargin * (Parent.YMax - Parent.YMin) / 100))
									))
								{
									this.m_isAutoScale = false;
								}
							}
						}

						// This completes a max that was parked earlier because it was not above
						// the old min. That max now wins if it is above the new min. Otherwise
						// this setter throws, since no later call would apply it.
						if (this.m_setMaxAfterMinNeeded)
						{
							// Double.MaxValue is the "no max saved" sentinel set in the
							// constructor and restored below.
							if (m_savedMaxV != Double.MaxValue 
							    && m_savedMaxV > m_minValue)
							{
								// means max value setting is valid now
								m_maxValue = m_savedMaxV;
							}
							else  // neither set max, nor set min will be called again. Checking is cannot be omitted.
							{
								if (IsAxisX)
								{
									if (m_savedMaxV < m_minValue)
									{
										throw new System.ArgumentException(Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("XAxis") 
											+ Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("Setting") 
											+ Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("MaxValue") 
											+ ":" + m_savedMaxV + "<" + Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("MinValue") + ":" + m_minValue);
									}
									else
									{
										throw new System.ArgumentException(Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("XAxis") 
											+ Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("Setting") 
											+ Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("MaxValue") 
											+ ":" + m_savedMaxV + " = " + Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("MinValue") + ":" + m_minValue);
									}
								}
								else
								{
									if (m_savedMaxV < m_minValue)
									{
										throw new System.ArgumentException(Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("YAxis") 
											+ Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("Setting") 
											+ Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("MaxValue") 
											+ ":" + m_savedMaxV + " < " + Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("MinValue") + ":" + m_minValue);
									}
									else
									{
										throw new System.ArgumentException(Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("YAxis") 
											+ Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("Setting") 
											+ Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("MaxValue") 
											+ ":" + m_savedMaxV + " = " + Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("MinValue") + ":" + m_minValue);
									}
								}
							}
							// LogMax is recomputed only when a parked max is applied, because only
							// that path changes m_maxValue here.
							if (this.m_coordStyle == CoordStyle.Log) 
							{
								LogMax = Math.Log10(MaxValue);
							}
							// Clears the pending state so a later MinValue set does not re-apply a
							// stale max.
							m_savedMaxV = double.MaxValue;
							m_setMaxAfterMinNeeded = false;
						}
						Parent.Invalidate();
					}
				}
			}
		}

		private bool ShouldSerializeMaxValue()
		{
			if (this.m_maxValue == this.m_initMax)
				return false;
			else
				return true;
		}
		
		/// <summary>
		///	Gets or sets the maximum data value which will be displayed by this axis.
		///	Setting this value does not change the min and max of the associated traces.
		/// </summary>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.MinValue"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Trace.XAxisMax"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Trace.YAxisMax"/>
		[Description("Maximum data value setting for the Axes in the PlotArea.")]
		public double MaxValue
		{
			get
			{
				return this.m_maxValue;
			}
			set
			{
				Trace tr = null;
				foreach (Trace trace in Parent.TracesInternal)
				{
					if (trace.Highlight == true)
					{
						tr = trace;
						if (this.IsAxisX)
						{
							trace.XAxisMax = value;
							if (Parent.XAxis.Seq125 != 3)
							{
								trace.XMajorTickSpacing = Parent.XAxis.MajorTickSpacing;
							}
							break;
						}
						else
						{
							trace.YAxisMax = value;
							break;
						}
					}
				}

				if (tr == null)
				{
					for (int i = 0; i < Parent.TracesInternal.Count; i++)
					{
						Trace t = (Trace)Parent.TracesInternal[i];
						
						if (t.Visible == true)
						{
							if (this.IsAxisX)
							{
								t.XAxisMax = value;
								if (Parent.XAxis.Seq125 != 3)
								{
									t.XMajorTickSpacing = Parent.XAxis.MajorTickSpacing;
								}
							}
							else
							{
								t.YAxisMax = value;
							}
						}
					}
				}

				// if the traces are in log scale, use the same method to calculate
				// the zoom factor so that they are zoomed exact the same factor
				// as if they are linear scale (don't call t.CalcZoomFactorForLog).
				if (m_zoomFactorSetByMinMax)
				{
					// Same ratio as in MinValue but with the new max. Example: initial range
					// -100..100 and a new range -100..0 give 200 / 100 = 2.
					m_zoomFactor = (m_initMax - m_initMin) / (value - m_minValue);
				}

				// allow for MinValue is not set, but MaxValue is set first (default MinValue is -100.0).
				if (value <= this.MinValue)
				{
					// Unlike MinValue, this dereferences Parent without a null check.
					if (Parent.IsDesignMode)
					{
						if (value <= this.MinValue)
							throw new System.ArgumentException(Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("MaxNoGreaterThanMin"));
					}
					else
					{
						this.m_savedMaxV = value;
						this.m_setMaxAfterMinNeeded = true;
						return;
					}
				}
				else
				{	
					this.m_maxValue = value;
					this.m_needRescale = true;
					if (Parent != null) 
					{
						ResetValueTruncated();
						
						if (Parent.IsDesignMode || !Parent.DataPlotted)
						{
							if (this.m_isAutoScale)
							{
								this.m_isAutoScale = false;
							}
						}
						
						if (Parent.DataPlotted)
						{
							if (this.IsAxisX)
							{
								// don't compare the values directly, because the trace's Min/Max may be 
								// changed by auto determination, so there is a precision error.
								if (this.m_isAutoScale &&
									((tr != null && this.MaxValue != (tr.XMax + m_autoScaleMargin * (tr.XMax - tr.XMin) / 100))
									|| (tr == null && this.MaxValue != (Parent.XMax + m_autoScaleMargin * (Parent.XMax - Parent.XMin) / 100)))
									)
								{
									this.m_isAutoScale = false;
								}
							}
							else
							{	 
								// don't compare the values directly, because the trace's Min/Max may be 
								// changed by auto determination, so there is a precision error.
								if (this.m_isAutoScale &&
									((tr != null && this.MaxValue != (tr.YMax + m_autoScaleMargin * (tr.YMax - tr.YMin) / 100))
									|| (tr == null && this.MaxValue != (Parent.YMax + m_autoScaleMargin * (Parent.YMax - Parent.YMin) / 100)))
									)
								{
									this.m_isAutoScale = false;
								}
							}
						}

						if (this.m_setMinAfterMaxNeeded)
						{
							// Double.MinValue is the "no min saved" sentinel. The parked min takes
							// effect only if it is now below the new max.
							if (m_savedMinV != double.MinValue
							    && m_savedMinV < m_maxValue)
							{
								// means min value setting is valid now
								m_minValue = m_savedMinV;
							}
							else  // neither set max, nor set min will be called again. Checking is cannot be omitted.
							{
								if (IsAxisX)
								{
									if (m_savedMinV > m_maxValue)
									{
										throw new System.ArgumentException(Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("XAxis") 
											+ Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("Setting") 
											+ Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("MinValue") 
											+ ":" + m_savedMinV + ">" + Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("MaxValue") + ":" + m_maxValue);
									}
									else
									{
										throw new System.ArgumentException(Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("XAxis") 
											+ Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("Setting") 
											+ Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("MinValue") 
											+ ":" + m_savedMinV + " = " + Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("MaxValue") + ":" + m_maxValue);
									}
								}
								else
								{
									if (m_savedMinV > m_maxValue)
									{
										throw new System.ArgumentException(Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("YAxis") 
											+ Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("Setting") 
											+ Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("MinValue") 
											+ ":" + m_savedMinV + ">" + Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("MaxValue") + ":" + m_maxValue);
									}
									else
									{
										throw new System.ArgumentException(Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("YAxis") 
											+ Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("Setting") 
											+ Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("MinValue") 
											+ ":" + m_savedMinV + " = " + Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("MaxValue") + ":" + m_maxValue);
									}
								}
							}
							// LogMin is refreshed only when a parked min is applied.
							if (this.m_coordStyle == CoordStyle.Log) 
							{
								LogMin = Math.Log10(MinValue);
							}
							m_savedMinV = double.MinValue;
							m_setMinAfterMaxNeeded = false;
						}
						Parent.Invalidate();
					}
				}
			}
		}

		/// <summary>
		///	Gets or sets the ZoomFactor for this axis, which is used when a ZoomTool is active.
		/// </summary>
		/// <remarks>
		///  ZoomFactor is the ratio of the absolute difference of MaxValue/MinValue of the GraphControl
		///  and the absolute difference of MaxValue/MinValue of the Axis. 
		///  
		///  Setter:
		///  
		///  The new value of MinValue and MaxValue will be calculated using ZoomStartMin
		///  and ZoomStartMax because when ZoomFactor is changed, ZoomStartMin/ZoomStartMax and
		///  ZoomFactor is used to calculate MinValue and MaxValue in Scaler.cs.
		///  
		///  Because MinValue and MaxValue are correlated, and they are only changed by a multiple ratio
		///  (divide). For example, if MinValue is decreased, then MaxValue will be increased automatically, 
		///  based on ZoomFacor. The user may change MinValue and MaxValue through property grid, or the 
		///  Axis menu, which will cause inconsistency between MinValue/MaxValue and ZoomFactor. 
		///  
		///  To avoid this problem, we keep track of this change by m_zoomFactorSetByMinMax. When the 
		///  user changes MinValue or MaxValue, by the way above, then change m_zoomFactorSetByMinMax 
		///  to true, then the ZoomFactor will be re-calculated.
		///  
		///  Getter:
		///  
		///  Returns ZoomFactor.
		///  
		/// </remarks>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.MaxValue"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.MinValue"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.ZoomStartMin"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.ZoomStartMax"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.MinMaxChangedByZoom"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Trace.ZoomFactor"/>
		[DefaultValue((double)1)]
		[Description("ZoomFactor is the ratio of the absolute difference of MaxValue/MinValue of the GraphControl and the absolute difference of the current MaxValue/MinValue of the Axis")]
		[Category("Scaling Configuration")]
		internal double ZoomFactor
		{
			get
			{
				return m_zoomFactor;
			}
			set
			{
				if (value <= 0) 
				{
					throw new System.ArgumentException(Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("RequirePositive"));
				}
				else
				{
					m_zoomFactor = value;
					// This path skips itself when the factor comes from a MinValue/MaxValue change
					// or from a restore. In that case the range already matches and recomputing it
					// would loop back through those setters.
					if (Parent != null && !m_zoomFactorSetByMinMax && !m_zoomFactorRestored)
					{
						// Zooms symmetrically about the centre of the range that held when zooming
						// started. Example: a start range of -100..100 with a factor of 4 gives a
						// half width of 100 and a new range of -25..25.
						double halfWidth = 0.5 * (this.ZoomStartMax - this.ZoomStartMin);
						double center = 0.5 * (this.ZoomStartMax + this.ZoomStartMin);
						// MinValue is set before MaxValue. If the new min is not below the current
						// max, MinValue parks it, and the MaxValue call then applies it.
						this.MinValue = center - halfWidth / m_zoomFactor;
						this.MaxValue = center + halfWidth / m_zoomFactor;
					} 
				}
			}
		}

		/// <summary>
		///	Gets or sets the Axis' Auto Scale Margin.
		/// </summary>
		/// <remarks>
		///	Specifies the absolute difference, as a percentage, of
		///	the distance between the MaxValue and the Axis when AutoScaled 
		///	or the MinValue and the Axis when AutoScaled. 
		///	This distance is a configurable margin.
		/// </remarks>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.MaxValue"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.MinValue"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.MinV"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.MaxV"/>
		[DefaultValue((int)0)]
		[Description("Specify the absolute difference, as a percentage, of the distance between the MaxValue and the axis when autoscaled or the MinValue and the Axis when AutoScaled. This distance is a configurable margin.")]
		[Category("Scaling Configuration")]
		public int AutoScaleMargin
		{
			get 
			{
				return m_autoScaleMargin; 
			}
			set
			{
				if (m_autoScaleMargin != value)
				{
					// The margin is a whole percentage from 0 to 31 inclusive. Values outside that
					// range throw and leave the old margin.
					if (value < 0 || value > 31) // > 31 will not be a good hard-code.
					{
						throw new System.ArgumentOutOfRangeException(Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("InvalidAutoScaleMargin"));
					}
					else 
					{
						m_autoScaleMargin = value;
					}
					
					if (Parent != null)
					{
						if (this.AutoScale)
						{
							if (IsAxisX)
							{
								if (!Parent.IsDesignMode && Parent.DataPlotted)
								{
									// MinMaxChangedByZoom is raised around the two sets so each
									// one recomputes ZoomFactor from the new range. It is lowered
									// afterward so that later ZoomFactor sets move the range
									// again.
									MinMaxChangedByZoom = true;
									// Example: X data 0..200 with a margin of 5 gives a delta of
									// 10 and an axis range of -10..210.
									double delta = m_autoScaleMargin * (Parent.XMax - Parent.XMin) / 100;
									MinValue = Parent.XMin - delta;
									MaxValue = Parent.XMax + delta;
									MinMaxChangedByZoom = false;
									Parent.PushXMinMaxValue(Parent);
								}
							}
							else
							{
								if (!Parent.IsDesignMode && Parent.DataPlotted)
								{
									MinMaxChangedByZoom = true;
									double delta = m_autoScaleMargin * (Parent.YMax - Parent.YMin) / 100;
									MinValue = Parent.YMin - delta;
									MaxValue = Parent.YMax + delta;
									MinMaxChangedByZoom = false;
									Parent.PushYMinMaxValue(Parent);
								}
							}
						}
						Parent.Invalidate();
					}
				}
			}
		}

		/// <summary>
		///	Adjust the scale range to generate a 1-2-5 sequence when AutoScale is true.
		/// </summary>
		/// <param name="theValue">The theValue calculated according to the original MajorTickSpacing.</param>
		/// <param name="Direction">-1: Ceil; 0: Near; 1: Flor</param>
		/// <returns>theValue in 1-2-5 sequence.</returns>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.MajorTickSpacing"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.ToSeq125"/>
		internal static double GetSeq125Value(double theValue, int Direction)
		{
			// Exact 0, 1, 2 and 5 come back unchanged without passing through the logarithm, so
			// they keep their exact values. The check does not cover 10, 20, 50 and so on.
			if (theValue == 0) return 0;
			if (theValue == 1) return 1;
			if (theValue == 2) return 2;
			if (theValue == 5) return 5;

			double frac;
			double exp;
			double ret;

			// l is the decimal exponent of |theValue|. frac is its fractional part, shifted onto
			// the same sign as l. IEEERemainder returns a value in [-0.5, 0.5], hence the
			// correction.
			double l = Math.Log10(Math.Abs(theValue));
			frac = System.Math.IEEERemainder(l, 1.0);
			if (frac < 0 && l > 0) {
				frac += 1;
			} else if (frac > 0 && l < 0) {
				frac -= 1;
			}
			// exp truncates toward zero. Together with the signed frac, this keeps exp + frac == l
			// for both large and small inputs.
			if (l > 0) {
				exp = System.Math.Floor(l);
			} else if (l < 0) {
				exp = System.Math.Ceiling(l);
			} else {
				exp = 0;
			}
			// The thresholds compare frac with log10 of 1-2-5 steps. Negative thresholds such as
			// log10(0.2) handle inputs below 1, where frac is negative.
			switch (Direction) {
				case 1: // Floor
					// The tolerance of 1e-12 stops rounding noise from pushing a value that is
					// already on a 1-2-5 step up or down one step.
					frac = frac + tol;
					if (frac < Math.Log10(0.2)) {
						l = Math.Pow(10, exp) / 10;
					} else if (frac < Math.Log10(0.5)) {
						l = Math.Pow(10, exp) / 5;
					} else if (frac < Math.Log10(1)) {
						l = Math.Pow(10, exp) / 2;
					} else if (frac < Math.Log10(2)) {
						l = Math.Pow(10, exp);
					} else if	(frac < Math.Log10(5)) {
						l = Math.Pow(10, exp) * 2;
					} else {
						l = Math.Pow(10, exp) * 5;
					}
					break;
				case 0: // Nearst
					// Rounds to the nearest step using midpoints 1.5, 3.5 and 7.5. Example: 37 has
					// l ≈ 1.568, exp = 1 and frac ≈ 0.568, which lies between log10(3.5) and
					// log10(7.5), so the result is 5 * 10 = 50.
					if (frac < Math.Log10(0.15)) {
						l = Math.Pow(10, exp) / 10;
					} else if (frac < Math.Log10(0.35)) {
						l = Math.Pow(10, exp) / 5;
					} else if (frac < Math.Log10(0.75)) {
						l = Math.Pow(10, exp) / 2;
					} else if (frac < Math.Log10(1.5)) {
						l = Math.Pow(10, exp);
					} else if	(frac < Math.Log10(3.5)) {
						l = Math.Pow(10, exp) * 2;
					} else if	(frac < Math.Log10(7.5)) {
						l = Math.Pow(10, exp) * 5;
					} else {
						l = Math.Pow(10, exp) * 10;
					}
					break;
				case -1: // Ceil
					frac = frac - tol;
					// Example for Ceil: 37 gives frac ≈ 0.568, which is above log10(2) but not
					// log10(5), so the result is 50.
					if (frac > Math.Log10(5)) {
						l = Math.Pow(10, exp) * 10;
					} else if (frac > Math.Log10(2)) {
						l = Math.Pow(10, exp) * 5;
					} else if (frac > Math.Log10(1)) {
						l = Math.Pow(10, exp) * 2;
					} else if (frac > Math.Log10(0.5)) {
						l = Math.Pow(10, exp);
					} else if (frac > Math.Log10(0.2)) {
						l = Math.Pow(10, exp) / 2;
					} else {
						l = Math.Pow(10, exp) / 5;
					}
					break;
			}
			// Reapplies the sign dropped by Math.Abs above.
			if (theValue < 0) {
				ret = -l;
			} else if (theValue > 0) {
				ret = l;
			} else {
				ret = 0;
			}
			return ret;
		}

		/// <summary>
		///	Gets or sets the 1-2-5 sequence indicator.
		/// </summary>
		/// <remarks>
		///	Indicates whether or not the GraphControl's Traces are scaled according
		///	to the 1-2-5 sequence. 
		///	
		///	Scaled - 0
		///	Scaled and Centered - 1
		///	Scaled towards Zero - 2
		///	Not Scaled - 3
		/// </remarks>
		[Category("Scaling Configuration")]
		[DefaultValue((int)0)]
		[Description("Indicates the type of the scaling of the GraphControl's traces: 1-2-5 sequence or not.")]
		public int Seq125
		{
			get {return m_seq125;}
			set {m_seq125 = value;}
		}

		internal void ToSeq125()
		{
			double min, max;
			min = MinValue;
			max = MaxValue;
			// Tick spacing is set before the range. MinValue and MaxValue copy the axis spacing
			// into the traces, so those traces receive the new spacing.
			MajorTickSpacing = ToSeq125(ref min, ref max);
			// Min goes first. If the new min is at or above the old max, MinValue parks it and
			// MaxValue then applies it.
			MinValue = min;
			MaxValue = max;
		}

		internal double ToSeq125(ref double min, ref double max) 
		{
			double ts = this.MajorTickSpacing;  //calculated tick spacing in units
			// A range narrower than 1e-12 is left as it is, which avoids a zero or denormal tick
			// spacing.
			if (max - min < tol) 
				return ts;
			switch (m_seq125) 
			{
				case 1:  // Scaled and Centered -- Between MaxValue and MinValue
					// The span is cut into about 9 spacings and rounded down to a 1-2-5 step.
					// Centred mode then uses 10 spacings, 5 on each side of the rounded centre.
					double mtl = (max - min) / 9;	// 9 is a non-general magic number. 
					mtl = GetSeq125Value(mtl, 1);
					// num is the range centre measured in spacings, offset by half a step so the
					// int cast rounds half away from zero. Example: 3..97 gives mtl ≈ 10.44, which
					// floors to 10; the centre of 50 gives num = 5.5, so the range becomes 0..100.
					double num = (max + min) / 2 / mtl;
					num += num > 0 ? 0.5 : -0.5;
					// If the centre does not fit in an int, the code falls back to scaling toward
					// zero. Only the upper bound is checked.
					if (num <= int.MaxValue) 
					{
						max = mtl * ((int)num + 5);
						min = mtl * ((int)num - 5);
						ts = mtl;
						break;
					}
					else
					{
						goto case 2;
					}
				case 2:  // Scaled towards Zero
					mtl = (max - min) / 9;	// 9 is a non-general magic number. 
					// Expands outward to whole multiples of the nearest 1-2-5 spacing. Example:
					// 3..97 gives mtl = 10 and a range of 0..100.
					mtl = GetSeq125Value(mtl, 0);		// Neast
					max = mtl * Math.Ceiling(max / mtl);
					min = mtl * Math.Floor(min / mtl);
					ts = mtl;
					break;
			}
			return ts;
		}
		
		/// <summary>
		///	Gets or sets the GraphControl's AutoScale boolean.
		/// </summary>
		/// <remarks>
		///  Indiactes whether or not the GraphControl's traces are automatically 
		///	 scaled. If AutoScale is true, then MajorTickSpacing will be adjusted to accommodate 
		///	'nice' ticklabels. If 1-2-5 sequence is set, then MajorTickSpacing also must be
		///	ajusted so that it fits into 1-2-5 sequence.
		/// </remarks> 
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.AutomaticScaling"/>
		[Description("Indicates whether the Axis' Min/Max are automatically scaled when the Traces are initially plotted.")]
		[Category("Scaling Configuration")]
		public bool AutomaticScaling
		{
			get { return AutoScale; }
			set { AutoScale = value; }
		}

		[DefaultValue(false)]
		[Description("Indicates whether the GraphControl's traces are automtically scaled or not.")]
		[Category("Scaling Configuration")]
		internal bool AutoScale
		{
			get
			{
				return m_isAutoScale;
			}

			set
			{
				// Enabling auto scale rescales from the graph's data range right away. Disabling
				// it only clears the flag.
				if (Parent != null)
				{
					if (value)
					{
						if (this.IsAxisX)
						{
							if (Parent != null && !Parent.IsDesignMode)
							{
								// to avoid that Axis.MaxValue = Axis.MinValue
								double marg;
								// A zero data span would give a zero margin, so min would equal
								// max. In that case 20% of the value is used instead, or 0.02 when
								// the value is 0, and that margin also becomes the tick spacing.
								if (Parent.XMax - Parent.XMin != 0)
								{
									marg = System.Math.Abs(m_autoScaleMargin * (Parent.XMax - Parent.XMin) / 100);
								}
								else
								{
									if (Parent.XMax != 0)
									{
										marg = System.Math.Abs(Parent.XMax * 20 / 100);
									}
									else
									{
										marg = 0.02;
									}
									this.MajorTick.Spacing = marg;
								}

								// Double.MaxValue and Double.MinValue in the graph's XMin and XMax
								// are treated as "no data yet", so those bounds are left
								// unchanged.
								if (Parent.XMin != double.MaxValue)
								{
									MinValue = Parent.XMin - marg;
								}
												
								if (Parent.XMax != double.MinValue)
								{
									MaxValue = Parent.XMax + marg;
								}
							}
						}
						else
						{
							if (Parent != null && !Parent.IsDesignMode)
							{
								double marg;
								if (Parent.YMax - Parent.YMin != 0)
								{
									marg = System.Math.Abs(m_autoScaleMargin * (Parent.YMax - Parent.YMin) / 100);
								}
								else
								{
									if (Parent.YMax != 0)
									{
										marg =  System.Math.Abs(Parent.YMax * 20 / 100);
									}
									else
									{
										marg = 0.02;
									}
									this.MajorTick.Spacing = marg;
								}

								if (Parent.YMin != double.MaxValue)
								{
									MinValue = Parent.YMin - marg;
								}
												
								if (Parent.YMax != double.MinValue)
								{
									MaxValue = Parent.YMax + marg;
								}
							}
						}
						// ToSeq125 runs even in design mode. Its result depends on the Seq125
						// mode, and it is a no-op when Seq125 is 0 or 3.
						this.ToSeq125();
					}
				}
				// The flag is stored last. The MinValue and MaxValue sets above can clear
				// m_isAutoScale, and this line restores the requested state.
				m_isAutoScale = value;
			}
		}

		/// <summary>
		///	Gets or sets the Axis CoordinateStyle
		/// </summary>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.CoordStyle"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.InitMaxValue"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.InitMinValue"/> 
		[Category("Scaling Configuration")]
		[Description("Indicates whether the Axis Coordinate Style is Log or Linear.")]
		[DefaultValue(CoordStyle.Linear)]
		public CoordStyle CoordStyle
		{
			get
			{
				return this.m_coordStyle;
			}
			set
			{
				if (this.m_coordStyle != value)
				{
					this.m_coordStyle = value;
					if (this.m_coordStyle == CoordStyle.Log)
					{
						this.LinearChangedToLog = true;
						// The linear range is saved so that switching back to Linear can restore
						// it.
						this.MinValuePreLogScaling = this.MinValue;
						this.MaxValuePreLogScaling = this.MaxValue;
						// A log axis needs a positive range. If only the min is non-positive, it
						// becomes 10^(trunc(log10 max) - 3). Example: a max of 100 gives a min of
						// 0.1.
						if (this.MaxValue > 0)
						{
							if (this.MinValue <= 0)
							{
								this.MinValuePreLogScaling = this.MinValue;
								// The field is written directly so the MinValue setter's trace
								// updates and checks do not run.
								this.m_minValue = System.Math.Pow(10, (int)System.Math.Log10(MaxValue) - 3);
							}
						}
						else
						{
							// With no positive max, a fixed range of 1e-6..1e-3 is used.
							this.MinValuePreLogScaling = this.MinValue;
							this.m_minValue = 1e-006;
							this.MaxValuePreLogScaling = this.MaxValue;
							this.m_maxValue = 0.001;
						}
						this.LogMin = System.Math.Log10(MinValue);
						this.LogMax = System.Math.Log10(MaxValue);
						// A log axis labels every major tick.
						this.TickLabels.TicksPerLabelV = 1;
					}
					else if (this.m_coordStyle == CoordStyle.Linear)
					{
						this.LogChangedToLinear = true;
						// The pre-log range is restored only if this axis actually went through a
						// Linear-to-Log switch. The setters push that range to the traces.
						if (this.LinearChangedToLog) 
						{
							this.MinValue = this.MinValuePreLogScaling;
							this.MaxValue = this.MaxValuePreLogScaling;
							this.LinearChangedToLog = false;
						}
					}
					if (Parent != null)
					{
						Parent.Invalidate();
					}
				}
			}
		}


		/// <summary>
		///	Gets or sets the MinorTick Length in pixels
		/// </summary>
		/// <remarks>
		///	<para> The length of the MinorTicks measured in pixels.</para>
		///	<para>
		///		If the length is set greater than or equal to the length of the
		///		MajorTicks, the MajorTicks will not be plotted properly.
		///	</para>
		/// </remarks>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.MinorTicksPerMajorTick"/>
		[Category("Tick Configuration")]
		[Description("The MinorTick in pixels.")]
		[DefaultValue((int)3)]
		public int MinorTickLength
		{
			get
			{
				return m_minorTickLength;
			}
			set 
			{
				if (m_minorTickLength != value)
				{
					if (value < 0)
						throw new System.ArgumentException(Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("NoLessThan0"));

					m_minorTickLength = value;
				
					if (Parent != null)
						Parent.Invalidate();
				}
			}
		}

		/// <summary>
		///	Gets or sets the number of MinorTicks between two MajorTicks.
		/// </summary>
		/// <remarks>
		///	<para> The number of MinorTicks between two MajorTicks</para>
		///	<para>
		///		If the MinorTick number is set to greater than or equal to the length of the
		///		Major Ticks, the MajorTicks will not be plotted properly.
		///	</para>
		/// </remarks>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.MinorTickLength"/>
		[Description("The number of MinorTicks between two MajorTicks.")]
		[DefaultValue((int)5)]
		[Category("Tick Configuration")]    
		public int MinorTicksPerMajorTick
		{
			get
			{
				return m_minorTicksPerMajorTick;
			}
			// Changing the minor tick count can change the major spacing. If spacing is below two
			// pixels per minor tick, it grows to that minimum; if it exceeds half the plot width
			// or height, it shrinks to a third. Each adjustment remembers the spacing it replaced
			// and restores it once that spacing fits again. Both adjustments apply only to linear
			// axes.
			set 
			{
				// change spacing to satisfy this hard spec
				double pixelSpacing = 1.0, minSpacing = 1.0, limitSpacing = 1.0;
				bool xOutDone = false, xInDone = false, yInDone = false;
				bool yOutDone = false;
								
				if (m_minorTicksPerMajorTick != value)
				{
					if (value < 0)
						throw new System.ArgumentException(Agilent.TMFrameworkInternal.DataVisualization.ResMgr.GetString("NoLessThan0"));

					m_minorTicksPerMajorTick = value;
					if (Parent != null) 
					{
						if (this.CoordStyle == CoordStyle.Linear)
						{
							if (this.IsAxisX)
							{
								pixelSpacing = Parent.Scaler.XPixToXDelta(1);
								// Example: 5 minor ticks at 0.5 units per pixel give a minimum
								// major spacing of 2 * 5 * 0.5 = 5 units.
								minSpacing = 2 * MinorTicksPerMajorTick * pixelSpacing;
								if (this.MajorTick.Spacing < minSpacing && !xInDone)
								{
									this.MajorTick.SpacingB4AutoMagicOut = this.MajorTick.Spacing;
									minSpacing = m_utility.Round(minSpacing, this.TickLabels.SignificantDigit, true);
									this.MajorTick.Spacing = minSpacing;
									this.MajorTick.AutoMagicIsOut = true;
									xOutDone = true;					// out done
								}
								else if (this.MajorTick.AutoMagicIsOut && !xInDone
									&& this.MajorTick.SpacingB4AutoMagicOut >= minSpacing)
								{
									this.MajorTick.Spacing = this.MajorTick.SpacingB4AutoMagicOut;
									this.MajorTick.AutoMagicIsOut = false;
									xOutDone = true;					// out done
								}

								// Two pixels of the scaling bound are excluded before halving. The
								// later target uses a third of the same width.
								limitSpacing = Parent.Scaler.XPixToXDelta((Parent.PlotArea.ScalingBound.Size.Width - 2)/2);
								// The shrink test is skipped when the grow step has just changed
								// the spacing, so a single set cannot both grow and shrink it.
								if (this.MajorTick.Spacing > limitSpacing && !xOutDone)
								{
									this.MajorTick.SpacingB4AutoMagicIn = this.MajorTick.Spacing;
									limitSpacing = Parent.Scaler.XPixToXDelta((Parent.PlotArea.ScalingBound.Size.Width - 2) / 3);
									limitSpacing = m_utility.Round(limitSpacing, this.TickLabels.SignificantDigit, false);
									this.MajorTick.Spacing = limitSpacing;
									this.MajorTick.AutoMagicIsIn = true;
									xInDone = true;					// in done
								}
								else if (this.MajorTick.AutoMagicIsIn 
									&& this.MajorTick.SpacingB4AutoMagicIn <= limitSpacing)
								{
									this.MajorTick.Spacing = this.MajorTick.SpacingB4AutoMagicIn;
									this.MajorTick.AutoMagicIsIn = false;
									xInDone = true;					// in done
								}
							}
							else
							{
								pixelSpacing = Parent.Scaler.YPixToYDelta(1);
								minSpacing = 2 * MinorTicksPerMajorTick * pixelSpacing;
								if (this.MajorTick.Spacing < minSpacing && !yInDone)
								{
									this.MajorTick.SpacingB4AutoMagicOut = this.MajorTick.Spacing;
									minSpacing = m_utility.Round(minSpacing, this.TickLabels.SignificantDigit, true);
									this.MajorTick.Spacing = minSpacing;
									this.MajorTick.AutoMagicIsOut = true;
									yOutDone = true;				// out done
								}
								else if (this.MajorTick.AutoMagicIsOut && !yInDone
									&& this.MajorTick.SpacingB4AutoMagicOut >= minSpacing)
								{
									this.MajorTick.Spacing = this.MajorTick.SpacingB4AutoMagicOut;
									this.MajorTick.AutoMagicIsOut = false;
									yOutDone = true;				// out done
								}

								limitSpacing = Parent.Scaler.YPixToYDelta((Parent.PlotArea.ScalingBound.Size.Height - 2)/2);
								if (this.MajorTick.Spacing > limitSpacing && !yOutDone)
								{
									this.MajorTick.SpacingB4AutoMagicIn = this.MajorTick.Spacing;
									limitSpacing = Parent.Scaler.YPixToYDelta((Parent.PlotArea.ScalingBound.Size.Height - 2) / 3);
									limitSpacing = m_utility.Round(limitSpacing, this.TickLabels.SignificantDigit, false);
									this.MajorTick.Spacing = limitSpacing;
									this.MajorTick.AutoMagicIsIn = true;
									yInDone = true;					// in done
								}
								else if (this.MajorTick.AutoMagicIsIn 
									&& this.MajorTick.SpacingB4AutoMagicIn <= limitSpacing)
								{
									this.MajorTick.Spacing = this.MajorTick.SpacingB4AutoMagicIn;
									this.MajorTick.AutoMagicIsIn = false;
									yInDone = true;					// in done
								}
							}
						}
						Parent.Invalidate();
					}
				}
			}
		}

		public override string ToString()
		{
			return string.Format("Autoscale={0}, CoordStyle={1}", AutoScale, CoordStyle);
		}

		internal int LogCycle
		{
			get { return m_logCycle; }
			set { m_logCycle = value; }
		}

		/// <summary>
		///	Gets or sets boolean whether the TicksPerLabel change will break the loop in AdjustLabel
		/// </summary>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.AdjustLabels"/>
		internal bool IsLoopBreakByTicksPerLabelSet
		{
			get { return m_isLoopBreakByTicksPerLabelSet; }
			set { m_isLoopBreakByTicksPerLabelSet = value; }
		}

		/// <summary>
		///	Gets or sets boolean whether TicksPerLabel is set
		/// </summary>
		internal bool TicksPerLabelIsSet
		{
			get {return m_ticksPerLabelIsSet; }
			set {m_ticksPerLabelIsSet = value; }
		}

		/// <summary>
		/// The Utility class.
		/// </summary>
		internal Utility Utility 
		{
			get { return m_utility; }
		}
		/// <summary>
		/// Internal min pixel value for plot area.
		/// </summary>
		internal int MinPix
		{
			get { return m_minPix; }
			set { m_minPix = value; }
		}
		/// <summary>
		///	Gets or sets pre-tick label Size
		/// </summary>
		internal System.Drawing.SizeF PreviousLabelSize
		{
			get { return m_previousLabelSize;}
			set { m_previousLabelSize = value; }
		}
		/// <summary>
		/// Internal max pixel value for plot area.
		/// </summary>
		internal int MaxPix
		{
			get { return m_maxPix; }
			set { m_maxPix = value; }
		}

		/// <summary>
		///	Gets or sets the Inital value assigned to MajorTickSpacing.
		/// </summary>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.MajorTickSpacing"/>
		internal double InitMajorTickSpacing 
		{
			
			get {return m_initMajorTickSpacing; }
			set {
				m_initMajorTickSpacing = value;
				if (Parent != null)
					Parent.Invalidate();
			}
		}

		/// <summary>
		///	Gets or sets the IntTicksPerLabel value
		/// </summary>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.TickLabels.TicksPerLabel"/>
		internal int InitTicksPerLabel
		{
		
			get {return m_initTicksPerLabel;}
			set {
				m_initTicksPerLabel = value;
				if (Parent != null)
					Parent.Invalidate();
			}
		}

		/// <summary>
		/// Internal initial maximum data value for the Axis.
		/// </summary>
		internal double InitMaxValue
		{
			get { return m_initMax; }
			set {
				m_initMax = value;
				// Setting the initial bound also resets the zoom origin, so ZoomFactor 1 maps back
				// to this range.
				m_zoomStartMax = value;
				if (Parent != null)
					Parent.Invalidate();
			}
		}
		/// <summary>
		/// Internal initial minimum data value for the Axis.
		/// </summary>
		internal double InitMinValue
		{
			get { return m_initMin; }
			set {
				m_initMin = value;
				m_zoomStartMin = value;
				if (Parent != null)
					Parent.Invalidate();
			}
		}

		/// <summary>
		///	Gets or sets the ZoomStartMin which is the Axis.MinValue when a new zoom is made.
		/// </summary>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.ZoomStartMax"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Scaler.XRange"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Scaler.YRange"/>
		internal double ZoomStartMin
		{
			get { return m_zoomStartMin; }
			set { m_zoomStartMin = value; }
		}

		/// <summary>
		///	Gets or sets the ZoomStartMax which is the Axis.MaxValue when a new zoom is made.
		/// </summary>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Axis.ZoomStartMin"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Scaler.XRange"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Scaler.YRange"/>
		internal double ZoomStartMax
		{
			get { return m_zoomStartMax; }
			set { m_zoomStartMax = value; }
		}

		/// <summary>
		///	Gets or sets the backup of Axis minimum value when ZoomMax != 0.
		/// </summary>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Scaler.XRange"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Scaler.YRange"/>
		internal double MinV
		{
			// MinV and MaxV write the fields directly and skip the ordering checks, trace updates
			// and auto-scale changes of MinValue and MaxValue. A caller can therefore leave min at
			// or above max.
			get { return m_minValue; }
			set { m_minValue = value; }
		}
		/// <summary>
		///	Gets or sets the backup of Axis maximum value when ZoomMax != NaN.
		/// </summary>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Scaler.XRange"/>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.Scaler.YRange"/>
		internal double MaxV
		{
			get{ return  m_maxValue; }
			set{  m_maxValue = value; }
		}
		/// <summary>
		///	Gets or sets boolean if min/max changed due to zooming
		/// </summary>
		internal bool MinMaxChangedByZoom
		{
			get { return this.m_zoomFactorSetByMinMax; }
			set
			{
				this.m_zoomFactorSetByMinMax = value;
			}
		}

		/// <summary>
		///	Gets or sets boolean if axis zoomed
		/// </summary>
		internal bool ZoomFactorRestored
		{
			get { return this.m_zoomFactorRestored; }
			set
			{
				this.m_zoomFactorRestored = value;
			}
		}

		/// <summary>
		///	Gets or sets LinearChangedToLog boolean.
		/// </summary>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.CoordStyle"/>
		internal bool LinearChangedToLog
		{
			get { return this.m_linearChangedToLog; }
			set
			{
				this.m_linearChangedToLog = value;
			}
		}

		/// <summary>
		///	Gets or sets LogChangedToLinear boolean.
		/// </summary>
		/// <seealso cref="Agilent.TMFrameworkInternal.DataVisualization.CoordStyle"/>
		internal bool LogChangedToLinear
		{
			get { return this.m_logChangedToLinear; }
			set
			{
				this.m_logChangedToLinear = value;
			}
		}

		/// <summary>
		///	Gets or sets the LogMax value.
		/// </summary>
		internal double LogMax
		{
			get { return this.m_logMax;}
			set {this.m_logMax = value;}
		}

		/// <summary>
		///	Gets or sets the LogMin value
		/// </summary>
		internal double LogMin
		{
			get { return this.m_logMin;}
			set {this.m_logMin = value;}
		}

		/// <summary>
		///	Gets or sets the boolean indicating whether the YaxisLabels are Centered.
		/// </summary>
		[Category("The Appearance")]
		internal bool Centered
		{
			get {return this.m_isCenter;}
			set {
				if (this.m_isCenter != value)
				{
					this.m_isCenter = value;
					if (Parent != null)
						Parent.Invalidate();
				}
			}
		}

		internal bool IsAxisX
		{
			get { return m_isAxisX; }
			set
			{
				m_isAxisX = value;
				if (m_isAxisX)
				{
					m_caption.CaptionType = CaptionType.XAxis;
				}
				else
				{
					m_caption.CaptionType = CaptionType.YAxis;
				}
			}
		}

		/// <summary>
		///	Gets or sets the tick to margin distance delta.
		/// </summary>
		internal int TickMarginDelta
		{
			get 
			{
				return m_tickMarginDelta;
			}
			set
			{
				if (m_tickMarginDelta != value)
				{
					m_tickMarginDelta = value;
					if (Parent != null)
						Parent.Invalidate();
				}
			}
		}

		internal bool NeedRescale
		{
			get {return m_needRescale;}
			set {m_needRescale = value;}
		}

		internal double MinValuePreLogScaling
		{
			get {return m_preLogMinValue;}
			set {m_preLogMinValue = value;}
		}

		internal double MaxValuePreLogScaling
		{
			get {return m_preLogMaxValue;}
			set {m_preLogMaxValue = value;}
		}
		internal int GetMaxPix(GraphBase parent)
		{

			if (this.IsAxisX)
			{
				// The pixel span excludes the graticule line on both sides; GetMinPix skips only
				// the leading one.
				return parent.MarginLeft + parent.PlotArea.Size.Width - (2*(int)parent.Graticule.Thickness);
			}
			else
			{
				return parent.MarginTop + parent.PlotArea.Size.Height - (2*(int)parent.Graticule.Thickness);
			}
		}

		internal int GetMinPix(GraphBase parent)
		{
			if (this.IsAxisX)
			{
				return parent.MarginLeft + (int)parent.Graticule.Thickness;
			}
			else
			{
				return parent.MarginTop + (int)parent.Graticule.Thickness;
			}
		}

		#region Methods
		/// <summary>
		///	Resets the value-truncated flags of the Scaler for this Axis.
		/// </summary>
		internal void ResetValueTruncated()
		{
			if (this.IsAxisX)
			{
				Parent.Scaler.XValueTruncated = false;
			}
			else
			{
				Parent.Scaler.YValueTruncated = false;
			}
			// Clears the shared flag as well as the per-axis flag, so any new range starts
			// untruncated.
			Parent.Scaler.ValueTruncated = false;
		}

		/// <summary>
		///	Resets the ZoomFactor to 1 and sets ZoomStartMin and ZoomStartMax to the current range.
		/// </summary>
		internal void ResetZoomFactor()
		{
			this.m_zoomFactor = 1;
			this.ZoomStartMin = this.MinValue;
			this.ZoomStartMax = this.MaxValue;
		}
		
		protected string GetTickLabelStringForDataValue(double val)
		{
			string formatLabel;
			string retval;
			// Wraps the parsed format as a composite item. With no FormatProvider, string.Format
			// uses the current culture.
			formatLabel = "{0:" + this.TickLabels.ParsedFormat + "}";

			if (this.TickLabels.FormatProvider != null)
			{
				retval = string.Format(this.TickLabels.FormatProvider, formatLabel, val);
			}
			else
			{
				retval = string.Format(formatLabel, val);
			}
							
			if (this.TickLabels.UnitsVisible)
			{
				retval += this.TickLabels.Units;
			}
			return retval;
		}

		internal string GetFormattedValueNearBound(string format, double value)
		{
			string retString = "";

			// Beyond ±1e300, formats whose first letter is A, M, m or S are rewritten as
			// exponential "E" with the same digit count, optionally after a "t" at index 1.
			// Example: "At3" becomes "E3". The rewrite is stored in LabelFormat, so later labels
			// reuse it. Substring(1, 1) throws if Format has only one character.
			if (MinValue < -1E300 || MinValue > 1E300 || MaxValue < -1E300 || MaxValue > 1E300)
			{
				if ( (TickLabels.Format.Substring(0, 1) == "A") || (TickLabels.Format.Substring(0, 1) == "M") || (TickLabels.Format.Substring(0, 1) == "m") || (TickLabels.Format.Substring(0, 1) == "S") )
				{
					string strNumLabel = "1";
					int numinLabel = 1, strLen;
					strLen = TickLabels.Format.Length;
					if (TickLabels.Format.Substring(1, 1) == "t")
					{
						numinLabel = strLen - 2;
						strNumLabel = TickLabels.Format.Substring(2, numinLabel);
						TickLabels.LabelFormat = "E" + strNumLabel;  // Need to + to use the same label when label for extreme case is formatted
					}
					else
					{
						numinLabel = strLen - 1;
						strNumLabel = TickLabels.Format.Substring(1, numinLabel);
						TickLabels.LabelFormat = "E" + strNumLabel;   // need to + to use same label when label for extreme case is formatted
					}
				}
				format = "{0:" + TickLabels.LabelFormat + "}";
				// This branch ignores both the format argument and FormatProvider.
				retString = string.Format(format, value);
			}
			else
			{
				if (this.TickLabels.FormatProvider != null)
				{
					retString = string.Format(this.TickLabels.FormatProvider, format, value);
				}
				else
				{
					retString = string.Format(format, value);
				}
			}

			return retString;
		}



		#endregion
	}
}
