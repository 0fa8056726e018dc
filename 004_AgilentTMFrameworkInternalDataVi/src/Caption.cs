/*
 * Holds the text, font, colors, size and location of one graph caption (the main title or an axis
 * label) and draws it onto a Graphics. Property setters store the value and ask the parent graph
 * to invalidate; Text, Font, Vertical and AutoSize also mark the caption dirty, so the next
 * DrawCaption remeasures the string and recomputes the location from Position through CheckValid.
 * Position and Location are kept in step: setting a Position computes a location from the parent's
 * margins and plot area, and setting a Location that matches no computed spot switches Position to
 * MiddleCenter, which marks a custom placement. MovedByDeltaX and MovedByDeltaY shift the caption
 * when the parent is resized and set LocationChangedByResize, which stops IsSameSetByPosition from
 * rewriting Position.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Class that defines the graph's title and axes' labels.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Caption
	{
		/// <summary>
		/// Sets defaults for a caption owned by parentGraph; m_isDirty starts true so the first
		/// DrawCaption measures the text and places it, and CaptionType stays MainTitle until the
		/// owner sets it.
		/// </summary>
		internal Caption(GraphBase parentGraph)
		{
			m_parentGraph = parentGraph;
			// default values
			m_transparent = true;
			m_position = ContentAlignment.MiddleCenter;
			m_text = "Caption";
			m_font = new Font("Tahoma",9,FontStyle.Bold);
			m_backColor = SystemColors.Control;
			m_foreColor = Color.Black;
			m_size = new Size(32,14);
			m_location = new Point(128,8);
			m_visible = true;
			m_autoSize = true;
			m_utility = new Utility();
			m_top = 32;
			m_btm = 30;
			m_left = 78;
			m_right = 20;
			m_locationChangedByResize = false;
			m_vertical = false;
			m_isDirty = true;
		}

		/// <summary>
		/// Builds a caption with no parent graph, so the Position assignment below skips CheckValid
		/// and nothing is invalidated.
		/// </summary>
		[Obsolete("This constructor will be removed in the future")]
		public Caption(bool autoSize, System.Drawing.Color backColor, System.Drawing.Font font, System.Drawing.Color foreColor, System.Drawing.ContentAlignment positionStyle, 
			System.Drawing.Point location, bool isTransparent, System.Drawing.Size size, string text, bool visible,
			int top, int btm, int left, int right, bool isVertical)
		{	
			m_utility = new Utility();

			m_transparent = isTransparent;
			m_text = text;
			m_font = font;
			m_backColor = backColor;
			m_foreColor = foreColor;
			m_size = new Size(size.Width, size.Height);
			m_location = new Point(location.X, location.Y);
			if(!isVertical)
			{
				m_hSize = new Size(size.Width, size.Height);
				m_hLctn = new Point(location.X, location.Y);
			}
			else
			{
				// Location and Size here return the m_location and m_size just assigned, so the
				// vertical values equal the given ones.
				m_vLctn = new Point(Location.X, Location.Y);
				m_vSize = new Size(Size.Width, Size.Height);
				// The horizontal size swaps width and height, and the horizontal location is
				// shifted by the difference: size 14x35 at (10,50) gives HSize 35x14 and HLocation
				// X 10-21 = -11, Y 50 plus Utility.IntHalfUp of 21.
				m_hSize = new Size(size.Height, size.Width);
				m_hLctn = new Point(location.X - (size.Height - size.Width), location.Y + m_utility.IntHalfUp(size.Height - size.Width));
			}
			m_position = positionStyle;
			Position = positionStyle;
			m_visible = visible;
			m_autoSize = autoSize;
			m_top = top;
			m_btm = btm;
			m_left = left;
			m_right = right;
			m_vertical = isVertical;
			m_isDirty = true;
		}


		#region fields

		private GraphBase m_parentGraph;

		private string m_text;

		private Font m_font;

		private Color m_backColor;

		private Color m_foreColor;

		private bool m_visible;

		private bool m_vertical;

		private bool m_transparent;

		/// <summary>
		/// Set by the constructors and by Text, Font, Vertical and AutoSize; DrawCaption clears it
		/// after remeasuring, while Size, Location and colour changes leave it alone.
		/// </summary>
		private bool m_isDirty;

		private ContentAlignment m_position;

		/// <summary>
		/// Last measured extent of the text; when AutoSize is on it is rounded up into m_size.
		/// </summary>
		private SizeF m_stringSize;

		private bool m_autoSize;

		private Point m_location;

		private Size m_size;

		// type of the Caption, used to set position, main title, or label for X, Y axes.
		private CaptionType m_captionType;

		private Utility m_utility;

		private int m_top, m_btm, m_left, m_right;

		/// <summary>
		/// Set true after a resize move; while true, IsSameSetByPosition still reports a match but
		/// leaves Position unchanged.
		/// </summary>
		private bool m_locationChangedByResize;

		//these values are for vertical/horizontal caption
		private Size m_hSize;
		private Point m_hLctn;
		private Size m_vSize;
		private Point m_vLctn;

		#endregion

		[Description("Specify whether the Caption is visible or not.")]
		[DefaultValue(true)]
		public virtual bool Visible
		{
			set
			{
				// Skipping equal values avoids a needless repaint of the parent.
				if (m_visible == value)
					return;
				
				m_visible = value;
				if(m_parentGraph != null)
					m_parentGraph.Invalidate();
			}
			get{return m_visible;}
		}



		#region internal methods

		/// <summary>
		/// Draws nothing when hidden or with no parent; when dirty it first remeasures the text and
		/// re-places it for the current Position.
		/// </summary>
		internal void DrawCaption(Graphics g, GraphBase parent)
		{
			if (!m_visible || m_parentGraph == null)
				return;

			//--------------- redraw the caption-----
			if(m_isDirty)
			{
				UpdateStringSize();
				// CheckValid for a Y axis caption assigns through the Location setter, which can
				// call the Position setter or set MiddleCenter, so the current Position is saved
				// and restored around it.
				ContentAlignment position = m_position;
				CheckValid(m_position);
				m_position = position;
				m_isDirty = false;
			}

			RectangleF captionRectF = new RectangleF(Location, Size);
			using (SolidBrush backgroundBrush = new SolidBrush(BackColor))
			{
				using (SolidBrush foreBrush = new SolidBrush(ForeColor))
				{

					// The background is filled only for an opaque caption, so BackColor has no
					// visible effect while Transparent is true.
					if(!m_transparent)
						g.FillRectangle(backgroundBrush, captionRectF);

					StringFormat format = StringFormat.GenericTypographic;

					if(m_vertical)
					{
						format.FormatFlags = StringFormatFlags.DirectionVertical;
						System.Drawing.Drawing2D.Matrix savedTransform = g.Transform;
						// Translate is applied before the 180 degree rotation, so a point x maps
						// to X+Right-x: with X 10 and width 14, x 10 lands at 24 and x 24 at 10,
						// keeping the text inside the same rectangle but upside down, so vertical
						// text reads bottom to top.
						g.RotateTransform(180);
						g.TranslateTransform(-(captionRectF.X + captionRectF.Right), -(captionRectF.Y + captionRectF.Bottom));
						g.DrawString(Text, Font, foreBrush, captionRectF, format);
						// Restores the transform so later drawing on the same Graphics is not
						// rotated.
						g.Transform = savedTransform;
					}
					else
					{
						// Clears the vertical flag so horizontal text uses the same flags it was
						// measured with.
						format.FormatFlags &= ~StringFormatFlags.DirectionVertical;
						g.DrawString(Text,Font, foreBrush, captionRectF, format);
					}
				}
			}
		}
		#endregion

		[Description("Specify the caption text drawn. ")]
		public string Text
		{
			set
			{
				if(m_text == value)
					return;
				m_text = value;
				// A new string changes the measured size, so the next draw remeasures and
				// re-places it.
				m_isDirty = true;
				if(m_parentGraph != null)
					m_parentGraph.Invalidate();
			}
			get{return m_text;}
		}
		
		[Description("Specify the Caption Font. ")]
		[DefaultValue(typeof(Font),"Microsoft Sans Serif")]
		public Font Font
		{
			set
			{
				if (m_font == value)
					return;
				
				m_font = value;
				m_isDirty = true;
				if(m_parentGraph != null)
					m_parentGraph.Invalidate();
			}
			get{return m_font;}
		}
		
		[DefaultValue(typeof(Color),"Control")]	
		[Description("The background color used to fill the caption background.")]
		public Color BackColor
		{
			set
			{
				// Colour changes do not affect layout, so the caption is only repainted, not
				// marked dirty.
				if (m_backColor == value)
					return;
				
				m_backColor = value;
				if(m_parentGraph != null)
					m_parentGraph.Invalidate();
			}
			get{return m_backColor;}
		}

		[Description("The foreground color used to display the caption text.")]
		[DefaultValue(typeof(Color),"ControlText")]
		public Color ForeColor
		{
			set 
			{
				if (m_foreColor == value)
					return;
				
				m_foreColor = value;
				if(m_parentGraph != null)
					m_parentGraph.Invalidate();
			}
			get
			{
				return m_foreColor;
			}
		}

		[Description("Specify whether the caption is drawn vertically or horizontally. ")]
		[DefaultValue(false)]
		public bool Vertical
		{
			set
			{
				if ( m_vertical == value)
					return;
				
				m_vertical = value;
				// Switching direction changes the measured extent, so the caption is marked dirty.
				m_isDirty = true;
				if(m_parentGraph != null)
					m_parentGraph.Invalidate();
			}
			get{return m_vertical;}
		}		

		[Description("Specify whether the background of the Caption is drawn or not. ")]
		[DefaultValue(true)]
		public bool Transparent
		{
			set 
			{
				if ( m_transparent == value)
					return;

				m_transparent = value;
				if(m_parentGraph != null)
					m_parentGraph.Invalidate();
			}
			get{return m_transparent;}
		}

		[Description("Specify the auto-positioning alignment style for the PlotArea.")]
		[DefaultValue(ContentAlignment.TopLeft)]
		public ContentAlignment Position
		{
			// With a parent attached, CheckValid moves the caption to the spot for the new value
			// and throws ArgumentException for a side the caption type does not allow, before
			// m_position changes, so a rejected value leaves Position as it was.
			set
			{
				if ( m_position != value )
				{
					if(m_parentGraph != null)
						CheckValid(value);
					// Assigned after CheckValid so any Position change made inside the Location
					// setter is overwritten by the requested value.
					m_position = value;
					if(m_parentGraph != null)
						m_parentGraph.Invalidate();
				}
			}

			get
			{
				return m_position;
			}
		}

		[Description("Specify whether the Caption's Size is set to fit the Size of the text required to be drawn. Only applied for Horizontally drawn Caption.")]
		[DefaultValue(true)]
		public bool AutoSize
		{
			set
			{
				if(m_autoSize != value)
				{
					m_autoSize = value;
					// Marked dirty so the next draw refits m_size to the text, or stops doing so.
					m_isDirty = true;
					if(m_parentGraph != null)
						m_parentGraph.Invalidate();
				}
			}
			get{return m_autoSize;}
		}
		
		[Description("Specify the Caption Location customized. When the location is customized, ContentAlignment will be set to MiddleCenter as non-auto-positioning flag.")]
		[DefaultValue(typeof(Point),"78,14")]
		public Point Location
		{
			set 
			{
				// When the new point matches a spot computed for the caption type, Position
				// follows it and LocationChangedByResize is cleared; otherwise, unless the parent
				// reports BaseSizeChanged, Position becomes MiddleCenter, which CheckValid leaves
				// untouched so the custom point stays.
				if( m_location != value)
				{
					m_location = value;
					if(m_parentGraph != null)
					{
						if(IsSameSetByPosition(value))
							LocationChangedByResize = false;
						else
						{
							if(!Parent.BaseSizeChanged)
								m_position = ContentAlignment.MiddleCenter;
						}
					}
					if(m_parentGraph != null)
						m_parentGraph.Invalidate();
				}
			}
			get{return m_location;}
		}
		
		[Description("Specify the Caption Size. ")]
		[DefaultValue(typeof(Size),"14,35")]
		public Size Size
		{
			set 
			{
				// Does not mark the caption dirty; a size set here holds until a dirty redraw with
				// AutoSize on replaces it.
				if( m_size != value)
				{
					m_size = value;
					if(m_parentGraph != null)
					{
						m_parentGraph.Invalidate();
					}
				}
			}
			get{return m_size;}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsVertical
		{
			set
			{
				// Forwards to Vertical so the dirty flag and repaint still happen.
				Vertical=value;
			}
			get
			{
				return m_vertical;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Obsolete("Use Caption.Transparent instead")]
		public bool IsTransparent
		{
			set 
			{
				Transparent=value;
			}
			get{return m_transparent;}
		}

		#region internal fields

		internal Size HSize
		{
			set{m_hSize = value;}
			get{return m_hSize;}
		}
		internal Point HLocation
		{
			set{m_hLctn = value;}
			get{return m_hLctn;}
		}
		internal Size VSize
		{
			set{m_vSize = value;}
			get{return m_vSize;}
		}
		internal Point VLocation
		{
			set{m_vLctn = value;}
			get{return m_vLctn;}
		}
		internal bool LocationChangedByResize
		{
			get{return m_locationChangedByResize;}
			set{m_locationChangedByResize = value;}
		}
		internal int Top{get{return m_top;} set{m_top = value;}}
		internal int Bottom{get{return m_btm;} set{m_btm = value;}}
		internal int Left{get{return m_left;} set{m_left = value;}}
		internal int Right{get{return m_right;} set{m_right = value;}}
		internal Utility Utility{get{return m_utility;}}
		/// <summary>
		/// Whether a parent is attached decides if the public setters validate positions and
		/// repaint.
		/// </summary>
		internal GraphBase Parent{get{return m_parentGraph;} set{m_parentGraph = value;}}
		/// <summary>
		/// Chooses which layout rules CheckValid and IsSameSetByPosition apply.
		/// </summary>
		internal CaptionType CaptionType{get{return m_captionType;}set{m_captionType = value;}}
		#endregion

		public override string ToString()
		{
			// Gives a short summary line for an expandable property entry.
			return String.Format("Text='{0}', Visible={1}", Text, Visible);
		}
		#region private methods

		private void UpdateStringSize()
		{
			if (m_parentGraph == null)
				return;

			// Measures on a Graphics from the parent, with the same direction flags DrawCaption
			// uses, so the measured box matches the drawn text.
			using(Graphics g = m_parentGraph.CreateGraphics())
			{
				StringFormat format = StringFormat.GenericTypographic;

				if(m_vertical)
				{
					format.FormatFlags = StringFormatFlags.DirectionVertical;
					m_stringSize = g.MeasureString(Text, Font, Location, format);
				}
				else
				{
					format.FormatFlags &= ~StringFormatFlags.DirectionVertical;
					m_stringSize = g.MeasureString(Text, Font, Location, format);
				}

				if (m_autoSize)
				{
					// Rounds each side up so the text is not clipped: a measured 31.2 by 13.6
					// becomes 32 by 14.
					m_size = new Size((int)Math.Ceiling(m_stringSize.Width),(int)Math.Ceiling(m_stringSize.Height));
				}
			}
		}

		/// <summary>
		/// Returns true when location equals one of the fixed spots for this caption type and,
		/// unless the caption was moved by a resize, sets Position to the alignment of that spot;
		/// with MarginLeft 78, MarginTop 32 and height 14, (78,14) matches TopLeft for a title or X
		/// axis caption.
		/// </summary>
		private bool IsSameSetByPosition(Point location)
		{
			if(CaptionType == CaptionType.MainTitle  || CaptionType == CaptionType.XAxis)
			{
				if(location.X == Parent.MarginLeft && location.Y == Parent.MarginTop-Size.Height-4)
				{
					if(!LocationChangedByResize)
						m_position = ContentAlignment.TopLeft;
					return true;
				}
				else if(location.X == Parent.MarginLeft+m_utility.IntHalfUp(Parent.PlotArea.Size.Width) - m_utility.IntHalfUp(Size.Width) && location.Y == Parent.MarginTop-Size.Height-4)
				{
					if(!LocationChangedByResize)
						m_position = ContentAlignment.TopCenter;
					return true;
				}
				else if(location.X == Parent.MarginLeft + Parent.PlotArea.Size.Width - Size.Width && location.Y == Parent.MarginTop-Size.Height-4)
				{
					if(!LocationChangedByResize)
						m_position = ContentAlignment.TopRight;
					return true;
				}
				else if(location.X == Parent.MarginLeft && location.Y == Parent.PlotArea.Size.Height+Parent.MarginTop+Size.Height)
				{
					if(!LocationChangedByResize)
						m_position = ContentAlignment.BottomLeft;
					return true;
				}
				else if(location.X == Parent.MarginLeft+m_utility.IntHalfUp(Parent.PlotArea.Size.Width) - m_utility.IntHalfUp(Size.Width) && location.Y == Parent.PlotArea.Size.Height+Parent.MarginTop+Size.Height)
				{
					if(!LocationChangedByResize)
						m_position = ContentAlignment.BottomCenter;
					return true;
				}
				else if(location.X == Parent.MarginLeft+Parent.PlotArea.Size.Width - Size.Width && location.Y == Parent.PlotArea.Size.Height+Parent.MarginTop+Size.Height)
				{
					if(!LocationChangedByResize)
						m_position = ContentAlignment.BottomRight;
					return true;
				}
			}
			else if(CaptionType == CaptionType.YAxis)
			{
				// The Y axis branch assigns through the Position setter, so CheckValid recomputes
				// the location and the parent is repainted, unlike the title branch, which writes
				// m_position directly.
				if(location.X == 8 && location.Y == Parent.MarginTop+7)
				{
					if(!LocationChangedByResize)
						Position = ContentAlignment.TopLeft;
					return true;
				}
				else if(Parent.GraphType == GraphType.PhaseSpectrumGraph)
				{
					if(location.X == 5 && location.Y == Parent.MarginTop+m_utility.IntHalfUp(Parent.PlotArea.Size.Height)-m_utility.IntHalfUp(Size.Height))
					{
						if(!LocationChangedByResize)
							Position = ContentAlignment.MiddleLeft;
						return true;
					}
				}
				else if(Parent.GraphType == GraphType.MagnitudeSpectrumGraph)
				{
					if(location.X == 15 && location.Y == Parent.MarginTop+m_utility.IntHalfUp(Parent.PlotArea.Size.Height)-m_utility.IntHalfUp(Size.Height))
					{
						if(!LocationChangedByResize)
							Position = ContentAlignment.MiddleLeft;
						return true;
					}
				}
				else if(Parent.GraphType == GraphType.WaveformGraph)
				{
					if(location.X == 20 && location.Y == Parent.MarginTop+m_utility.IntHalfUp(Parent.PlotArea.Size.Height)-m_utility.IntHalfUp(Size.Height))
					{
						if(!LocationChangedByResize)
							Position = ContentAlignment.MiddleLeft;
						return true;
					}
				}
				else
				{
					if(location.X == 25 && location.Y == Parent.MarginTop+m_utility.IntHalfUp(Parent.PlotArea.Size.Height)-m_utility.IntHalfUp(Size.Height))
					{
						if(!LocationChangedByResize)
							Position = ContentAlignment.MiddleLeft;
						return true;
					}
				}
				// Reached when the graph type specific MiddleLeft test fails; the remaining
				// bottom-left and right side spots do not depend on graph type.
				if(location.X == 8 && location.Y == Parent.MarginTop+Parent.PlotArea.Size.Height-Size.Height)
				{
					if(!LocationChangedByResize)
						Position = ContentAlignment.BottomLeft;
					return true;
				}
				else if(location.X == Parent.MarginLeft+Parent.PlotArea.Size.Width+2 && location.Y == Parent.MarginTop+7)
				{
					if(!LocationChangedByResize)
						Position = ContentAlignment.TopRight;
					return true;
				}
				else if(location.X == Parent.MarginLeft+Parent.PlotArea.Size.Width+2 && location.Y == Parent.MarginTop+m_utility.IntHalfUp(Parent.PlotArea.Size.Height)-m_utility.IntHalfUp(Size.Height))
				{
					if(!LocationChangedByResize)
						Position = ContentAlignment.MiddleRight;
					return true;
				}

				else if(location.X == Parent.MarginLeft+Parent.PlotArea.Size.Width+2 && location.Y == Parent.MarginTop+Parent.PlotArea.Size.Height-Size.Height)
				{
					if(!LocationChangedByResize)
						Position = ContentAlignment.BottomRight;
					return true;
				}
			}
			// No spot matched, which the Location setter treats as a custom placement.
			return false;
		}

		//when panel is resized, call this function
		//properly move the caption depending on how large the size has changed
		internal void MovedByDeltaX(GraphBase parent, int deltaX, bool deltaFromRight)
		{
			// Resize handling for a horizontal change: center positions are re-centred over the
			// new plot width, left positions stay, right positions move by the full delta, and
			// other positions move by the full delta when the caption centre lies right of the
			// centre of the width before the delta, or by half the delta when exactly on it.
			if(deltaFromRight)
			{
				if(Position == ContentAlignment.BottomCenter || Position == ContentAlignment.TopCenter)
				{
					// Assigned through the Location setter, which may clear
					// LocationChangedByResize, so the flag is set true again afterwards.
					Location = new Point(parent.MarginLeft + m_utility.IntHalfUp(parent.PlotArea.Size.Width)-m_utility.IntHalfUp(Size.Width), Location.Y);
					LocationChangedByResize = true;
				}
				else if(Position == ContentAlignment.BottomLeft || Position == ContentAlignment.TopLeft)
					return;
				else if(Position == ContentAlignment.BottomRight || Position == ContentAlignment.TopRight)
				{
					Location = new Point(Location.X + deltaX, Location.Y);
					LocationChangedByResize = true;
				}
				else
				{
					if(Location.X + Utility.IntHalfUp(Size.Width) > parent.MarginLeft + Utility.IntHalfUp(parent.PlotArea.Size.Width - deltaX))
					{
						Location = new Point(Location.X + deltaX, Location.Y);
						LocationChangedByResize = true;
					}
					else if(Location.X + Utility.IntHalfUp(Size.Width) == parent.MarginLeft + Utility.IntHalfUp(parent.PlotArea.Size.Width - deltaX))
					{
						Location = new Point(Location.X + Utility.IntHalfUp(deltaX), Location.Y);
						LocationChangedByResize = true;
					}
				}
			}
			else
			{
				// When the change comes from the left edge, centre positions are re-centred, left
				// positions stay, and every other caption moves only if its centre lies left of
				// the centre of the width before the delta.
				if(Position == ContentAlignment.BottomCenter || Position == ContentAlignment.TopCenter)
				{
					Location = new Point(parent.MarginLeft + m_utility.IntHalfUp(parent.PlotArea.Size.Width)-m_utility.IntHalfUp(Size.Width), Location.Y);
					LocationChangedByResize = true;
				}
				else if(Position == ContentAlignment.BottomLeft || Position == ContentAlignment.TopLeft)
					return;
				else
				{
					if(Location.X + Utility.IntHalfUp(Size.Width) < parent.MarginLeft + Utility.IntHalfUp(parent.PlotArea.Size.Width - deltaX))
					{
						Location = new Point(Location.X + deltaX, Location.Y);
						LocationChangedByResize = true;
					}
				}
			}
		}
		
		internal void MovedByDeltaY(GraphBase parent, int deltaY, bool deltaFromBtm)
		{
			// Vertical counterpart of MovedByDeltaX: middle positions are re-centred over the new
			// plot height, top positions stay, and other positions move by deltaY when their
			// centre lies below the centre before the delta or when they are bottom-aligned.
			if(deltaFromBtm)
			{
				if(Position == ContentAlignment.MiddleLeft || Position == ContentAlignment.MiddleRight)
				{
					Location = new Point(Location.X,parent.MarginTop + m_utility.IntHalfUp(parent.PlotArea.Size.Height) - m_utility.IntHalfUp(Size.Height));
					LocationChangedByResize = true;
				}
				else if(Position == ContentAlignment.TopLeft || Position == ContentAlignment.TopCenter || Position == ContentAlignment.TopRight)
					return;
				else
				{
					
					if(Location.Y + Utility.IntHalfUp(Size.Height) > parent.MarginTop + Utility.IntHalfUp(parent.PlotArea.Size.Height - deltaY))
					{
						Location = new Point(Location.X, Location.Y + deltaY);
						LocationChangedByResize = true;
					}
					else if(Position == ContentAlignment.BottomLeft || Position == ContentAlignment.BottomRight || Position == ContentAlignment.BottomCenter)
					{
						Location = new Point(Location.X, Location.Y + deltaY);
						LocationChangedByResize = true;
					}	
				}
			}
			else
			{
				
				// When the change comes from the top, middle positions are re-centred, BottomLeft
				// and BottomRight stay, and other captions move only if their centre lies above
				// the centre before the delta.
				if(Position == ContentAlignment.MiddleLeft || Position == ContentAlignment.MiddleRight )
				{
					Location = new Point(Location.X,parent.MarginTop + m_utility.IntHalfUp(parent.PlotArea.Size.Height) - m_utility.IntHalfUp(Size.Height));
					LocationChangedByResize = true;
				}
				else if(Position == ContentAlignment.BottomLeft)
					return;
				else if(Position == ContentAlignment.BottomRight)
					return;
				else
				{
					if(Location.Y + Utility.IntHalfUp(Size.Height) < parent.MarginTop + Utility.IntHalfUp(parent.PlotArea.Size.Height - deltaY))
					{
						Location = new Point(Location.X, Location.Y + deltaY);
						LocationChangedByResize = true;
					}
					
				}
			}
		}	

		/// <summary>
		/// Computes the location for an alignment; MiddleCenter matches no branch, so a custom
		/// location stays as it is.
		/// </summary>
		private void CheckValid(ContentAlignment valueSet)
		{
			// Title and X axis captions sit above or below the plot area: TopLeft with MarginLeft
			// 78, MarginTop 32 and height 14 gives (78, 32-14-4) = (78,14), and BottomLeft with
			// plot height 200 gives Y 200+32+14 = 246.
			if(CaptionType == CaptionType.MainTitle || CaptionType == CaptionType.XAxis)
			{
				if(valueSet == ContentAlignment.TopLeft)
					m_location = new Point(Parent.MarginLeft,Parent.MarginTop-Size.Height-4);
				if(valueSet == ContentAlignment.TopCenter)
					m_location = new Point(Parent.MarginLeft + m_utility.IntHalfUp(Parent.PlotArea.Size.Width) - m_utility.IntHalfUp(Size.Width), 
						Parent.MarginTop-Size.Height-4);
				if(valueSet == ContentAlignment.TopRight)
					m_location = new Point(Parent.MarginLeft + Parent.PlotArea.Size.Width - Size.Width,Parent.MarginTop-Size.Height-4);
				if(valueSet == ContentAlignment.BottomLeft)
					m_location = new Point(Parent.MarginLeft,Parent.PlotArea.Size.Height+Parent.MarginTop+Size.Height);
				if(valueSet == ContentAlignment.BottomCenter)
					m_location = new Point(Parent.MarginLeft + m_utility.IntHalfUp(Parent.PlotArea.Size.Width) - m_utility.IntHalfUp(Size.Width), 
						Parent.PlotArea.Size.Height+Parent.MarginTop+Size.Height);
				if(valueSet == ContentAlignment.BottomRight)
					m_location = new Point(Parent.PlotArea.Size.Width + Parent.MarginLeft - Size.Width,
						Parent.PlotArea.Size.Height+Parent.MarginTop+Size.Height);
				if(valueSet == ContentAlignment.MiddleLeft || valueSet == ContentAlignment.MiddleRight)
					throw new ArgumentException(ResMgr.GetString("InvalidXCaptionPosition"));
			}
			if (CaptionType == CaptionType.YAxis)
			{
				// For a phase spectrum graph, a previous label width of exactly 20 is replaced by
				// 36 by 12 before the left-side X values are computed from it.
				if(Parent.GraphType == GraphType.PhaseSpectrumGraph)
				{
					SizeF previousLabelSize = Parent.YAxis.PreviousLabelSize;
					if(previousLabelSize.Width == 20)
						Parent.YAxis.PreviousLabelSize = new SizeF(36,12);
				}
				// Left-side X is MarginLeft minus 4, the caption width, the previous label width
				// and the tick label offset: 78-4-14-30-5 = 25 for those widths.
				if(valueSet == ContentAlignment.TopLeft)
					Location = new Point(Parent.MarginLeft - 4- Parent.YAxis.Caption.Size.Width - (int)Parent.YAxis.PreviousLabelSize.Width - Parent.YAxis.TickLabels.Offset, Parent.MarginTop + 7);
				if(valueSet == ContentAlignment.MiddleLeft)
					Location = new Point(Parent.MarginLeft-4 - Size.Width - (int)Parent.YAxis.PreviousLabelSize.Width - Parent.YAxis.TickLabels.Offset,
						Parent.MarginTop + m_utility.IntHalfUp(Parent.PlotArea.Size.Height) - m_utility.IntHalfUp(Size.Height));
				if(valueSet == ContentAlignment.BottomLeft)
					Location = new Point(Parent.MarginLeft - 4 - Size.Width - (int)Parent.YAxis.PreviousLabelSize.Width - Parent.YAxis.TickLabels.Offset,
						Parent.MarginTop+Parent.PlotArea.Size.Height - Size.Height);
				// Right-side spots sit 2 pixels to the right of the plot area.
				if(valueSet == ContentAlignment.TopRight)
					Location = new Point(Parent.MarginLeft + Parent.PlotArea.Size.Width + 2, Parent.MarginTop + 7);
				if(valueSet == ContentAlignment.MiddleRight)
					Location = new Point(Parent.MarginLeft + Parent.PlotArea.Size.Width + 2,
						Parent.MarginTop + m_utility.IntHalfUp(Parent.PlotArea.Size.Height) - m_utility.IntHalfUp(Size.Height));
				if(valueSet == ContentAlignment.BottomRight)
					Location = new Point(Parent.MarginLeft + Parent.PlotArea.Size.Width + 2,
						Parent.MarginTop + Parent.PlotArea.Size.Height - Size.Height);
				if(valueSet == ContentAlignment.TopCenter || valueSet == ContentAlignment.BottomCenter)
					throw new ArgumentException(ResMgr.GetString("InvalidYCaptionPosition"));
			}
		}
		#endregion
	}
}
