using System;
using System.ComponentModel;
#pragma warning disable 1591
namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// YTrace class defines the member series of the YTraceCollection
	/// for a YGraph component. YTrace only contains Y values. Default
	/// X values are assigned automatically.
	/// </summary>
	[TypeConverter(typeof(YTraceConverter))]
    public class YTrace : Trace
	{
		/// <summary>
		/// Step between automatic X values; 1 gives X = 0, 1, 2, and so on.
		/// </summary>
		private float m_autoDeltaF;
		private double m_autoDeltaD;
		private bool m_isInitDrawTrace;
		private int m_shiftCnt;
        
        /// <summary>
        /// YTrace constructor to create a default YTrace object.
        /// </summary>
        public YTrace()
			: base()
		{
			Points.IsPoints = true;
			m_autoDeltaF = 1;
			m_autoDeltaD = 1;
			m_isInitDrawTrace = true;
			m_shiftCnt = 0;
		}
		/// <summary>
		/// YTrace constructor to create a YTrace.
		/// </summary>
		/// <param name="line">A Line style used the the trace.</param>
		/// <param name="bar">A FillBar style used for the trace.</param>
		/// <param name="pntStyle">A Shape style for the trace points.</param>
		/// <param name="visible">true if the trace is visible.</param>
		/// <param name="displayName">Display name of the trace.</param>
		public YTrace(Line line, FillBar bar, Shape pntStyle, bool visible, string displayName)
			: base()
		{
			Line = line;
			FillBarStyle = bar;
			Points = pntStyle;
			Visible = visible;
			Points.IsPoints = true;
			m_autoDeltaF = 1;
			m_autoDeltaD = 1;
			m_isInitDrawTrace = true;
			IsDefault = true;
			DisplayName = displayName;
		}

		/// <summary>
		/// Set the Y values in a float array. The X values are automatically assigned. 
		/// The default X values are from 0 - (float array length -1). 
		/// Note: For high performance, you should use the real time version YGraphRt.
		/// </summary>
		/// <param name="yData">Y values in a float array.</param>
		public void SetData(float[] yData)
		{
			if (yData == null)
			{
				throw new ArgumentNullException("yData",
					String.Format(@"{0}{1}{2}", ResMgr.GetString("Parameter"),
					ResMgr.GetString("<yData>"), ResMgr.GetString("CannotBeNull")));
			}

			// Bounds are reset before the loop because the loop only widens them.
			ResetMinMax();

			DataSetType = DataSetType.Float;
			PointCount = yData.Length;

			// With a negative step X runs down from 0, so the bounds swap. For example 5 points
			// with step -2 give XMin -8 and XMax 0.
			if (m_autoDeltaF > 0)
			{
				XMinFloat = 0;
				// An empty array gives XMax = -step, e.g. -1 with the default step of 1.
				XMaxFloat = (PointCount - 1) * m_autoDeltaF;
			}
			else
			{
				XMaxFloat = 0;
				XMinFloat = (PointCount - 1) * m_autoDeltaF;
			}

			// New arrays are made each time, so later changes to yData do not reach the trace.
			XDataF = new float[PointCount];
			YDataF = new float[PointCount];
			for (int i = 0; i < PointCount; i++)
			{
				XDataF[i] = i * m_autoDeltaF;
				YDataF[i] = yData[i];
				if (yData[i] < YMinFloat) YMinFloat = yData[i];
				if (yData[i] > YMaxFloat) YMaxFloat = yData[i];
			}

			ReadyToPlot = true;
		}
		/// <summary>
		/// Set the Y values in a double array. The X values are automatically assigned. 
		/// The default X values are from 0 - (double array length -1). 
		/// Note: For high performance, you should use the real time version YGraphRt.
		/// </summary>
		/// <param name="yData">Y values in a double array.</param>
		public void SetData(double[] yData)
		{
			if (yData == null)
			{
				throw new ArgumentNullException("yData",
					String.Format(@"{0}{1}{2}", ResMgr.GetString("Parameter"),
					ResMgr.GetString("<yData>"), ResMgr.GetString("CannotBeNull")));
			}

			// Same rules as the float overload, but filling the double fields.
			ResetMinMax();

			DataSetType = DataSetType.Double;
			PointCount = yData.Length;

			if (m_autoDeltaD > 0)
			{
				XMinDouble = 0;
				XMaxDouble = (PointCount - 1) * m_autoDeltaD;
			}
			else
			{
				XMaxDouble = 0;
				XMinDouble = (PointCount - 1) * m_autoDeltaD;
			}

			XDataD = new double[PointCount];
			YDataD = new double[PointCount];
			for (int i = 0; i < PointCount; i++)
			{
				XDataD[i] = i * m_autoDeltaD;
				YDataD[i] = yData[i];
				if (yData[i] < YMinDouble) YMinDouble = yData[i];
				if (yData[i] > YMaxDouble) YMaxDouble = yData[i];
			}

			ReadyToPlot = true;
		}

		internal float AutoDeltaFloat
		{
			get
			{
				return m_autoDeltaF;
			}
			set
			{
				m_autoDeltaF = value;
			}
		}
		internal double AutoDeltaDouble
		{
			get
			{
				return m_autoDeltaD;
			}
			set
			{
				m_autoDeltaD = value;
			}
		}
		internal float XIntervalF
		{
			get
			{
				return m_autoDeltaF;
			}
		}
		internal double XIntervalD
		{
			get
			{
				return m_autoDeltaD;
			}
		}
		internal bool IsInitDrawTrace
		{
			get
			{
				return m_isInitDrawTrace;
			}
			set
			{
				m_isInitDrawTrace = value;
			}
		}
		internal int ShiftCnt
		{
			get
			{
				return m_shiftCnt;
			}
			set
			{
				m_shiftCnt = value;
			}
		}

		internal void SetDataAndPlot(float[] yData)
		{
			SetData(yData);
			DataPlotted = true;
		}
		internal void SetDataAndPlot(double[] yData)
		{
			SetData(yData);
			DataPlotted = true;
		}

		/// <summary>
		/// A null source counts as an empty trace; an exception is thrown only if both sources are
		/// empty. The result uses X = index, and each Y is the sum where both traces have a point;
		/// past the shorter length it takes the longer trace's value. For example [1,2,3] and
		/// [10,20] give [11,22,3].
		/// </summary>
		internal YTrace Overlay(YTrace yTrace1, YTrace yTrace2)
		{
			if (yTrace1 == null)
			{
				yTrace1 = new YTrace();
			}
			if (yTrace2 == null)
			{
				yTrace2 = new YTrace();
			}
			if (yTrace1.PointCount == 0 && yTrace2.PointCount == 0)
			{
				throw new ArgumentException(ResMgr.GetString("SourceTraceNotSet"));
			}
			YTrace newYTrace = new YTrace();

            int minPointCount = newYTrace.Utility.GetMinIntOf(yTrace1.PointCount, yTrace2.PointCount);
            int maxPointCount = newYTrace.Utility.GetMaxIntOf(yTrace1.PointCount, yTrace2.PointCount);

			newYTrace.DataSetType = DataSetType.Double;
			newYTrace.XDataD = new double[maxPointCount];
			newYTrace.YDataD = new double[maxPointCount];

			for (int i = 0; i < maxPointCount; i++)
			{
				newYTrace.XDataD[i] = i;
				if (i < minPointCount)
				{
					// Each source is read from the array its DataSetType names, so a stale double
					// array left from earlier data is not used.
					if (yTrace1.DataSetType == DataSetType.Double)
					{
						if (yTrace2.DataSetType == DataSetType.Double)
						{
							newYTrace.YDataD[i] = yTrace1.YDataD[i] + yTrace2.YDataD[i];
						}
						else if (yTrace2.YDataF != null)
						{
							newYTrace.YDataD[i] = yTrace1.YDataD[i] + yTrace2.YDataF[i];
						}
					}
					else if (yTrace1.YDataF != null)
					{
						if (yTrace2.DataSetType == DataSetType.Double)
						{
							newYTrace.YDataD[i] = yTrace1.YDataF[i] + yTrace2.YDataD[i];
						}
						else if (yTrace2.YDataF != null)
						{
							newYTrace.YDataD[i] = yTrace1.YDataF[i] + yTrace2.YDataF[i];
						}
					}
				}
				else if (yTrace1.PointCount > yTrace2.PointCount)
				{
					newYTrace.YDataD[i] = yTrace1.DataSetType == DataSetType.Double ? yTrace1.YDataD[i] : yTrace1.YDataF[i];
				}
				else
				{
					newYTrace.YDataD[i] = yTrace2.DataSetType == DataSetType.Double ? yTrace2.YDataD[i] : yTrace2.YDataF[i];
				}

				if (newYTrace.YDataD[i] < newYTrace.YMinDouble) newYTrace.YMinDouble = newYTrace.YDataD[i];
				if (newYTrace.YDataD[i] > newYTrace.YMaxDouble) newYTrace.YMaxDouble = newYTrace.YDataD[i];
			}

			// PointCount is not set on the result; SetDataFrom copies its array through SetData,
			// which sets it.
			newYTrace.ReadyToPlot = true;
			return newYTrace;
		}
		/// <summary>
		/// Add the Y values of two YTrace objects together. The X values are
		/// automatically set to the range respective to their index values.
		/// </summary>
		/// <param name="sourceTrace1">YTrace object</param>
		/// <param name="sourceTrace2">YTrace object</param>
		public void SetDataFromOverlay(YTrace sourceTrace1, YTrace sourceTrace2)
		{
			// The overlay is built as a separate trace and then copied, so this trace may also be
			// one of the sources.
			SetDataFrom(Overlay(sourceTrace1, sourceTrace2));
		}
		internal void SetDataFrom(YTrace yTrace)
		{
			if (yTrace.DataSetType == DataSetType.Float)
			{
				SetData(yTrace.YDataF);
			}
			else
			{
				SetData(yTrace.YDataD);
			}
		}
	}
}
