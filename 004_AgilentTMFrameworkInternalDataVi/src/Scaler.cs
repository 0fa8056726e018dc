using System;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Converts data values to pixels of the graph and back, for both axes, linear and log.
	/// X grows from the axis's MinPix (MinValue) to MaxPix (MaxValue); Y is drawn upwards, so
	/// MaxValue falls on MinPix. Values outside the axis range map to pixels outside the plot
	/// area (drawing clips them); only a pixel beyond PixLimit is cut to it, which sets the
	/// ValueTruncated flags.
	/// </summary>
	internal class Scaler
	{
		/// <summary>
		/// Largest pixel distance from the origin that the Graphics back ends still draw
		/// correctly.
		/// </summary>
		internal const int PixLimit = 4194304;

		private GraphBase m_parent;
		private bool m_valueTruncated;
		private bool m_xValueTruncated;
		private bool m_yValueTruncated;

		internal Scaler(GraphBase parent)
		{
			m_parent = parent;
		}

		/// <summary>
		/// Set when any value of either axis was cut to PixLimit.
		/// </summary>
		internal bool ValueTruncated
		{
			get { return m_valueTruncated; }
			set { m_valueTruncated = value; }
		}

		internal bool XValueTruncated
		{
			get { return m_xValueTruncated; }
			set { m_xValueTruncated = value; }
		}

		internal bool YValueTruncated
		{
			get { return m_yValueTruncated; }
			set { m_yValueTruncated = value; }
		}

		internal void ResetValueTruncated()
		{
			m_valueTruncated = false;
			m_xValueTruncated = false;
			m_yValueTruncated = false;
		}

		#region X axis
		internal int XDataToPix(double value)
		{
			return XDataToPix(value, m_parent.XAxis.MinValue, m_parent.XAxis.MaxValue);
		}

		internal int XDataToPix(double value, double min, double max)
		{
			return DataToPix(value, min, max, m_parent.XAxis);
		}

		internal int XDataFToPix(float value, double min, double max)
		{
			return DataToPix(value, min, max, m_parent.XAxis);
		}

		internal int XLogDataToPix(double value)
		{
			return DataToPix(Log(value), Log(m_parent.XAxis.MinValue), Log(m_parent.XAxis.MaxValue), m_parent.XAxis);
		}

		internal double XPixToData(int pix)
		{
			return PixToData(pix, m_parent.XAxis.MinValue, m_parent.XAxis.MaxValue, m_parent.XAxis);
		}

		internal double XPixToLogData(int pix)
		{
			return Math.Pow(10, PixToData(pix, Log(m_parent.XAxis.MinValue), Log(m_parent.XAxis.MaxValue), m_parent.XAxis));
		}

		internal double XPixToXDelta(int pixels)
		{
			return PixToDelta(pixels, m_parent.XAxis);
		}
		#endregion

		#region Y axis
		internal int YDataToPix(double value)
		{
			return YDataToPix(value, m_parent.YAxis.MinValue, m_parent.YAxis.MaxValue);
		}

		internal int YDataToPix(double value, double min, double max)
		{
			return DataToPix(value, min, max, m_parent.YAxis);
		}

		internal int YDataFToPix(float value, double min, double max)
		{
			return DataToPix(value, min, max, m_parent.YAxis);
		}

		internal int YLogDataToPix(double value)
		{
			return DataToPix(Log(value), Log(m_parent.YAxis.MinValue), Log(m_parent.YAxis.MaxValue), m_parent.YAxis);
		}

		internal double YPixToData(int pix)
		{
			return PixToData(pix, m_parent.YAxis.MinValue, m_parent.YAxis.MaxValue, m_parent.YAxis);
		}

		internal double YPixToLogData(int pix)
		{
			return Math.Pow(10, PixToData(pix, Log(m_parent.YAxis.MinValue), Log(m_parent.YAxis.MaxValue), m_parent.YAxis));
		}

		internal double YPixToYDelta(int pixels)
		{
			return PixToDelta(pixels, m_parent.YAxis);
		}
		#endregion

		private int DataToPix(double value, double min, double max, Axis axis)
		{
			int minPix = axis.GetMinPix(m_parent);
			int maxPix = axis.GetMaxPix(m_parent);
			double offset = (value - min) * (maxPix - minPix) / (max - min);
			return Truncate(axis.IsAxisX ? minPix + offset : maxPix - offset, axis.IsAxisX);
		}

		private double PixToData(int pix, double min, double max, Axis axis)
		{
			int minPix = axis.GetMinPix(m_parent);
			int maxPix = axis.GetMaxPix(m_parent);
			return min + (axis.IsAxisX ? pix - minPix : maxPix - pix) * (max - min) / (maxPix - minPix);
		}

		/// <summary>
		/// The data width of the given number of pixels, positive for positive pixels on both
		/// axes.
		/// </summary>
		private double PixToDelta(int pixels, Axis axis)
		{
			return pixels * (axis.MaxValue - axis.MinValue) / (axis.GetMaxPix(m_parent) - axis.GetMinPix(m_parent));
		}

		/// <summary>
		/// Log10 of a data value; zero and negative values lie infinitely far below the axis.
		/// </summary>
		private static double Log(double value)
		{
			return value > 0 ? Math.Log10(value) : double.NegativeInfinity;
		}

		/// <summary>
		/// Rounds a pixel position and cuts it to PixLimit; NaN (an empty range) counts as cut.
		/// </summary>
		private int Truncate(double pix, bool isX)
		{
			if (pix >= -PixLimit && pix <= PixLimit)
				return (int)Math.Round(pix);
			m_valueTruncated = true;
			if (isX)
				m_xValueTruncated = true;
			else
				m_yValueTruncated = true;
			return pix > 0 ? PixLimit : -PixLimit;
		}
	}
}
