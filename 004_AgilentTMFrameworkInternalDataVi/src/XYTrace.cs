using System;
using System.ComponentModel;
namespace Agilent.TMFrameworkInternal.DataVisualization
{
	#region class XYTrace
	/// <summary>
	/// A Trace place holder in an XYGraph. Provides access to control
	/// the appearance of a data channel, as well as set the data.
	/// </summary>
    [
    TypeConverter(typeof(XYTraceConverter))
    ]
    public class XYTrace: Trace
    {
        #region public members
        /// <summary>
        /// Create an empty Trace setting default appearance values.
        /// </summary>
        public XYTrace()
        {
            this.Points.IsPoints = true;
            this.IsDefault = false;
        }

        #region Constructor used for serialization
        /// <summary>
        /// Used when the designer serializes a trace. Such traces are flagged IsDefault, and the
        /// point style is always forced to point mode.
        /// </summary>
        public XYTrace(Line line, FillBar bar, Shape pntStyle, bool visible,   string displayName)
        {
            this.Line = line;
            this.FillBarStyle = bar;
            this.Points = pntStyle;
            this.Visible = visible;
            this.Points.IsPoints = true;
            this.IsDefault = true;
            this.DisplayName = displayName;
        }
        #endregion
        #region Data Interface Methods
        /// <summary>
        /// Set the Trace's data from interleaved X/Y pairs: each X value
        /// is followed by its Y value.
        /// </summary>
        /// <param name="xyData">X/Y pairs</param>
        /// <exception cref="ArgumentException">If the array has an odd length.</exception>
        /// <remarks>Once set, the trace will display the data automatically.</remarks>
        public void SetData(float[] xyData)
        {
            // Interleaved pairs must be even in length. For example, {1,10,2,20} gives PointCount
            // 2, X {1,2} and Y {10,20}.
            if (xyData == null)
                throw new System.ArgumentNullException("xyData");
            if ((xyData.Length % 2) != 0)
                throw new ArgumentException(ResMgr.GetString("EvenLengthArraysRequired"), "xyData");

            this.DataSetType = DataSetType.Float;
            // Clears the range before the loop, so the min/max values describe only this data set.
            // An empty array leaves them at their reset values.
            ResetMinMax();
            this.PointCount = xyData.Length / 2;
            this.XDataF = new float[PointCount];
            this.YDataF = new float[PointCount];
            for (int i = 0; i < PointCount; i++)
            {
                this.XDataF[i] = xyData[2 * i];
                this.YDataF[i] = xyData[2 * i + 1];
                // Comparisons with NaN are false, so NaN values are stored but never change the
                // range.
                if (xyData[2 * i] < this.XMinFloat)
                    this.XMinFloat = xyData[2 * i];
                if (xyData[2 * i] > this.XMaxFloat)
                    this.XMaxFloat = xyData[2 * i];
                if (xyData[2 * i + 1] < this.YMinFloat)
                    this.YMinFloat = xyData[2 * i + 1];
                if (xyData[2 * i + 1] > this.YMaxFloat)
                    this.YMaxFloat = xyData[2 * i + 1];
            }
            // Marks the trace as filled. PlotDirect will not reuse it after this.
            this.ReadyToPlot = true;

        }

        
        /// <summary>
        /// Set the Trace's data from separate X and Y arrays.
        /// </summary>
        /// <param name="xData">X data values</param>
        /// <param name="yData">Y data values</param>
        /// <exception cref="ArgumentException">If the arrays differ in length.</exception>
        /// <remarks>Once set, the trace will display the data automatically.</remarks>
        public void SetData(
            float [] xData,
            float[] yData)
        {
            if (xData == null)
                throw new System.ArgumentNullException("xData");
            if (yData == null)
                throw new System.ArgumentNullException("yData");

            // Unequal lengths are rejected rather than cut to the shorter array.
            if (xData.Length != yData.Length)
                throw new ArgumentException(string.Format(ResMgr.GetString("SameLengthArraysRequired"), "xData", xData.Length, "yData", yData.Length));

            this.DataSetType = DataSetType.Float;
            ResetMinMax();
            this.PointCount = xData.Length;
            this.XDataF = new float[PointCount];
            this.YDataF = new float[PointCount];
            for (int i = 0; i < PointCount; i++)
            {
                this.XDataF[i] = xData[i];
                this.YDataF[i] = yData[i];
                if (xData[i] < this.XMinFloat)
                    this.XMinFloat = xData[i];
                if (xData[i] > this.XMaxFloat)
                    this.XMaxFloat = xData[i];
                if (yData[i] < this.YMinFloat)
                    this.YMinFloat = yData[i];
                if (yData[i] > this.YMaxFloat)
                    this.YMaxFloat = yData[i];
            }
            this.ReadyToPlot = true;


        }
        /// <summary>
        /// Set the Trace's data as an Nx2 array with X values in the first column and Y values in the second.
        /// </summary>
        /// <param name="xyData">N x 2 array of X and Y values.</param>
        /// <exception cref="ArgumentException">If array is not Nx2 shape.</exception>
        /// <remarks>Once set, the trace will display the data automatically.</remarks>
        [CLSCompliant(false)]
        public void SetData(float[,] xyData)
        {
            if (xyData == null)
                throw new System.ArgumentNullException("xyData");
            // Only the second dimension is checked. Any row count works, including zero.
            if (xyData.GetLength(1) != 2)
                throw new ArgumentException(ResMgr.GetString("Nx2ArrayRequired"));

            this.DataSetType = DataSetType.Float;
            ResetMinMax();
            this.PointCount = xyData.GetLength(0);
            this.XDataF = new float[PointCount];
            this.YDataF = new float[PointCount];
            for (int i = 0; i < PointCount; i++)
            {
                this.XDataF[i] = xyData[i, 0];
                this.YDataF[i] = xyData[i, 1];
                if (xyData[i, 0] < this.XMinFloat)
                    this.XMinFloat = xyData[i, 0];
                if (xyData[i, 0] > this.XMaxFloat)
                    this.XMaxFloat = xyData[i, 0];
                if (xyData[i, 1] < this.YMinFloat)
                    this.YMinFloat = xyData[i, 1];
                if (xyData[i, 1] > this.YMaxFloat)
                    this.YMaxFloat = xyData[i, 1];
            }
            this.ReadyToPlot = true;


        }

