using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Lets the forms designer show a drawn point style as text and write it into generated code
	/// as a constructor call.
	/// </summary>
	internal class DrawnPointStyleConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string) || destinationType == typeof(InstanceDescriptor))
				return true;
			else
				return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				DrawnPointStyle style = (DrawnPointStyle)value;
				return string.Format("DrawnPointStyle: {0},{1},{2}, {3}, {4}",
					style.Type.ToString(), style.Size.ToString(), style.Color.ToString(),
					style.Visible.ToString(), style.DataPointsPerDrawnPoint);
			}
			else if (destinationType == typeof(InstanceDescriptor))
			{
				// The types and values follow the DrawnPointStyle constructor in order.
				Type[] types = new Type[]
				{
					typeof(System.Drawing.Color), typeof(ShapeStyle), typeof(ShapeSize),
					typeof(float), typeof(bool), typeof(int)
				};
				ConstructorInfo constructorInfo = typeof(DrawnPointStyle).GetConstructor(types);
				DrawnPointStyle style = (DrawnPointStyle)value;
				return new InstanceDescriptor(constructorInfo,
					new object[] { style.Color, style.Type, style.Size, style.LineThickness,
									 style.Visible, style.DataPointsPerDrawnPoint });
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			return TypeDescriptor.GetProperties(value, attributes);
		}
	}
}
