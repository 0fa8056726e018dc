using System;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Spacing (in data units) and length (in pixels) of an axis's major ticks, with the spacing
	/// that held before the automatic widening (Out) or narrowing (In) done on resizing.
	/// </summary>
	internal class MajorTick
	{
		private Axis m_parentAxis;
		private double m_spacing;
		private int m_length;
		private double m_spacingB4AutoMagicOut;
		private double m_spacingB4AutoMagicIn;
		private bool m_autoMagicIsOut;
		private bool m_autoMagicIsIn;

		internal MajorTick(Axis parentAxis)
		{
			m_parentAxis = parentAxis;
			m_spacing = 25.0;
			m_length = 6;
		}

		internal Axis ParentAxis
		{
			get { return m_parentAxis; }
			set { m_parentAxis = value; }
		}

		internal double Spacing
		{
			get { return m_spacing; }
			set
			{
				if (m_spacing != value)
				{
					m_spacing = value;
					Invalidate();
				}
			}
		}

		internal int Length
		{
			get { return m_length; }
			set
			{
				if (m_length != value)
				{
					m_length = value;
					Invalidate();
				}
			}
		}

		internal double SpacingB4AutoMagicOut
		{
			get { return m_spacingB4AutoMagicOut; }
			set { m_spacingB4AutoMagicOut = value; }
		}

		internal double SpacingB4AutoMagicIn
		{
			get { return m_spacingB4AutoMagicIn; }
			set { m_spacingB4AutoMagicIn = value; }
		}

		internal bool AutoMagicIsOut
		{
			get { return m_autoMagicIsOut; }
			set { m_autoMagicIsOut = value; }
		}

		internal bool AutoMagicIsIn
		{
			get { return m_autoMagicIsIn; }
			set { m_autoMagicIsIn = value; }
		}

		private void Invalidate()
		{
			if (m_parentAxis != null && m_parentAxis.Parent != null)
				m_parentAxis.Parent.Invalidate();
		}
	}
}
