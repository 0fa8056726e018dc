using System;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// <para>
	/// Class that defines frequency domain data set added to a WavePlot
	/// by the WavePlot programmer. For frequency domain traces, we are seeing magnitude in dB
	/// as the dependent scale. We will not be treating magnitude traces as complex and seeing
	/// our next complex value as changing the magnitude (as in Smith Chart), instead each succesive data
	/// in the data array will be considered to be different magnitudes, which will be plotted
	/// from left to right. Similarly for phase traces.
	/// </para>
	/// <para>
	/// The Interval property is used to control the distance between each data point
	/// on the x axis in frequency domain traces. 
	/// </para>
	/// The <b>SpectrumTrace</b> class defines various methods 
	/// that can be used to set frequency, magnitude, and phase values of a trace.
	/// <b>SpectrumTrace</b> class has the following attributes: 
	/// <list type="bullet">
	/// <item>
	/// <description>Frequency, magnitude, and phase data set sizes.</description>
	/// </item>
	/// <item>
	/// <description>Data.</description>
	/// </item> 
	/// <item>
	/// <description>Start frequency.</description>
	/// </item> 
	/// <item>
	/// <description>Stop frequency.</description>
	/// </item> 
	/// <item>
	/// <description>Line, FillBar, and Points style and visibility.</description>
	/// </item> 
	/// <item>
	/// <description>Minimum and maximum values of the X and Y axes.</description>
	/// </item> 
	/// <item>
	/// <description>Trace name.</description>
	/// </item> 
	/// <item>
	/// <description>Trace label.</description>
	/// </item> 
	/// <item>
	/// <description>Description of the trace.</description>
	/// </item> 
	/// <item>
	/// <description>Visibility of the default trace.</description>
	/// </item> 
	/// </list> 
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(Agilent.TMFrameworkInternal.DataVisualization.SpectrumTraceConverter))]
	public class SpectrumTrace : Trace
	{
		#region members
		/// <summary>
		/// Spacing between frequency points, used when the data set type is Float; it starts at 1.0
		/// so FrequencyInterval is defined before any data is set.
		/// </summary>
		private float m_autoDeltaF;
		/// <summary>
		/// Spacing between frequency points for Complex and other non-Float data; it starts at 1.0
		/// until SetData derives it from the frequency span.
		/// </summary>
		private double m_autoDeltaD;

		#endregion
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public SpectrumTrace()
		{
			m_autoDeltaF = 1.0f;
			m_autoDeltaD = 1.0;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="line"></param>
		/// <param name="bar"></param>
		/// <param name="pntStyle"></param>
		/// <param name="visible"></param>
		/// <param name="displayName"></param>
		public SpectrumTrace(Line line, FillBar bar, Shape pntStyle, bool visible, string displayName)
		{
			this.Line = line;
			this.FillBarStyle = bar;
			this.Points = pntStyle;
			this.Visible = visible;
			// Setting IsPoints assumes a non-null point style; a null pntStyle throws here, after
			// Line, FillBarStyle and Visible were already assigned.
			this.Points.IsPoints = true;
			this.IsDefault = true;
			this.DisplayName = displayName;
			m_autoDeltaF = 1.0f;
			m_autoDeltaD = 1.0;
		}

		#endregion

		#region SetData
		
		/// <summary>
		/// Set magnitude/phase spectrum data to a trace object.
		/// This API is used in line mode(default)
		/// </summary>
		/// <param name="spectrum">Magnitude/Phase spectrum data value </param>
		public void SetData(Spectrum spectrum)
		{
			// Delegates to the float or double SetData overload that matches the Spectrum's Y data
			// and frequency types.
			SetData(spectrum.GetYData(), spectrum.StartFrequency, spectrum.StopFrequency);			
		}
		
		/// <summary>
		/// Set complex data (real and imaginary) to a trace object. 
		/// This API translates complex data based upon 
		/// if the attached graph is a magnitude graph or phase graph. 
		/// This can be used in boths points and line mode.
		/// </summary>
		/// <param name="complexData">Complex data. </param>
		/// <param name="startFrequency">Start frequency.</param>
		/// <param name="stopFrequency">Stop frequency.</param>
		public void SetData(Complex[] complexData, double startFrequency, double stopFrequency)
		{
			if (complexData == null)
				throw new System.ArgumentNullException("complexData", 
					ResMgr.GetString("Parameter") + ResMgr.GetString("<complexData>") + ResMgr.GetString("CannotBeNull"));

			// The span must exceed Double.Epsilon, so equal or reversed start and stop frequencies
			// are rejected before any state on the trace changes.
			if (stopFrequency - startFrequency <= Double.Epsilon)
				throw new System.ArgumentOutOfRangeException("stopFrequency", 
					ResMgr.GetString("StopFreqNoGreaterThanStartFreq") + Double.Epsilon.ToString() + ResMgr.GetString("doubleEpsilon"));
			
			// Min and max are reset before the loop so they reflect only the new data, not values
			// left from an earlier call.
			this.ResetMinMax();

			this.DataSetType = Agilent.TMFrameworkInternal.DataVisualization.DataSetType.Complex;
			this.PointCount = complexData.Length;
			this.XMinDouble = startFrequency;
			this.XMaxDouble = stopFrequency;
			// Spacing for evenly spread points, for example 0 to 100 Hz over 5 points gives 25 Hz.
			// With a single point the divisor is zero, so the result is infinite, and with an
			// empty array it is negative.
			m_autoDeltaD = (this.XMaxDouble - this.XMinDouble) / (this.PointCount - 1);

			this.XDataD = new double[this.PointCount];
			this.YDataD = new double[this.PointCount];

			for (int i=0; i<this.PointCount; i++)
			{							
				// The first and last points take the exact start and stop values, so rounding in
				// start + i * delta cannot move the ends of the trace.
				if (i == 0)
					XDataD[i] = startFrequency;
				else if (i == PointCount - 1)
					XDataD[i] = stopFrequency;
				else 
					XDataD[i] = startFrequency + (i * m_autoDeltaD);

				// Y is set only when the parent is a magnitude or phase graph. Under any other
				// parent Y keeps the zero from the new array.
				if ( (this.ParentMag != null) && (this.ParentMag.GraphType == GraphType.MagnitudeSpectrumGraph) )
					YDataD[i] = 20 * Math.Log10(complexData[i].GetMagnitude());
				if ( (this.ParentPhase != null) && (this.ParentPhase.GraphType == GraphType.PhaseSpectrumGraph) )
					YDataD[i] = complexData[i].GetPhase();													

				// Min and max are updated in the same loop that fills Y, so the data is scanned
				// only once.
				if (YDataD[i] < this.YMinDouble)
					YMinDouble = YDataD[i];

				if (YDataD[i] > this.YMaxDouble)
					YMaxDouble = YDataD[i];			
			}

			// Set last, so the trace is marked plottable only after X, Y and the range are
			// complete.
			this.ReadyToPlot = true;
		}
		#endregion

		#region SpectrumTrace properties

		/// <summary>
		/// The Frequency Interval of the sampled Data Points.
		/// </summary>
		[
		System.ComponentModel.Category("Graph"),
		System.ComponentModel.Description("The Frequency Interval of the sampled Data Points.")
		]
		internal double FrequencyInterval
		{
			get
			{
				// Float data reports the float spacing and every other data set type reports the
				// double spacing, so the value follows whichever SetData overload ran last.
				if (this.DataSetType == Agilent.TMFrameworkInternal.DataVisualization.DataSetType.Float)
					return m_autoDeltaF;
				else
					return m_autoDeltaD;					
			}			
		}

		/// <summary>
		/// Return null when the parent is not magnitude graph
		/// </summary>
		internal MagnitudeSpectrumGraph ParentMag
		{
			get
			{
				return this.Parent as MagnitudeSpectrumGraph;
			}
		}

		/// <summary>
		/// Return null when the parent is not phase graph
		/// </summary>
		internal PhaseSpectrumGraph ParentPhase
		{
			get
			{
				return this.Parent as PhaseSpectrumGraph;
			}
		}
		#endregion

		#region internal SetData APIs for CrystalReport (no need for public)
		/// <summary>
		/// Lets internal callers restore a saved spacing without recomputing it from data.
		/// </summary>
		internal float AutoDeltaFloat
		{
			get{ return m_autoDeltaF; }
			set{ m_autoDeltaF = value; }
		}

		internal double AutoDeltaDouble
		{
			get{ return m_autoDeltaD; }
			set{ m_autoDeltaD = value; }
		}

		internal void SetDataAndPlot(Complex[] complexData, double startFrequency, double stopFrequency)
		{
			SetData(complexData, startFrequency, stopFrequency);
			// Marks the trace as already drawn, which PlotDirect checks so it does not pick this
			// trace as a free slot.
			this.DataPlotted = true;
		}
		#endregion
	}
}
