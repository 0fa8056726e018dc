namespace Agilent.TMFrameworkInternal.DataVisualization
{
	using System;

	/// <summary>
	/// <para> Waveform trace class, it provides all the properties for configuring a waveform 
	/// trace, include standard data access property, configuration property.</para>
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(WaveformTraceConverter))]
	public class WaveformTrace : Trace
    {
		float m_autoDeltaF;
		double m_autoDeltaD;

		/// <summary>
		/// Creates new instance of waveform trace, default one.
		/// </summary>
		public WaveformTrace()
		{
			// A spacing of 1 until SetData computes a real one from the time span.
			m_autoDeltaF = 1;
			m_autoDeltaD = 1;
		}

        /// <summary>
        /// Create a WaveformTraceclass with specific data.
        /// </summary>
        /// <param name="line">specific a given waveformline</param>
		/// <param name="bar">specific a given waveformfillbar</param>
	    /// <param name="pntStyle">specific the given waveform shape for waveform points</param>
	    /// <param name="visible">specify whether the trace is visible</param>
		/// <param name="displayName">specify the display name of the trace</param>
		public WaveformTrace(Line line, FillBar bar, Shape pntStyle, bool visible, string displayName)
        {
            Line = line;
			FillBarStyle = bar;
            Points = pntStyle;
			Visible = visible;
			// The point shape is marked as point markers for this trace; pntStyle must therefore
			// not be null.
			Points.IsPoints = true;
			// Traces built through this constructor are flagged as default traces.
			IsDefault = true;
			DisplayName = displayName;
			m_autoDeltaF = 1;
			m_autoDeltaD = 1;
        }

        /// <summary>
        /// Sets the drawing data for the waveform trace.
        /// </summary>
        /// <param name="yData">Specific one dimension Y data array.</param> 
        /// <param name="startTime">The start time of x axis.</param>
        /// <param name="stopTime">The stop time of x axis.</param>
        /// <remarks>Set waveform trace's length equal to the length of yArray and 
        /// auto increment the x value according to the length.The x value is based
        /// increasing progressively by step of certain delta from start time.</remarks>
        /// <exception cref="System.ArgumentNullException">The yData should not be null.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">The stopTime minus startTime 
        /// should not  be less than double.Epsilon(4.94065E-324).</exception> 
        public void SetData(float[] yData, float startTime, float stopTime)
        {
            if (yData == null)
            {
                throw new System.ArgumentNullException(
                    "yData",
                    string.Format("{0}{1}{2}",
                    ResMgr.GetString("Parameter"),
                    ResMgr.GetString("<yData>"),
                    ResMgr.GetString("CannotBeNull")));
            }
            // The float difference is widened to double for this test, so only a stop time
            // strictly after the start time passes.
            if ((stopTime - startTime) <= double.Epsilon)
            {
                throw new System.ArgumentOutOfRangeException(
                    "stopTime",
                    string.Format("{0}{1}{2}",
                    ResMgr.GetString("StopTimeNoGreaterThanStartTime"),
                    double.Epsilon.ToString(),
                    ResMgr.GetString("doubleEpsilon")));
            }
			// Clear the previous range first so the min and max found below describe only this
			// data set; the loop widens them from whatever ResetMinMax leaves.
			ResetMinMax();
			// DataSetType picks which arrays and which delta DataPointXInterval reads, so it must
			// match the arrays filled here.
			DataSetType = DataSetType.Float;
            PointCount = yData.Length;
            XMinFloat = startTime;
            XMaxFloat = stopTime;
            // Even spacing over the full span, e.g. 0 to 1 with 5 points gives 0.25, so x = 0,
            // 0.25, 0.5, 0.75, 1.
            m_autoDeltaF = (XMaxFloat - XMinFloat) / (PointCount - 1);
            XDataF = new float[PointCount];
            YDataF = new float[PointCount];
            for (int i = 0; i < PointCount; i++)
            {
                // The first and last x are set straight from the arguments rather than computed,
                // so rounding in start + i * delta can never move the ends off startTime and
                // stopTime.
                if (i == 0)
                {
                    XDataF[i] = startTime;
                }
                else if (i == PointCount - 1)
                {
                    XDataF[i] = stopTime;
                }
                else
                {
                    XDataF[i] = startTime + i * m_autoDeltaF;
                }
                YDataF[i] = yData[i];
                if (yData[i] < YMinFloat)
                {
                    YMinFloat = yData[i];
                }
                if (yData[i] > YMaxFloat)
                {
                    YMaxFloat = yData[i];
                }
            }
			// Set last, once both arrays and the value range are complete.
			ReadyToPlot = true;
        }

        /// <summary>
        /// Sets the drawing data for the waveform trace.
        /// </summary>
        /// <param name="yData">Specify double type one dimension Y data array.</param> 
        /// <param name="startTime">The start time of x axis.</param>
        /// <param name="stopTime">The stop time of x axis.</param>
        /// <remarks>Set waveform trace's length equal to the length of yArray and 
        /// auto increment the x value according to the length.The x value is based
        /// increasing progressively by step of certain delta from start time.</remarks>
        /// <exception cref="System.ArgumentNullException">The yData should not be null.
        /// </exception>
        /// <exception cref="System.ArgumentOutOfRangeException">The stopTime minus startTime should not 
        /// be less than double.Epsilon(4.94065E-324) </exception>
        public void SetData(double[] yData, double startTime, double stopTime)
        {
            if (yData == null)
            {
                throw new System.ArgumentNullException(
                    "yData",
                    string.Format("{0}{1}{2}",
                    ResMgr.GetString("Parameter"),
                    ResMgr.GetString("<yData>"),
                    ResMgr.GetString("CannotBeNull")));
            }
            if ((stopTime - startTime) <= double.Epsilon)
            {
                throw new System.ArgumentOutOfRangeException(
                    "stopTime",
                    string.Format("{0}{1}{2}",
                    ResMgr.GetString("StopTimeNoGreaterThanStartTime"),
                    double.Epsilon.ToString(),
                    ResMgr.GetString("doubleEpsilon")));
            }
			// Clear the previous range first so the min and max found below describe only this
			// data set.
			ResetMinMax();
			// DataSetType picks which arrays and which delta DataPointXInterval reads, so it must
			// match the arrays filled here.
			DataSetType = DataSetType.Double;
            PointCount = yData.Length;
            XMinDouble = startTime;
            XMaxDouble = stopTime;
            // Even spacing over the full span, e.g. 0 to 1 with 5 points gives 0.25, so x = 0,
            // 0.25, 0.5, 0.75, 1.
            m_autoDeltaD = (XMaxDouble - XMinDouble) / (PointCount - 1);
            XDataD = new double[PointCount];
            YDataD = new double[PointCount];
            for (int i = 0; i < PointCount; i++)
            {
                // The first and last x are set straight from the arguments rather than computed,
                // so rounding in start + i * delta can never move the ends off startTime and
                // stopTime.
                if (i == 0)
                {
                    XDataD[i] = startTime;
                }
                else if (i == PointCount - 1)
                {
                    XDataD[i] = stopTime;
                }
                else
                {
                    XDataD[i] = startTime + i * m_autoDeltaD;
                }
                YDataD[i] = yData[i];
                if (yData[i] < YMinDouble)
                {
                    YMinDouble = yData[i];
                }
                if (yData[i] > YMaxDouble)
                {
                    YMaxDouble = yData[i];
                }
            }
			// Set last, once both arrays and the value range are complete.
			ReadyToPlot = true;
		}

        /// <summary>
        /// Sets the draw data for the waveform trace based on Waveform, and
        /// the data is set to waveform.
        /// </summary>
        /// <param name="waveform">Specify the waveform from which the data is set to trace.</param>
        public void SetData(Waveform waveform)
        {
            // The stop time is the time of the last sample, e.g. start 2, spacing 0.5 and 5
            // samples give 2 + 0.5 * 4 = 4.
            SetData(waveform.GetYData(), waveform.StartTime, waveform.StartTime + waveform.TimeBetweenPoints * (waveform.Length - 1));
        }

        /// <summary>
        /// Gets the x interval between two points.
        /// </summary>
        /// <value>The x interval between two points.</value>
        internal double DataPointXInterval
        {
            // Returns the delta of whichever type the last SetData call stored; before any call
            // both deltas are 1 from the constructors.
            get
            {
                if (DataSetType == DataSetType.Float)
                {
                    return m_autoDeltaF;
                }
                else
                {
                    return m_autoDeltaD;
                }
            }
        }

        /// <summary>
        /// Sets the x distance between two data points as a float type.
        /// </summary>
        /// <value>The x distance between two data points.</value>
        internal float AutoDeltaFloat
        {
            get { return m_autoDeltaF; }
            set { m_autoDeltaF = value; }
        }

        /// <summary>
        /// Sets the x distance between two data points as a double type.
        /// </summary>
        /// <value>The x distance between two data points.</value>
        internal double AutoDeltaDouble
        {
            get { return m_autoDeltaD; }
	        set { m_autoDeltaD = value; }
        }

        /// <summary>
        /// Loads the data as SetData does and also flags it as plotted.
        /// </summary>
        internal void SetDataAndPlot(float[] yData, float startTime, float stopTime)
        {
            SetData(yData, startTime, stopTime);
            DataPlotted = true;
        }
        /// <summary>
        /// Loads the data as SetData does and also flags it as plotted.
        /// </summary>
        internal void SetDataAndPlot(double[] yData, double startTime, double stopTime)
        {
            SetData(yData, startTime, stopTime);
            DataPlotted = true;
        }
    }

    /// <summary>
    /// Lets the forms designer show a spectrum trace as text and write it into generated code as a
    /// constructor call.
    /// </summary>
    class SpectrumTraceConverter : System.ComponentModel.TypeConverter
    {
        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
        {
            if (destinationType == typeof(string) || destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                return true;
            }
            else
            {
                return base.CanConvertTo(context, destinationType);
            }
        }

        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                SpectrumTrace st = (SpectrumTrace)value;
                // The trace at index 0 is labelled as the default trace instead of by display
                // name.
                if (st.TraceIndex == 0)
                {
                    return "SpectrumTrace<Default>";
                }
                else
                {
                    return string.Format("DisplayName:{0}", st.DisplayName);
                }
            }
            else if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                // This signature must match a public SpectrumTrace constructor, or GetConstructor
                // returns null and no descriptor can be built.
                System.Type[] par = new Type[] { typeof(Line), typeof(FillBar), typeof(Shape), typeof(bool), typeof(string) };
                System.Reflection.ConstructorInfo ci = typeof(SpectrumTrace).GetConstructor(par);
                SpectrumTrace st = (SpectrumTrace)value;
                // The argument order must follow the parameter types listed above.
                return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { st.Line, st.FillBars, st.Points, st.Visible, st.DisplayName });
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Lets the designer expand the trace into its individual properties.
        /// </summary>
        public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }

        public override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, object value, System.Attribute[] attributes)
        {
            return System.ComponentModel.TypeDescriptor.GetProperties(value, attributes);
        }
    }

    /// <summary>
    /// Lets the forms designer show a line style as text and write it into generated code as a
    /// constructor call.
    /// </summary>
    internal class LineConverter : System.ComponentModel.TypeConverter
    {
        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
        {
            if (destinationType == typeof(string) || destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                return true;
            }
            else
            {
                return base.CanConvertTo(context, destinationType);
            }
        }

        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                Line l = (Line)value;
                return string.Format("Line: {0},{1},{2}, {3}",
                    l.Color.ToString(),
                    l.Thickness,
                    l.DashStyle.ToString(),
                    l.Visible.ToString()
                    );
            }
            else if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                // This signature must match a public Line constructor taking color, thickness,
                // dash style and two flags, or GetConstructor returns null.
                System.Type[] par = new Type[] { typeof(System.Drawing.Color), typeof(float), typeof(System.Drawing.Drawing2D.DashStyle), typeof(bool), typeof(bool) };
                System.Reflection.ConstructorInfo ci = typeof(Line).GetConstructor(par);
                Line l = (Line)value;
                // The last two arguments are Visible and ColorSetByUser, in the order of the two
                // bool parameters above.
                return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { l.Color, l.Thickness, l.DashStyle, l.Visible, l.ColorSetByUser });
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Lets the designer expand the line into its individual properties.
        /// </summary>
        public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }

        public override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, object value, System.Attribute[] attributes)
        {
            return System.ComponentModel.TypeDescriptor.GetProperties(value, attributes);
        }
    }
}
