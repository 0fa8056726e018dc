/*
 * Turns a StripChartTrace into a short display string, or into an InstanceDescriptor that rebuilds
 * it through a five-argument constructor. It also exposes the trace's own properties so it can be
 * expanded in a property grid. Other conversions fall through to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// TypeConverter to convert a StripChartTrace to text
    /// </summary>
    internal class StripChartTraceConverter: System.ComponentModel.TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Only String and InstanceDescriptor are claimed here; the second lets designer
            // serialization emit a constructor call for the trace.
            if (destinationType == typeof (String) || 
                destinationType == typeof (InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, 
            object value, Type destinationType)
        {
            if (destinationType == typeof (String)) 
            {
                StripChartTrace StripTrace = (StripChartTrace)value;
                // A trace at index 0 gets a fixed label instead of its name; any other index, e.g.
                // 2 with name "Temp", yields "DisplayName:Temp".
                if (StripTrace.TraceIndex == 0)
                {
                    return "StripChartTrace<Default>";
                }
                return string.Format("DisplayName:{0}", StripTrace.DisplayName);
            }

            if (destinationType == typeof (InstanceDescriptor))
            {
                // These argument types must match the constructor's parameter order, and the value
                // array below must list the trace's members in that same order.
                ConstructorInfo ci = typeof (StripChartTrace).GetConstructor(new Type[]
                {
                    typeof (Line), typeof (FillBar), typeof (Shape), typeof (Boolean), typeof (String)
                });
                StripChartTrace sct =(StripChartTrace) value;
                return new InstanceDescriptor(ci, new object[] 
                {
                    sct.Line, sct.FillBars, sct.Points, sct.Visible, sct.DisplayName
                });
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, 
            object value, Attribute[] attributes)
        {
            // Properties are read from the instance, so the expanded view shows that trace's
            // properties filtered by the given attributes.
            return TypeDescriptor.GetProperties(value, attributes);
        }
    }
}
