using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Lets the forms designer show a drawn point style as text and write it into generated code
	/// as a constructor call; the rest is the Shape converter's.
	/// </summary>
	internal class DrawnPointStyleConverter : ShapeConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			DrawnPointStyle style = value as DrawnPointStyle;
			if (style != null && destinationType == typeof(string))
			{
				return string.Format("DrawnPointStyle: {0},{1},{2}, {3}, {4}",
					style.Type.ToString(), style.Size.ToString(), style.Color.ToString(),
					style.Visible.ToString(), style.DataPointsPerDrawnPoint);
			}
			else if (style != null && destinationType == typeof(InstanceDescriptor))
			{
				// The types and values follow the DrawnPointStyle constructor in order.
				Type[] types = new Type[]
				{
					typeof(System.Drawing.Color), typeof(ShapeStyle), typeof(ShapeSize),
					typeof(float), typeof(bool), typeof(int)
				};
				ConstructorInfo constructorInfo = typeof(DrawnPointStyle).GetConstructor(types);
				return new InstanceDescriptor(constructorInfo,
					new object[] { style.Color, style.Type, style.Size, style.LineThickness,
									 style.Visible, style.DataPointsPerDrawnPoint });
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
