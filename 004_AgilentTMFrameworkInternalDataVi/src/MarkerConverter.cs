/*
 * Converts a Marker either to a one-line summary string for display or to an InstanceDescriptor.
 * The descriptor names a Marker constructor and the values to pass to it, so designer code can
 * rebuild the marker. It also reports the Marker's own properties, which lets a property grid
 * expand it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using Agilent.TMFrameworkInternal.DataVisualization;
namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Type converter for Marker.
	/// </summary>
	internal class MarkerConverter : TypeConverter
	{

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string) || destinationType == typeof(InstanceDescriptor) )
				return true;
			else 
				return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				Marker marker = (Marker) value;
				// The summary has the form "Marker: type,size,color, visible", built from the
				// marker's Shape and its Visible flag.
				return string.Format("Marker: {0},{1},{2}, {3}",
					marker.Shape.Type, marker.Shape.Size, marker.Shape.Color, marker.Visible);				
			}
			else if (destinationType == typeof(InstanceDescriptor) )
			{
				// Must match a Marker constructor parameter by parameter; if none matches,
				// GetConstructor returns null. The argument array below must follow the same
				// order: shape, horizontal line, vertical line, visibility, X format and units, Y
				// format and units, then display name.
				Type [] types = new Type []
				{
					typeof(Shape), typeof(Line), typeof(Line), typeof(bool),
					typeof(string), typeof(string), typeof(string),
					typeof(string), typeof(string)
				};				
				ConstructorInfo constructorInfo =
					typeof(Marker).GetConstructor(types);

				Marker pMarker = (Marker) value;
				return new InstanceDescriptor(constructorInfo,
					new object[] {  pMarker.Shape, pMarker.HorizontalLine,
									pMarker.VerticalLine, pMarker.Visible,
									pMarker.XFormat, pMarker.XUnits,
									pMarker.YFormat, pMarker.YUnits,
									pMarker.DisplayName
								   }
					);
					

			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
		#region properties/converter methods
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			return TypeDescriptor.GetProperties(value, attributes);
		}
		#endregion


	}
}
