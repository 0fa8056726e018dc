/*
 * Keeps the settings an axis uses to label its major ticks, such as spacing, number format, units,
 * font, color and visibility, and repaints the graph reached through the parent axis when a public
 * setting changes. Format is validated before it is stored. On a strip chart with no units it must
 * format a date/time for the graph's culture; otherwise it must format a number, through
 * FormatProvider when one is set. Without a parent graph any format is accepted. Internal members
 * let the owning code reach the label, value and parsed formats, the offset and the significant
 * digits, and change the spacing without a repaint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Labels on the chart at majorTicks
	/// </summary>
	[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
	public class TickLabels
	{
		private Axis m_parentAxis;
		private int m_ticksPerLabel;
		private Font m_labelFont;
		private Color m_labelColor;
		private bool m_visible;
		private bool m_UnitsVisible;
		private string m_unit;
		private int m_significant;
		private int m_offsetToPlotArea;
		/// <summary>
		/// ValueFormat and ParsedFormat are kept apart from the public Format; the Format setter
		/// updates the parsed copy along with the label format, never the value format.
		/// </summary>
		private string m_valueFormat;
		private string m_parsedFormat;
		/// <summary>
		/// Used to test numeric formats in the Format setter; it can be replaced, or set to null,
		/// through FormatProvider.
		/// </summary>
		IFormatProvider m_formatter;
		Utility m_utility;
		private string m_labelFormat;

		internal TickLabels(Axis parentAxis)
		{
			m_utility = new Utility();
			m_parentAxis = parentAxis;
			m_formatter = new EngineeringFormatter();
			m_labelFormat = "A4";
			m_parsedFormat = "A4";
			m_valueFormat = "A4";
			m_unit = "";
			m_labelFont = new Font("Times New Roman", 8);
			m_labelColor = SystemColors.ControlText;
			m_offsetToPlotArea = 2;
			m_significant = 2;
			m_visible = true;
			m_UnitsVisible = true;
			m_ticksPerLabel = 1;

			// The field already holds 1, so the setter passes its range check and returns before
			// any repaint.
			TicksPerLabel = 1; // use the property set to enforce validation
		}

		[Obsolete("This constructor will be removed in the next release")]
		public TickLabels(string labelFormat, Color labelColor, Font labelFont, int offsetToPlotArea, int sig, bool visible, string unit, int ticksPerLabel)
		{
			// There is no parent axis here, so Format is stored without validation, while
			// TicksPerLabel still rejects values below 1; ValueFormat stays null.
			m_utility = new Utility();
			m_formatter = new EngineeringFormatter();
			Format = labelFormat;
			m_labelFont = labelFont;
			m_labelColor = labelColor;
			m_offsetToPlotArea = offsetToPlotArea;
			m_significant = sig;
			m_visible = visible;
			m_unit = unit;
			m_UnitsVisible = true;
			TicksPerLabel = ticksPerLabel;
		}

		[DefaultValue(1), Description("This property defines Label Spacing. The last MajorTick Label might not be drawn if it overlaps the MaxValue label.")]
		public int TicksPerLabel
		{
			get
			{
				return m_ticksPerLabel;
			}
			set
			{
				// Values below 1 throw and leave the current spacing in place.
				if(value < 1)
				{
					throw new ArgumentException(ResMgr.GetString("RequirePositive"));
				}
				if(m_ticksPerLabel == value)return;

				m_ticksPerLabel = value;
				if(ParentGraph != null)
					ParentGraph.Invalidate();
			}
		}

		[DefaultValue(""), Description("Optional units string to append to the tick label value. For instance, if you specify \"Volts\" then \"Volts\" will be appended to each tick label.")]
		public string Units
		{
			get
			{
				return m_unit;
			}
			set
			{
				if(m_unit == value)return;
				m_unit = value;
						
				if(ParentGraph != null) 
					ParentGraph.Invalidate();
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IFormatProvider FormatProvider
		{
			get
			{
				return m_formatter;
			}
			set
			{
				if(m_formatter == value)return;

				m_formatter = value;
				if(ParentGraph != null)
					ParentGraph.Invalidate();
			}
		}

		[Description("Label format specifier.  See Agilent.TMFrameworkInternal.EngineeringFormatter for details on specifier strings."), DefaultValue("A4")]
		public string Format
		{
			get
			{
				return m_labelFormat;
			}
			set
			{
				if(m_labelFormat == value)return;
				if(ParentGraph != null)
				{
					// A strip chart whose Units is exactly the empty string treats the format as a
					// date/time pattern; every other case, including null Units, takes the numeric
					// check.
					if(ParentGraph.GraphType == GraphType.StripChart && Units == "")
					{
						// First, and most importantly, make sure the time format is correct.
						try
						{
							System.DateTime dateTime = new System.DateTime( 2000, 1, 1, 1, 1, 1, 1 ); 
							// don't care about value of year, month, minute, second, and millisecond.
							dateTime.ToString( value, ParentGraph.CultureInfo );
						}
						catch(FormatException e)
						{
							// The FormatException becomes an ArgumentException carrying its
							// message, and the old format is kept because nothing has been stored
							// yet.
							throw new ArgumentException(ResMgr.GetString("InvalidFormat") + e.Message);
							// throws a FormatException if the time format is invalid.
						}
					}
					else
					{
						try
						{
							// test the format
							string compositeFormat;
							// Doubled braces escape, so the value A4 yields the composite {0:A4},
							// which is then applied to 0.0 to see whether it throws.
							compositeFormat = string.Format("{{0:{0}}}", value);
							if(FormatProvider == null)	// don't care about value, just want to see if an exception is thrown
								string.Format(compositeFormat, 0.0);	
							else
								string.Format(m_formatter, compositeFormat, 0.0);	
						}
						catch(FormatException e)
						{
							throw new ArgumentException(ResMgr.GetString("InvalidFormat") + e.Message);
						}
					}
					// Reached only when the trial formatting succeeded; LabelFormat and
					// ParsedFormat change together.
					m_labelFormat = value;
					m_parsedFormat = value;
					ParentGraph.Invalidate();
				}
				else
				{// the graph is not used.
					// With no graph there is no graph type or culture to test against, so the
					// value is stored as given.
					m_labelFormat = value;
					m_parsedFormat = value;
				}
			}
		}
		
		[Description("The font used to display the tick labels."), DefaultValue(typeof(Font), "Times New Roman, 8")]
		public Font Font
		{
			get
			{
				return m_labelFont;
			}
			set
			{
				if (m_labelFont == value)return;

				m_labelFont = value;
				if(ParentGraph != null)
					ParentGraph.Invalidate();
			}
		}

		[DefaultValue(typeof(Color), "SystemColors.ControlText"), Description("The color used to display the tick labels.")]
		public Color Color
		{
			get
			{
				return m_labelColor;
			}
			set
			{
				if (m_labelColor == value)return;
				
		        m_labelColor = value;
		        // ParentGraph is non-null only when ParentAxis is set, so this test behaves like
		        // the other setters.
		        if(ParentGraph != null && ParentAxis != null)
			        ParentGraph.Invalidate();
			}
		}

		[Description("Determines whether the label is visible or hidden."), DefaultValue(true)]
		public bool Visible
		{
			get
			{
				return m_visible;
			}
			set
			{
				if (m_visible == value)return;
				m_visible = value;
				if(ParentGraph != null)
					ParentGraph.Invalidate();
			}
		}

		[DefaultValue(true), Description("Determines whether the Units string is visible or hidden.")]
		public bool UnitsVisible
		{
			get
			{
				return m_UnitsVisible;
			}
			set
			{
				if (m_UnitsVisible == value)return;
				m_UnitsVisible = value;
				if(ParentGraph != null)
					ParentGraph.Invalidate();
			}
		}

		public override string ToString()
		{
			// With the defaults this gives TicksPerLabel=1, Format="A4", Units="".
			return string.Format("TicksPerLabel={0}, Format=\"{1}\", Units=\"{2}\"", TicksPerLabel, Format, Units);
		}

		/// <summary>
		/// Same range rule as TicksPerLabel, but without the repaint.
		/// </summary>
		internal int TicksPerLabelV
		{
			get
			{
				return m_ticksPerLabel;
			}
			set
			{
				if(value < 1)
				{
					throw new ArgumentException(ResMgr.GetString("RequirePositive"));
				}
				if(m_ticksPerLabel == value)return;

				m_ticksPerLabel = value;
			}
		}

		internal int Offset
		{
			get
			{
				return m_offsetToPlotArea;
			}
			set
			{
				if (m_offsetToPlotArea == value)return;

				m_offsetToPlotArea = value;
				if(ParentGraph != null)
					ParentGraph.Invalidate();
			}
		}

		/// <summary>
		/// Looked up through the axis on every access, so reassigning ParentAxis changes which
		/// graph later setters repaint, and a null axis turns all repaints off.
		/// </summary>
		GraphBase ParentGraph
		{
			get
			{
				if (m_parentAxis != null)
				{
					return m_parentAxis.Parent;
				} 
				else 
				{
					return null;
				}
			}			
		}

		internal Axis ParentAxis
		{
			get
			{
				return m_parentAxis;
			}
			set
			{
				m_parentAxis = value;
			}
		}

		/// <summary>
		/// Bypasses the validation and repaint done by Format, and leaves ParsedFormat unchanged.
		/// </summary>
		internal string LabelFormat
		{
			get
			{
				return m_labelFormat;
			}
			set
			{
				m_labelFormat = value;
			}
		}

		internal string ValueFormat
		{
			get
			{
				return m_valueFormat;
			}
			set
			{
				m_valueFormat = value;
			}
		}

		internal string ParsedFormat
		{
			get
			{
				return m_parsedFormat;
			}
			set
			{
				m_parsedFormat = value;
			}
		}

		/// <summary>
		/// Repaints the graph when the count changes.
		/// </summary>
		internal int SignificantDigit
		{
			get
			{
				return m_significant;
			}
			set
			{
				if (m_significant == value)return;

				m_significant = value;
				if(ParentGraph != null)
					ParentGraph.Invalidate();
			}
		}
	}
}
