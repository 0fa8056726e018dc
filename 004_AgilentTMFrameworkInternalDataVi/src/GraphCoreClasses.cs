using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
    #region InformationDisplay

    /// <summary>
    ///   Information Display Base class
    /// </summary>
    public abstract class InformationDisplay
    {
        private GraphBase        m_parent;
        private Rectangle        m_infoAreaBound;
        private AnchorStyles     m_sideOfPlotArea;
        private Color            m_backColor;
        private Point            m_location;
        private Size             m_size;
        private Font             m_font;
        private Color            m_fontColor;
        private bool             m_visible;
        private Line             m_border;
        private int              m_savedHeight;
        private int              m_savedWidth;
        private int              m_deltaLineCnt;
        /// <summary>
        /// Default drawing area of 100 by 100 at the origin, used until DrawBound is assigned.
        /// </summary>
        private RectangleF       m_drawBound = new RectangleF( new PointF(0,0), new SizeF(100,100));
        private int              m_lineCnt;
        private float            m_lineHeight;

        /// <summary>
        ///   The constructor of the InformationDisplay class with default parameters
        /// </summary>
        public InformationDisplay()
        {
	        // Set up information area 
            m_backColor     = SystemColors.Control;

            // Default panel placement in pixels of the parent control.
            m_location      = new Point(128,32);
            m_size          = new Size(402, 322);

            m_font          = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular);
            m_fontColor     = Color.Black;
            // Panels start out as belonging to the top side of the plot area in both constructors.
            m_sideOfPlotArea = AnchorStyles.Top;
            m_visible       = false;
            // The default border exists but is hidden, so nothing is outlined unless a user makes
            // it visible.
            m_border        = new Line();
            m_border.Visible= false;
        }

        /// <summary>
        ///   The constructor of the InformationDisplay class with all parameters
        /// </summary>
        public InformationDisplay (Color color, Color fontColor, Font font, Point point, Size size, bool visible, Line border)
        {
            // Set up information area 
            m_backColor     = color;
            m_location      = new Point(point.X, point.Y);
            m_size          = new Size(size.Width, size.Height);

            m_fontColor     = fontColor;
            m_font          = font;
            m_sideOfPlotArea = AnchorStyles.Top;
            m_visible       = visible;
            // The border object is stored as given and not copied, so changes made to it by the
            // caller affect this panel.
            m_border        = border;
        }

        /// <summary>
        ///   This property sets or gets the border of information area.
        /// </summary>
        /// <value>The border to use when outlining the information area.</value>
		[Description("Specifies the line drawing style at the border of Display Area.")]
        [TypeConverter(typeof(LineConverter))]
        public Line Border
        {
            get
            {
                return m_border;
            }
            set
            {
                 // This is a reference comparison for a class type, so assigning a different Line
                 // object with equal settings still counts as a change and causes a redraw.
                 if( m_border != value )
                {
                    m_border = value;
                    if (Parent != null)
                        Parent.Invalidate();
                 }
            }
        }

        /// <summary>
        /// Indicates the background color for the MarkerDisplay.
        /// </summary>
        [Description("The background color to use.")]
        [DefaultValue(typeof(Color), "ControlLight")]
        public Color BackColor
        {
            get
            {
                return m_backColor;
            }
            set
            {
                if (m_backColor != value )
                {
                    m_backColor = value;
                    if( m_parent != null )
                        m_parent.Invalidate();	
                }
            }
        }

        /// <summary>
        /// Indicates the size of the drawing rectangle of the Marker Display.
        /// </summary>
        public Size Size
        {
            get
            {
                return m_size;
            }
            set
            {
                if( m_size != value )
                {
                    m_size = value;
                    // The drawing bound is rebuilt from the new size and the current location. The
                    // constructors assign the fields directly, so Bound stays empty until Size or
                    // Location is set through a property.
                    m_infoAreaBound = new Rectangle(m_location, m_size);
                    if( m_parent != null )
                        m_parent.Invalidate();	   
                }
            }
        }

        /// <summary>
        /// Indicates the location of the drawing rectangle of the Marker Display.
        /// </summary>
        public Point Location
        {
            get
            {
                return m_location;
            }
            set
            {
                if( m_location != value )
                {
                    m_location = value;
                    // The bound is rebuilt from the new location and the current size.
                    m_infoAreaBound = new Rectangle(m_location, m_size);
                    if( m_parent != null )
                        m_parent.Invalidate();	   
                }
            }

        }

        /// <summary>
        /// Indicates whether a Display is visible.
        /// </summary>
        [DefaultValue(false)]
        public virtual bool Visible
        {
            get
            {
                return m_visible;
            }
            set
            {
                // Unlike the other setters, this invalidates the parent even when the value does
                // not change.
                m_visible = value;
                if( Parent != null )
                    Parent.Invalidate();		
            }
        }

        /// <summary>
        /// Indicates the MarkerDisplay font.
        /// </summary>
        public Font Font
        {
            get
            {
                return m_font;
            }
            set
            {
                 // Fonts are compared by equality, and the replaced font is not disposed here.
                 if( m_font != value )
                {
                    m_font = value;
                    if (Parent != null)
                        Parent.Invalidate();
                 }
            }
        }

        /// <summary>
        /// Indicates the MarkerDisplay font color.
        /// </summary>
        [DefaultValue(typeof(Color), "Black")]
        public Color FontColor
        {
            get
            {
                return m_fontColor;
            }
            set
            {
                if (m_fontColor != value )
                {
                    m_fontColor = value;
                    if( Parent != null )
                        Parent.Invalidate();	
                }
            }
        }

        /// <summary>
        /// The parent is used only to request redraws. While it is null, property changes are
        /// stored but nothing is repainted.
        /// </summary>
        internal GraphBase Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }

        /// <summary>
        ///   The drawing rectangle. 
        /// </summary>
        internal Rectangle Bound
        {
            get
            {
                return m_infoAreaBound;
            }
            set
            {
                m_infoAreaBound = value;
            }
        }
        
        /// <summary>
        ///   The drawing rectangle derived from Margin Left/Right/Top/Bottom of the control. 
        /// </summary>
        [Description(" The derived Size depending on Margin Left/Right/Top/Bottom.")]
        internal Point LocationDerived
        {
            get { return Location; }
        }

        /// <summary>
        ///   The derived Size depending on Margin Left/Right/Top/Bottom of the control
        /// </summary>
        [Description(" The size property derived from Margin Left/Right/Top/Bottom.")]
        internal Size SizeDerived
        {
            get { return Size; }
        }

        internal int DeltaLineCnt
        {
            get { return m_deltaLineCnt;}
            set { m_deltaLineCnt = value;}
        }

        internal AnchorStyles SideOfPlotArea
        {
            get { return m_sideOfPlotArea; }
            set
        	{
                if( m_sideOfPlotArea != value )
                {
                    m_sideOfPlotArea = value;
                    if( Parent != null )
                        Parent.Invalidate();	   
                }	
        	}
        }

        internal int SizeHeightSaved
        {
            set { m_savedHeight = value;}
            get { return m_savedHeight;}
        }

        internal int LineCount
        {
            set { m_lineCnt = value;}
            get { return m_lineCnt;}
        }

        internal RectangleF DrawBound
        {
	        set { m_drawBound = value; }
	        get { return m_drawBound; }
        }

        internal float LineHeight
        {
	        set { m_lineHeight = value; }
	        get { return m_lineHeight; }
        }

        internal int SizeWidthSaved
        {
	        set { m_savedWidth = value; }
	        get { return m_savedWidth; }
        }

        # region Methods
        /// <summary>
        /// Draw information area background
        /// </summary>
        internal void DrawInfoAreaBackground(System.Drawing.Graphics g, GraphBase parent)
        {
            using (SolidBrush backBrush = new SolidBrush(this.BackColor))
            {
                g.FillRectangle(backBrush, new RectangleF(this.Location, this.Size));
            }
        }

        # endregion Methods
    }
    #endregion

    #region MarkerDisplay
    /// <summary>
    /// Class to manage marker data display on Graph control
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]     
    public class MarkerDisplay : InformationDisplay
    {
        private RectangleF m_xBound;
        private RectangleF m_yBound;
        private float      m_colWidth;
        private double     m_longestMkrHeader;
        private bool       m_terse;

        # region Constructors
        /// <summary>
        /// Resets the base defaults through the property setters. No parent is attached yet, so
        /// none of them redraws.
        /// </summary>
        public MarkerDisplay():base()
        {
            this.Font            = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular);
            this.FontColor       = Color.Black;
            this.BackColor       = SystemColors.ControlLight;
            this.SideOfPlotArea  = AnchorStyles.Top;
            // Placeholder 100 by 100 column bounds, replaced on the first background paint.
            this.m_xBound        = new RectangleF( new PointF(0,0), new SizeF(100,100));
            this.m_yBound        = new RectangleF( new PointF(0,0), new SizeF(100,100));
            // Initial column width. The background paint replaces it with half the data area.
            this.m_colWidth      = 74;
            this.m_longestMkrHeader = 0 /* width of longest marker name */;
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        [Obsolete("This constructor will be removed in the future",false)]
        public MarkerDisplay(
            Color color, 
            Color fontColor,
            Font font,
            Point point, 
            Size size,
            bool visible,
            Line border
            ):base()
        {
            this.BackColor    = color;
            this.FontColor    = fontColor;
            this.Font         = font;
            this.Visible      = visible;
            this.SideOfPlotArea = AnchorStyles.Top;
            // Location and Size go through the setters, so this constructor, unlike the
            // parameterless one, builds Bound.
            this.Location     = new Point(point.X, point.Y);
            this.Size         = new Size(size.Width, size.Height);
            this.Border       = border;
            this.m_longestMkrHeader = 0 /* width of longest marker name */;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or Sets whether the markers are displayed in terse mode.
        /// </summary>
        [DefaultValue(false)]
        [Description("Display the markers in terse mode or not.")]
        public bool TerseMode
        {
            get
            {
                return m_terse;
            }
            set
            {
                if (m_terse != value)
                {
                    m_terse = value;
                    if (this.Parent != null)
                    {
                        // The cached header width is cleared only when a parent exists. The next
                        // background paint then measures again for the new mode before the redraw
                        // is requested.
                        m_longestMkrHeader = 0;
                        this.Parent.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or Sets whether the MarkerDisplay is visible.
        /// </summary>
        [NotifyParentProperty(true)]
        [DefaultValue(false)]
        public override bool Visible
        {
            get 
            {
                return base.Visible;
            }
            
            set
            {
                // This acts only on a real change, so setting the same value twice does not shift
                // the margin or parent size twice.
                if (base.Visible != value)
                {
                    base.Visible = value;
                    if (this.Parent != null)
                    {
                        Point loc = this.Location;

                        // The layout adjustment applies only when the panel's top lies above the
                        // plot area. Panels beside or below the plot area just trigger a redraw.
                        if (loc.Y < this.Parent.PlotArea.Location.Y)
                        {
                            // user sets the MarkerDisplay above the PlotArea
                            if (!base.Visible) // hide
                            {
                                // The height is saved before it is zeroed (the margin change
                                // below shrinks the panel). The show branch grows the margin and
                                // the parent by this saved value, so hide and show must alternate
                                // for the sizes to return to where they were.
                                this.SizeHeightSaved = this.Size.Height;
                                // Adjust Marker Display location
                                this.Parent.MarginTop = this.Parent.MarginTop - this.SizeHeightSaved;
                                // Recover graph historical plot area
                                this.Parent.Size = new Size(this.Parent.Size.Width, this.Parent.Size.Height - this.SizeHeightSaved);
                                // A hidden panel above the plot is given zero height, so it takes
                                // up no vertical space in the parent.
                                this.Size = new Size( this.Size.Width, 0);
                            }
                            else
                            { // refer back to the original location
                                // Uses SizeHeightSaved rather than Size.Height, because the
                                // current height was set to zero when the panel was hidden.
                                this.Parent.MarginTop = this.Parent.MarginTop + this.SizeHeightSaved;
                                // Adjust graph Plot Area
                                this.Parent.Size = new Size(this.Parent.Size.Width, this.Parent.Size.Height + this.SizeHeightSaved);
                            }
                        }
                        // draw the Graph now.
                        this.Parent.Invalidate();
                    }
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Converts current MarkerDisplay state to a string representation.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                "Visible={0}", Visible
                );
        }
        #endregion

        #region Internal fields and Properties
        internal RectangleF XBound
        {
            set {m_xBound = value;}
            get {return m_xBound; }
        }

        internal RectangleF YBound
        {
            set {m_yBound = value;}
            get {return m_yBound; }
        }

        internal float ColWidth
        {
            set {m_colWidth = value;}
            get {return m_colWidth; }
        }

        internal double LongestMkrHeader
        {
            set {m_longestMkrHeader = value;}
            get {return m_longestMkrHeader; }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Draw Marker Display backgroud
        /// </summary>
        internal void DrawMarkerDisplayBackGround(System.Drawing.Graphics g, GraphBase parent)
        {
            SolidBrush backBrush = new SolidBrush(this.BackColor);
            System.Drawing.SolidBrush foreBrush = new System.Drawing.SolidBrush(this.FontColor);
            System.Drawing.Pen drawPen = new Pen(this.Border.Color, 
                this.Border.Thickness);
            drawPen.DashStyle = this.Border.DashStyle;

            try
            {
                string sAll = "[ MarkerDisplay ]\n";
                // The line counter restarts at zero on every background paint.
                this.LineCount = 0;

                // The line height is taken from the measured height of a fixed caption in the
                // current font, so it follows font changes on each paint.
                SizeF sz = g.MeasureString(sAll, this.Font);
                this.LineHeight = sz.Height;

                // Fills the parent's MarkerDisplay bound rather than this instance's own Location
                // and Size. Bound is only rebuilt by the Size and Location setters.
                g.FillRectangle(backBrush, parent.MarkerDisplay.Bound);

                // The border is drawn only when its Line is visible. The pen is built from the
                // border's colour, thickness and dash style either way.
                if( this.Border.Visible == true)
                {
                    g.DrawRectangle(drawPen, parent.MarkerDisplay.Bound);
                }

                // Reset before the trace pass, so that the label width reflects only the traces
                // drawn in this paint and not a longer header from an earlier one.
                this.LongestMkrHeader = 0;

                // Each trace is asked to draw its marker information in order. The width used
                // below is whatever LongestMkrHeader holds after the whole loop.
                for (int i=0; i<parent.TracesInternal.Count; i++)
                {
                    Trace trace = (Trace)parent.TracesInternal[i];
                    trace.DrawMkrInfos(g, parent, true);
                }

                // The label-column width comes from the longest marker header found by the trace
                // pass above. Zero means no header was measured, and the fixed fallback of 137 is
                // used.
                int labelColWidth;
                if (this.LongestMkrHeader == 0)
                    labelColWidth = 137;
                else
                    labelColWidth = (int)(this.LongestMkrHeader) + 13 + 6 + 2 + 12;

                // Terse mode removes 12 pixels from the label column. The 33 added above becomes 21,
                // and the fallback 137 becomes 125.
                if (m_terse == true)
                    labelColWidth = labelColWidth - 12;

                // The X and Y data columns start to the right of the label column and share the
                // rest of the panel width.
                PointF pointXAxis = new PointF(this.Location.X + labelColWidth, this.Location.Y);
                SizeF sizeXAxis   = new SizeF(this.Size.Width - labelColWidth, this.Size.Height);
                RectangleF rectXAxis = new RectangleF( pointXAxis, sizeXAxis);
                // The remaining width is split evenly between the X and Y columns. With the
                // default width of 402 and a label column of 137, 265 pixels remain, so each
                // column is 132.5.
                m_colWidth = sizeXAxis.Width / 2; // fix the column width.

                SizeF singleDrawSize    = new System.Drawing.SizeF(m_colWidth, sizeXAxis.Height);
                RectangleF xColumn      = new RectangleF (pointXAxis, singleDrawSize);
                this.XBound               = new RectangleF(xColumn.Location, xColumn.Size);

                string colX = string.Format("  X Data");
                if (parent.XAxis.TickLabels.Units != "")
                {
                    colX = string.Format("  X Data ({0})", parent.XAxis.TickLabels.Units);
                }
                // The Y column sits directly after the X column and has the same width and height.
                // XBound and YBound therefore tile the area to the right of the labels with no
                // gap.
                PointF pointYAxis   = new PointF(pointXAxis.X + m_colWidth, pointXAxis.Y);
                SizeF sizeYAxis     = new SizeF( m_colWidth, sizeXAxis.Height);
                RectangleF yColumn  = new RectangleF (pointYAxis, sizeYAxis);
                this.YBound             = new RectangleF(yColumn.Location, yColumn.Size);

                string colY = string.Format("  Y Data");
                if (parent.YAxis.TickLabels.Units != "")
                {
                    colY = string.Format("  Y Data ({0})", parent.YAxis.TickLabels.Units);
                }
            }
            finally
            {
                if (backBrush != null) backBrush.Dispose();
                if (foreBrush != null) foreBrush.Dispose();
                if (drawPen != null) drawPen.Dispose();
            }
        }
        
        /// <summary>
        /// Strictly above. A panel whose top equals the plot area's top is not above.
        /// </summary>
        internal bool IsAbovePlotArea(GraphBase parent)
        {
            Point loc = this.Location;
            if (loc.Y < parent.PlotArea.Location.Y)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Strictly below the plot area's bottom edge. A panel that starts exactly on that edge is
        /// neither above nor below.
        /// </summary>
        internal bool IsBelowPlotArea(GraphBase parent)
        {
            Point loc = this.Location;
            if (loc.Y > parent.PlotArea.Location.Y + parent.PlotArea.Size.Height)
                return true;
            else
                return false;
        }

        #endregion Internal Methods

    }
    #endregion

    #region Wfm & Spectrum Line
    /// <summary>
    /// Provides access to the settings of a row, column, or axis grid line in a Graph.
    /// The settings for each line are stored in the <see cref="Line.Color"/>, <see cref="Line.Thickness"/>,
    /// <see cref="Line.DashStyle"/>, and <see cref="Line.Visible"/> properties.
    /// </summary>
    [TypeConverter(typeof(LineConverter))]
    public class Line
    {
        private Utility m_utility;
        private GraphBase m_parent;
        private Color m_color;
        private float m_thickness;
        private System.Drawing.Drawing2D.DashStyle m_dashStyle;
        private bool m_visible;
        private bool m_colorSetByAuto;
        private bool m_colorSetByUser;

        /// <summary>
        /// Constructor.
        /// </summary>
        public Line()
        {
            // Each line owns its own Utility, which is used only to look up palette colours by
            // index.
            m_utility = new Utility();
            m_color = Color.Silver;
            m_thickness = 1;
            m_dashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            m_visible = true;
            m_colorSetByAuto = false;
            m_colorSetByUser = false;
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        public Line(Color color, float thickness, System.Drawing.Drawing2D.DashStyle dashStyle, bool visible, bool colorSetByUser)
        {
            // This constructor leaves ColorSetByAuto false, so a line created with Yellow and
            // colorSetByUser false can still be auto-coloured.
            m_utility = new Utility();
            m_color = color;
            m_thickness = thickness;
            m_dashStyle = dashStyle;
            m_visible = visible;
            m_colorSetByUser = colorSetByUser;
        }

        /// <summary>
        /// Indicates the line color drawn.
        /// </summary>
        [Description("Line Color drawn.")]
        [Category("The Appearance")]
        public virtual Color Color
        {
            get
            {
                return m_color;
            }
            set
            {
                if (m_color != value)
                {
                    m_color = value;
                    if (this.Parent != null)
                        this.Parent.Invalidate();	
                }
            }
        }
        /// <summary>
        /// Indicates which dash style to use when drawing a line. See the dash style enumeration.
        /// </summary>
        [Description("Indicates which dash style to use when drawing a line. See the dash style enumeration.")]
        [DefaultValue(System.Drawing.Drawing2D.DashStyle.Solid)]
        [Category("The Appearance")]
        public System.Drawing.Drawing2D.DashStyle DashStyle
        {
            get
            {
                return m_dashStyle;
            }
            set
            {
                if (m_dashStyle != value)
                {
                    // Custom dash style is rejected, because the line exposes no dash pattern to
                    // go with it. The check runs only when the value changes.
                    if (value == System.Drawing.Drawing2D.DashStyle.Custom )
                    {
                        throw new System.ArgumentException(ResMgr.GetString("InvalidDashStyle"));
                    }
                    m_dashStyle = value;
                    if (this.Parent != null)
                        this.Parent.Invalidate();
                }
            }
        }

        /// <summary>
        /// Indicates the line thickness to use when drawing a grid line. A 
        /// float data type is used to make zooming easier.
        /// Note: Thickness value must be positive.
        /// </summary>
        [Description("Line thickness. A float data type is used to simplify zooming.")]
        [DefaultValue(1.0f)]
        [Category("The Appearance")]
        public float Thickness
        {
            get
            {
                return m_thickness;
            }
            set
            {
                if (m_thickness != value)
                {
                    // Zero and negative thicknesses are rejected. Assigning the current value
                    // again skips the check.
                    if (value <= 0)
                    {
                        throw new System.ArgumentException(ResMgr.GetString("RequirePositive"));
                    }
                    m_thickness = value;
                    if (this.Parent != null)
                        this.Parent.Invalidate();	
                }
            }
        }


        /// <summary>
        /// Indicates whether the Line is visible or invisible.
        /// </summary>
        [Category("The Appearance")]
        [Description("Indicates whether the Line is visible or invisible.")]
        [DefaultValue(true)]
        public bool Visible
        {
            get
            {
                return m_visible;
            }
            set
            {
                if (m_visible != value)
                {
                    m_visible = value;
                    if (this.Parent != null)
                        this.Parent.Invalidate();	
                }
            }
        }


        internal GraphBase Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }


        internal bool ColorSetByUser
        {
            get { return m_colorSetByUser; }
            set { m_colorSetByUser = value; }
        }

        internal bool ColorSetByAuto
        {
            get { return m_colorSetByAuto; }
            set { m_colorSetByAuto = value; }
        }

        /// <summary>
        /// Set the Trace Line Color to a initial with auto-increment.
        /// The color will only be applied if the color has not been auto-
        /// set or user-set, and current color is the Yellow color.  
        /// </summary>
        internal void SetInitColor(int i)
        {
            // A colour is auto-assigned only once, only when neither the auto nor the user flag is
            // set, and only while the line still holds Yellow. Any other starting colour is left
            // as it stands.
            if (!ColorSetByAuto && !ColorSetByUser && Color == Color.Yellow )
            {
                // The index selects the palette entry, so traces at different positions get
                // different colours from ColorByIndex.
                this.Color = m_utility.ColorByIndex(i);
                ColorSetByAuto = true;
            }

            // This check runs on every call, even right after the auto-assignment above. A colour
            // that differs from the palette entry for index i is then treated as user-chosen, so
            // later calls never overwrite it.
            if (Color != m_utility.ColorByIndex(i))
            {
                ColorSetByUser = true;
            }
        }
    }

    #endregion

    #region Wfm and Spectrum Trace Convertor and Collections
    /// <summary>
    /// Type converter for WaveformTrace.
    /// </summary>
    class WaveformTraceConverter : TypeConverter
    {
        public override bool CanConvertTo(
            ITypeDescriptorContext context, 
            Type destinationType)
        {
            if (destinationType == typeof(string) || 
                destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(
            ITypeDescriptorContext context, 
            CultureInfo culture, 
            object value, 
            Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                WaveformTrace trace = (WaveformTrace)value;
                // Trace index 0 is shown as the default trace. Every other trace is shown by its
                // display name.
                if (trace.TraceIndex == 0)
                {
                    return "WaveformTrace<Default>";
                }
                else
                {
                    return "DisplayName:" + trace.DisplayName;
                }
            }

            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                // The designer rebuilds a trace through the public constructor that takes a Line,
                // FillBar, Shape, visibility flag and name. The argument order below must match
                // this signature.
                Type[] ctorParams = new Type[] { 
                    typeof(Line), 
                    typeof(FillBar), 
                    typeof(Shape), 
                    typeof(bool), 
                    typeof(string)
                };

                // construct the constructor
                System.Reflection.ConstructorInfo ctor = typeof(WaveformTrace).GetConstructor(ctorParams);

                // The values are passed in the same order as ctorParams: line, fill bars, points,
                // visibility, then display name.
                WaveformTrace trace = (WaveformTrace)value;
                // return the constructor in the form of Instance Descriptor
                return new InstanceDescriptor(ctor, 
                    new object[] { 
                                     trace.Line,
                                     trace.FillBars,
                                     trace.Points,
                                     trace.Visible,
                                     trace.DisplayName
                                 });
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties (
            ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // The properties come from the trace itself, so the property grid can expand it.
            return TypeDescriptor.GetProperties(value, attributes);
        }
    }

    /// <summary>
    /// Type converter for YTrace.
    /// </summary>
    class YTraceConverter : TypeConverter
    {
        public override bool CanConvertTo(
            ITypeDescriptorContext context, 
            Type destinationType)
        {
            if (destinationType == typeof(string) || 
                destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(
            ITypeDescriptorContext context, 
            CultureInfo culture, 
            object value, 
            Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                YTrace trace = (YTrace)value;
                // Same labelling rule as the waveform converter: index 0 is the default trace.
                if (trace.TraceIndex == 0)
                {
                    return "YTrace<Default>";
                }
                else
                {
                    return "DisplayName:" + trace.DisplayName;
                }
            }

            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                // The YTrace constructor must have this exact five-parameter signature for the
                // designer to serialize it.
                Type[] ctorParams = new Type[] { 
                    typeof(Line), 
                    typeof(FillBar), 
                    typeof(Shape), 
                    typeof(bool), 
                    typeof(string)
                };

                // construct the constructor
                System.Reflection.ConstructorInfo ctor = typeof(YTrace).GetConstructor(ctorParams);

                YTrace trace = (YTrace)value;
                // return the constructor in the form of Instance Descriptor
                return new InstanceDescriptor(ctor, 
                    new object[] { 
                                     trace.Line,
                                     trace.FillBars,
                                     trace.Points,
                                     trace.Visible,
                                     trace.DisplayName
                                 });
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties (
            ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            return TypeDescriptor.GetProperties(value, attributes);
        }
    }


    /// <summary>
    ///	A collection that stores <see cref="YTrace"/> objects.
    /// </summary>
    /// <seealso cref="YTrace"/>
    [Serializable()]
    public class YTraceCollection : TraceCollection
    {
        /// <summary>
        /// Constructor of TraceCollection.
        /// </summary>
        public YTraceCollection(YGraph parentControl):base(parentControl)
        {
        }

        /// <summary>
        /// Gets or sets the <see cref="YTrace"/> at the specified index.
        /// </summary>
        [TypeConverter(typeof(ComponentConverter))]
        public new YTrace this[int index]
        {
            // The cast throws if a non-YTrace element was stored through the base list.
            get { return (YTrace)List[index]; }
            set { List[index] = value; }
        }

        /// <summary>
        /// Adds a <see cref="YTrace"/> to the end of the collection.
        /// </summary>
        /// <param name="trace">The <see cref="YTrace"/> to be added.</param>
        /// <returns>the total number of traces this YGraph</returns> 
        public int Add(YTrace trace)
        {
            // The return value is whatever the base Add returns.
            return base.Add(trace);
        }

        /// <summary>
        /// Adds the elements of an <see cref="YTrace"/> array to the end of the collection.
        /// </summary>
        /// <param name="traces">The array of traces to be added.</param>
        public void AddRange(YTrace[] traces)
        {
            base.AddRange(traces);
        }

        /// <summary>
        /// Adds the contents of another <see cref="YTraceCollection"/>.
        /// </summary>
        /// <param name="traces">The <see cref="YTraceCollection"/> to be added.</param>
        public void AddRange(YTraceCollection traces)
        {
            base.AddRange(traces);
        }
        /// <summary>
        /// Copies the entire <see cref="YTraceCollection"/> to a compatible one-dimensional
        /// <see cref="Array"/>, starting at the specified index of the target array.
        /// </summary>
        /// <param name="array">The array to copy to.</param>
        /// <param name="index">The index to start from.</param>
        public void CopyTo(YTrace[] array, int index)
        {
            // Copies from the underlying list. The array must be large enough from index onward.
            this.List.CopyTo(array,index);
        }
        /// <summary>
        /// Inserts a <see cref="YTrace"/> object at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index to insert the <see cref="YTrace"/>.</param>
        /// <param name="trace">The <see cref="YTrace"/> to insert.</param> 
        public void Insert(int index, YTrace trace)
        {
            base.Insert(index, trace);
        }


    }

    /// <summary>
    /// A collection that stores <see cref="SpectrumTrace"/> objects.
    /// </summary>
    /// <seealso cref="SpectrumTrace"/>
    [Serializable()]
    public class SpectrumTraceCollection : TraceCollection
    {

        /// <summary>
        /// Constructor of Magnitude TraceCollection.
        /// </summary>
        public SpectrumTraceCollection(MagnitudeSpectrumGraph parentControl):base(parentControl)
        {
        }

        /// <summary>
        /// Constructor of Phase TraceCollection.
        /// </summary>
        public SpectrumTraceCollection(PhaseSpectrumGraph parentControl):base(parentControl)
        {
        }


        /// <summary>
        /// Gets or sets the <see cref="SpectrumTrace"/> at the specified index.
        /// </summary>
        [TypeConverter(typeof(ComponentConverter))]
        public new SpectrumTrace this[int index]
        {
            // The cast throws if the stored element is not a SpectrumTrace.
            get { return (SpectrumTrace)List[index]; }
            set { List[index] = value; }
        }

        /// <summary>
        /// Adds a <see cref="SpectrumTrace"/> to the end of the collection.
        /// </summary>
        /// <param name="trace">The <see cref="SpectrumTrace"/> to be added.</param>
        /// <returns>the total number of traces this Spectrum Graph Phase or Magnitude</returns>
        public int Add(SpectrumTrace trace)
        {
            // Goes through the base Trace overload so the base collection handles the add.
            return base.Add(trace);
        }

        /// <summary>
        /// Adds the elements of an <see cref="SpectrumTrace"/> array to the end of the collection.
        /// </summary>
        /// <param name="traces">The array of traces to be added.</param>
        public void AddRange(SpectrumTrace[] traces)
        {
            base.AddRange(traces);
        }

        /// <summary>
        /// Adds the contents of another <see cref="SpectrumTraceCollection"/>.
        /// </summary>
        /// <param name="traces">The <see cref="SpectrumTraceCollection"/> to be added.</param>
        public void AddRange(SpectrumTraceCollection traces)
        {
            base.AddRange(traces);
        }
        /// <summary>
        /// Copies the entire <see cref="SpectrumTraceCollection"/> to a compatible one-dimensional
        /// <see cref="Array"/>, starting at the specified index of the target array.
        /// </summary>
        /// <param name="array">The array to copy to.</param>
        /// <param name="index">The index to start from.</param>
        public void CopyTo(SpectrumTrace[] array, int index)
        {
            this.List.CopyTo(array,index);
        }
        /// <summary>
        /// Inserts a <see cref="SpectrumTrace"/> object at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index to insert the <see cref="SpectrumTrace"/>.</param>
        /// <param name="trace">The <see cref="SpectrumTrace"/> to insert.</param> 
        public void Insert(int index, SpectrumTrace trace)
        {
            base.Insert(index, trace);
        }
    }
    #endregion
}