        /// <summary>
        /// Set the Trace's data from interleaved X/Y pairs: each X value
        /// is followed by its Y value.
        /// </summary>
        /// <param name="xyData">X/Y pairs</param>
        /// <exception cref="ArgumentException">If the array has an odd length.</exception>
        /// <remarks>Once set, the trace will display the data automatically.</remarks>
        public void SetData(double[] xyData)
        {
            if (xyData == null)
                throw new System.ArgumentNullException("xyData");
            if ((xyData.Length % 2) != 0)
                throw new ArgumentException(ResMgr.GetString("EvenLengthArraysRequired"), "xyData");

            this.DataSetType = DataSetType.Double;
            ResetMinMax();
            this.PointCount = xyData.Length / 2;
            this.XDataD = new double[PointCount];
            this.YDataD = new double[PointCount];
            for (int i = 0; i < PointCount; i++)
            {
                this.XDataD[i] = xyData[2 * i];
                this.YDataD[i] = xyData[2 * i + 1];
                if (xyData[2 * i] < this.XMinDouble)
                    this.XMinDouble = xyData[2 * i];
                if (xyData[2 * i] > this.XMaxDouble)
                    this.XMaxDouble = xyData[2 * i];
                if (xyData[2 * i + 1] < this.YMinDouble)
                    this.YMinDouble = xyData[2 * i + 1];
                if (xyData[2 * i + 1] > this.YMaxDouble)
                    this.YMaxDouble = xyData[2 * i + 1];
            }
            this.ReadyToPlot = true;


        }

