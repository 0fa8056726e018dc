/*
 * Models a marker that sits on one point of a graph trace. It holds the point index and the X/Y
 * values read from the trace, a shape, optional horizontal and vertical cursor lines, and per-axis
 * format strings, units and format providers. Most setters store the value and, when the marker is
 * attached to a trace whose graph exists, ask that graph to repaint. The graph drives drawing:
 * DrawMarker paints the shape and cursor at a scaled trace point, and DrawMkrInfo writes header
 * and value rows into the graph's marker display, advancing its shared LineCount once per row,
 * including one row per visible delta marker. InitMkrFormatUnits swaps "DEFAULT" placeholders for
 * graph-type defaults, and only one marker per graph holds tracking at a time.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Imaging;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Marker Class
	/// Defines a Marker that can be added to an Data Visualization Graph.
	/// </summary>
	[TypeConverterAttribute(typeof(Agilent.TMFrameworkInternal.DataVisualization.MarkerConverter))]
	public class Marker
	{
		/// <summary>
		/// Marker constructor.
		/// </summary>
		public Marker()
		{
			// Goes through the Shape setter rather than the field, so the shape is flagged
			// IsMarkerShape; ParentTrace is still null here, so no repaint is requested.
			Shape = new Shape();
			m_mkrShape.ParentMarker = this;
			m_vLine = new Line();
			m_hLine = new Line();
			// Cursor lines start hidden, so DrawMarker draws only the shape until a caller makes a
			// line visible.
			m_vLine.Visible = false;
			m_hLine.Visible	= false;
			// m_visible starts false, so this changes it to true; with no ParentTrace yet, no
			// invalidation follows.
			Visible = true;		

			// internal member initializations.
			m_isReferenced = false;
			m_trackingEnabled = false;
			m_pointIndex = 0;
			m_lastPntIdx = 0;
			m_x = 0;
			m_y = 0;
			m_deltaMarkers = new MarkerCollection();
			m_deltaMarkers.IsDeltaMarkers = true;
			m_linkedMarkers = new MarkerCollection();
			m_linkedMarkers.IsLinkedMarkers = true;
			m_mkrInfoInit = true;
			m_utility = new Utility();
			// MarkerDisplay initializations.
			m_name = "";
			// "DEFAULT" is a placeholder that InitMkrFormatUnits later replaces. It is written to
			// the field directly, so the validation in the XFormat setter never sees it.
			m_xFormat = "DEFAULT";
			m_xUnits = "DEFAULT";
			m_xFormatter = new EngineeringFormatter();	
			m_yFormat = "DEFAULT";
			m_yUnits = "DEFAULT";
			m_yFormatter	= new EngineeringFormatter();
			m_mkrHeaderWidth = 0.0;
			m_ctxtMenuAdded = false;
		}

		/// <summary>
		/// Takes the shape and lines from the caller. A null shape throws in the Shape setter,
		/// which dereferences it. Formats and units go to the fields unvalidated, and point index
		/// and X/Y stay zero. Unlike the default constructor, this one does not set the shape's
		/// ParentMarker or the lines' visibility.
		/// </summary>
		public Marker( Shape shape, Line hLine, Line vLine, bool visible, 
			string xFormat, string xUnit, string yFormat, string yUnit, string displayName )
		{
			Shape = shape;
			m_mkrShape.IsMarkerShape = true;
			m_visible = visible;
			m_vLine = vLine;
			m_hLine = hLine;
			m_xFormat = xFormat;
			m_xUnits = xUnit;
			m_yFormat = yFormat;
			m_yUnits = yUnit;
			m_mkrInfoInit = true;
			// internal member initializations.
			m_trackingEnabled = false;
			m_utility = new Utility();
			m_deltaMarkers = new MarkerCollection();
			m_deltaMarkers.IsDeltaMarkers = true;
			m_linkedMarkers = new MarkerCollection();
			m_linkedMarkers.IsLinkedMarkers = true;
			// MarkerDisplay initializations.
			m_name = displayName;
			m_xFormat = xFormat;
			m_xUnits = xUnit;
			m_xFormatter = new EngineeringFormatter();	
			m_yFormat = yFormat;
			m_yUnits = yUnit;
			m_yFormatter	= new EngineeringFormatter();
			m_mkrHeaderWidth = 0.0;
			m_ctxtMenuAdded = false;

		}

		/// <summary>
		/// Gets and sets the display name of the Marker.
		/// </summary>
		[Description("Name of the Marker."), Category("Graph"), DefaultValue("Mkr1")]
		public string DisplayName 
		{
			get { return m_name; }
			
			set 
			{
				// Only a real change resets the display; LongestMkrHeader is set to 0 so the
				// marker display re-measures header widths, since the name is part of the header
				// text.
				if( m_name != value )
				{
					m_name = value;
					if( ParentTrace != null  && ParentTrace.Parent != null)
					{
						ParentTrace.Parent.MarkerDisplay.LongestMkrHeader = 0;
						ParentTrace.Parent.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// The setter writes both the internal copy and m_xUnits directly, bypassing the XUnits
		/// setter, so no repaint is requested.
		/// </summary>
		internal string XUnitsInternal
		{
			get { return m_xUnitsInternal; }
			
			set 
			{ 
				m_xUnitsInternal = value;
				m_xUnits = value;
			}
		}

		/// <summary>
		/// Same as XUnitsInternal for the Y axis: the visible unit is overwritten without a
		/// repaint.
		/// </summary>
		internal string YUnitsInternal
		{
			get { return m_yUnitsInternal; }
			
			set 
			{ 
				m_yUnitsInternal = value;
				m_yUnits = value;
			}
		}

		/// <summary>
		/// Written by DrawMkrInfo with the measured header width, widened to cover any delta-marker
		/// header rows.
		/// </summary>
		internal double MkrHeaderWidth
		{ 
			get { return m_mkrHeaderWidth; }
			set { m_mkrHeaderWidth = value; }
		}

		[Category("Graph"), DefaultValue("A4"), 
		Description("Format String of the Marker's XData.")]
		public string XFormat
		{
			// Returns the XFormat String of the Marker.
			get	{ return m_xFormat; }
			
			// Sets the XFormat String of the Marker.
			set 
			{
				if( m_xFormat != value )
				{
					// Validation wraps the value into a composite format and formats 0.0 with it.
					// For example, "A4" becomes "{0:A4}". A FormatException is rethrown as
					// ArgumentException with a localized prefix, and the old format stays stored.
					try 
					{
						// Validate the format string.
						string tempFormat = string.Format( "{{0:{0}}}", value );
						// The provider defaults to an EngineeringFormatter from the constructors
						// and is null only if a caller assigns null; in that case the current
						// culture's formatting is used for the check.
						if( XFormatProvider == null )
							string.Format( tempFormat, 0.0 );
						else
							string.Format( XFormatProvider, tempFormat, 0.0 );
					} 
					catch( FormatException e ) 
					{
						throw new ArgumentException( ResMgr.GetString("InvalidFormat") + e.Message );
					}	
					// Stored only after the test format succeeds, so a rejected value never
					// reaches the drawing code.
					m_xFormat = value;
					if( ParentTrace != null && ParentTrace.Parent != null )
						ParentTrace.Parent.Invalidate(); 
				}
			}
		}

		[Category("Graph"), DefaultValue("A4"), 
		Description("Format String of the Marker's YData.")]
		public string YFormat
		{
			// Returns the YFormatString of the Marker.
			get	{ return m_yFormat; }
			
			// Sets the YFormatString of the Marker.
			set 
			{
				if( m_yFormat != value )
				{
					// Same validation as XFormat, using the Y provider.
					try 
					{
						// Validate the format string.
						string tempFormat = string.Format( "{{0:{0}}}", value );
						if( YFormatProvider == null )
							string.Format( tempFormat, 0.0 );
						else
							string.Format(YFormatProvider, tempFormat, 0.0 );

					} 
					catch( FormatException e ) 
					{
						throw new ArgumentException( ResMgr.GetString("InvalidFormat") + e.Message );
					}	
					m_yFormat = value;
					if( ParentTrace != null && ParentTrace.Parent != null )
						ParentTrace.Parent.Invalidate();
				}
			}
		}

		[Category("Graph"), DefaultValue(""), 
		Description("Unit String of the Marker's XData.")]
		public string XUnits
		{
			// Returns the XUnits of the Marker.
			get	{ return m_xUnits; }
			
			// Sets the XUnits of the Marker. 
			set 
			{
				// The unit is appended directly after the formatted number in FormattedValue, so
				// any separating space must be part of the string itself, as in " rad".
				if( m_xUnits != value )
				{
					m_xUnits = value;
					if( ParentTrace != null && ParentTrace.Parent != null )
					{
						ParentTrace.Parent.Invalidate(); 
					}
				}
			}
		}


		[Category("Graph"), DefaultValue(""), 
		Description("Unit String of the Marker's YData.")]
		public string YUnits
		{
			// Returns the YUnits of the Marker.
			get	{ return m_yUnits; }
			
			// Sets the YUnits of the Marker.
			set 
			{
				if( m_yUnits != value )
				{
					m_yUnits = value; 
					if(  ParentTrace != null && ParentTrace.Parent != null )
					{
						ParentTrace.Parent.Invalidate(); 
					}
				}
			}
		}

		[Browsable(false), Category("Graph"), Description("FormatProvider of the Marker's XData.")]
		public IFormatProvider XFormatProvider
		{
			// Returns the XFormatProvider of the Marker.
			get	{ return m_xFormatter; }

			// Sets the XFormatProvider of the Marker.
			set 
			{
				// Changing the provider does not re-check the current XFormat against it; only
				// later XFormat assignments are validated with the new provider.
				if(m_xFormatter != value)
				{
					m_xFormatter = value;
					if( ParentTrace != null && ParentTrace.Parent != null )
					{
						ParentTrace.Parent.Invalidate(); 
					}
				}
			}
		}

		[Browsable(false), Category("Graph"),  Description("FormatProvider of the Marker's YData.")]
		public IFormatProvider YFormatProvider
		{
			// Returns the YFormatProvider of the Marker.
			get	{ return m_yFormatter; }

			// Sets the YFormatProvider of the Marker.
			set 
			{
				// As with XFormatProvider, replacing the provider leaves the stored YFormat
				// unchecked.
				if(m_yFormatter	!= value)
				{
					m_yFormatter = value;
					if( ParentTrace != null && ParentTrace.Parent != null )
					{
						ParentTrace.Parent.Invalidate(); 
					}
				}
			}
		}

		[TypeConverterAttribute(typeof(ShapeConverter)), Category("Graph"), 
		Description("Shape of Marker drawn at the current point.")]
		public Shape Shape
		{
			// Returns the Shape of the Marker.
			get	{ return	m_mkrShape; }

			// Sets the Shape of the Marker.
			set 
			{
				// Flag and parent are applied before the equality check, so reassigning the same
				// shape still refreshes them. Parent is null until DrawMkrInfo has run.
				value.IsMarkerShape = true;
				value.Parent = this.Parent;
				if( m_mkrShape != value)
				{
					m_mkrShape = value;
					// With a trace, the shape's parent becomes the trace's graph and that graph
					// repaints. Without one, the marker's own Parent is repainted instead, if any.
					if( ParentTrace != null )
					{
						m_mkrShape.Parent = ParentTrace.Parent;
						if(ParentTrace.Parent != null)
							ParentTrace.Parent.Invalidate();
					}
					else if( Parent != null )
					{
						Parent.Invalidate();
					}
				}
			}
		}

		[Category("Graph"), Description("Vertical Line of MarkerCursor."),
		TypeConverterAttribute(typeof(LineConverter))]
		public Agilent.TMFrameworkInternal.DataVisualization.Line VerticalLine
		{
			// Returns the VerticalLine of the Marker.
			get	{ return m_vLine; }
		
			// Sets the VerticalLine of the Marker.
			set 
			{
				// The line's Parent is only reassigned when a graph is reachable; otherwise the
				// new line keeps whatever parent it had.
				if( m_vLine != value	)
				{
					m_vLine	= value;
					if( ParentTrace != null && ParentTrace.Parent != null )
					{
						m_vLine.Parent	= ParentTrace.Parent; 
						ParentTrace.Parent.Invalidate();
					}
				}
			}
		}

		[Category("Graph"), Description("Vertical Line of MarkerCursor."),
		TypeConverterAttribute(typeof(LineConverter))]
		public Agilent.TMFrameworkInternal.DataVisualization.Line HorizontalLine
		{
			// Returns the HorizontalLine of the Marker.
			get	{ return m_hLine; }
		
			// Sets the HorizontalLine of the Marker.
			set 
			{
				// Same handling as VerticalLine, for the horizontal cursor line.
				if( m_hLine != value	)
				{
					m_hLine	= value;
					if( ParentTrace != null && ParentTrace.Parent != null )
					{
						m_hLine.Parent	= ParentTrace.Parent; 
						ParentTrace.Parent.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Gets the current X data value of the marker.
		/// </summary>
		[Browsable(false), Category("Graph"), DefaultValue(0),
		Description(" Get the Marker's current XData Value.")]
		public double X
		{
			// Read-only. Refreshed by the PointIndex setter and again by DrawMkrInfo from the
			// trace arrays.
			get { return m_x; }
		}

		/// <summary>
		/// Gets the current Y data value of the marker.
		/// </summary>
		[Browsable(false), Category("Graph"), DefaultValue(0), 
		Description(" Get the Marker's current YData Value.")]
		public double Y
		{
			// Read-only. Updated alongside X.
			get { return m_y; }
		}

		[Category("Graph"), DefaultValue(true),
		Description("Indicates whether the marker is visible or invisible.")]
		public bool Visible 
		{
			get { return m_visible; }

			set 
			{
				// Repaints only two regions: the marker's last shape rectangle and the marker
				// display area, not the whole graph.
				if (m_visible != value)
				{
					m_visible = value;
					if(ParentTrace != null && ParentTrace.Parent != null )
					{
						ParentTrace.Parent.Invalidate(this.ShapeRect);
						ParentTrace.Parent.Invalidate( ParentTrace.Parent.MarkerDisplay.Bound );
					}
				}
			} 
		}

		/// <summary>
		/// Most behaviour depends on this reference. PointIndex reads data through it, the cursor
		/// drawing uses its graph's axes, and repaints go to its Parent.
		/// </summary>
		internal Trace ParentTrace
		{ 
			get { return m_parentTrace; }
			set { m_parentTrace = value; } 
		}


		/// <summary>
		/// Kept separately from ParentTrace.Parent. DrawMkrInfo assigns it, and the Shape setter
		/// and FormattedStripChartDeltaXValue read it.
		/// </summary>
		internal GraphBase Parent
		{
			get { return m_parent; }
			set { m_parent = value; }
		}

		internal bool CtxtMenuAdded
		{
			get {return m_ctxtMenuAdded; }
			set {m_ctxtMenuAdded = value; }
		}

		/// <summary>
		/// MarkerCollection of Markers on same ParentTrace,
		/// Used to track corresponding Point of DeltaMarker.
		/// </summary>
		[Browsable(false)]
		public MarkerCollection DeltaMarkers
		{ 
			get { return m_deltaMarkers; }
		}

		/// <summary>
		/// MarkerCollection of Markers on Different Traces,
		/// Used to track corresponding Y value of LinkedMarker.
		/// </summary>
		[Browsable(false)]
		public MarkerCollection LinkedMarkers
		{ 
			get { return m_linkedMarkers; }
		}

		[Category("Graph"), Description("Indicates whether the marker has Tracking Enabled."),
		RefreshProperties(RefreshProperties.All)]
		internal bool TrackingEnabled 
		{
			get { return m_trackingEnabled; }

			set 
			{
				// The flag is stored even with no trace or graph; the graph's TrackableMarker
				// bookkeeping happens only when both exist. The previous holder is disabled
				// through its own setter first, which clears TrackableMarker because it still
				// holds it, and then this marker takes the slot.
				m_trackingEnabled = value;
				if( ParentTrace != null )
				{
					// Enable Tracking for this marker.
					if( m_trackingEnabled ) 
					{
						// Get the parent trace, and see if any other markers are
						// being tracked.
						if( ParentTrace.Parent != null)
						{
							// Disable tracking for the object that is being tracked, unless it is
							// this marker.
							if( ParentTrace.Parent.TrackableMarker != null && ParentTrace.Parent.TrackableMarker != this )
								ParentTrace.Parent.TrackableMarker.TrackingEnabled = false;
							// Enable tracking for this marker.
							ParentTrace.Parent.TrackableMarker	= this;
						}
					}
					else 
					{
						// Disable tracking on for this marker.
						// The graph's tracked marker is cleared only when this marker holds it.
						if( ParentTrace.Parent != null && ParentTrace.Parent.TrackableMarker == this )
						{
							ParentTrace.Parent.TrackableMarker	= null;
						}
					}
				}
			}
		}

		[Category("Graph"), DefaultValue(0), 
		Description("The Position Index of Marker at this marker's parent trace.")]
		public int PointIndex
		{
			get { return m_pointIndex; }

			set 
			{
				// The old index is saved so the area where the shape was drawn can be invalidated
				// below. Only the upper end is clamped, and only when the trace is ReadyToPlot:
				// with PointCount 100, a value of 150 becomes 99.
				m_lastPntIdx = m_pointIndex;
				m_pointIndex = value;
				if( this.ParentTrace != null )
				{
					if(m_pointIndex >= this.ParentTrace.PointCount 
						&& this.ParentTrace.ReadyToPlot )
						m_pointIndex = this.ParentTrace.PointCount - 1;
	
					// DataSetType picks the float or double arrays. If either array of that type
					// is null, m_x and m_y keep their previous values.
					if( this.ParentTrace.DataSetType == DataSetType.Float )
					{
						if(this.ParentTrace.XDataF != null && this.ParentTrace.YDataF != null )
						{
							m_x = this.ParentTrace.XDataF[m_pointIndex];
							m_y = this.ParentTrace.YDataF[m_pointIndex];
						}
					}
					else
					{
						if(this.ParentTrace.XDataD != null && this.ParentTrace.YDataD != null )
						{
							m_x = this.ParentTrace.XDataD[m_pointIndex];
							m_y = this.ParentTrace.YDataD[m_pointIndex];
						}
					}
					if( this.ParentTrace.Parent != null )
					{
						// Offsets stay 0 when there is no scaled point array, so the erase
						// rectangle is then placed near the origin.
						int x = 0, y = 0;
						Rectangle lastRect;
						if( ParentTrace.ScaledPointArray != null )
						{
							// The old rectangle spans 8 px left/up of the previous point plus
							// twice the line thickness. For point (100,50) with thickness 1, x=92
							// and y=42, so the origin is (90,40) and the size 19x15. m_lastPntIdx
							// indexes ScaledPointArray directly.
							x = this.ParentTrace.ScaledPointArray[ m_lastPntIdx ].X - 8; 
							y = this.ParentTrace.ScaledPointArray[ m_lastPntIdx ].Y - 8; 

						}
						lastRect = new Rectangle(new Point(x - (int)(Shape.LineThickness*2), 
							y - (int)(Shape.LineThickness*2)), 
							new Size(17 + (int)(Shape.LineThickness*2), 13 + (int)(Shape.LineThickness*2) ));

						// Without cursor lines, only small areas are invalidated: old rect,
						// m_curRect and the display. Cursor lines span the whole plot, so then the
						// full graph repaints.
						if( !VerticalLine.Visible && !HorizontalLine.Visible )
						{
							if( this.Shape.LineThickness <= 1 )
							{
								this.ParentTrace.Parent.Invalidate(lastRect);
								this.ParentTrace.Parent.Invalidate(m_curRect);
								this.ParentTrace.Parent.Invalidate( ParentTrace.Parent.MarkerDisplay.Bound );
							}
							else
								// If( Shape thickness > 1 ) Invalidate the whole graph,
								// for unexpected stale areas of shape during moving;
								ParentTrace.Parent.Invalidate();
						}
						else
							ParentTrace.Parent.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Read by Visible and PointIndex to invalidate where the shape was last drawn; this class
		/// only reads it.
		/// </summary>
		internal Rectangle ShapeRect
		{
			get { return m_curRect;	}
			set { m_curRect = value; }
		}

		internal int MarkerIndex 
		{
			set { m_mkrIdx = value; }
			get { return m_mkrIdx; } 
		}

		internal bool MkrInfoInit
		{
			set { m_mkrInfoInit	= value; }
			get { return m_mkrInfoInit;	} 
		}

		/// <summary>
		/// Scans scaled points in order and takes the first one inside the plot area, converted
		/// with ToDataPointIndex. The field is written directly, bypassing the setter, so X/Y are
		/// not refreshed and nothing repaints. If no point is visible, the current index is
		/// returned unchanged.
		/// </summary>
		internal int GetPntIdxAt1stViewablePosition( Trace parentTrace, GraphBase parent)
		{
				int i;
				for( i = 0; i < parentTrace.PointCount; ++i)
				{
					if( parent.IsInPlotArea( parentTrace.ScaledPointArray[i].X, parentTrace.ScaledPointArray[i].Y ) )
					{
						m_pointIndex = parent.ToDataPointIndex( i );
						break;
					}
				}
				return m_pointIndex;
		}

		/// <summary>
		/// This method is used to Draw the Marker seperately.
		/// </summary>
		internal void DrawMarker( Graphics g, int pointIndex, Trace parentTrace, GraphBase parent )
		{
			// All three pens are created before the try block so the finally block can dispose
			// each of them even if drawing throws.
			Pen pen = new Pen( Shape.Color, Shape.LineThickness);					
			Pen hPen = new Pen( HorizontalLine.Color, HorizontalLine.Thickness);
			hPen.DashStyle = HorizontalLine.DashStyle;
			Pen vPen = new Pen( VerticalLine.Color, VerticalLine.Thickness);
			vPen.DashStyle = VerticalLine.DashStyle;

			try
			{
				if( this.Shape.Visible )
				{
					// pointIndex indexes the scaled point array directly, so callers pass a
					// position in that array rather than necessarily PointIndex.
					m_utility.DrawShape( g, pen, parentTrace.ScaledPointArray[pointIndex], this.Shape.Type, this.Shape.Size );
				}
				int x = parentTrace.ScaledPointArray[pointIndex].X;
				int y = parentTrace.ScaledPointArray[pointIndex].Y;
				// The cursor is drawn only when at least one line is visible; DrawCursor then
				// draws each visible line.
				if( this.HorizontalLine.Visible || this.VerticalLine.Visible )
				{
					DrawCursor(g, hPen, vPen, x, y);
				}
			}
			finally
			{
				if( pen != null )
					pen.Dispose(); 
				if( hPen != null )
					hPen.Dispose(); 
				if( vPen != null )
					vPen.Dispose(); 
			}
		}

		internal void DrawMarkerAtPoint( Graphics g, Trace parentTrace, GraphBase parent, Point point)
		{
			Pen pen = new Pen( Shape.Color, Shape.LineThickness );
			try
			{
				// Draws the shape whether or not Shape.Visible is set, unlike
				// DrawMarkerAtPointOfMarkerDisplay.
				m_utility.DrawShape( g, pen, point, this.Shape.Type, this.Shape.Size );
			}
			finally
			{
				if( pen != null )
					pen.Dispose(); 
			}
		}

		internal void DrawMarkerAtPointOfMarkerDisplay( Graphics g, Trace parentTrace, GraphBase parent, Point point)
		{
			// Returns before any pen is allocated, so nothing needs disposing for a hidden shape.
			if( !Shape.Visible ) return;
			Pen pen = new Pen( Shape.Color, Shape.LineThickness );
			try
			{
				m_utility.DrawShape( g, pen, point, Shape.Type, Shape.Size );
			}
			finally
			{
				if( pen != null )
					pen.Dispose(); 
			}
		}

		/// <summary>
		/// This method is used to Draw the Marker Info seperately.
		/// </summary>
		internal void DrawMkrInfo( Graphics g, GraphBase parent, Trace parentTrace, int mkrIdx )
		{
			// Convenience overload that always draws (virtualMode false).
			DrawMkrInfo( g, parent, parentTrace, mkrIdx, false );
		}
		/// <summary>
		/// In virtual mode, positions, X/Y and MkrHeaderWidth are still computed, but nothing is
		/// drawn and LineCount is not advanced. This lets callers measure headers without producing
		/// rows.
		/// </summary>
		internal void DrawMkrInfo( Graphics g, GraphBase parent, Trace parentTrace, int mkrIdx, bool virtualMode )
		{	
				// Assigning Parent here is what gives the Shape setter and strip-chart delta
				// formatting a graph to use.
				Parent = parent;
				SolidBrush parentTraceBrush = new SolidBrush( parentTrace.Line.Color);
				SolidBrush mkrBrush = new SolidBrush( Shape.Color );
				SolidBrush parentBrush = new SolidBrush( parent.MarkerDisplay.BackColor );
				SolidBrush brush;
				// Terse mode colors the text with the trace's line color; otherwise the display's
				// font color is used.
				bool terseMode = parent.MarkerDisplay.TerseMode;
				if( terseMode ) 
					brush = new SolidBrush( parentTrace.Line.Color );
				else 
					brush = new SolidBrush( parent.MarkerDisplay.FontColor );
				// Far alignment right-aligns X and Y values inside their column rectangles; NoClip
				// lets text overflow the rectangle.
				StringFormat format = new StringFormat( StringFormatFlags.NoClip );
				format.Alignment = StringAlignment.Far;
	
				PointF xMkrHeaderLocation;
				RectangleF xMkrHeaderBound;
				Point shapeLocation;
				PointF xMkrInfoLocation;
				PointF yMkrInfoLocation;
				RectangleF xMkrInfoBound;
				RectangleF yMkrInfoBound;

				string mkrHeader;
				SizeF mkrHeaderSize;
				Point lHeaderLocation = parent.MarkerDisplay.Location;
				// Row Y is display Y plus LineCount rows. For example, Location.Y 10, LineCount 2
				// and LineHeight 14 give 38.
				xMkrHeaderLocation = new PointF(lHeaderLocation.X, 
					parent.MarkerDisplay.Location.Y + parent.MarkerDisplay.LineCount * parent.MarkerDisplay.LineHeight );
				// Header text starts 19 px (13 + 6) right of the display edge to leave room for
				// the shape icon.
				xMkrInfoLocation = new PointF(parent.MarkerDisplay.Location.X + 13 + 6, 
					parent.MarkerDisplay.Location.Y + parent.MarkerDisplay.LineCount * parent.MarkerDisplay.LineHeight ); 

				xMkrHeaderBound = new RectangleF( xMkrHeaderLocation, parent.MarkerDisplay.Size );
				xMkrInfoBound = new RectangleF( xMkrInfoLocation, parent.MarkerDisplay.Size );

				// The icon is centred 8 px left of the text and 6 px down. With Location.X 5, the
				// text is at 24 and the shape at 16.
				shapeLocation = new Point((int)(xMkrInfoLocation.X - 6 - 2), (int)(xMkrInfoLocation.Y + 6 )); 
				//Draw the Markers on screen at the same points as the XMkrInfo, not YMkrInfo
				if( Visible && !virtualMode)
					DrawMarkerAtPointOfMarkerDisplay(g, parentTrace, parent, shapeLocation);

				// X and Y values go into the XBound and YBound columns on the same row as the
				// header.
				RectangleF xBound = parent.MarkerDisplay.XBound;
				xMkrHeaderLocation = new PointF( xBound.Location.X, 
					parent.MarkerDisplay.XBound.Location.Y + parent.MarkerDisplay.LineCount * parent.MarkerDisplay.LineHeight );
				yMkrInfoLocation = new PointF(parent.MarkerDisplay.YBound.Location.X,
					parent.MarkerDisplay.YBound.Location.Y + parent.MarkerDisplay.LineCount * parent.MarkerDisplay.LineHeight );

				yMkrInfoBound = new RectangleF( yMkrInfoLocation,
					parent.MarkerDisplay.YBound.Size );
				xMkrHeaderBound = new RectangleF( xMkrHeaderLocation, parent.MarkerDisplay.XBound.Size );

				// The terse header holds only the display name followed by ": ". The full form
				// reads "name On trace" with a localized "On".
				if( terseMode )
					mkrHeader = String.Format("{0}: ", DisplayName, ResMgr.GetString("On"), parentTrace.DisplayName );
				else
					mkrHeader = String.Format( "{0} {1} {2}", DisplayName, ResMgr.GetString("On"), parentTrace.DisplayName );
				// The measured width is stored so the marker display can size its header column.
				mkrHeaderSize = g.MeasureString( mkrHeader, parent.MarkerDisplay.Font );
				this.MkrHeaderWidth = mkrHeaderSize.Width;

				double x = 0;
				double y = 0;
				// Double arrays are read first and float arrays second, so if both exist the float
				// values win. PointIndex is the data index here, unlike the scaled index
				// DrawMarker receives.
				if( parentTrace.XDataD != null ) 
					x = parentTrace.XDataD[this.PointIndex];
				if( parentTrace.XDataF != null )
					x = parentTrace.XDataF[this.PointIndex];
				if( parentTrace.YDataD != null ) 
					y = parentTrace.YDataD[this.PointIndex];
				if( parentTrace.YDataF != null ) 
					y = parentTrace.YDataF[this.PointIndex];

				// Refreshes X and Y so they match what is shown, even if trace data changed since
				// PointIndex was last set.
				m_x = x;
				m_y = y;

				string xText = "";
				string yText = "";
				// An empty prefix makes non-negative values start with a space, so they line up
				// with the minus sign of negative values.
				xText = FormattedValue(x, "", XFormatProvider, XFormat, XUnits);
				yText = FormattedValue(y, "", YFormatProvider, YFormat, YUnits);
				try
				{
					if( !virtualMode )
					{
						g.DrawString(mkrHeader, parent.MarkerDisplay.Font, brush, xMkrInfoBound);
						// x
						g.DrawString( xText, parent.MarkerDisplay.Font, brush, new RectangleF( xMkrHeaderBound.Location, new SizeF(xMkrHeaderBound.Size.Width, parent.MarkerDisplay.LineHeight) ),  format);
						// y
						g.DrawString( yText, parent.MarkerDisplay.Font, brush, new RectangleF( yMkrInfoBound.Location, new SizeF(yMkrInfoBound.Size.Width, parent.MarkerDisplay.LineHeight) ), format);
						//produce new line
						parent.MarkerDisplay.LineCount += 1;
					}
					// Delta rows need at least one delta marker and a graph that has plotted data.
					// This uses ParentTrace.Parent rather than the parent argument, so ParentTrace
					// must be set.
					if( m_deltaMarkers.Count != 0 && ParentTrace.Parent.DataPlotted )
					{
						// Arrays are sized to the full collection; null or hidden delta entries
						// produce no row and leave their slots at zero.
						double[] deltaX = new double[m_deltaMarkers.Count];
						double[] deltaY = new double[m_deltaMarkers.Count];
						double deltaMkrX = 0;
						double deltaMkrY = 0;
						for(int i=0; i< m_deltaMarkers.Count; ++i)
						{
							if( m_deltaMarkers[i] != null && m_deltaMarkers[i].Visible )
							{
								if( m_deltaMarkers[i].ParentTrace.XDataD != null ) 
									deltaMkrX = m_deltaMarkers[i].ParentTrace.XDataD[m_deltaMarkers[i].PointIndex];
								if( m_deltaMarkers[i].ParentTrace.XDataF != null )
									deltaMkrX = m_deltaMarkers[i].ParentTrace.XDataF[m_deltaMarkers[i].PointIndex];
								if( m_deltaMarkers[i].ParentTrace.YDataD != null ) 
									deltaMkrY = m_deltaMarkers[i].ParentTrace.YDataD[m_deltaMarkers[i].PointIndex];
								if( m_deltaMarkers[i].ParentTrace.YDataF != null ) 
									deltaMkrY = m_deltaMarkers[i].ParentTrace.YDataF[m_deltaMarkers[i].PointIndex];

								// Each delta row uses the current LineCount, so it lands below the
								// row drawn before it.
								xMkrInfoLocation = new PointF(parent.MarkerDisplay.Location.X + 13 + 6, 
									parent.MarkerDisplay.Location.Y + parent.MarkerDisplay.LineCount * parent.MarkerDisplay.LineHeight );
								// Row layout is the literal "To", then the delta's shape 6 px
								// after its measured width, then the name 6 px after the shape.
								// For example, text at 24 with width 20 puts the shape at 50 and
								// the name at 56.
								string deltaStr = "To";
								SizeF deltaSize = g.MeasureString( deltaStr, parent.MarkerDisplay.Font );
								PointF deltaStrPoint = new PointF( parent.MarkerDisplay.Location.X + 13 + 6, xMkrInfoLocation.Y );
								RectangleF deltaBound = new RectangleF( deltaStrPoint, deltaSize );
								shapeLocation = new Point((int)(deltaStrPoint.X + 6 + deltaSize.Width), 
									(int)(xMkrInfoLocation.Y + 6) );
								if( !virtualMode )
									m_deltaMarkers[i].DrawMarkerAtPointOfMarkerDisplay( g, m_deltaMarkers[i].ParentTrace, m_deltaMarkers[i].ParentTrace.Parent, shapeLocation );
								xMkrInfoBound = new RectangleF( 
									new PointF(shapeLocation.X + 6, xMkrInfoLocation.Y ), parent.MarkerDisplay.Size);

								xMkrHeaderLocation = new PointF(parent.MarkerDisplay.XBound.Location.X, 
									parent.MarkerDisplay.XBound.Location.Y + parent.MarkerDisplay.LineCount * parent.MarkerDisplay.LineHeight );
								yMkrInfoLocation = new PointF(parent.MarkerDisplay.YBound.Location.X,
									parent.MarkerDisplay.YBound.Location.Y + parent.MarkerDisplay.LineCount * parent.MarkerDisplay.LineHeight );

								xMkrHeaderBound = new RectangleF(xMkrHeaderLocation, parent.MarkerDisplay.XBound.Size);
								yMkrInfoBound = new RectangleF( yMkrInfoLocation, parent.MarkerDisplay.YBound.Size );

								// Terse mode shows only the delta's name; otherwise "name On
								// trace" with an unlocalized "On".
								if( terseMode)
									mkrHeader = String.Format("{0}", m_deltaMarkers[i].DisplayName, m_deltaMarkers[i].ParentTrace.DisplayName );
								else
									mkrHeader = String.Format( "{0} On {1}", m_deltaMarkers[i].DisplayName, m_deltaMarkers[i].ParentTrace.DisplayName );

								string fullHeader = deltaStr + mkrHeader;
								SizeF fullHeaderSize = g.MeasureString( fullHeader, parent.MarkerDisplay.Font );
								// MkrHeaderWidth becomes the widest of the main header and every
								// "To" plus delta header, combined through GetMaxFrom.
								this.MkrHeaderWidth = parent.Utility.GetMaxFrom( fullHeaderSize.Width, this.MkrHeaderWidth); 

								//deltaX = markerX2 - maekrX1, where X2 indicates DeltaMkr.
								deltaX[i] = deltaMkrX - x;
								// Same sign convention for Y. With the main marker at -10 and the
								// delta at -25, the row shows -15.
								deltaY[i] = deltaMkrY - y;

								string units2X = XUnits;
								string units2Y = YUnits;
								// The difference of two dBm levels is a ratio in dB, so only delta
								// rows rename that unit; other units pass through unchanged.
								if( units2X == "dBm" )
									units2X = "dB";
								if( units2Y == "dBm" )
									units2Y = "dB";

								xText = FormattedValue(deltaX[i], "", XFormatProvider, XFormat, units2X);
								yText = FormattedValue(deltaY[i], "", YFormatProvider, YFormat, units2Y);
								if( !virtualMode )
								{
									// Header text of a delta row takes the delta trace's color in
									// terse mode, while the value text keeps the main brush.
									SolidBrush tempBrush;
									if( terseMode )
										tempBrush = new SolidBrush( m_deltaMarkers[i].ParentTrace.Line.Color );
									else
										tempBrush = new SolidBrush( parent.MarkerDisplay.FontColor);
									g.DrawString( deltaStr, parent.MarkerDisplay.Font, tempBrush, deltaBound );
									g.DrawString( mkrHeader, parent.MarkerDisplay.Font, tempBrush, xMkrInfoBound);
									tempBrush.Dispose();
									// x
									g.DrawString( xText, parent.MarkerDisplay.Font, brush, new RectangleF( xMkrHeaderBound.Location, new SizeF(xMkrHeaderBound.Size.Width, parent.MarkerDisplay.LineHeight) ), format);
									//y
									g.DrawString( yText, parent.MarkerDisplay.Font, brush, new RectangleF( yMkrInfoBound.Location, new SizeF(yMkrInfoBound.Size.Width, parent.MarkerDisplay.LineHeight) ), format);
									//produce new line
									parent.MarkerDisplay.LineCount += 1;
								}
							}
						}
					}
				}
				finally
				{
					// Brushes and the string format are released even if a DrawString or an index
					// lookup throws.
					if( mkrBrush != null )
						mkrBrush.Dispose(); 
					if( parentTraceBrush != null )
						parentTraceBrush.Dispose();
					if( brush != null )
						brush.Dispose(); 
					if( parentBrush != null )
						parentBrush.Dispose();
					if( format != null )
						format.Dispose();
				}
		}

		#region Private Methods

		private void DrawCursor(Graphics g, Pen hPen, Pen vPen, int x, int y)
		{
			// pix is half the gap left around the point. Sizes not listed keep 6, Medium gives 5,
			// down to 2 for Smallest.
			int pix = 6;
			if( Shape.Size == ShapeSize.Medium )
				pix = 5;
			if( Shape.Size == ShapeSize.Small )
				pix = 4;
			if( Shape.Size == ShapeSize.Smaller )
				pix = 3;
			if( Shape.Size == ShapeSize.Smallest )
				pix = 2;

			// A visible shape gets a gap around it; a hidden shape lets the lines meet exactly at
			// the point.
			if( Shape.Visible )
				DrawCursorExcludeShape( g, hPen, vPen, x, y, pix );
			else	
				DrawCursorIncludeShape( g, hPen, vPen, x, y );
		}

		internal void MoveLinkedMarkers()
		{
			// Copies this marker's PointIndex to each linked marker whose trace has more points
			// than the index; others stay put. The copy goes through the PointIndex setter, so
			// each linked marker re-reads X/Y and repaints.
			if( m_linkedMarkers.Count != 0 )
			{
				for(int i = 0; i < m_linkedMarkers.Count; ++i)
				{
					if( PointIndex < m_linkedMarkers[i].ParentTrace.PointCount )
						m_linkedMarkers[i].PointIndex = PointIndex;
				}
			}
		}

	#region Different cursor shapes of marker  
	//Old one, original cursor.
		private	void DrawCursorExcludeShape(Graphics g, Pen hPen, Pen vPen, int x, int y, int pix)
		{
			// Each line runs from the axis edge to pix short of the point. For y=100 and pix 5,
			// the vertical gap spans 95 to 105. Axis pixel limits come from ParentTrace.Parent.
			if( VerticalLine.Visible )
			{
				g.DrawLine(vPen, new Point(x, ParentTrace.Parent.YAxis.MaxPix ), new Point(x, y + pix));
				g.DrawLine(vPen, new Point(x, ParentTrace.Parent.YAxis.MinPix ), new Point(x, y - pix));
			}
			if( HorizontalLine.Visible )
			{
				g.DrawLine(hPen, new Point(x - pix, y), new Point(ParentTrace.Parent.XAxis.MinPix, y));
				g.DrawLine(hPen, new Point(x + pix, y), new Point(ParentTrace.Parent.XAxis.MaxPix, y));
			}
		}
		//Make the shape of marker never hide the intersection 
		private	void DrawCursorIncludeShape(Graphics g, Pen hPen, Pen vPen, int x, int y)
		{
			// Both halves end exactly at the point, so the intersection is drawn even with no
			// shape covering it.
			if( VerticalLine.Visible )
			{
				g.DrawLine(vPen, new Point(x, ParentTrace.Parent.YAxis.MaxPix ), new Point(x, y ));
				g.DrawLine(vPen, new Point(x, ParentTrace.Parent.YAxis.MinPix ), new Point(x, y ));
			}
			if( HorizontalLine.Visible )
			{
				g.DrawLine(hPen, new Point(x, y), new Point(ParentTrace.Parent.XAxis.MinPix, y));
				g.DrawLine(hPen, new Point(x, y), new Point(ParentTrace.Parent.XAxis.MaxPix, y));
			}
		}


		internal	void	InitMkrFormatUnits(GraphBase parent)
		{
			// Only values still equal to "DEFAULT" are replaced, so user settings survive. The
			// assignments go through the setters, so the format codes are validated with the
			// current providers and each change requests a repaint.
			if (parent.GraphType == GraphType.WaveformGraph)
			{
				if (XUnits == "DEFAULT")
					XUnits = "s";
				if (YUnits == "DEFAULT")
					YUnits = "V";
				if (XFormat == "DEFAULT")
					XFormat = "A4";
				if (YFormat == "DEFAULT")
					YFormat	= "A4";
			}
			else if (parent.GraphType == GraphType.XYGraph)
			{
				if (XUnits == "DEFAULT")
					XUnits = "";
				if (YUnits == "DEFAULT")
					YUnits = "";
				if (XFormat == "DEFAULT")
					XFormat = "G";
				if (YFormat == "DEFAULT")
					YFormat	= "A4";
			}
			else if (parent.GraphType == GraphType.MagnitudeSpectrumGraph)
			{
				if (XUnits == "DEFAULT")
					XUnits = "Hz";
				if (YUnits == "DEFAULT")
					YUnits = "";
				if (XFormat == "DEFAULT")
					XFormat = "A4";
				if (YFormat == "DEFAULT")
					YFormat	= "Mt4";
			}
			else if (parent.GraphType == GraphType.PhaseSpectrumGraph)
			{
				if (XUnits == "DEFAULT")
					XUnits = "Hz";
				// The leading space separates the number from the unit, because FormattedValue
				// appends the unit directly.
				if (YUnits == "DEFAULT")
					YUnits = " rad";
				if (XFormat == "DEFAULT")
					XFormat = "A4";
				if (YFormat == "DEFAULT")
					YFormat	= "Mt4";
			}
			else if (parent.GraphType == GraphType.StripChart)
			{
				if (XUnits == "DEFAULT")
					XUnits = "";
				if (YUnits == "DEFAULT")
					YUnits = "";
				if (XFormat == "DEFAULT")
					XFormat = "G";
				if (YFormat == "DEFAULT")
					YFormat	= "A4";
			}
			else
			{
				if (XUnits == "DEFAULT")
					XUnits = "";
				if (YUnits == "DEFAULT")
					YUnits = "";
				if (XFormat == "DEFAULT")
					XFormat = "A4";
				if (YFormat == "DEFAULT")
					YFormat	= "A4";
			}
		}
		#endregion
		/// <summary>
		/// Formats the absolute value, appends the unit, then adds the sign. For -0.5 with unit "V"
		/// and an empty prefix, the number text is followed by "V" and preceded by "-"; the same
		/// value positive starts with a space instead.
		/// </summary>
		string FormattedValue(double x, string prefix, IFormatProvider formatProvider, string format, string unit)
		{
			string tempFormat = null;
			string retVal = null;
			double absValue = System.Math.Abs(x);

			tempFormat = GetFormattedValueNearBound( formatProvider, format, absValue );

			tempFormat += unit;

			if (x >= 0)
			{
				if( prefix == "" )
					retVal = string.Format("{0} {1}", prefix, tempFormat);
				else
					retVal = string.Format("{0}  {1}", prefix, tempFormat);
			}
			else
			{	
				if( prefix == "" )
					retVal = string.Format("{0}-{1}", prefix, tempFormat);
				else
					retVal = string.Format("{0} -{1}", prefix, tempFormat);
			}
			return retVal;
		}

		/// <summary>
		/// With an empty unit, x is treated as milliseconds after parent.InitPlotTime and shown as
		/// a date/time with the graph's culture. With unit "s", it becomes x/1000 seconds. For
		/// x=2500 and format "F1", the number text is "2.5s". Other units yield just the unit after
		/// the prefix.
		/// </summary>
		string FormattedStripChartXValue(double x, string prefix, IFormatProvider formatProvider, string format, string unit, GraphBase parent)
		{
			double tempVal = 0.0d;
			DateTime date = new DateTime(1753, 1, 1, 0, 0, 0, 0);
			string initialFormat = "";
			string secondFormat  = "";
			string finalRetVal   = "";

			if (unit == "")
			{
					initialFormat = format;

					date = parent.InitPlotTime.AddMilliseconds(x);
					
					secondFormat = date.ToString(initialFormat, parent.CultureInfo);
			}
			else if (unit == "s")
			{
					initialFormat = string.Format( "{{0:{0}}}", format );

					tempVal = x / 1000.0d;

					if( formatProvider == null )
					{
						secondFormat = string.Format( initialFormat, tempVal );
					}
					else
						secondFormat = string.Format( formatProvider, initialFormat, tempVal );

			}
			
			secondFormat += unit;
			if (x >= 0)
			{	
				 finalRetVal = string.Format("{0}   {1}", prefix, secondFormat );
			}
			else
			{	
				finalRetVal = string.Format("{0} - {1}", prefix, secondFormat );
			}
			
			return finalRetVal;
		}
		
		string FormattedStripChartDeltaXValue(double x, string prefix, IFormatProvider formatProvider, string format, string unit)
		{
			double tempVal = 0.0d;
			string initialFormat = "";
			string secondFormat  = "";
			string finalRetVal   = "";


			// Strip charts with no unit are shown in seconds with format A4, whatever format was
			// passed. Reading Parent requires DrawMkrInfo to have assigned it.
			if (unit == "" && this.Parent.GraphType == GraphType.StripChart)
			{
				format = "A4";

				initialFormat = string.Format( "{{0:{0}}}", format );

				unit = "s";

				tempVal = x / 1000.0d;
				
				if( formatProvider == null )
					secondFormat = string.Format( initialFormat, tempVal );
				else
					secondFormat = string.Format( formatProvider, initialFormat, tempVal );
			}
			else if (unit == "s" && this.Parent.GraphType == GraphType.StripChart)
			{
				initialFormat = string.Format( "{{0:{0}}}", format );

				tempVal = x / 1000.0d;
				
				if( formatProvider == null )
					secondFormat = string.Format( initialFormat, tempVal );
				else
					secondFormat = string.Format( formatProvider, initialFormat, tempVal );
			}
			else
			{
				// Outside the strip-chart cases, the absolute value is formatted and the sign
				// comes only from the " - " separator below.
				initialFormat = string.Format( "{{0:{0}}}", format );

				if( formatProvider == null )
				{
					if (x >= 0)
						secondFormat = string.Format( initialFormat, x );
					else
						secondFormat = string.Format( initialFormat, (-x) );
				}
				else
				{
					if (x >= 0)
						secondFormat = string.Format( formatProvider, initialFormat, x );
					else
						secondFormat = string.Format( formatProvider, initialFormat, (-x) );

				}
			}
			
			secondFormat += unit;
			if (x >= 0)
				finalRetVal = string.Format("{0}   {1}", prefix, secondFormat );
			else
				finalRetVal = string.Format("{0} - {1}", prefix, secondFormat );
			
			return finalRetVal;
		}

		//	This is to format the min value (-1e+300) in the failed cast into -1e300
		//  , which failes to be performed by ToString( string format ).
		internal string GetFormattedValueNearBound( IFormatProvider formatProvider, string format, double value)
		{
			// Values beyond ±1e300 skip the provider. Codes starting with A, M, m or S become
			// standard "E" notation with the code's trailing digits as precision, and the value is
			// formatted with the current culture.
			string tempVal = "";
				// Extreme value detected.
			if( value < -1e300 || value > 1e+300 )
			{
				if( format.Substring(0, 1) == "A" || format.Substring(0, 1) == "M" 
					|| format.Substring(0, 1) == "m" || format.Substring(0, 1) == "S" )
				{
					// Here just to bound the extreme value which is over 1.0E+300.
					string precision = "1";
					int	startIndex = 1;
					int length = format.Length;
					// A second character 't' means the digits start at index 2: "Mt4" becomes
					// "E4". Otherwise they start at index 1: "A4" becomes "E4".
					if( format.Substring(1, 1) == "t" )
					{
						startIndex = length - 2;
						precision = format.Substring( 2, startIndex );
						format = "E" + precision; // use "E14"
					}
					else
					{
						startIndex = length - 1;
						precision = format.Substring( 1, startIndex );
						format = "E" + precision; // use "E14"
					}
				}
				format = string.Format( "{{0:{0}}}", format );
				tempVal = string.Format( format, value );
			}
			else
			{
				// In range, the code is wrapped as "{0:code}" and the provider, when present, does
				// the formatting.
				format = string.Format( "{{0:{0}}}", format );
				if( formatProvider == null )
					tempVal = string.Format( format, value );
				else
					tempVal = string.Format( formatProvider, format, value );
			}
			return tempVal;
		}

		#endregion
		
		#region Private Members

		Trace m_parentTrace;
		GraphBase m_parent;
		// Shape of Marker.
		Shape m_mkrShape;
		// VerticalLine of MarkerCursor.
		Line m_vLine;
		// HorizontalLine of MarkerCursor.
		Line m_hLine;
		// Indicates whether the marker is visible or invisible.
		bool m_visible;
		
		// Position Index of the underlying trace.
		int m_pointIndex;

		// PointIndex before last change.
		int m_lastPntIdx;
		// Indicates whether the marker has Tracking Enabled.
		bool m_trackingEnabled; 
		// Container of Markers on all other Traces.
		MarkerCollection m_linkedMarkers;
		/// <summary>
		/// Helper that draws the shape for DrawMarker and the display variants.
		/// </summary>
		Utility m_utility;
		/// <summary>
		/// Rectangle of the last drawn shape, invalidated when the marker moves or is hidden.
		/// </summary>
		Rectangle m_curRect;
		int m_mkrIdx;
		/// <summary>
		/// Cached data values exposed through X and Y.
		/// </summary>
		double m_x;
		double m_y;
		bool m_ctxtMenuAdded;

		//Markers on same ParentTrace.
		MarkerCollection m_deltaMarkers; 

		#endregion

		#region public members copied from MarkerDisplay
		/// <summary>
		/// Display name used in the marker display header.
		/// </summary>
		string m_name;
		bool m_isReferenced;
		// Format String for XValue.
		string m_xFormat;
		/// <summary>
		/// Set true by both constructors; this class only stores it.
		/// </summary>
		bool m_mkrInfoInit;
		// Units String for XValue.
		string m_xUnits;
		/// <summary>
		/// Written only through XUnitsInternal, which also overwrites the visible X unit.
		/// </summary>
		string m_xUnitsInternal;
		// Provider for XValue.
		IFormatProvider m_xFormatter;
		// Format String for YValue.
		string m_yFormat;
		// Units String for YValue.
		string m_yUnits;
		string m_yUnitsInternal;
		// Provider for YValue.
		IFormatProvider m_yFormatter;
		/// <summary>
		/// Widest measured header from the last DrawMkrInfo call.
		/// </summary>
		double m_mkrHeaderWidth;
		#endregion
		
		/// <summary>
		/// Stored flag only; this class does not read it.
		/// </summary>
		internal bool IsReferenced
		{
			get{ return m_isReferenced; }
			set{ m_isReferenced = value; }
		}
	}
}
