/*
 * Extends the marker and point settings with a count of data points per drawn point, and repaints
 * the owning graph when that count changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Represents the way to draw Drawn points
	/// </summary>
	[TypeConverterAttribute(typeof(DrawnPointStyleConverter))]	
	internal class DrawnPointStyle : Shape
	{
		private int m_dataPointsPerDrawnPoint;

		public DrawnPointStyle()
		{
			m_dataPointsPerDrawnPoint = 1;
		}

		/// <summary>
		/// Goes through the inherited setters, but a new object has IsMarkerShape and IsPoints
		/// false, so none of them repaints or marks the shape as user-set.
		/// </summary>
		public DrawnPointStyle(Color color, ShapeStyle shape, ShapeSize shapeSize, float lineThickness, bool visible, int pntCnt)
		{
			Color = color;
			Type = shape;
			Size = shapeSize;
			LineThickness = lineThickness;
			Visible = visible;
			m_dataPointsPerDrawnPoint = pntCnt;
		}

		[Description("Specify drawn point density."), Category("Graph"), DefaultValue(1)]
		public int DataPointsPerDrawnPoint
		{
			get
			{
				return m_dataPointsPerDrawnPoint;
			}
			set
			{
				if(m_dataPointsPerDrawnPoint != value) 
				{
					m_dataPointsPerDrawnPoint=value;
					if(Parent != null)
					{
						Parent.Invalidate();
					}
				}
			}
		}
	}
}
