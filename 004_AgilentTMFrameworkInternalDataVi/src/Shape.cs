/*
 * Holds the color, shape style, size, line thickness and visibility of a trace marker or a drawn
 * point, and repaints the owning graph when any of them changes. Two flags, IsMarkerShape and
 * IsPoints, pick which repaint a setter does. Marker shapes invalidate the marker's rectangle and
 * the marker display area of the trace's graph, while points invalidate the whole Parent graph.
 * Repaints happen only after the owner sets a flag and the matching parent links. SetInitShapeType
 * and SetInitShapeColor apply index-based defaults from Utility and record whether a value came
 * from the system or from the user.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Shape, color and size of a marker or a drawn point.
	/// </summary>
	[TypeConverterAttribute(typeof(ShapeConverter))]
	public class Shape
	{
		/// <summary>
		/// Parent is repainted whole on the point path; ParentTrace and ParentMarker serve the
		/// marker path, and each setter overwrites ParentTrace from ParentMarker when a marker is
		/// present.
		/// </summary>
		GraphBase m_parent;
		Trace m_parentTrace;
		Marker m_parentMarker;

		bool m_shapeSetByAuto; // whether type is set by system automatically
		bool m_shapeSetByUser; // whether type is set by user
		Color m_color;
		ShapeStyle m_shape;
		ShapeSize m_shapeSize;
		bool m_visible;
		float m_lineThickness;
		bool m_colorSetByUser;
		bool m_colorSetByAuto;
		/// <summary>
		/// Chosen by the owner; a shape with neither flag set stores changes without any repaint.
		/// </summary>
		bool m_isMarker;
		bool m_isPoints;

		Utility m_utility;

		public Shape()
		{
			m_color = Color.Red;
			m_shape = ShapeStyle.Diamond;
			m_shapeSize = ShapeSize.Medium;
			m_lineThickness = 1;
			m_visible = true;
			m_colorSetByAuto = false;
			m_colorSetByUser = false;
			m_utility = new Utility();
		}

		/// <summary>
		/// Writes fields directly, so no repaint runs and the user flags are taken as given;
		/// ShapeSetByAuto and ColorSetByAuto start false.
		/// </summary>
		public Shape(Color color, ShapeStyle shape, ShapeSize shapeSize, float lineThickness, bool visible, bool shapeSetByUser, bool colorSetByUser)
		{
			m_color = color;
			m_shape = shape;
			m_shapeSize = shapeSize;
			m_lineThickness = lineThickness;
			m_visible = visible;
			m_utility = new Utility();
			m_shapeSetByUser = shapeSetByUser;
			m_colorSetByUser = colorSetByUser;
		}

		[Description("Specifies the color of the marker or point."), DefaultValue(typeof(Color), "Color.Red"), Category("Graph")]
		public Color Color
		{
			get
			{
				return m_color;
			}
			set	
			{
				if(m_color != value)
				{
					m_color = value;
					// Repaints both the marker's own rectangle and the marker display area of the
					// trace's graph.
					if(IsMarkerShape) 
					{
						if(ParentMarker != null)
							ParentTrace = ParentMarker.ParentTrace;

						if(ParentTrace != null && ParentTrace.Parent != null)
						{
							ParentTrace.Parent.Invalidate(ParentMarker.ShapeRect);
							ParentTrace.Parent.Invalidate( ParentTrace.Parent.MarkerDisplay.Bound );
						}
					}

					if(IsPoints && Parent != null)
						Parent.Invalidate();
				}
			}
		}

		[DefaultValue(ShapeStyle.Diamond), Description("Specifies the shape of the marker or point."), Category("Graph")]
		public ShapeStyle Type
		{
			get
			{
				return m_shape;
			}
			set
			{
				if(m_shape!=value)
				{
					m_shape = value;

					
					if(IsMarkerShape) 
					{
						// For a marker, any style other than None counts as a user choice unless
						// SetInitShapeType is applying it; e.g. setting Square marks the shape
						// user-set, while setting None leaves the flag as it was.
						if(!ShapeSetByAuto && value != ShapeStyle.None)
						{
							m_shapeSetByUser = true;
						}

						if(ParentMarker != null)
							ParentTrace = ParentMarker.ParentTrace;

						if(ParentTrace != null && ParentTrace.Parent != null)
						{
							ParentTrace.Parent.Invalidate(ParentMarker.ShapeRect);
							ParentTrace.Parent.Invalidate( ParentTrace.Parent.MarkerDisplay.Bound );
						}
					}
		
					if(IsPoints)
					{
						// Points use the same rule, with Cross as the exempt style.
						if(!ShapeSetByAuto && value != ShapeStyle.Cross)
						{
							m_shapeSetByUser = true;
						}
						if(Parent != null)
							Parent.Invalidate();
					}					
				}
			}
		}

		[DefaultValue(ShapeSize.Small), Description("Specifies the size of the marker or point."), Category("Graph")]
		public ShapeSize Size
		{
			get
			{
				return m_shapeSize;
			}
			set
			{
				if(m_shapeSize!=value)
				{
					m_shapeSize = value;
					if(IsMarkerShape)
					{
						if(ParentMarker != null)
							ParentTrace = ParentMarker.ParentTrace;
						if(ParentTrace != null && ParentTrace.Parent != null)
						{
							ParentTrace.Parent.Invalidate(ParentMarker.ShapeRect);
							ParentTrace.Parent.Invalidate(ParentTrace.Parent.MarkerDisplay.Bound);
						}					
					}
					if(IsPoints && Parent != null)
						Parent.Invalidate();
				}
			}
		}

		[DefaultValue(1.0f), Description("Specifies the line thickness of the marker or the point."), Category("Graph")]
		public float LineThickness
		{
			get
			{
				return m_lineThickness;
			}
			set
			{
				if(m_lineThickness != value)
				{
					// The check runs only when the value differs; zero or a negative number throws
					// and the old thickness stays.
					if(value <= 0)
					{
						throw new ArgumentException(ResMgr.GetString("RequirePositive"));
					}
					m_lineThickness=value;

					if(IsMarkerShape)
					{
						if(ParentMarker != null)
							ParentTrace = ParentMarker.ParentTrace;

						if(ParentTrace != null && ParentTrace.Parent != null)
						{
							ParentTrace.Parent.Invalidate(ParentMarker.ShapeRect);
							ParentTrace.Parent.Invalidate( ParentTrace.Parent.MarkerDisplay.Bound );
						}
					}

					if(IsPoints && Parent != null)
						Parent.Invalidate();
				}
			}
		}

		[DefaultValue(true), Description("Indicates whether the marker or point is visible or invisible."), Category("Graph")]
		public bool Visible
		{
			get
			{
				return m_visible;
			}
			set
			{
				if(m_visible != value)
				{
					m_visible=value;
					if(IsMarkerShape)
					{
						if(ParentMarker != null)
							ParentTrace = ParentMarker.ParentTrace;

						if(ParentTrace != null && ParentTrace.Parent != null)
						{
							ParentTrace.Parent.Invalidate(ParentMarker.ShapeRect);
							ParentTrace.Parent.Invalidate( ParentTrace.Parent.MarkerDisplay.Bound );
						}
					}

					if(IsPoints && Parent != null)
						Parent.Invalidate();
				}	
			}
		}

		internal GraphBase Parent
		{
			get
			{
				return m_parent;
			}
			set
			{
				m_parent = value;
			}
		}

		internal Trace ParentTrace
		{
			get
			{
				return m_parentTrace;
			}
			set
			{
				m_parentTrace = value;
			}
		}

		internal Marker ParentMarker
		{
			get
			{
				return m_parentMarker;
			}
			set
			{
				m_parentMarker = value;
			}
		}
	
		internal bool ColorSetByAuto
		{
			get
			{
				return m_colorSetByAuto;
			}
			set
			{
				m_colorSetByAuto = value;
			}
		}
		
		internal bool ColorSetByUser
		{
			get
			{
				return m_colorSetByUser;
			}
			set
			{
				m_colorSetByUser = value;
			}
		}
		
		internal bool ShapeSetByAuto
		{
			get
			{
				return m_shapeSetByAuto;
			}
			set
			{
				m_shapeSetByAuto = value;
			}
		}

		internal bool ShapeSetByUser
		{
			get
			{
				return m_shapeSetByUser;
			}
			set
			{
				m_shapeSetByUser = value;
			}
		}

		internal bool IsMarkerShape
		{
			get
			{
				return m_isMarker;
			}
			set
			{
				m_isMarker = value;
			}
		}

		internal bool IsPoints
		{
			get
			{
				return m_isPoints;
			}
			set
			{
				m_isPoints = value;
			}
		}

		internal void SetInitShapeType(int i)
		{	

			// On a fresh shape ShapeSetByAuto becomes true before Type is assigned, so the Type
			// setter does not take the index shape for a user choice; nothing in this class clears
			// ShapeSetByAuto, so later calls skip this block.
			if(!ShapeSetByAuto && !ShapeSetByUser) // only set ShapeSetByAuto if ShapeSetByUser is false
			{
				ShapeSetByAuto = true;
				Type = m_utility.ShapeByIndex(i);
			}
			// check to see if user has set this shape already
			if(Type != m_utility.ShapeByIndex(i))
			{
				// Reached when the stored type differs from the shape for i, e.g. one the user set
				// beforehand or one left from an earlier call with another index.
				ShapeSetByUser = true;
			}
		}
		
		internal void SetInitShapeColor(int i)
		{
			// Same scheme as SetInitShapeType; the Color setter never touches these flags, so the
			// comparison below is how a color the user set earlier gets recorded.
			if(!ColorSetByAuto && !ColorSetByUser) // only set ColorSetByAuto if ColorSetByUser is false
			{
				ColorSetByAuto = true;
				Color = m_utility.ColorByIndex(i);
			}
			// check to see if user has set this color already
			if(Color != m_utility.ColorByIndex(i))
			{
				ColorSetByUser = true;
			}
            
			
		}
	}
}
