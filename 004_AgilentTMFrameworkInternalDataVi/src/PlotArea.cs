using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
    /// <summary>
    /// PlotArea is an internal class, which is used to hold the background color and brush, the Border,
    ///		the location and the size of the plotting area of a GraphBase.
    /// </summary>
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class PlotArea
    {        
        // the parent of the PlotArea. 
        private GraphBase m_parent;

        //store the color for plotting area.
        private Color m_plotAreaColor;

        //store the brush for filling of the plot area.
        private Brush m_plotAreaBrush;

        //store the location where the upper left corner of the LinearGraph's bound rectangle.
        private Point m_location;

        //store the LinearGraph's size .
        private Size m_size;

        //store the Line of the plot area
        private Line m_border;
        
        //store the bounding rectangle of plot area with Border and Location specified.
        private Rectangle m_plotAreaBound;

        //store the Scaling bounding rectangle of plot area with Border not included.
        private Rectangle m_scalingBound; 

        //store the width and the height of the parent control of Plot area
        private int m_width;
        private int m_height;

        //cache if the Tick T space should be changed by out
        private bool m_isInitXTickSpaceChangeByOut = true;
        private bool m_isInitYTickSpaceChangeByOut = true;

        /// <summary>
        /// store the initial W/H that made T space be Out. They are used to prevent infinite calculation of 
        /// SetT in/out in PlotArea_SizeChanged when autoScaling creates W/H larger than the initial W/H . 
        /// If there is not this flag, SetT in/out will be executed infinitely between one time out and
        /// another time in. This is especially obvious when Tspace is set at the minumum T space specified 
        /// at PlotArea_SizeChanged. 
        /// </summary>
        private int m_sizeWAtInitTickSpaceChangeByOut;
        private int m_sizeHAtInitTickSpaceChangeByOut;
        private double m_xSpaceAtInitTickSpaceChangeByOut;
        private double m_ySpaceAtInitTickSpaceChangeByOut;

        /// <summary>
        /// Builds the default plot area. It is also necessary to provide paramerterless constructor 
        /// for LinearGraph to derive
        /// </summary>
        public PlotArea()
        {
            // Default layout assumes a 320 x 230 parent: the plot area starts at (78, 32) and
            // spans 222 x 168, leaving room for axis captions and tick labels on the left and top.
            m_plotAreaColor = Color.Black;
            m_location = new Point(78, 32); 
            m_size = new Size(222, 168);

            m_border = new Line();
            m_border.Color = Color.WhiteSmoke;

            Bound = new Rectangle(m_location,m_size);            
            // The scaling bound is the plot area shrunk by one pixel on every side, so the border
            // pixels are excluded from scaling and mouse hit math; for 222 x 168 at (78, 32) it is
            // 220 x 166 at (79, 33).
            m_scalingBound = new Rectangle( new Point(Location.X + 1, Location.Y + 1),
                new Size(Size.Width - 2, Size.Height - 2));

            // ParentWidth and ParentHeight hold the parent control size that this default layout
            // was sized against.
            m_width = 320;
            m_height = 230;
        }

        /// <summary>
		/// Builds initial plot area with the specified parameters. 
		/// </summary>
		public PlotArea(Color color, Point point, Size size, Line border, int width, int height) 
		{    		
			m_plotAreaColor = color;
            m_location = new Point(point.X, point.Y); 
            m_size = new Size(size.Width, size.Height);

            // The border Line is kept as the passed instance, so later changes made through that
            // reference show up here on the next repaint.
            m_border = border;

            Bound = new Rectangle(m_location, m_size);
            m_scalingBound = new Rectangle(new Point(Location.X + 1, Location.Y + 1),
                new Size(Size.Width - 2, Size.Height - 2));

            m_height = height;
            m_width = width;
		}

        #region C# public properties
        /// <summary>
		/// Provides property encapsulation with BackColor. 
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(Color), "Black")]
		[Description("The background color of the PlotArea.")]
		public Color BackColor
		{
			get
			{
				return m_plotAreaColor;
			}
			set
			{
				// Invalidate only on a real change so that repeated assignments of the same color
				// do not cause extra repaints.
				if (m_plotAreaColor != value)
				{
					m_plotAreaColor = value;
					if (m_parent != null)
						m_parent.Invalidate();
				}
			}
		}

        /// <summary>
        /// Gets and sets the Line that specifies the drawing style of the border of the PlotArea.
        /// </summary>
        [Description("Specifies the line drawing style at the border of PlotArea.")]
        public Line Border
		{
            get
            {
                return m_border;
            }
            set
            {
                // Compared by reference: assigning a different Line object with identical settings
                // still triggers a repaint.
                if (m_border != value)
                {
                    m_border = value;
                    if (Parent != null)
                        Parent.Invalidate();
                }
            }
        }

        /// <summary>
		/// Position encapsulation with LocationD. 
		/// </summary>
		[Description("Gets the location of the upper left hand corner of the PlotArea.")]
		public Point Location
		{
			get 
			{ 
				// Location is read-only in the designer; layout code moves the plot area through
				// LocationD so that both bounds are rebuilt together.
				return this.LocationD;
			}
        }

        /// <summary>
        /// Gets the overall width and height of the PlotArea.
        /// </summary>
        [Description("Gets the size of the PlotArea.")]
        public Size Size
        {
            get
            {
                return this.SizeD;
            }
        }
        #endregion

        #region C# public property for runtime only
        /// <summary>
        /// Provides encapsulation for BackgroundBrush, which specifies the brush for the background painting 
        /// of the plot area. The property is put in the runtime section because the property derives from 
        /// the System.Drawing.Brush, which has no implementation of TypeConverter and TypeConverterAttribute.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Brush BackgroundBrush
        {
            get
            {
                return m_plotAreaBrush;
            }
            set
            {
                // A brush assigned here takes priority over BackColor when painting and is owned
                // by the caller, so it is never disposed here.
                if (m_plotAreaBrush != value)
                {
                    m_plotAreaBrush = value;
                    if (m_parent != null)
                        m_parent.Invalidate();
                }
            }
        }
        #endregion

        #region C# public method
        /// <summary>
		/// Returns the BackColor of the plot area in a single string. 
		/// </summary>
		public override string ToString()
		{
			return string.Format("BackColor={0}", this.BackColor);
        }
        #endregion

        #region C# internal and private properties
        /// <summary>
        /// Encapuslates the protected member m_parent. Parent should not be null to draw this plot area object.
        /// </summary>
        internal GraphBase Parent
        {
            get
            {
                return m_parent;
            }
            set
            {
                m_parent = value;
            }
        }
        
        /// <summary>
        /// Encapsulates the protected member, s_plotAreaBound. 
        /// </summary>
        internal Rectangle Bound
        {
            get
            {
                return m_plotAreaBound;
            }
            set
            {
                m_plotAreaBound = value;
            }
        }

        /// <summary>
        /// Encapsulates the protected member, m_scalingBound.  
        /// </summary>
        internal Rectangle ScalingBound
        {
            get
            {
                return m_scalingBound;
            }
            set
            {
                m_scalingBound = value;
            }
        }

        /// <summary>
        /// Encapsulates the protected member m_width. 
        /// </summary>
        internal int ParentWidth
        {
            get
            {
                return m_width;
            }
            set
            {
                m_width = value;
            }
        }

        /// <summary>
        /// Encapsulates the protected member m_height.
        /// </summary>
        internal int ParentHeight
        {
            get
            {
                return m_height;
            }
            set
            {
                m_height = value;
            }
        }

        /// <summary>
        /// Encapsulation m_Size. Change Size will cause m_scalingBound and m_plotAreaBound to be changed 
        /// accordingly. If tick space is too small or too large, do a prompt of spacing out
        /// </summary>
        internal Size SizeD
        {            
            get
            {
                return m_size;
            }
            set
            {
                // These flags keep each axis to one spacing-out and one spacing-in decision per
                // size change; being locals they reset on every assignment.
                bool isCheckedTSpaceIn = false; // Flags to denote whether Tick space has been checked for 
                bool isCheckedTSpaceOut = false;// in and out yet
                bool isCheckedYSpaceIn = false;
                bool isCheckedYSpaceOut = false;

                // Nothing, not even the bounds, is recomputed when the size is unchanged, which
                // also stops a repeated assignment from redoing the tick adjustment.
                if (m_size != value)
                {
                    m_size = value;
                    // Scaling box whose boundary pixels not considered, used for sclaing and mouse moving
                    // calculation.
                    m_scalingBound = new Rectangle(new Point(Location.X + 1, Location.Y +1),
                        new Size(Size.Width - 2, Size.Height - 2));          

                    // plotting area, used for drawing this PlotArea
                    m_plotAreaBound = new Rectangle(this.Location, this.Size); 
                    
                    // A zero width or height (for example a minimized window) skips the tick
                    // adjustment, because pixel-to-value conversions over an empty area would
                    // produce meaningless spacings.
                    if(m_parent != null && value.Width != 0 && value.Height != 0)
                    {
                        //OnSizeChanged changes m_parent.Size too. We try to adjust T space to make the
                        //xAxis and yAxis more user friendly when m_parent.Size is changed
                        m_parent.SizeCodeSaved = new Size(m_parent.Size.Width, m_parent.Size.Height);                                               
                        
                        double pixelSpacing = 1.0;
                        double minSpacing = 1.0;// space for 2 minor ticks in both +,- directions
                        double limitSpacing = 1.0;//space for half of the X/Y width in both +,- directions

                        // Logic before Set T In/Out (ordered by execution order sequence):
                        // 1. if Tick space is too small, Tick space is set larger using SetT out until 
                        // the 1st default Tick space is reached
                        // 2. if space remains to accommodate for much larger space, do automatic Set T in; 
                        // For 2. 1st calculate before Tick space is setted in, then setted in 
                        // (autoMagic lower Tick space to make Tick space more user friendly)
                        if (m_parent.XAxis != null 
                            && m_parent.XAxis.CoordStyle == CoordStyle.Linear)
                        {
                            // pixelSpacing is the axis value spanned by one pixel; minSpacing is the smallest major
                            // spacing that still leaves two pixels per minor tick. With 5 minor
                            // ticks and 0.5 per pixel, minSpacing = 2 * 5 * 0.5 = 5.
                            pixelSpacing = m_parent.Scaler.XPixToXDelta(1);
                            minSpacing = 2 * m_parent.XAxis.MinorTicksPerMajorTick * pixelSpacing; 
                            // round up to create friendly numbers(i.e. no 11223/12345 stuff)
                            minSpacing = m_parent.XAxis.Utility.Round(minSpacing, 
                                m_parent.XAxis.TickLabels.SignificantDigit, true); 
                            // Step 1, spacing out: if major ticks are packed tighter than minSpacing,
                            // widen them to minSpacing and remember the previous spacing so it can be
                            // restored once the area grows again.
                            if (m_parent.XAxis.MajorTick.Spacing < minSpacing
                                && !isCheckedTSpaceOut)
                            {
                                // The size and spacing at the first spacing-out are captured only
                                // once and then serve as the ceiling used by the clamp at the end
                                // of this block.
                                if(m_isInitXTickSpaceChangeByOut)
                                {
                                    // initialize these 2 values only once in the beginning of Set T Out
                                    m_sizeWAtInitTickSpaceChangeByOut = value.Width; 
                                    m_xSpaceAtInitTickSpaceChangeByOut = m_parent.XAxis.MajorTick.Spacing;
                                    m_isInitXTickSpaceChangeByOut = false;
                                }
                                m_parent.XAxis.MajorTick.SpacingB4AutoMagicOut 
                                    = m_parent.XAxis.MajorTick.Spacing; 
                                m_parent.XAxis.MajorTick.Spacing = minSpacing;
                                m_parent.XAxis.MajorTick.AutoMagicIsOut = true;
                                isCheckedTSpaceOut = true;
                            }
                            else if(m_parent.XAxis.MajorTick.AutoMagicIsOut
                                && !isCheckedTSpaceOut
                                && m_parent.XAxis.MajorTick.SpacingB4AutoMagicOut >= minSpacing)
                            {
                                m_parent.XAxis.MajorTick.Spacing 
                                    = m_parent.XAxis.MajorTick.SpacingB4AutoMagicOut;
                                m_parent.XAxis.MajorTick.AutoMagicIsOut = false;
                                isCheckedTSpaceOut = true;
                            }
                            // limitSpacing is the value span of half the usable width; a major spacing
                            // larger than this leaves fewer than two major ticks visible.
                            limitSpacing = m_parent.Scaler.XPixToXDelta(
                                ((this.Parent.PlotArea.ScalingBound.Size.Width -2) / 2));  
                            // Step 2, spacing in: skipped if spacing-out already ran on this
                            // resize, so the two adjustments cannot fight within one pass.
                            if (m_parent.XAxis.MajorTick.Spacing > limitSpacing && !isCheckedTSpaceOut)
                            { 
                                m_parent.XAxis.MajorTick.SpacingB4AutoMagicIn 
                                    = m_parent.XAxis.MajorTick.Spacing;
                                // The target spacing is a third of the usable width, rounded down,
                                // which gives roughly three major ticks; for a 220 pixel scaling
                                // bound it is the value span of (220 - 2) / 3 = 72 pixels.
                                limitSpacing = m_parent.Scaler.XPixToXDelta(
                                    ((this.Parent.PlotArea.ScalingBound.Size.Width -2) / 3));  // ideal space  
                                limitSpacing = m_parent.XAxis.Utility.Round(limitSpacing, 
                                    m_parent.XAxis.TickLabels.SignificantDigit, false);
                                m_parent.XAxis.MajorTick.Spacing = limitSpacing;  // set T space at its ideal space
                                m_parent.XAxis.MajorTick.AutoMagicIsIn = true;
                                isCheckedTSpaceIn = true;      
                            }
                            else if (m_parent.XAxis.MajorTick.AutoMagicIsIn 
                                && (m_parent.XAxis.MajorTick.SpacingB4AutoMagicIn <= limitSpacing)
                                && !isCheckedTSpaceOut)
                            {
                                m_parent.XAxis.MajorTick.Spacing 
                                    = m_parent.XAxis.MajorTick.SpacingB4AutoMagicIn;
                                m_parent.XAxis.MajorTick.AutoMagicIsIn = false;
                                isCheckedTSpaceIn = true;
                            }
                            //Bug fix: PR120 In unusual case like hold the Border of the window to 
                            // enlarge the window size such that W/H jumps by many pixels at one time, 
                            //may cause that T Space will be setted to be larger while window width is
                            // enlarged. This is not what we want any way. We want T space to be constant
                            //when W/H is larger than the window size at which T space has been setted out.
                            if (value.Width > m_sizeWAtInitTickSpaceChangeByOut
                                && m_xSpaceAtInitTickSpaceChangeByOut > 0.0)
                            {
                                m_parent.XAxis.MajorTick.Spacing = m_xSpaceAtInitTickSpaceChangeByOut;
                            }
                        }
                        if (m_parent.YAxis != null 
                            && m_parent.YAxis.CoordStyle == CoordStyle.Linear)
                        {
                            // Same sequence for the Y axis, but minSpacing is rounded only inside the
                            // spacing-out branch, so the restore test that follows compares
                            // against the unrounded minimum and uses a strict greater-than.
                            pixelSpacing = m_parent.Scaler.YPixToYDelta(1);
                            minSpacing = 2 * m_parent.YAxis.MinorTicksPerMajorTick * pixelSpacing;                            
                            if(m_parent.YAxis.MajorTick.Spacing < minSpacing && !isCheckedYSpaceOut)
                            {
                                if(m_isInitYTickSpaceChangeByOut)
                                {
                                    // initialize these 2 values only once in the beginning of Set T Out
                                    m_sizeHAtInitTickSpaceChangeByOut = value.Height;
                                    m_ySpaceAtInitTickSpaceChangeByOut = m_parent.YAxis.MajorTick.Spacing;
                                    m_isInitYTickSpaceChangeByOut = false;
                                }
                                m_parent.YAxis.MajorTick.SpacingB4AutoMagicOut 
                                    = m_parent.YAxis.MajorTick.Spacing;
                                // round up to create friendly numbers(i.e. no 11223/12345 stuff)
                                minSpacing = m_parent.YAxis.Utility.Round(minSpacing, 
                                    m_parent.YAxis.TickLabels.SignificantDigit, true); 
                                m_parent.YAxis.MajorTick.Spacing = minSpacing;
                                m_parent.YAxis.MajorTick.AutoMagicIsOut = true;
                                isCheckedYSpaceOut = true;
                            }
                            else if (m_parent.YAxis.MajorTick.AutoMagicIsOut
                                && !isCheckedYSpaceOut && m_parent.YAxis.MajorTick.SpacingB4AutoMagicOut > minSpacing)
                            {
                                m_parent.YAxis.MajorTick.Spacing 
                                    = m_parent.YAxis.MajorTick.SpacingB4AutoMagicOut;
                                m_parent.YAxis.MajorTick.AutoMagicIsOut = false;
                                isCheckedYSpaceOut = true;
                            }
                            limitSpacing = m_parent.Scaler.YPixToYDelta(
                                ((this.Parent.PlotArea.ScalingBound.Size.Height - 2) / 2));
                            if(m_parent.YAxis.MajorTick.Spacing > limitSpacing && !isCheckedYSpaceOut)
                            {
                                m_parent.YAxis.MajorTick.SpacingB4AutoMagicIn 
                                    = m_parent.YAxis.MajorTick.Spacing;
                                limitSpacing = m_parent.Scaler.YPixToYDelta(
                                    ((this.Parent.PlotArea.ScalingBound.Size.Height - 2) / 3));  // ideal space  
                                limitSpacing = m_parent.YAxis.Utility.Round(limitSpacing, m_parent.YAxis.TickLabels.SignificantDigit, false);
                                m_parent.YAxis.MajorTick.Spacing = limitSpacing;  // set T space at its ideal space
                                m_parent.YAxis.MajorTick.AutoMagicIsIn = true;
                                isCheckedYSpaceIn = true;     
                            }
                            else if (m_parent.YAxis.MajorTick.AutoMagicIsIn
                                && (m_parent.YAxis.MajorTick.SpacingB4AutoMagicIn <= limitSpacing)
                                && !isCheckedYSpaceOut)
                            {
                                m_parent.YAxis.MajorTick.Spacing 
                                    = m_parent.YAxis.MajorTick.SpacingB4AutoMagicIn;
                                m_parent.YAxis.MajorTick.AutoMagicIsIn = false;
                                isCheckedYSpaceIn = true;
                            }
                            //Bug fix: PR120 For unusual cases like holding the Border of the Window to 
                            //enlarge the window size such that increment is many pixels at one step,
                            //may cause that T Space will be setted to be larger while window height is
                            // enlarged. This is not what we want any way. We want T space to be constant
                            // when H is larger than the window size at which T space has been setted out.
                            if (value.Height > m_sizeHAtInitTickSpaceChangeByOut
                                && m_ySpaceAtInitTickSpaceChangeByOut > 0.0)
                            {
                                m_parent.YAxis.MajorTick.Spacing = m_ySpaceAtInitTickSpaceChangeByOut;
                            }
                        }
                        // must keep this order so as to get accurate ValueTruncated
                        m_parent.Scaler.ResetValueTruncated();
                        m_parent.Invalidate();                       
                    }               
                }
            }
        }

        /// <summary>
        /// Encapsulates m_location. When Location is changed, m_scalingBound and m_plotAreaBound 
        /// rectangles will be changed accordingly.
        /// </summary>
        internal Point LocationD
        {
            get
            {
                return m_location;
            }
            set
            {
                // Both bounds are derived from Location and Size, so they are rebuilt together
                // with the same one-pixel inset that SizeD uses.
                if (m_location != value)
				{                    
                    m_location = value;
                    m_scalingBound = new Rectangle(new Point(Location.X + 1, Location.Y +1),
                        new Size(Size.Width - 2, Size.Height - 2));

                    m_plotAreaBound = new Rectangle(this.Location, this.Size);  
                    
                    // Invalidate the parent control and let it redraw this plot area at the new location
                    if(m_parent != null)
                    {
                        m_parent.Invalidate();
                    }
                }
            }
        }
        #endregion

        #region C# internal method
        /// <summary>
		/// Draw the background of the Plot Area with the color specified. 
		/// </summary>
		internal void DrawPlotAreaBackground(Graphics g, GraphBase parent) 
		{     
            // A brush created here from BackColor is disposed in the finally block; a
            // caller-supplied BackgroundBrush is left alone.
            Brush brush;
            if (m_plotAreaBrush != null) 
                brush = m_plotAreaBrush;
            else 
                brush = new SolidBrush(this.BackColor); 

            // The outset alignment draws thicker borders outward from the rectangle edge, so they
            // do not cover the filled interior.
            Pen borderPen = new Pen(this.Border.Color, this.Border.Thickness);
            borderPen.Alignment = PenAlignment.Outset;
            try
            {
                // The fill is inset by the graticule thickness on every side, so the graticule
                // lines stay visible over the background; with thickness 1 and a 222 x 168 area
                // the fill is 220 x 166.
                g.FillRectangle(brush, new Rectangle(
                    new Point(this.Location.X + (int)this.Parent.Graticule.Thickness,
                    this.Location.Y + (int)this.Parent.Graticule.Thickness), 
                    new Size(this.Size.Width - (int)(2 * this.Parent.Graticule.Thickness),
                    this.Size.Height - (int)(2 * this.Parent.Graticule.Thickness))));

                // DrawRectangle covers width + 1 by height + 1 pixels, so one is subtracted to
                // keep the border inside Size.
                if ((Border.Visible)) 
                    g.DrawRectangle(borderPen, new Rectangle(new Point(this.Location.X, this.Location.Y), 
                        new Size(this.Size.Width - 1 , this.Size.Height - 1)));
            }
            finally
            {
                if( brush != null && m_plotAreaBrush == null) brush.Dispose();
                if( borderPen != null) borderPen.Dispose();
            }
		}
        #endregion
    }
}
