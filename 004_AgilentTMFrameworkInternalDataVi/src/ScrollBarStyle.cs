/*
 * Stores the location, size, step sizes and parent dimensions of a strip chart's horizontal scroll
 * bar. Once Parent is attached, the Location and Size setters copy new values onto the parent's
 * HScrollBar, and the step setters repaint the parent. Value reads the live position from that
 * scroll bar. Before Parent is set, the object only keeps values.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	#region ScrollBarStyle Class

	// Class to mimic the ScrollBar Class.
	//This class has similar methods to those of StripChart's ScrollBar Class.
	// exposes functions that are not visible or for a scroll bar.
 
	internal class ScrollBarStyle
	{
		#region private member fiels

		/// <summary>
		/// While this is null, the setters only store values and Value returns -1.
		/// </summary>
		private StripChart  m_parent;           // private member to contain the parent StripChart
		private Size  m_size;					//Scroll Bar size
		private Point m_location;				//Scroll Bar location
		private int m_smallChange;				//Default small change
		private int m_largeChange;				//Default large change
		private int m_parentWidth;				//Parent Width
		private int m_parentHeight;				//Parent Height

		#endregion

		#region public method
		/// <summary>
		/// By default, a 238x14 bar sits at (64,210) inside a recorded 320 by 230 parent, with
		/// steps of 1 and 10.
		/// </summary>
		public ScrollBarStyle()
		{
			m_location = new Point(64, 210); // take care of default property
			m_size = new Size (238, 14);
			m_smallChange = 1;
			m_largeChange = 10;

			m_parentWidth=320;
			m_parentHeight=230;
		}

		public ScrollBarStyle(int smallChange, int largeChange, Point location, Size size, int wid, int ht)
		{
			m_location = new Point(location.X,location.Y);
			m_size = new Size(size.Width, size.Height);
			m_smallChange = smallChange;
			m_largeChange = largeChange;

			m_parentWidth=wid;
			m_parentHeight=ht;
		}
		#endregion    
		#region Public Properties

		[Category("Graph"), Description(" HScrollBar's location.")]
		public Point Location
		{
			get {return m_location;}
			set
			{
				// Assigning an equal value is ignored, so the parent's scroll bar is not touched.
				if(m_location != value)
				{
					m_location = value;
					if(m_parent != null)
						m_parent.HScrollBar.Location = new Point(m_location.X, m_location.Y);
				}
			}
		}

		[Category("Graph"), Description(" HScrollBar's Size.")]
		public Size Size
		{
			get {return m_size;}
			set
			{
				if(m_size != value)
				{
					m_size = value;
					if(m_parent != null)
						m_parent.HScrollBar.Size=new Size(m_size.Width, m_size.Height);
				}
			}
		}

		[DefaultValue(10),Category("Graph"), Description(" The value to be added to or subtracted from the Value property when the scroll box is moved a large distance")]
		public int LargeChange
		{
			get{return m_largeChange;}
			set
			{
				if(m_largeChange !=value)
				{
					m_largeChange = value;
					// Unlike Location and Size, this value is not copied to HScrollBar; the parent
					// is only invalidated.
					if(this.Parent != null)
						this.Parent.Invalidate();
				}
			}
		}

		[Description(" The value to be added to or subtracted from the Value property when the scroll box is moved a small distance"),
		Category("Graph"), DefaultValue(10)]
		public int SmallChange
		{
			get{return m_smallChange;}
			set
			{
				if(m_smallChange !=value)
				{
					m_smallChange = value;
					if(this.Parent != null)
						this.Parent.Invalidate();
				}
			}
		}

		/// <summary>
		/// This property is read-only and keeps no stored value, so it always reflects the parent's
		/// scroll bar.
		/// </summary>
		public int Value
		{
			get 
			{
				if(this.Parent != null)
					return this.Parent.HScrollBar.Value;
				return -1;
				
			}
		}
		
		#endregion    

		#region To be visible to Sticp Chart.cs
		internal StripChart Parent
		{
			get {return this.m_parent;}
			// Setting the parent does not push the stored location or size to HScrollBar; only
			// later Location or Size changes do.
			set {this.m_parent = value;}
		}
		/// <summary>
		/// These are plain stored values; nothing in this class reads them.
		/// </summary>
		internal int ParentWidth
		{
			get{return this.m_parentWidth;}
			set{this.m_parentWidth=value;}
		}
		internal int ParentHeight
		{
			get{return this.m_parentHeight;}
			set{this.m_parentHeight=value;}
		}
		#endregion
	}
	#endregion
}