        /// <summary>
        /// Set the Trace's data from separate X and Y arrays.
        /// </summary>
        /// <param name="xData">X data values</param>
        /// <param name="yData">Y data values</param>
        /// <exception cref="ArgumentException">If the arrays differ in length.</exception>
        /// <remarks>Once set, the trace will display the data automatically.</remarks>
        public void SetData(
            double[] xData,
            double[] yData)
        {
            if (xData == null)
                throw new System.ArgumentNullException("xData");
            if (yData == null)
                throw new System.ArgumentNullException("yData");

            if (xData.Length != yData.Length)
                throw new ArgumentException(string.Format(ResMgr.GetString("SameLengthArraysRequired"), "xData", xData.Length, "yData", yData.Length));

            this.DataSetType = DataSetType.Double;
            ResetMinMax();
            this.PointCount = xData.Length;
            this.XDataD = new Double[PointCount];
            this.YDataD = new Double[PointCount];
            for (int i = 0; i < PointCount; i++)
            {
                this.XDataD[i] = xData[i];
                this.YDataD[i] = yData[i];
                if (xData[i] < this.XMinDouble)
                    this.XMinDouble = xData[i];
                if (xData[i] > this.XMaxDouble)
                    this.XMaxDouble = xData[i];
                if (yData[i] < this.YMinDouble)
                    this.YMinDouble = yData[i];
                if (yData[i] > this.YMaxDouble)
                    this.YMaxDouble = yData[i];
            }
            this.ReadyToPlot = true;


        }
        /// <summary>
        /// Set the Trace's data as an Nx2 array with X values in the first column and Y values in the second.
        /// </summary>
        /// <param name="xyData">N x 2 array of X and Y values.</param>
        /// <exception cref="ArgumentException">If array is not Nx2 shape.</exception>
        /// <remarks>Once set, the trace will display the data automatically.</remarks>
        [CLSCompliant(false)]
        public void SetData(double[,] xyData)
        {
            if (xyData == null)
                throw new System.ArgumentNullException("xyData");
            if (xyData.GetLength(1) != 2)
                throw new ArgumentException(ResMgr.GetString("Nx2ArrayRequired"));
            // Here the range is reset before the data type is set. The other overloads do it in
            // the opposite order.
            ResetMinMax();
            this.DataSetType = DataSetType.Double;
            this.PointCount = xyData.GetLength(0);
            this.XDataD = new double[PointCount];
            this.YDataD = new double[PointCount];
            for (int i = 0; i < PointCount; i++)
            {
                this.XDataD[i] = xyData[i, 0];
                this.YDataD[i] = xyData[i, 1];
                if (xyData[i, 0] < this.XMinDouble)
                    this.XMinDouble = xyData[i, 0];
                if (xyData[i, 0] > this.XMaxDouble)
                    this.XMaxDouble = xyData[i, 0];
                if (xyData[i, 1] < this.YMinDouble)
                    this.YMinDouble = xyData[i, 1];
                if (xyData[i, 1] > this.YMaxDouble)
                    this.YMaxDouble = xyData[i, 1];
            }
            ReadyToPlot = true;


        }
        /// <summary>
        /// Set the Trace's data setting real values as X and imaginary values as Y.
        /// </summary>
        /// <param name="complexData">Array of Complex values to plot</param>
        /// <remarks>Once set, the trace will display the data automatically.</remarks>
        public void SetData(
            Complex[] complexData)
        {
            if (complexData == null)
                throw new System.ArgumentNullException("complexData");
            ResetMinMax();
            this.DataSetType = DataSetType.Complex;
            this.PointCount = complexData.Length;
            this.XDataD = new double[PointCount];
            this.YDataD = new double[PointCount];
            for (int i = 0; i < PointCount; i++)
            {
                this.XDataD[i] = complexData[i].Real;
                this.YDataD[i] = complexData[i].Imaginary;
                if (complexData[i].Real < this.XMinDouble)
                    this.XMinDouble = complexData[i].Real;
                if (complexData[i].Real > this.XMaxDouble)
                    this.XMaxDouble = complexData[i].Real;
                if (complexData[i].Imaginary < this.YMinDouble)
                    this.YMinDouble = complexData[i].Imaginary;
                if (complexData[i].Imaginary > this.YMaxDouble)
                    this.YMaxDouble = complexData[i].Imaginary;
            }
            ReadyToPlot = true;
        }
        #endregion // Data Interface Methods
        #endregion // public members

        #region Direct Plot methods for legacy interface drivers, internal use only
        /// <summary>
        /// Direct-plot variants also mark the trace as plotted, which PlotDirect checks before
        /// reusing a trace.
        /// </summary>
        internal void SetDataAndPlot(float[] xyData)
        {
            SetData(xyData);
            DataPlotted = true;
        }
        internal void SetDataAndPlot(float[] xData, float[] yData)
        {
            SetData(xData, yData);
            DataPlotted = true;
        }
        internal void SetDataAndPlot(float[,] xyData)
        {
            SetData(xyData);
            DataPlotted = true;
        }
        internal void SetDataAndPlot(double[] xyData)
        {
            SetData(xyData);
            DataPlotted = true;
        }
        internal void SetDataAndPlot(double[] xData, double[] yData)
        {
            SetData(xData, yData);
            DataPlotted = true;
        }
        internal void SetDataAndPlot(double[,] xyData)
        {
            SetData(xyData);
            DataPlotted = true;
        }
        internal void SetDataAndPlot(Complex[] complexData)
        {
            SetData(complexData);
            DataPlotted = true;
        }
        #endregion
    }
	#endregion
}
