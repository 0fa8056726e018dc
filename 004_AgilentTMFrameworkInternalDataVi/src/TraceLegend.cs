using System;
using System.ComponentModel;
using System.Drawing;

namespace Agilent.TMFrameworkInternal.DataVisualization
{	
	/// <summary>
	/// Class that controls the way the trace name is displayed.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class TraceLegend : InformationDisplay
	{
		#region Constructor

		/// <summary>
		/// Constructor. 
		/// </summary>
		public TraceLegend()
		{
			//default value
			this.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
			this.FontColor = Color.Black;
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.SideOfPlotArea = System.Windows.Forms.AnchorStyles.Left;
			this.Visible = false;
		}

		public TraceLegend(Color color, Color fontColor, Font font, Point point, Size size, bool visible, Line border)
		{
			this.BackColor = color;
			this.FontColor = fontColor;
			this.Font = font;
			this.Visible = visible;
			this.SideOfPlotArea = System.Windows.Forms.AnchorStyles.Left;
			this.Location = new Point(point.X, point.Y);
			this.Size = new Size(size.Width, size.Height);
			this.Border = border;
		}

		#endregion
		
		#region Label Properties
		
		/// <summary>
		/// Sets the visibility of the TraceLegend
		/// <remarks>
		/// When the visiblity is set to true, this property shifts the PlotArea to the right
		/// by the size of the TraceLegend.
		/// </remarks>
		/// </summary>		
		[		
		DefaultValue(false),
		NotifyParentProperty(true)
		]
		public override bool Visible
		{
			get {return base.Visible;}
			set 
			{
				//change to left side of plot area
				int offset = 0;
				// Margins change only on a real change of visibility, so setting the same value
				// again does not shift the plot area a second time.
				if (base.Visible != value)
				{
					base.Visible = value;

					//force to docking left.
					if  ( (this.Parent != null) && (this.SideOfPlotArea == System.Windows.Forms.AnchorStyles.Left) )
					{
						Point myPoint = this.Location;

						// The margin is adjusted only when the legend sits left of the plot area.
						if ( myPoint.X < this.Parent.PlotArea.Location.X )
						{
							if (base.Visible == true)
							{
								if (this.Parent.YAxis.Caption.IsVertical == false)
								{
									if ( this.Parent.YAxis.Caption.Position == ContentAlignment.MiddleLeft )
										this.Parent.YAxis.Caption.Position = ContentAlignment.TopLeft;
									// The offset brings the margin to 78 before the legend width
									// is added, for example a margin of 50 gives an offset of 28
									// and a new margin of 148. Only the horizontal-caption case
									// moves the caption to the top-left first.
									offset = 78-this.Parent.MarginLeft;
									this.Parent.MarginLeft = this.Parent.MarginLeft + 70 + offset;
								}
								else	// Y axis Caption is vertical
								{
									offset = 78-this.Parent.MarginLeft;
									this.Parent.MarginLeft = this.Parent.MarginLeft + 70 + offset;
								}								
							}
							else	// visible == false
							{
								//TraceLegend was visible before, need to be changed
								if ( this.Parent.MarginLeft > 70 + 78)	
									this.Parent.MarginLeft = this.Parent.MarginLeft - 70;
								else if(this.Parent.MarginLeft == 70 + 78)	// ML==148
									this.Parent.MarginLeft = this.Parent.MarginLeft - 70;
							}							
						}						
						// Redraws the parent so the new margin takes effect.
						this.Parent.Invalidate();
					}
				}			
			}
		}	
		#endregion

		#region To String
		/// <summary>
		/// String representation of the class.
		/// </summary>
		public override string ToString(){
			return String.Format("Visible={0}",Visible);
		}
		#endregion
		#region Measurement

		/// <summary>
		/// Gets the height of the Trace Legend, based on the number of lines(traces).
		/// </summary>
		public int Height
		{
			get
			{
				int numOfLines = 0;
				// When TraceMaxOn is set, one line is counted no matter how many traces are
				// visible.
				if (this.Parent.TraceMaxOn)
				{
					numOfLines = 1;
				}
				else
				{
					foreach (Trace trace in this.Parent.TracesInternal)
					{
						if (trace.Visible)
							numOfLines++;
					}
				}
				// The text height is measured on the parent's window, so the parent needs a
				// created handle.
				Graphics graph = Graphics.FromHwnd(this.Parent.Handle);
				SizeF textSize = graph.MeasureString("Trace Legend", this.Font);
				float height = 	textSize.Height;					
				graph.Dispose();
				//Added (numOfLines+1)/2 for dual fort TMA
				return (int)((numOfLines+1)/2*height);
			}
		}

		#endregion

		#region internal draw function
		internal void DrawTraceLegend(Graphics g, GraphBase parent)
		{
			SolidBrush backBrush = new SolidBrush(this.BackColor);
			SolidBrush fontBrush = new SolidBrush(this.FontColor);
			Pen pen = new Pen(this.Border.Color, this.Border.Thickness);
			pen.DashStyle = this.Border.DashStyle;
			try
			{
				string title = "Trace Legend";

				g.FillRectangle(backBrush,parent.TraceLegend.Bound); 

				if (this.Border.Visible == true )
					g.DrawRectangle(pen, parent.TraceLegend.Bound); //DrawRectangle draws a rectangle specified by a Rectangle structure.

				this.LineCount = 0;
				SizeF textSize = g.MeasureString(title, this.Font);
				// Only the line count and line height are set up here; the per-trace entries are
				// not drawn in this method.
				this.LineHeight = textSize.Height;
			}
			finally
			{
				if(backBrush != null)
					backBrush.Dispose();
				if(fontBrush != null)
					fontBrush.Dispose();
				if(pen != null)
					pen.Dispose();
			}
		}
		#endregion
	}
}
