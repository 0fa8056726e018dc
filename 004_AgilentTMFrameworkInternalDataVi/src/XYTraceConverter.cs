/*
 * Converts an XYTrace for design-time use. It gives a short label string for the property grid,
 * and an InstanceDescriptor from which designer serialization can rebuild the trace through its
 * five-argument constructor. The grid can expand the trace, which then shows the trace's own
 * properties. ConvertTo casts value straight to XYTrace, so callers must pass one.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	internal class XYTraceConverter : TypeConverter
	{
        // Overrides the CanConvertTo method of TypeConverter.
        // The ITypeDescriptorContext indicates the context, and the
        // Type indicates the type to which you want to convert.
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string) || destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        // Overrides the ConvertTo method of TypeConverter.
        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                XYTrace tr = (XYTrace)value;
                // Trace index 0 gets a fixed label. Any other trace shows its name, for example
                // "DisplayName:Ch2".
                if (tr.TraceIndex == 0)
                    return "XYTrace<Default>";
                else
                    return string.Format("DisplayName:{0}", tr.DisplayName);
            }
            if (destinationType == typeof(InstanceDescriptor))
            {
                // GetConstructor matches this exact type sequence, so its order must line up with
                // propValues below.
                Type[] ctrTypes = { typeof(Line), typeof(FillBar),
                    typeof(Shape), typeof(bool), typeof(string) };
                System.Reflection.ConstructorInfo ci = typeof(XYTrace).GetConstructor(ctrTypes);
                XYTrace tr = (XYTrace)value;
                // Values match ctrTypes by position: Line, FillBars, Points, Visible, DisplayName.
                object[] propValues = { tr.Line, tr.FillBars, tr.Points, tr.Visible, tr.DisplayName };
                return new InstanceDescriptor(ci, propValues);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        // Overrides the GetPropertiesSupported method of TypeConverter.
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        // Overrides the GetProperties method of TypeConverter.
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
            object value, Attribute[] attributes)
        {
            // Expanding the trace lists its own properties, filtered by the given attributes.
            return TypeDescriptor.GetProperties(value, attributes);
        }
	}
}
