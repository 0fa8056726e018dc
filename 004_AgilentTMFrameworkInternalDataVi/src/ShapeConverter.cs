/*
 * Converts a Shape to a short summary string or to an InstanceDescriptor for designer-generated
 * code. It also exposes the Shape's own properties so a property grid can expand it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Type converter for Shape.
	/// </summary>
	internal class ShapeConverter : TypeConverter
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
				Shape shape = (Shape) value;
				return string.Format("Shape: {0},{1},{2}, {3}",
					shape.Type.ToString(), shape.Size.ToString(), shape.Color.ToString(),
					shape.Visible.ToString());				
			}
			else if (destinationType == typeof(InstanceDescriptor) )
			{
				// Selects the Shape constructor that takes colour, style, size, line thickness and
				// three flags. The values passed below must appear in this same order, and if no
				// such constructor exists, GetConstructor yields null.
				Type [] types = new Type []
				{
					typeof(System.Drawing.Color),typeof(ShapeStyle),typeof(ShapeSize),
                    typeof(float),typeof(bool),typeof(bool),typeof(bool)
				};				
				ConstructorInfo constructorInfo =
					typeof(Shape).GetConstructor(types);

				Shape shape = (Shape) value;


				// Both SetByUser flags are written out along with the visual values, so a Shape
				// rebuilt from generated code keeps its record of which settings the user chose.
				return new InstanceDescriptor(constructorInfo,
					new object[] { shape.Color,
                                     shape.Type,
                                     shape.Size,
                                     shape.LineThickness,
									 shape.Visible,
									 shape.ShapeSetByUser,
									 shape.ColorSetByUser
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
