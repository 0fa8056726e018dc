using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Lets the forms designer show a fill bar as text and write it into generated code as a
	/// constructor call.
	/// </summary>
	internal class FillBarConverter : TypeConverter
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
				FillBar bar = (FillBar)value;
				return string.Format("FillBar: {0},{1},{2}", bar.Color.ToString(), bar.Width, bar.Visible.ToString());
			}
			else if (destinationType == typeof(InstanceDescriptor))
			{
				// The types and values follow the public FillBar constructor in order.
				Type[] types = new Type[]
				{
					typeof(System.Drawing.Color), typeof(int), typeof(Line), typeof(bool),
					typeof(double), typeof(int), typeof(bool)
				};
				ConstructorInfo constructorInfo = typeof(FillBar).GetConstructor(types);
				FillBar bar = (FillBar)value;
				return new InstanceDescriptor(constructorInfo,
					new object[] { bar.Color, bar.Width, bar.Border, bar.Visible,
									 bar.YBaseLine, bar.DataPointsPerBar, bar.ColorSetByUser });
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
