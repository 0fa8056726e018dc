using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Lets the forms designer show a fill bar as text, expand it into its properties and write it
	/// into generated code as a constructor call.
	/// </summary>
	internal class FillBarConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(InstanceDescriptor) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			FillBar bar = value as FillBar;
			if (bar != null && destinationType == typeof(string))
			{
				return string.Format("FillBar: {0},{1},{2}", bar.Color.ToString(), bar.Width, bar.Visible.ToString());
			}
			else if (bar != null && destinationType == typeof(InstanceDescriptor))
			{
				// The types and values follow the public FillBar constructor in order.
				Type[] types = new Type[]
				{
					typeof(System.Drawing.Color), typeof(int), typeof(Line), typeof(bool),
					typeof(double), typeof(int), typeof(bool)
				};
				ConstructorInfo constructorInfo = typeof(FillBar).GetConstructor(types);
				return new InstanceDescriptor(constructorInfo,
					new object[] { bar.Color, bar.Width, bar.Border, bar.Visible,
									 bar.YBaseLine, bar.DataPointsPerBar, bar.ColorSetByUser });
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
