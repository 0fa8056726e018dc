/*
 * An abstract WinForms graph control that holds the layout, painting and interaction shared by
 * concrete graph types, which supply their trace type through CreateTrace. InitializeFields builds
 * the parts (plot area, title, legend, marker display, axes, graticule, scaler) and the context
 * menu, and points each part back at this control; the margin properties and OnResize then move
 * and resize those parts by pixel deltas. Painting runs DrawBackground and then
 * DrawTracesAndInfoAreas, and the same two calls render saved images, clipboard copies and printed
 * pages. Mouse, key and wheel handlers turn gestures into zooming, panning, marker moves or
 * resizing the control, through shared press and move pixel fields and modifier flags that
 * OnKeyDown sets and OnKeyUp clears. Zoom and autoscale actions push a five-value snapshot per
 * axis onto XMinMaxStack and YMinMaxStack, which UndoZooming pops, falling back to the baseline
 * that SaveInitXYAxisState records.
 */
namespace Agilent.TMFrameworkInternal.DataVisualization
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.Drawing.Imaging;
    using System.Drawing.Design;
    using System.Drawing.Text;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.IO;
    using System.Globalization;
    using System.Runtime.Versioning;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Collections;

	/// <summary>
	/// GraphBase is your basic control for visualization, it can be easily arranged for any data display purposes.
	/// </summary>
	public abstract class GraphBase : UserControl
	{
        #region Fields
        private Container components = null;
        private int m_plotCnt = 0;
        private CultureInfo m_ci;
        private DateTime m_initPlotTime;
        private Line m_border;
        private bool m_initDrawn;
        /// <summary>
        /// Helper used for the zoom-box corner tests (IsTopLeft, IsBottomRight and so on) and for
        /// picking the smaller of two pixel values when placing the box.
        /// </summary>
        private Utility m_utility = new Utility();
        private SmoothingMode m_smoothingMode;
        private GraphType m_graphType;
        private TextRenderingHint m_textRenderHint;
        private string m_dataFile;
        private bool m_isDesignMode;
        private bool m_sizeChangedByRuntime;
        private bool m_sizeChanged;
        private bool m_lastInvalidated;
        private PlotArea m_plotArea;
        private Rectangle m_plotAreaBound;
        private Rectangle m_scalingBound;
        private Rectangle m_xTickLabelssBound;
        private Rectangle m_yTickLabelssBound;
        private MarkerDisplay m_markerDisplay;
        private TraceLegend m_traceLegend;
        private int m_marginTop;
        private int m_marginLeft;
        private int m_marginBtm;
        private int m_marginRight;
        private int m_maxMkrThickness = 8;
        private Caption m_titleCaption;
        private Graticule m_graticule;
        private TraceCollection m_traceCollection;
        private XAxis m_xAxis;
        private YAxis m_yAxis;
        private Color m_axisColor;
        private bool m_isPolarFormat;
        private bool m_traceMaxOn;
        /// <summary>
        /// Converts between data values and pixels, with linear and log variants, and carries the
        /// ValueTruncated flag that the zoom paths check after changing axis ranges; internal so
        /// that other parts can use the same mapping.
        /// </summary>
        internal Scaler m_scaler;
        /// <summary>
        /// m_mouseMode is the public gesture mode; m_mouseModeInternal is a sub-state that marker
        /// tracking sets to MoveMarker, a press in SetDeltaMarker turns into a DrawLine drag, and
        /// the first mouse move after that resets to EnableAll.
        /// </summary>
        private MouseMode m_mouseMode;
        private MouseModeInternal m_mouseModeInternal;
        private DraggingMode m_draggingMode;
        private KeyMode m_keyMode;
        /// <summary>
        /// Set while Ctrl is held. A left press with it set starts Panning instead of a zoom box,
        /// and wheel turns pan vertically; OnKeyUp clears it and restores any marker parked when
        /// Ctrl went down.
        /// </summary>
        internal bool m_ctlKeyPressed;
        /// <summary>
        /// Modifier flags for wheel gestures: H, V, E and W select horizontal, vertical and
        /// diagonal wheel panning, while X, Y, Z and Alt select wheel zooming. Each one, when
        /// pressed, parks the trackable marker so that the wheel and arrow keys stop moving it.
        /// </summary>
        private bool m_hKeyPressed;
        private bool m_vKeyPressed;
        private bool m_eKeyPressed;
        private bool m_wKeyPressed;
        private bool m_zKeyPressed;
        private bool m_xKeyPressed;
        private bool m_yKeyPressed;
        private bool m_escKeyPressed;
        private bool m_altKeyPressed;
        /// <summary>
        /// Arrow presses counted while Alt is held. ZoomingByArrowKey turns the difference between
        /// them into a zoom factor, so the counts accumulate across presses until ResetArrowKeyCnt
        /// clears them at the start of any other zoom, autoscale or wheel zoom.
        /// </summary>
        private int m_keyLeftCnt;
        private int m_keyRightCnt;
        private int m_keyUpCnt;
        private int m_keyDownCnt;
        /// <summary>
        /// Wheel notches counted per zoom target (X only, Y only, both). ZoomingByWheel derives the
        /// zoom factor from up minus down for the target, and ResetWheelCnt clears them whenever
        /// another zoom path starts, so each gesture begins from a factor of 1.
        /// </summary>
        private int m_xWheelDownCnt;
        private int m_xWheelUpCnt;
        private int m_yWheelDownCnt;
        private int m_yWheelUpCnt;
        private int m_zWheelDownCnt;
        private int m_zWheelUpCnt;
        /// <summary>
        /// Tells UndoZooming that the top snapshot on each stack still describes the current view
        /// and must be dropped before the previous one is restored; every push sets it, and the
        /// first undo after a push clears it.
        /// </summary>
        private bool m_1stUndoZoomClickAfterZoomIn;
        /// <summary>
        /// Step added to or removed from a zoom factor of 1 for each counted arrow press or wheel
        /// notch; with 0.01, three up notches and one down give a factor of 1.02.
        /// </summary>
        private double m_zoomDeltaFactor;
        private bool m_mouseMovingMkrEnabled;
        /// <summary>
        /// Data coordinates of the press and release, taken through linear or log conversion per
        /// axis; ZoomInByMouse and panning use them, while the pixel fields below drive drawing and
        /// hit tests.
        /// </summary>
        private double m_mouseDownX;
        private double m_mouseDownY;
        private double m_mouseUpX;
        private double m_mouseUpY;
        internal int m_mouseDownXPix;
        internal int m_mouseDownYPix;
        internal int m_mouseMoveXPix;
        internal int m_mouseMoveYPix;
        private int m_mouseUpXPix;
        private int m_mouseUpYPix;
        /// <summary>
        /// Running maxima of the move pixels during a zoom-box drag. They only grow and are clamped
        /// to the plot edge, so the repainted region always covers the largest box drawn so far.
        /// </summary>
        internal int m_mouseMoveXPixMax;
        internal int m_mouseMoveYPixMax;
        /// <summary>
        /// Control size captured at the press; ResizeAtEdgeOnDragging adds the drag offset to it,
        /// so the new size never compounds across move events.
        /// </summary>
        internal int m_clientWidthOnMouseDown;
        internal int m_clientHeightOnMouseDown;
        private bool m_isSizing;
        /// <summary>
        /// True while a zoom box follows the mouse; DrawBackground draws the box when this or
        /// DraggingMode.DrawBox is set.
        /// </summary>
        internal bool m_isRectangleDrawnOnMouseMove;
        private Color m_mouseDraggingPenColor;
        private DashStyle m_mouseDraggingDashStyle;
        private float m_xMinFloat;
        private float m_xMaxFloat;
        private float m_yMinFloat;
        private float m_yMaxFloat;
        private double m_xMinDouble;
        private double m_xMaxDouble;
        private double m_yMinDouble;
        private double m_yMaxDouble;
        private bool m_dataPlotted;
        private bool m_isTicking;
        private int m_incrPoints;
        private bool m_leftShifted;
        /// <summary>
        /// Last size that OnResize handled. Each resize moves parts by the difference from this
        /// value and then stores the new size, so repeated resizes add up to the true change.
        /// </summary>
        private Size m_sizeCtl;
        /// <summary>
        /// The latest resize deltas in pixels, kept internal for parts that lay themselves out
        /// during the same resize.
        /// </summary>
        internal int m_deltaXOnResize = 0;
        internal int m_deltaYOnResize = 0;
        /// <summary>
        /// The trackable marker is the one arrow keys and the wheel move; the saved field parks it
        /// while a modifier key is held; the mouse-covered marker is the one under the cursor,
        /// refreshed on each mouse move.
        /// </summary>
        private Marker m_trackableMarker;
        private Marker m_savedTrackableMarker;
        private Marker m_mouseCoveredMarker;
        private ContextMenu m_contextMenu;
        private bool m_contextMenuEnabled;
        private MenuItem m_autoscaleMenuItem;
        internal MenuItem m_autoscaleMenuItemX;
        internal MenuItem m_autoscaleMenuItemY;
        internal MenuItem m_autoscaleMenuItemXY;
        private MenuItem m_printMenuItem;
        internal MenuItem m_viewMarkerMenuItem;
        private MenuItem m_copyMenuItem;
        private MenuItem m_saveMenuItem;
        private MenuItem cmProperties;
        private MenuItem cmMkrProperties;
        private MenuItem cmMarker;
        private MenuItem cmParentTrace;
        private MenuItem m_zoomMenuItem;
        private MenuItem m_undoZoomMenuItem;
        private MenuItem m_zoomIn10MenuItem;
        private MenuItem m_zoomIn5MenuItem;
        private MenuItem m_zoomIn2MenuItem;
        private MenuItem m_zoomOut2MenuItem;
        private MenuItem m_zoomOut5MenuItem;
        private MenuItem m_zoomOut10MenuItem;
        private MenuItem m_zoomXIn10MenuItem;
        private MenuItem m_zoomXIn5MenuItem;
        private MenuItem m_zoomXIn2MenuItem;
        private MenuItem m_zoomXOut2MenuItem;
        private MenuItem m_zoomXOut5MenuItem;
        private MenuItem m_zoomXOut10MenuItem;
        private MenuItem m_zoomYIn10MenuItem;
        private MenuItem m_zoomYIn5MenuItem;
        private MenuItem m_zoomYIn2MenuItem;
        private MenuItem m_zoomYOut2MenuItem;
        private MenuItem m_zoomYOut5MenuItem;
        private MenuItem m_zoomYOut10MenuItem;
        internal Hashtable m_trcNameTable;
        internal Hashtable m_mkrCmTable;
        private Marker m_defaultMarker;
        private MarkerCollection m_defaultMarkers;
        private int m_mkrCnt;
        /// <summary>
        /// Undo stacks for the zoom history. Each snapshot pushes five values per axis in the order
        /// min, max, ticks per label, major tick spacing, zoom factor, so pops return them in
        /// reverse and must always come in groups of five.
        /// </summary>
        private Stack m_xMinMaxStack;
        private Stack m_yMinMaxStack;
        private bool m_keyEnabled;
        private ContextMenuOptions m_contextMenuOptions = ContextMenuOptions.ShowAll;
        private PropertyDisplayOnMarker m_pptForm;
        private bool m_propertiesShownOnMkr;
        /// <summary>
        /// Size that InitializeComponent gives the control before InitializeFields lays out the
        /// parts, so every initial pixel position below is computed from 320 by 230.
        /// </summary>
        private static readonly Size m_initialSize = new Size(320, 230);
        #endregion // Fields
        #region Constructor
		/// <summary>
		/// GraphBase is the constructor.
		/// </summary>
		public GraphBase()
		{
			// UserPaint with AllPaintingInWmPaint and DoubleBuffer makes OnPaint the single,
			// double-buffered drawing path; Selectable lets the control take focus so the key
			// handlers receive input.
			ControlStyles style = ControlStyles.UserPaint |
					ControlStyles.Selectable |
					ControlStyles.AllPaintingInWmPaint |
					ControlStyles.DoubleBuffer;
 
			this.SetStyle(style, true);
			// InitializeComponent must come first: it sets Size, which InitializeFields reads to
			// size the plot area, legend, marker display and tick label bounds.
			InitializeComponent();
			InitializeFields();
		}
        /// <summary>
        /// Builds every part, sets its Parent back to this control, and lays the parts out from the
        /// current Size and the four margins; it ends by building the context menu and clearing the
        /// running min/max values.
        /// </summary>
        private void InitializeFields()
        {
            m_plotCnt = 0;
            m_initPlotTime = new DateTime(1753, 1, 1, 0, 0, 0, 0);
            // A fixed en-US culture kept for the CultureInfo property, independent of the
            // machine's regional settings.
            m_ci = new CultureInfo("en-US");
            m_border = new Line();
            m_border.Visible = false;
            m_contextMenu = new ContextMenu();
            m_initDrawn = false;
            m_graphType = GraphType.Base;
            m_smoothingMode = SmoothingMode.Default;
            m_defaultMarker = new Marker();
            m_defaultMarkers = new MarkerCollection();
            m_defaultMarkers.Parent = this;
            m_textRenderHint = TextRenderingHint.SystemDefault;
            m_dataFile = "";
            m_trcNameTable = new Hashtable();
            m_mkrCmTable = new Hashtable();
            m_xMinMaxStack = new Stack();
            m_yMinMaxStack = new Stack();
            m_keyEnabled = true;
            m_sizeChangedByRuntime = false;
            m_leftShifted = false;
            // The value -1 is the starting value held for IncrPointsYGraph.
            m_incrPoints = -1;
            m_mouseMode = MouseMode.EnableAll;
            m_mouseModeInternal = MouseModeInternal.EnableAll;
            m_draggingMode = DraggingMode.MoveMarker;
            m_keyMode = KeyMode.MoveMarker;
            m_keyLeftCnt = 0;
            m_keyRightCnt = 0;
            m_keyUpCnt = 0;
            m_keyDownCnt = 0;
            m_xWheelDownCnt = 0;
            m_xWheelUpCnt = 0;
            m_yWheelDownCnt = 0;
            m_yWheelUpCnt = 0;
            m_zWheelDownCnt = 0;
            m_zWheelUpCnt = 0;
            m_mouseMovingMkrEnabled = false;
            m_zoomDeltaFactor = .01;
            m_mkrCnt = 0;
            // The default margins; they must match the DefaultValue attributes on the margin
            // properties (32, 78, 30, 20) so the designer treats them as unchanged.
            m_marginTop = 32;
            m_marginLeft = 78;
            m_marginBtm = 30;
            m_marginRight = 20;

            m_plotArea = new PlotArea() { Parent = this, Border = {Parent = this} };
            // With the initial 320 by 230 size the plot area becomes 320 - 78 - 20 = 222 pixels
            // wide and 230 - 32 - 30 = 168 tall, placed at (78, 32).
            m_plotArea.SizeD = new Size(Size.Width- m_marginLeft - m_marginRight, Size.Height - m_marginTop - m_marginBtm);
            m_plotArea.LocationD = new Point(m_marginLeft, m_marginTop);
            m_plotArea.Border.Parent = this;

            // The title is created before the legend and marker display because both read
            // Title.Size to place themselves below it.
            m_titleCaption = new Caption(this) { CaptionType = CaptionType.MainTitle, 
                Position = ContentAlignment.TopLeft, 
                Font = new Font("Tahoma", 9, FontStyle.Bold) };

            m_traceLegend = new TraceLegend { Parent = this, Border = { Parent = this } };
            // The legend sits 8 pixels from the left edge and 13 pixels below the title, and its
            // height is the plot area height less 43 pixels.
            m_traceLegend.Location= new Point(8, MarginTop + Title.Size.Height + 1 + 13);
            m_traceLegend.Size = new Size(MarginLeft + 15, PlotArea.Size.Height - 28 - 15);
            m_graticule = new Graticule() { Parent = this };
            m_plotAreaBound = new Rectangle(m_plotArea.LocationD, m_plotArea.SizeD);
            // The scaling bound is the plot area inset by the graticule thickness on every side;
            // with thickness 1 and the 222 by 168 area it is 220 by 166 starting at (79, 33).
            m_scalingBound = new Rectangle(new Point(m_plotArea.LocationD.X + (int)m_graticule.Thickness, m_plotArea.LocationD.Y + (int)m_graticule.Thickness),
                                                    new Size(m_plotArea.SizeD.Width - (int)(2 * m_graticule.Thickness), m_plotArea.SizeD.Height - (int)(2 * m_graticule.Thickness)));
            // The scaler is created only after the plot area and graticule exist, and before the
            // axes, which are given this control and can reach the scaler through it.
            m_scaler = new Scaler(this);
            m_axisColor = Color.Silver;
            m_isPolarFormat = false;
            m_traceMaxOn = false;

            m_xAxis = new XAxis(this) { Parent = this, Caption = {
                Parent = this, CaptionType=CaptionType.XAxis, BackColor=this.BackColor, Text="XAxis", 
                Font = new Font("Microsoft Sans Serif", 8),
                Position = ContentAlignment.BottomCenter }, Color=AxisColor};
            m_yAxis = new YAxis(this) { Parent = this, Caption = { Parent = this, CaptionType = CaptionType.YAxis } };
            m_yAxis.Color = AxisColor;
            m_yAxis.Caption.BackColor = this.BackColor;
            m_yAxis.Caption.IsVertical = true;
            m_yAxis.Caption.Position = ContentAlignment.MiddleLeft;
            // The Y caption is drawn vertically, so its horizontal size swaps width and height,
            // and its location moves left by (height - width) and down by half of that difference
            // as computed by Utility.IntHalfUp.
            m_yAxis.Caption.HSize = new Size(m_yAxis.Caption.Size.Height, m_yAxis.Caption.Size.Width);
            m_yAxis.Caption.HLocation = new Point(m_yAxis.Caption.Location.X-(m_yAxis.Caption.Size.Height-m_yAxis.Caption.Size.Width), m_yAxis.Caption.Location.Y+Utility.IntHalfUp(m_yAxis.Caption.Size.Height-m_yAxis.Caption.Size.Width));
            m_markerDisplay = new MarkerDisplay() { Parent = this, Border = { Parent = this } };
            m_markerDisplay.Location = new Point(3, 2);
            // The marker display fills the width above the plot area, 3 pixels in from each side,
            // and takes the height left in the top margin after the title; it starts hidden.
            m_markerDisplay.Size = new Size(Size.Width - m_markerDisplay.Location.X - 3, MarginTop - m_markerDisplay.Location.Y - Title.Size.Height - 2);
            m_markerDisplay.Visible = false;
            // Hit areas for the tick labels: a 10-pixel strip at the bottom margin for X and the
            // whole left margin for Y.
            m_xTickLabelssBound = new Rectangle(new Point(0, Size.Height - MarginBottom), new Size(Size.Width, 10));
            m_yTickLabelssBound = new Rectangle(new Point(0, MarginTop - 5), new Size(MarginLeft, Size.Height - 5));
            m_isRectangleDrawnOnMouseMove = false;
            m_mouseDraggingPenColor = Color.White;
            m_mouseDraggingDashStyle = DashStyle.Solid;
            m_dataPlotted = false;

            m_contextMenuEnabled = true;
            // The context menu is attached at once, because ContextMenuEnabled starts true; its
            // setter later swaps between this menu and null.
            ContextMenu = m_contextMenu;

            EventHandler clickedHandler;

            // All three autoscale sub-items share OnAutoScaleClicked, which tells them apart by
            // comparing the sender with these fields.
            clickedHandler = new EventHandler(OnAutoScaleClicked);
            m_autoscaleMenuItemXY = new MenuItem(ResMgr.GetString("XAxis + YAxis"), clickedHandler);
            m_autoscaleMenuItemX = new MenuItem(ResMgr.GetString("XAxis Only"), clickedHandler);
            m_autoscaleMenuItemY = new MenuItem(ResMgr.GetString("YAxis Only"), clickedHandler);


            // Menu texts come from ResMgr by key; the zoom labels are built by appending the
            // factor, so each axis group lists in 10, 5 and 2 followed by out 2, 5 and 10.
            string zoomIn = ResMgr.GetString("ZoomInText");
            string zoomOut = ResMgr.GetString("ZoomOutText");

            clickedHandler = new EventHandler(OnZoomClicked);

            m_zoomIn10MenuItem = new MenuItem(zoomIn + " 10 X", clickedHandler);
            m_zoomIn5MenuItem = new MenuItem(zoomIn + " 5 X", clickedHandler);
            m_zoomIn2MenuItem = new MenuItem(zoomIn + " 2 X", clickedHandler);

            m_zoomOut2MenuItem = new MenuItem(zoomOut + " 2 X", clickedHandler);
            m_zoomOut5MenuItem = new MenuItem(zoomOut + " 5 X", clickedHandler);
            m_zoomOut10MenuItem = new MenuItem(zoomOut + " 10 X", clickedHandler);

            clickedHandler = new EventHandler(OnZoomXClicked);

            m_zoomXIn10MenuItem = new MenuItem(zoomIn + " 10 X", clickedHandler);
            m_zoomXIn5MenuItem = new MenuItem(zoomIn + " 5 X", clickedHandler);
            m_zoomXIn2MenuItem = new MenuItem(zoomIn + " 2 X", clickedHandler);

            m_zoomXOut2MenuItem = new MenuItem(zoomOut + " 2 X", clickedHandler);
            m_zoomXOut5MenuItem = new MenuItem(zoomOut + " 5 X", clickedHandler);
            m_zoomXOut10MenuItem = new MenuItem(zoomOut + " 10 X", clickedHandler);

            clickedHandler = new EventHandler(OnZoomYClicked);

            m_zoomYIn10MenuItem = new MenuItem(zoomIn + " 10 X", clickedHandler);
            m_zoomYIn5MenuItem = new MenuItem(zoomIn + " 5 X", clickedHandler);
            m_zoomYIn2MenuItem = new MenuItem(zoomIn + " 2 X", clickedHandler);

            m_zoomYOut2MenuItem = new MenuItem(zoomOut + " 2 X", clickedHandler);
            m_zoomYOut5MenuItem = new MenuItem(zoomOut + " 5 X", clickedHandler);
            m_zoomYOut10MenuItem = new MenuItem(zoomOut + " 10 X", clickedHandler);

            // Top-level order of the menu: AutoScale, Zoom, UndoZoom, Print, View Marker, Copy,
            // Save, Properties. The ContextMenuOptions setter rebuilds this order from its flags.
            m_autoscaleMenuItem = m_contextMenu.MenuItems.Add(ResMgr.GetString("AutoScale"));
            m_autoscaleMenuItem.MenuItems.AddRange(new MenuItem[] { m_autoscaleMenuItemXY, m_autoscaleMenuItemX, m_autoscaleMenuItemY });

            m_zoomMenuItem = m_contextMenu.MenuItems.Add(ResMgr.GetString("Zoom"));
            // MenuItems.Add with a text and an array creates a submenu holding those items, so
            // Zoom gets three submenus, one per axis choice.
            m_zoomMenuItem.MenuItems.Add(ResMgr.GetString("XAxis + YAxis"), new MenuItem[] { m_zoomIn10MenuItem, m_zoomIn5MenuItem, m_zoomIn2MenuItem, m_zoomOut2MenuItem, m_zoomOut5MenuItem, m_zoomOut10MenuItem });
            m_zoomMenuItem.MenuItems.Add(ResMgr.GetString("XAxis Only"), new MenuItem[] { m_zoomXIn10MenuItem, m_zoomXIn5MenuItem, m_zoomXIn2MenuItem, m_zoomXOut2MenuItem, m_zoomXOut5MenuItem, m_zoomXOut10MenuItem });
            m_zoomMenuItem.MenuItems.Add(ResMgr.GetString("YAxis Only"), new MenuItem[] { m_zoomYIn10MenuItem, m_zoomYIn5MenuItem, m_zoomYIn2MenuItem, m_zoomYOut2MenuItem, m_zoomYOut5MenuItem, m_zoomYOut10MenuItem });

            m_undoZoomMenuItem = new MenuItem(ResMgr.GetString("UndoZoom"), new EventHandler(OnUndoZoomClicked));
            m_contextMenu.MenuItems.Add(m_undoZoomMenuItem);


            m_printMenuItem = new MenuItem(ResMgr.GetString("Print"), new EventHandler(OnPrintClicked));
            m_contextMenu.MenuItems.Add(m_printMenuItem);


            m_viewMarkerMenuItem = m_contextMenu.MenuItems.Add(ResMgr.GetString("View Marker"));

            m_copyMenuItem = new MenuItem(ResMgr.GetString("Copy"), new EventHandler(OnCopyClicked));
            m_contextMenu.MenuItems.Add(m_copyMenuItem);

            m_saveMenuItem = new MenuItem(ResMgr.GetString("Save"), new EventHandler(OnSaveImageClicked));
            m_contextMenu.MenuItems.Add(m_saveMenuItem);


            cmProperties = new MenuItem(ResMgr.GetString("Properties"), new EventHandler(OnPropertiesClicked));

            m_contextMenu.MenuItems.Add(cmProperties);
            // The Marker and Parent Trace items are created here but not added;
            // ReplaceMenuProperties places them under a Properties submenu when marker properties
            // are shown.
            cmMarker = new MenuItem(ResMgr.GetString("Marker"), new EventHandler(OnPropertiesClicked));
            cmParentTrace = new MenuItem(ResMgr.GetString("Parent Trace"), new EventHandler(OnPropertiesClicked));

            PropertiesShownOnMarker = true;
            // Puts the running min/max values into their sentinel state so the first
            // SetXYMinMaxInGraph scan can widen them from any data.
            ResetMinMax();
        }

        #region IDispose
		/// <summary>
		/// Disposes the designer component container only on an explicit dispose, then lets the
		/// base class release the window.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
        #endregion
        #endregion

        #region Component initialization
        /// <summary>
        /// Runs before InitializeFields, so the parts are still null here. If OnResize runs while
        /// Size is set, its null checks skip the part layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "GraphBase";
            this.Size = m_initialSize;
            m_sizeCtl = m_initialSize;
        }
        #endregion

        #region Properties
		/// <summary>
		/// Enables selection of what appears on the context menu.
		/// </summary>
        [Description("Enables selection of what appears on the context menu.")]
        [Category("Graph Behavior")]
        [DefaultValue(ContextMenuOptions.ShowAll)]
        public ContextMenuOptions ContextMenuOptions
        {
            // The setter does nothing when the value is unchanged, so assigning ShowAll on a new
            // control keeps the menu InitializeFields built.
            get { return m_contextMenuOptions; }
            set
            {
                if (m_contextMenuOptions == value) return;
                // The menu is cleared and rebuilt in a fixed order from the seven flags. Only
                // these seven items are re-added, so entries outside them, such as Properties, are
                // not present after the rebuild.
                m_contextMenuOptions = value;
                //clear all, add back
                m_contextMenu.MenuItems.Clear();
                if ((value & ContextMenuOptions.ShowAutoscale) == ContextMenuOptions.ShowAutoscale)
                    m_contextMenu.MenuItems.Add(m_autoscaleMenuItem);
                if ((value & ContextMenuOptions.ShowZoom) == ContextMenuOptions.ShowZoom)
                    m_contextMenu.MenuItems.Add(m_zoomMenuItem);
                if ((value & ContextMenuOptions.ShowUndoZoom) == ContextMenuOptions.ShowUndoZoom)
                    m_contextMenu.MenuItems.Add(m_undoZoomMenuItem);
                if ((value & ContextMenuOptions.ShowPrint) == ContextMenuOptions.ShowPrint)
                    m_contextMenu.MenuItems.Add(m_printMenuItem);
                if ((value & ContextMenuOptions.ShowViewMarker) == ContextMenuOptions.ShowViewMarker)
                    m_contextMenu.MenuItems.Add(m_viewMarkerMenuItem);
                if ((value & ContextMenuOptions.ShowCopy) == ContextMenuOptions.ShowCopy)
                    m_contextMenu.MenuItems.Add(m_copyMenuItem);
                if ((value & ContextMenuOptions.ShowSave) == ContextMenuOptions.ShowSave)
                    m_contextMenu.MenuItems.Add(m_saveMenuItem);
            }
        }
        /// <summary>
        /// Specifies the rendering quality for this Graphics object
        /// <para></para>
        /// <para>SmoothingMode defines the effect that smoothing has on specified points when drawing lines using a Pen with a Brush that is not a SolidBrush.</para>
        /// <para>SmoothingMode enumeration members:</para>
        /// <para>1、Default—Indicates non-antialiased rendering.</para>
        /// <para>2、HighSpeed—Indicates non-antialiased rendering.</para>
        /// <para>3、HighQuality—Indicates antialiased rendering.</para>
        /// <para>4、None— Specifies no antialiasing.</para>
        /// <para>5、Invalid—Indicates an invalid smoothing mode. An exception is thrown if Invalid is passed.</para>
        /// <para>6、AntiAlias—Specifies antialiased rendering.</para>
        /// </summary>
        [Category("Graph Appearance")]
        [DefaultValue(SmoothingMode.Default)]
        [Description("Specifies the rendering quality for this Graphics object")]
        public SmoothingMode SmoothingMode
        {
            // Smoothing is applied to the Graphics in DrawTracesAndInfoAreas just before traces
            // are drawn.
            get
            {
                return m_smoothingMode;
            }
            set
            {
                // Invalid is rejected only when it differs from the stored mode, so an equal value
                // returns without checking; an accepted change repaints the control.
                if (m_smoothingMode != value)
                {
                    if (value == SmoothingMode.Invalid)
                    {
                        throw new ArgumentException(ResMgr.GetString("InvalidSmoothingMode"));
                    }
                    m_smoothingMode = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Set forecolor
        /// </summary>
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            // The new color is pushed to the axis captions and tick labels, the title, the marker
            // display and the legend before the base color changes, so the next paint uses it
            // everywhere; each part is skipped while it is still null.
            set
            {
                if (base.ForeColor != value)
                {
                    if (m_xAxis != null)
                    {
                        m_xAxis.Caption.ForeColor = value;
                        m_xAxis.TickLabels.Color = value;
                    }
                    if (m_yAxis != null)
                    {
                        m_yAxis.Caption.ForeColor = value;
                        m_yAxis.TickLabels.Color = value;
                    }
                    if (Title != null)
                    {
                        Title.ForeColor = value;
                    }
                    if (MarkerDisplay != null)
                    {
                        MarkerDisplay.FontColor = value;
                    }
                    if (TraceLegend != null)
                    {
                        TraceLegend.FontColor = value;
                    }

                    base.ForeColor = value;
                }
            }
        }
        /// <summary>
        /// The area where traces are displayed.
        /// </summary>
        [Description("The area where traces are displayed.")]
        [Category("Graph Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PlotArea PlotArea
        {
            get
            {
                return m_plotArea;
            }
            // The value is re-parented even when it is the same object, so a part assigned by the
            // designer always points back at this control; only a real change repaints. A null
            // value throws at the first member access.
            set
            {
                value.Parent = this;
                value.Border.Parent = this;
                if (m_plotArea != value)
                {
                    m_plotArea = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Enables the ContextMenu setting at run time.
        /// </summary>
        [Description("Enables the ContextMenu setting at run time.")]
        [Category("Graph Behavior")]
        [DefaultValue(true)]
        public bool ContextMenuEnabled
        {
            get
            {
                return m_contextMenuEnabled;
            }
            // Turning the menu off detaches it from the control; the menu object and its items are
            // kept in m_contextMenu, so turning it back on restores the same menu.
            set
            {
                m_contextMenuEnabled = value;
                if (m_contextMenuEnabled)
                {
                    ContextMenu = m_contextMenu;
                }
                else
                {
                    ContextMenu = null;
                }
            }
        }
        /// <summary>
        /// Enables keyboard input for graph control (Pan/MoveMarker) at run time.
        /// </summary>
        [Description("Enables keyboard input for graph control (Pan/MoveMarker) at run time.")]
        [Category("Graph Behavior")]
        [DefaultValue(true)]
        public bool KeyboardEnabled
        {
            get
            {
                return m_keyEnabled;
            }
            // Read at the top of OnKeyDown and OnKeyUp; when false, key input neither moves
            // markers nor pans or zooms.
            set
            {
                m_keyEnabled = value;
            }
        }
        /// <summary>
        /// The area where marker information is displayed.
        /// </summary>
        [Description("The area where marker information is displayed.")]
        [Category("Graph Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MarkerDisplay MarkerDisplay
        {
            get
            {
                return m_markerDisplay;
            }
            // Like PlotArea, the value and its border are re-parented before the comparison, and
            // the control repaints only if a different object was given.
            set
            {
                value.Parent = this;
                value.Border.Parent = this;
                if (m_markerDisplay != value)
                {
                    m_markerDisplay = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// The area where trace information is displayed.
        /// </summary>
        [Description("The area where trace information is displayed.")]
        [Category("Graph Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TraceLegend TraceLegend
        {
            get
            {
                return m_traceLegend;
            }
            set
            {
                // The legend and its border are pointed back at this control before the
                // comparison, and the control repaints only for a different object.
                value.Parent = this;
                value.Border.Parent = this;
                if (m_traceLegend != value)
                {
                    m_traceLegend = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// The main title of the Graph Control
        /// </summary>
        [Description("The main title of the Graph Control")]
        [Category("Graph Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Caption Title
        {
            get
            {
                return m_titleCaption;
            }
            // Only the caption itself is re-parented here; repaint happens on a change of object.
            set
            {
                value.Parent = this;
                if (m_titleCaption != value)
                {
                    m_titleCaption = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// The ticks on the plot area boundaries that would match the Axis ticks.
        /// </summary>
        [Description("The ticks on the plot area boundaries that would match the Axis ticks.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Graph Axes")]
        public Graticule Graticule
        {
            get
            {
                return m_graticule;
            }
            set
            {
                value.Parent = this;
                if (m_graticule != value)
                {
                    m_graticule = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// X Axis of the Graph Control.
        /// </summary>
        [Description("X Axis of the Graph Control.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Graph Axes")]
        public XAxis XAxis
        {
            get
            {
                return m_xAxis;
            }
            set
            {
                // The axis, its caption, its major ticks and its tick labels are all linked before
                // the comparison, so a replacement axis from the designer is fully wired even if
                // it equals the stored one.
                value.Parent = this;
                value.Caption.Parent = this;
                value.MajorTick.ParentAxis = value;
                value.TickLabels.ParentAxis = value;
                if (m_xAxis != value)
                {
                    m_xAxis = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Y Axis of the Graph Control.
        /// </summary>
        [Description("Y Axis of the Graph Control.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Graph Axes")]
        public YAxis YAxis
        {
            get
            {
                return m_yAxis;
            }
            set
            {
                // Same wiring as XAxis: the axis, caption, major ticks and tick labels are linked
                // before any comparison, and only a new object triggers a repaint.
                value.Parent = this;
                value.Caption.Parent = this;
                value.MajorTick.ParentAxis = value;
                value.TickLabels.ParentAxis = value;
                if (m_yAxis != value)
                {
                    m_yAxis = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Indicates whether the Graph Control's traces are in Polar format or not.
        /// </summary>
        [Description("Indicates whether the Graph Control's traces are in Polar format or not.")]
        [Category("Graph Appearance")]
        [DefaultValue(false)]
        public bool IsPolarFormat
        {
            get
            {
                return m_isPolarFormat;
            }
            // Read by the autoscale paths, which then make both axes one symmetric range.
            set
            {
                m_isPolarFormat = value;
            }
        }
        /// <summary>
        /// Indicates whether the Graph Control's selected trace is in max on or not.
        /// </summary>
        [Description("Indicates whether the Graph Control's selected trace is in max on or not.")]
        [Category("Graph Appearance")]
        [DefaultValue(false)]
        public bool TraceMaxOn
        {
            get
            {
                return m_traceMaxOn;
            }
            set
            {
                // When the legend is visible and placed at or right of the plot area's left edge,
                // MarginTop is set to the legend height and the marker display moves down by the
                // same shift; for example a 60-pixel legend with MarginTop 32 shifts both by 28.
                // Only the legend's area is repainted afterwards.
                if (m_traceMaxOn != value)
                {
                    m_traceMaxOn = value;
                    if (TraceLegend.Visible && TraceLegend.Location.X >= PlotArea.Location.X)
                    {
                        int shiftMarginTop = TraceLegend.Height - MarginTop;
                        MarginTop += shiftMarginTop;
                        MarkerDisplay.Location = new Point(MarkerDisplay.Location.X, MarkerDisplay.Location.Y + shiftMarginTop);
                    }
                    Invalidate(TraceLegend.Bound);
                }
            }
        }
        /// <summary>
        /// Sets or gets current selected trace in the Graph Control.
        /// </summary>
        [Description("Sets or gets current selected trace in the Graph Control.")]
        [Category("Graph Appearance")]
        [DefaultValue((string)null)]
        public Trace HighlightedTrace
        {
            // Returns the first visible trace with Highlight set, in collection order, or null
            // when none is found.
            get
            {                              
                foreach (Trace trace in TracesInternal)
                {
                    if (trace != null && trace.Visible)
                    {
                        if (trace.Highlight)
                            return trace;
                    }
                }
                return null;
            }
            // Sets Highlight on the matching trace only if it is visible; a null value or a hidden
            // trace changes nothing, and no other trace is touched here.
            set
            {
                foreach (Trace trace in TracesInternal)
                {
                    if (trace != null && trace.Visible)
                    {
                        if (trace == value)
                        {
                            trace.Highlight = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Space (in pixels) between the top of the plot area and the top of the Graph Control.
        /// </summary>
        [Description("Space (in pixels) between the top of the plot area and the top of the Graph Control.")]
        [RefreshProperties(RefreshProperties.All)]
        [Category("Graph Appearance")]
        [DefaultValue(32)]
        public virtual int MarginTop
        {
            get { return m_marginTop; }
            // The plot area moves down by the change and loses the same height; from 32 to 50 it
            // starts at y 50 and shrinks from 168 to 150. The inner test skips the layout when the
            // captions already hold the new margin.
            set
            {
                if (m_marginTop != value)
                {
                    int delta = value - m_marginTop;
                    m_marginTop = value;
                    if (m_marginTop != this.XAxis.Caption.Top)
                    {
                        this.XAxis.Caption.Top = m_marginTop;
                        this.YAxis.Caption.Top = m_marginTop;
                        this.Title.Top = m_marginTop;

                        this.m_plotArea.LocationD = new Point(this.m_plotArea.LocationD.X, this.m_plotArea.LocationD.Y + delta);
                        this.m_plotArea.SizeD = new Size(this.m_plotArea.SizeD.Width, this.m_plotArea.SizeD.Height - delta);
                        this.m_titleCaption.MovedByDeltaY(this, delta, false);
                        this.XAxis.Caption.MovedByDeltaY(this, delta, false);
                        this.YAxis.Caption.MovedByDeltaY(this, delta, false);

                        // The marker display moves down when it sits left of the plot area and
                        // grows taller when it sits above it; a left-side legend not at the top
                        // edge moves down and shrinks by the same delta.
                        if (m_markerDisplay.SideOfPlotArea == AnchorStyles.Left)
                            this.m_markerDisplay.Location = new Point(m_markerDisplay.Location.X, m_markerDisplay.Location.Y + delta);
                        if (m_markerDisplay.SideOfPlotArea == AnchorStyles.Top)
                            this.m_markerDisplay.Size = new Size(m_markerDisplay.Size.Width, m_markerDisplay.Size.Height + delta);
                        if (m_traceLegend.SideOfPlotArea == AnchorStyles.Left && m_traceLegend.Location.Y != 0)
                        {
                            this.m_traceLegend.Size = new Size(this.m_traceLegend.Size.Width, this.m_traceLegend.Size.Height - delta);
                            this.m_traceLegend.Location = new Point(this.m_traceLegend.Location.X, this.m_traceLegend.Location.Y + delta);
                        }
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Space (in pixels) between the plot area's left side and the left side of the Graph Control.
        /// </summary>
        [Description("Space (in pixels) between the plot area's left side and the left side of the Graph Control.")]
        [Category("Graph Appearance")]
        [DefaultValue(78)]
        public virtual int MarginLeft
        {
            get { return m_marginLeft; }
            // The plot area shifts right by the change and loses the same width; the title is then
            // pinned to the new left margin, and the X axis is told the delta so its ticks follow.
            set
            {
                if (m_marginLeft != value)
                {
                    int delta = value - m_marginLeft;
                    m_marginLeft = value;
                    if (m_marginLeft != this.XAxis.Caption.Left)
                    {
                        this.XAxis.Caption.Left = m_marginLeft;
                        this.YAxis.Caption.Left = m_marginLeft;
                        this.Title.Left = m_marginLeft;

                        this.m_plotArea.LocationD = new Point(this.m_plotArea.LocationD.X + delta, this.m_plotArea.LocationD.Y);
                        this.m_plotArea.SizeD = new Size(this.m_plotArea.SizeD.Width - delta, this.m_plotArea.SizeD.Height);
                        this.m_titleCaption.MovedByDeltaX(this, delta, false);
                        this.XAxis.Caption.MovedByDeltaX(this, delta, false);
                        this.YAxis.Caption.MovedByDeltaX(this, delta, false);

                        this.m_titleCaption.Location = new Point(this.m_marginLeft, this.m_titleCaption.Location.Y);

                        this.m_xAxis.TickMarginDelta = delta;
                        Invalidate();
                    }
                }
            }
        }
        /// <summary>
        /// Space (in pixels) between the bottom of the plot area and the bottom of the Graph Control.
        /// </summary>
        [Description("Space (in pixels) between the bottom of the plot area and the bottom of the Graph Control.")]
        [Category("Graph Appearance")]
        [DefaultValue(30)]
        public virtual int MarginBottom
        {
            get { return m_marginBtm; }
            // A bottom margin change only alters heights: the plot area and the left legend lose
            // the delta, and captions are moved by minus the delta with the flag set to true.
            set
            {
                if (m_marginBtm != value)
                {
                    int delta = value - m_marginBtm;
                    m_marginBtm = value;
                    if (m_marginBtm != this.XAxis.Caption.Bottom)
                    {
                        this.XAxis.Caption.Bottom = m_marginBtm;
                        this.YAxis.Caption.Bottom = m_marginBtm;
                        this.Title.Bottom = m_marginBtm;

                        this.m_plotArea.SizeD = new Size(this.m_plotArea.SizeD.Width, this.m_plotArea.SizeD.Height - delta);
                        this.m_titleCaption.MovedByDeltaY(this, -delta, true);
                        this.XAxis.Caption.MovedByDeltaY(this, -delta, true);
                        this.YAxis.Caption.MovedByDeltaY(this, -delta, true);

                        this.m_traceLegend.Size = new Size(this.m_traceLegend.Size.Width, this.m_traceLegend.Size.Height - delta);
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Space (in pixels) between the plot area's right side and the right side of the Graph Control.
        /// </summary>
        [Description("Space (in pixels) between the plot area's right side and the right side of the Graph Control.")]
        [Category("Graph Appearance")]
        [DefaultValue(20)]
        public virtual int MarginRight
        {
            get { return m_marginRight; }
            // A larger right margin narrows the plot area by the delta, moves the captions by
            // minus the delta, and changes the marker display width by plus the delta.
            set
            {
                if (m_marginRight != value)
                {
                    int delta = value - m_marginRight;
                    m_marginRight = value;
                    if (m_marginRight != this.XAxis.Caption.Right)
                    {
                        this.XAxis.Caption.Right = m_marginRight;
                        this.YAxis.Caption.Right = m_marginRight;
                        this.Title.Right = m_marginRight;

                        this.m_plotArea.SizeD = new Size(this.m_plotArea.SizeD.Width - delta, this.m_plotArea.SizeD.Height);
                        this.m_titleCaption.MovedByDeltaX(this, -delta, true);
                        this.XAxis.Caption.MovedByDeltaX(this, -delta, true);
                        this.YAxis.Caption.MovedByDeltaX(this, -delta, true);

                        this.m_markerDisplay.Size = new Size(this.m_markerDisplay.Size.Width + delta, this.m_markerDisplay.Size.Height);
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Mouse operation mode parameter indicates what kind of mouse move/drag operation associated with operating the Graph Control.
        /// </summary>
        [Description("Mouse operation mode parameter indicates what kind of mouse move/drag operation associated with operating the Graph Control.")]
        [Category("Graph Behavior")]
        [DefaultValue(MouseMode.EnableAll)]
        public MouseMode MouseMode
        {
            get
            {
                return m_mouseMode;
            }
            // Choosing EnableAll also resets the internal sub-state; other modes leave the
            // sub-state as the last gesture left it.
            set
            {
                m_mouseMode = value;
                if (m_mouseMode == MouseMode.EnableAll)
                {
                    m_mouseModeInternal = MouseModeInternal.EnableAll;
                }
            }
        }
        #endregion

        #region Public Methods
        #region >Data Ploting<
        /// <summary>
        /// the "hand" that help to plot graph.
        /// </summary>
        public virtual void PlotAll()
        {
            DataPlotted = true;


            if (XAxis.AutomaticScaling && (YAxis.AutomaticScaling == false))
                AutoScaleX();
            else if (YAxis.AutomaticScaling && (XAxis.AutomaticScaling == false))
                AutoScaleY();
            else if (XAxis.AutomaticScaling && YAxis.AutomaticScaling)
                AutoScaleXY();

            ResetArrowKeyCnt();
            ResetWheelCnt();
            XAxis.ResetZoomFactor();
            YAxis.ResetZoomFactor();
            SaveInitXYAxisState();
            XMinMaxStack.Clear();
            YMinMaxStack.Clear();
            m_undoZoomMenuItem.Enabled = false;
        }
        #region XYPlotAPI
        /// <summary>
        /// Autoscales both axes.
        /// </summary>
        public void AutoScaleXY()
        {
            ResetArrowKeyCnt();
            ResetWheelCnt();
            SetXYMinMaxInGraph(true, true);
            XAxis.MinMaxChangedByZoom = true;
            YAxis.MinMaxChangedByZoom = true;
            XAxis.AutoScale = true;
            YAxis.AutoScale = true;
            XAxis.MinMaxChangedByZoom = false;
            YAxis.MinMaxChangedByZoom = false;
            PushXYMinMaxValue(this);
        }
        /// <summary>
        /// Autoscales x axis.
        /// </summary>
        public void AutoScaleX()
        {
            ResetArrowKeyCnt();
            ResetWheelCnt();
            SetXYMinMaxInGraph(true, false);
            XAxis.MinMaxChangedByZoom = true;
            XAxis.AutoScale = true;
            XAxis.MinMaxChangedByZoom = false;
            PushXYMinMaxValue(this);
        }
        /// <summary>
        /// Autoscales y axis.
        /// </summary>
        public void AutoScaleY()
        {
            ResetArrowKeyCnt();
            ResetWheelCnt();
            SetXYMinMaxInGraph(false, true);
            YAxis.MinMaxChangedByZoom = true;
            YAxis.AutoScale = true;
            YAxis.MinMaxChangedByZoom = false;
            PushXYMinMaxValue(this);
        }
        /// <summary>
        /// Autoscales both axes.
        /// </summary>
        /// <param name="trace">Autoscale according to the provided trace data.</param>
        public void AutoScaleXY(Trace trace)
        {
            if (trace == null)
            {
                Trace highlighted = HighlightedTrace;
                if (highlighted != null)
                    highlighted.Highlight = false;
                AutoScaleXY();
                return;
            }

            // Float and double traces keep their extents in separate properties, so the branch
            // picks the set that matches the trace's storage type.
            double currXMin,currXMax,currYMin,currYMax;
            if (trace.DataSetType == DataSetType.Float)
            {
                currXMin = trace.XMinFloat;
                currXMax = trace.XMaxFloat;
                currYMin = trace.YMinFloat;
                currYMax = trace.YMaxFloat;
            }
            else
            {
                currXMin = trace.XMinDouble;
                currXMax = trace.XMaxDouble;
                currYMin = trace.YMinDouble;
                currYMax = trace.YMaxDouble;
            }
            // Polar data is shown in a square, centred view: the largest absolute extent on either
            // axis, plus 10%, becomes both ranges. X from -3 to 2 and Y from -1 to 4 give 4 * 1.1
            // = 4.4, so both axes run from -4.4 to 4.4.
            if (m_isPolarFormat)
            {
                currXMax = 1.1 * Math.Max(Math.Max(Math.Abs(currXMin), Math.Abs(currXMax)), Math.Max(Math.Abs(currYMin), Math.Abs(currYMax)));
                currXMin = -currXMax;
                currYMax = currXMax;
                currYMin = currXMin;
            }
            // AutoScaleMargin is a percentage of the data span; with a margin of 5 and X from 0 to
            // 10, xMargin is 0.5 and the range becomes -0.5 to 10.5 before rounding.
            double yMargin = YAxis.AutoScaleMargin * (currYMax - currYMin) / 100;
            double xMargin = XAxis.AutoScaleMargin * (currXMax - currXMin) / 100;
            // A flat span would give a zero margin, so 20% of the value is used instead: X
            // constant at 5 becomes 4 to 6. All zeros use a fixed 0.02, giving -0.02 to 0.02.
            if (currXMax == currXMin)
            {
                if (currXMax != 0)
                {
                    xMargin = Math.Abs(currXMax * 20 / 100);
                }
                else
                {
                    xMargin = 0.02;
                }
            }
            if (currYMax == currYMin)
            {
                if (currYMax != 0)
                {
                    yMargin = Math.Abs(currYMax * 20 / 100);
                }
                else
                {
                    yMargin = 0.02;
                }
            }
            currXMin -= xMargin;
            currXMax += xMargin;
            currYMin -= yMargin;
            currYMax += yMargin;
            // ToSeq125 adjusts the range by reference and returns a tick spacing; the trace keeps
            // that spacing only when XAxis.Seq125 is 2.
            double xTickSpacing = XAxis.ToSeq125(ref currXMin, ref currXMax);
            if (XAxis.Seq125 == 2)
            {
                trace.XMajorTickSpacing = xTickSpacing;
            }
            trace.XAxisMin = currXMin;
            trace.XAxisMax = currXMax;
            YAxis.ToSeq125(ref currYMin, ref currYMax);
            trace.YAxisMin = currYMin;
            trace.YAxisMax = currYMax;
            // Axis limits change only for the highlighted trace, with MinMaxChangedByZoom set
            // around the writes and the running XMin..YMax values updated to match. If no trace is
            // highlighted this trace becomes the highlighted one, and the axes are left unchanged.
            if (trace.Highlight)
            {
                ResetArrowKeyCnt();
                ResetWheelCnt();
                XAxis.MinMaxChangedByZoom = true;
                YAxis.MinMaxChangedByZoom = true;
                XAxis.MajorTickSpacing = trace.XMajorTickSpacing;
                XAxis.MinValue = currXMin;
                XAxis.MaxValue = currXMax;
                YAxis.MinValue = currYMin;
                YAxis.MaxValue = currYMax;
                XMin = currXMin;
                XMax = currXMax;
                YMin = currYMin;
                YMax = currYMax;
                XAxis.MinMaxChangedByZoom = false;
                YAxis.MinMaxChangedByZoom = false;
                PushXYMinMaxValue(this);
            }
            else if (HighlightedTrace == null)
            {
                trace.Highlight = true;
            }
        }
        /// <summary>
        /// Autoscales x axis.
        /// </summary>
        /// <param name="trace">Autoscale according to the provided trace data.</param>
        public void AutoScaleX(Trace trace)
        {
            ResetArrowKeyCnt();
            ResetWheelCnt();
            XAxis.MinMaxChangedByZoom = true;

            double currXMin,currXMax,currYMin,currYMax;
            if (trace.DataSetType == DataSetType.Float)
            {
                currXMin = trace.XMinFloat;
                currXMax = trace.XMaxFloat;
                currYMin = trace.YMinFloat;
                currYMax = trace.YMaxFloat;
            }
            else
            {
                currXMin = trace.XMinDouble;
                currXMax = trace.XMaxDouble;
                currYMin = trace.YMinDouble;
                currYMax = trace.YMaxDouble;
            }
            if (m_isPolarFormat)
            {
                currXMax = 1.1 * Math.Max(Math.Max(Math.Abs(currXMin), Math.Abs(currXMax)), Math.Max(Math.Abs(currYMin), Math.Abs(currYMax)));
                currXMin = -currXMax;
                currYMax = currXMax;
                currYMin = currXMin;
            }
            
            // Both margins are computed as in AutoScaleXY(Trace), but only the X result is kept
            // here.
            double yMargin = YAxis.AutoScaleMargin * (currYMax - currYMin) / 100;
            double xMargin = XAxis.AutoScaleMargin * (currXMax - currXMin) / 100;
            if (currXMax == currXMin)
            {
                if (currXMax != 0)
                {
                    xMargin = Math.Abs(currXMax * 20 / 100);
                }
                else
                {
                    xMargin = 0.02;
                }
            }
            if (currYMax == currYMin)
            {
                if (currYMax != 0)
                {
                    yMargin = Math.Abs(currYMax * 20 / 100);
                }
                else
                {
                    yMargin = 0.02;
                }
            }
            currXMin -= xMargin;
            currXMax += xMargin;
            currYMin -= yMargin;
            currYMax += yMargin;
            // X ticks are rounded through ToSeq125, and the returned spacing is stored on the
            // trace only when Seq125 is 2.
            double xTickSpacing = XAxis.ToSeq125(ref currXMin, ref currXMax);
            if (XAxis.Seq125 == 2)
            {
                trace.XMajorTickSpacing = xTickSpacing;
            }
            trace.XAxisMin = currXMin;
            trace.XAxisMax = currXMax;
            Invalidate();
            XAxis.MinMaxChangedByZoom = false;
            PushXYMinMaxValue(this);
        }
        /// <summary>
        /// Autoscales y axis.
        /// </summary>
        /// <param name="trace">Autoscale according to the provided trace data.</param>
        public void AutoScaleY(Trace trace)
        {
            ResetArrowKeyCnt();
            ResetWheelCnt();
            YAxis.MinMaxChangedByZoom = true;
            
            double currXMin,currXMax,currYMin,currYMax;
            if (trace.DataSetType == DataSetType.Float)
            {
                currXMin = trace.XMinFloat;
                currXMax = trace.XMaxFloat;
                currYMin = trace.YMinFloat;
                currYMax = trace.YMaxFloat;
            }
            else
            {
                currXMin = trace.XMinDouble;
                currXMax = trace.XMaxDouble;
                currYMin = trace.YMinDouble;
                currYMax = trace.YMaxDouble;
            }
            if (m_isPolarFormat)
            {
                currXMax = 1.1 * Math.Max(Math.Max(Math.Abs(currXMin), Math.Abs(currXMax)), Math.Max(Math.Abs(currYMin), Math.Abs(currYMax)));
                currXMin = -currXMax;
                currYMax = currXMax;
                currYMin = currXMin;
            }
            double yMargin = YAxis.AutoScaleMargin * (currYMax - currYMin) / 100;
            double xMargin = XAxis.AutoScaleMargin * (currXMax - currXMin) / 100;
            if (currXMax == currXMin)
            {
                if (currXMax != 0)
                {
                    xMargin = Math.Abs(currXMax * 20 / 100);
                }
                else
                {
                    xMargin = 0.02;
                }
            }
            if (currYMax == currYMin)
            {
                if (currYMax != 0)
                {
                    yMargin = Math.Abs(currYMax * 20 / 100);
                }
                else
                {
                    yMargin = 0.02;
                }
            }
            currXMin -= xMargin;
            currXMax += xMargin;
            currYMin -= yMargin;
            currYMax += yMargin;
            // The spacing returned by ToSeq125 is not used for Y; only the adjusted limits are
            // stored.
            YAxis.ToSeq125(ref currYMin, ref currYMax);
            trace.YAxisMin = currYMin;
            trace.YAxisMax = currYMax;
            Invalidate();
            YAxis.MinMaxChangedByZoom = false;
            PushXYMinMaxValue(this);
        }
        #endregion
        #endregion

        /// <summary>
        /// Creates a Image from the graph control.
        /// </summary>
        /// <returns>The created image.</returns>
        public Image CreateImage()
        {
#pragma warning disable 0168
            //used for IDisposable
            Image img = new Bitmap(Size.Width, Size.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(img))
            using (SolidBrush back = new SolidBrush(BackColor))
            {
                g.FillRectangle(back, ClientRectangle);
                DrawBackground(g);
                DrawTracesAndInfoAreas(g);
            }
            return img;
#pragma warning restore
        }
        /// <summary>
        /// Saves the created image to a file.
        /// </summary>
        /// <param name="filename">The file name of the file to save as.</param>
        public void SaveImage(string filename)
        {
            // The image is disposed once written; Image.Save picks the format from the encoder
            // default when none is given.
            using (Image img = CreateImage())
            {
                img.Save(filename);
            }
        }
        /// <summary>
        /// Saves the created image to a file.
        /// </summary>
        /// <param name="filename">The file name of the file to save as.</param>
        /// <param name="format">The image format to save in.</param>
        public void SaveImage(string filename, ImageFormat format)
        {
            using (Image img = CreateImage())
            {
                img.Save(filename, format);
            }
        }
        #endregion

        #region Protected Methods
        #region <Graph Common Handlers>
        /// <summary>
        /// Draws the background of the graph control.
        /// <para>Use this method to drawing a trace object, graticule object, caption object etc.</para>
        /// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		    e.Graphics.TextRenderingHint = TextRenderingHint;


		    DrawBackground(e.Graphics);

		    AddDefaultTrace();
		    DrawTracesAndInfoAreas(e.Graphics);

		}
        /// <summary>
        /// OnResize adjust the relative size of TitleCaption, PlotArea, TraceLegendArea etc.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // A minimized or collapsed control reports a zero size; returning here keeps m_sizeCtl
            // at the last real size so the restore is measured against it.
            if (Size.Width == 0 || Size.Height == 0) return;
            BaseSizeChanged = true;
            int deltaX = Size.Width - m_sizeCtl.Width, deltaY = Size.Height - m_sizeCtl.Height;
            m_deltaXOnResize = deltaX;
            m_deltaYOnResize = deltaY;
            
            if (m_plotArea != null && m_titleCaption != null && m_xAxis != null && m_yAxis != null)
            {
                // ParentWidth and ParentHeight record the size the plot area last fitted, so each
                // axis is adjusted at most once per real change.
                if (m_plotArea.ParentWidth != Size.Width)
                {
                    m_plotArea.SizeD = new Size(m_plotArea.SizeD.Width + deltaX, m_plotArea.SizeD.Height);
                    m_plotArea.ParentWidth = Size.Width;
                    m_titleCaption.MovedByDeltaX(this, deltaX, true);
                    XAxis.Caption.MovedByDeltaX(this, deltaX, true);
                    YAxis.Caption.MovedByDeltaX(this, deltaX, true);
                    m_markerDisplay.Size = new Size(m_markerDisplay.Size.Width + deltaX, m_markerDisplay.Size.Height);
                }
                if (m_plotArea.ParentHeight != Size.Height)
                {
                    m_plotArea.SizeD = new Size(m_plotArea.SizeD.Width, m_plotArea.SizeD.Height + deltaY);
                    m_plotArea.ParentHeight = Size.Height;
                    m_titleCaption.MovedByDeltaY(this, deltaY, true);
                    XAxis.Caption.MovedByDeltaY(this, deltaY, true);
                    YAxis.Caption.MovedByDeltaY(this, deltaY, true);
                    m_traceLegend.Size = new Size(m_traceLegend.Size.Width, m_traceLegend.Size.Height + deltaY);
                }
            }
            
            // The new size is stored last, so the next resize measures its delta from this one.
            m_sizeCtl.Width = Size.Width;
            m_sizeCtl.Height = Size.Height;
            BaseSizeChanged = false;
        }
        /// <summary>
        /// OnMouseDown indicates some features when mouse is pressed down, but not released yet.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            #region trace highlight
            // Only a single left click toggles the highlight, and not while TraceMaxOn is set; the
            // second press of a double click has Clicks of 2, so it leaves the highlight for
            // OnMouseDoubleClick.
            if (e.Button == MouseButtons.Left && e.Clicks == 1 && TraceMaxOn == false)
            {
                for (int i = 0; i < TracesInternal.Count; i++)
                {
                    Trace trc = (Trace)TracesInternal[i];
                    if (trc.Visible && trc.IsInTrcInfoArea(e.X, e.Y))
                    {
                        trc.Highlight = !trc.Highlight;
                        break;
                    }
                }
            }
            #endregion

            m_clientWidthOnMouseDown = Size.Width;
            m_clientHeightOnMouseDown = Size.Height;

            #region ContextMeunu
            // Before the menu opens, View Marker needs at least one marker, UndoZoom needs a
            // snapshot on either stack, and AutoScale needs plotted data.
            if (e.Button == MouseButtons.Right && ContextMenuEnabled == true)
            {
                if (MarkerCount == 0)
                    m_viewMarkerMenuItem.Enabled = false;
                else
                    m_viewMarkerMenuItem.Enabled = true;

                if (XMinMaxStack.Count == 0 && YMinMaxStack.Count == 0)
                    m_undoZoomMenuItem.Enabled = false;
                else
                    m_undoZoomMenuItem.Enabled = true;

                if (DataPlotted == false)
                    m_autoscaleMenuItem.Enabled = false;
                else
                    m_autoscaleMenuItem.Enabled = true;

            }
            #endregion

            m_mouseDownXPix = e.X;
            m_mouseDownYPix = e.Y;

            if (MouseModeInternal == MouseModeInternal.SetDeltaMarker)
                DraggingMode = DraggingMode.DrawLine;

            if (MouseMode == MouseMode.MoveMarker && MouseModeInternal != MouseModeInternal.SetDeltaMarker)
                MouseMovingMkrEnabled = true;

            // Data coordinates are taken only for modes that can zoom or pan, through the log
            // conversion when an axis is logarithmic.
            if (MouseMode == MouseMode.ZoomIn || MouseMode == MouseMode.EnableAll || MouseMode == MouseMode.Pan)
            {
                if (XAxis.CoordStyle == CoordStyle.Linear)
                {
                    m_mouseDownX = Scaler.XPixToData(e.X);
                }
                else
                {
                    m_mouseDownX = Scaler.XPixToLogData(e.X);
                }
                if (YAxis.CoordStyle == CoordStyle.Linear)
                {
                    m_mouseDownY = Scaler.YPixToData(e.Y);
                }
                else
                {
                    m_mouseDownY = Scaler.YPixToLogData(e.Y);
                }

            }

            if (MouseMode == MouseMode.ZoomIn)
            {
                m_isRectangleDrawnOnMouseMove = true;
            }
            
            // In EnableAll, a left press off any marker starts a zoom box, or with Ctrl held a
            // pan. Outside the plot area it tries edge resizing instead; a press on a marker
            // starts dragging that marker with the hand cursor.
            if (MouseMode == MouseMode.EnableAll)
            {
                if (MouseCoveredMarker == null)
                {
                    if ((e.Button == MouseButtons.Left) && (m_ctlKeyPressed == false))
                    {
                        MouseMovingMkrEnabled = false;
                        DraggingMode = DraggingMode.DrawBox;
                        if (IsInPlotArea(e.X, e.Y))
                        {
                            Cursor = Cursors.Cross;
                        }
                        else
                        {
                            // SizingModeSetAtEdge sets IsSizing for any press outside the plot
                            // area; DraggingMode changes to a sizing mode only when the press is
                            // on a 3-pixel edge band, and otherwise stays DrawBox.
                            SizingCursorShapeAtEdge(e.X, e.Y);
                            MouseMovingMkrEnabled = false;
                            SizingModeSetAtEdge(e.X, e.Y);

                        }
                    }
                    else if ((e.Button == MouseButtons.Left) && (m_ctlKeyPressed == true))
                        DraggingMode = DraggingMode.Panning;
                }
                else
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        Cursor = Cursors.Hand;
                        MouseMovingMkrEnabled = true;
                        DraggingMode = DraggingMode.MoveMarker;
                    }
                }

            }
            OnMouseDownEnableMarkerTracking(e);
        }
        /// <summary>
        /// For double-left-clicking trace to toggle between "Trace Max On/Off"
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                for (int i = 0; i < TracesInternal.Count; i++)
                {
                    var trc = (Trace) TracesInternal[i];
                    if (trc.IsInTrcInfoArea(e.X, e.Y))
                    {
                        trc.Highlight = true;
                        TraceMaxOn = !TraceMaxOn;
                        break;
                    }
                }
            }
            base.OnMouseDoubleClick(e);
        }

        /// <summary>
        /// Finds the visible marker nearest the press within 10 pixels across all traces and
        /// enables tracking on it; ties go to the later marker. When none is that close the indices
        /// stay 0, so the first trace's first marker is the one enabled if it has markers. Only
        /// EnableAll and MoveMarker modes track.
        /// </summary>
        internal virtual void OnMouseDownEnableMarkerTracking(MouseEventArgs e)
        {
            if (MouseMode != MouseMode.EnableAll && MouseMode != MouseMode.MoveMarker) return;

            int graphX;
            int graphY;
            int traceIndex = 0;
            int markerIndex = 0;
            double distance;
            double cDistance = 10;
            for (int j = 0; j < TracesInternal.Count; j++)
            {
                Trace trace = (Trace)TracesInternal[j];
                for (int i = 0; i < trace.Markers.Count; i++)
                {
                    // Marker positions come from the trace's scaled pixel array at the marker's
                    // point index, so traces not yet scaled, hidden markers and unplotted data are
                    // skipped.
                    if (trace.ScaledPointArray != null && trace.Markers[i].Visible && DataPlotted)
                    {
                        int pointIndex = trace.Markers[i].PointIndex;
                        graphX = trace.ScaledPointArray[pointIndex].X;
                        graphY = trace.ScaledPointArray[pointIndex].Y;
                        distance = this.ComputeDistanceFromCursorLocationToMarker(e.X, e.Y, graphX, graphY);
                        cDistance = Math.Min(cDistance, distance);
                        if (distance == cDistance)
                        {
                            traceIndex = j;
                            markerIndex = i;
                        }
                    }
                }
            }
            if (TracesInternal.Count > 0)
            {
                Trace trc = (Trace)TracesInternal[traceIndex];
                if (trc != null && trc.Markers.Count > 0)
                {
                    trc.Markers[markerIndex].TrackingEnabled = true;
                    MouseModeInternal = MouseModeInternal.MoveMarker;
                }
            }

        }

        /// <summary>
        /// OnMouseMove indicates some features when mouse is moved.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            m_mouseMoveXPix = e.X;
            m_mouseMoveYPix = e.Y;
            // While an edge pressed in OnMouseDown is dragged, the control follows the mouse.
            if (IsSizing)
                ResizeAtEdgeOnDragging(e.X, e.Y);

            // The hand cursor is set when a press or hover lands on a marker;
            // MoveMarkerByMouseMove itself acts only while MouseMovingMkrEnabled is true.
            if (Cursor == Cursors.Hand)
            {
                MoveMarkerByMouseMove(e);
            }

            if (MouseMode == MouseMode.ZoomIn || DraggingMode == DraggingMode.DrawBox)
            {
                if (IsInPlotArea(e.X, e.Y))
                {
                    Cursor = Cursors.Cross;
                }
                else
                {
                    Cursor = Cursors.Default;
                }
                // The box corner only grows right and down. A corner outside the plot area is
                // clamped to the pixel of the X axis maximum and Y axis minimum, so the box stops
                // at the bottom-right plot edge.
                m_mouseMoveXPixMax = Math.Max(m_mouseMoveXPixMax, m_mouseMoveXPix);
                m_mouseMoveYPixMax = Math.Max(m_mouseMoveYPixMax, m_mouseMoveYPix);

                if (!IsInPlotArea(m_mouseMoveXPixMax, m_mouseMoveYPixMax))
                {
                    if (XAxis.CoordStyle == CoordStyle.Linear)
                    {
                        m_mouseMoveXPixMax = Scaler.XDataToPix(XAxis.MaxValue);
                    }
                    else
                    {
                        m_mouseMoveXPixMax = Scaler.XLogDataToPix(XAxis.MaxValue);
                    }
                    if (YAxis.CoordStyle == CoordStyle.Linear)
                    {
                        m_mouseMoveYPixMax = Scaler.YDataToPix(YAxis.MinValue);
                    }
                    else
                    {
                        m_mouseMoveYPixMax = Scaler.YLogDataToPix(YAxis.MinValue);
                    }
                }

                // The repainted rectangle starts one pixel above-left of the press and is 4 pixels
                // larger than the drag; press (100, 80) with maxima (160, 120) repaints (99, 79)
                // sized 64 by 44.
                Point rectangleLocation = new Point(m_mouseDownXPix - 1, m_mouseDownYPix - 1);
                Size drawRectangleSize = new Size(m_mouseMoveXPixMax - m_mouseDownXPix + 4, m_mouseMoveYPixMax - m_mouseDownYPix + 4);
                Rectangle invalidationRectangle = new Rectangle(rectangleLocation, drawRectangleSize);
                Invalidate(invalidationRectangle);
            }
            // A SetDeltaMarker press has already switched the drag to DrawLine, so the first move
            // returns the sub-state to EnableAll.
            if (MouseModeInternal == MouseModeInternal.SetDeltaMarker)
            {
                MouseModeInternal = MouseModeInternal.EnableAll;
            }
            
            if (MouseMode == MouseMode.Pan)
            {
                if (IsInPlotArea(e.X, e.Y))
                {
                    int deltaPixelX = m_mouseMoveXPix - m_mouseDownXPix;
                    int deltaPixelY = m_mouseMoveYPix - m_mouseDownYPix;
                    // The pan cursor points along the drag direction from the press; when both
                    // deltas are zero no branch matches and the cursor stays as it was.
                    if (deltaPixelX > 0 && deltaPixelY == 0)
                    {
                        Cursor = Cursors.PanEast;
                    }
                    else if (deltaPixelX > 0 && deltaPixelY > 0)
                    {
                        Cursor = Cursors.PanSE;
                    }
                    else if (deltaPixelX == 0 && deltaPixelY > 0)
                    {
                        Cursor = Cursors.PanSouth;
                    }
                    else if (deltaPixelX < 0 && deltaPixelY > 0)
                    {
                        Cursor = Cursors.PanSW;
                    }
                    else if (deltaPixelX < 0 && deltaPixelY == 0)
                    {
                        Cursor = Cursors.PanWest;
                    }
                    else if (deltaPixelX < 0 && deltaPixelY < 0)
                    {
                        Cursor = Cursors.PanNW;
                    }
                    else if (deltaPixelX == 0 && deltaPixelY < 0)
                    {
                        Cursor = Cursors.PanNorth;
                    }
                    else if (deltaPixelX > 0 && deltaPixelY < 0)
                    {
                        Cursor = Cursors.PanNE;
                    }
                }
                else
                {
                    Cursor = Cursors.Default;
                }
            }
            

            // The marker under the cursor is refreshed on every move; OnMouseDown and the
            // Properties menu read it to decide between marker and graph actions.
            if (MouseMode == MouseMode.EnableAll || MouseMode == MouseMode.MoveMarker)
            {
                MouseCoveredMarker = GetMkrOnMouse(e.X, e.Y);
            }

            // In EnableAll a zoom-box drag repaints the whole scaling bound, so the box is redrawn
            // in full on each move.
            if (MouseMode == MouseMode.EnableAll && (DraggingMode == DraggingMode.DrawBox))
            {
                if (IsInPlotArea(e.X, e.Y))
                {
                    Cursor = Cursors.Cross;
                }
                else
                {
                    Cursor = Cursors.Default;
                }
                m_mouseMoveXPixMax = Math.Max(m_mouseMoveXPixMax, m_mouseMoveXPix);
                m_mouseMoveYPixMax = Math.Max(m_mouseMoveYPixMax, m_mouseMoveYPix);

                if (!IsInPlotArea(m_mouseMoveXPixMax, m_mouseMoveYPixMax))
                {
                    if (XAxis.CoordStyle == CoordStyle.Linear)
                    {
                        m_mouseMoveXPixMax = Scaler.XDataToPix(XAxis.MaxValue);
                    }
                    else
                    {
                        m_mouseMoveXPixMax = Scaler.XLogDataToPix(XAxis.MaxValue);
                    }
                    if (YAxis.CoordStyle == CoordStyle.Linear)
                    {
                        m_mouseMoveYPixMax = Scaler.YDataToPix(YAxis.MinValue);
                    }
                    else
                    {
                        m_mouseMoveYPixMax = Scaler.YLogDataToPix(YAxis.MinValue);
                    }
                }

                Point rectangleLocation = new Point(m_mouseDownXPix - 1, m_mouseDownYPix - 1);
                Size drawRectangleSize = new Size(m_mouseMoveXPixMax - m_mouseDownXPix + 4, m_mouseMoveYPixMax - m_mouseDownYPix + 4);
                Rectangle invalidationRectangle = new Rectangle(rectangleLocation, drawRectangleSize);
                Invalidate(PlotArea.ScalingBound);
            }

            if (MouseMode == MouseMode.EnableAll && (DraggingMode == DraggingMode.Panning))
            {
                if (IsInPlotArea(e.X, e.Y))
                {
                    int deltaPixelX = m_mouseMoveXPix - m_mouseDownXPix;
                    int deltaPixelY = m_mouseMoveYPix - m_mouseDownYPix;
                    if (deltaPixelX > 0 && deltaPixelY == 0)
                    {
                        Cursor = Cursors.PanEast;
                    }
                    else if (deltaPixelX > 0 && deltaPixelY > 0)
                    {
                        Cursor = Cursors.PanSE;
                    }
                    else if (deltaPixelX == 0 && deltaPixelY > 0)
                    {
                        Cursor = Cursors.PanSouth;
                    }
                    else if (deltaPixelX < 0 && deltaPixelY > 0)
                    {
                        Cursor = Cursors.PanSW;
                    }
                    else if (deltaPixelX < 0 && deltaPixelY == 0)
                    {
                        Cursor = Cursors.PanWest;
                    }
                    else if (deltaPixelX < 0 && deltaPixelY < 0)
                    {
                        Cursor = Cursors.PanNW;
                    }
                    else if (deltaPixelX == 0 && deltaPixelY < 0)
                    {
                        Cursor = Cursors.PanNorth;
                    }
                    else if (deltaPixelX > 0 && deltaPixelY < 0)
                    {
                        Cursor = Cursors.PanNE;
                    }
                }
                else
                {
                    Cursor = Cursors.Default;
                }
            }
            // This runs last, so outside the plot area the default cursor wins over any cursor
            // chosen above.
            if (!IsInPlotArea(e.X, e.Y))
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// OnMouseUp indicates some features when mouse is released.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (EscToQuit())
                return;

            double deltaX = 0.0;
            double deltaY = 0.0;

            m_mouseUpXPix = e.X;
            m_mouseUpYPix = e.Y;
            // In MoveMarker mode the release only ends marker dragging; the data conversion below
            // is skipped.
            if (MouseMode == MouseMode.MoveMarker)
            {
                MouseMovingMkrEnabled = false;
            }
            else
            {

                if (XAxis.CoordStyle == CoordStyle.Linear)
                {
                    m_mouseUpX = Scaler.XPixToData(e.X);
                }
                else
                {
                    m_mouseUpX = Scaler.XPixToLogData(e.X);
                }
                if (YAxis.CoordStyle == CoordStyle.Linear)
                {
                    m_mouseUpY = Scaler.YPixToData(e.Y);
                }
                else
                {
                    m_mouseUpY = Scaler.YPixToLogData(e.Y);
                }
                // The view shifts against the drag so the point under the press ends under the
                // release. Dragging X from 5 to 7 gives deltaX 2 and moves the X range down by 2;
                // dragging Y from 3 down to 1 gives deltaY 2 and moves the Y range up by 2.
                deltaX = m_mouseUpX - m_mouseDownX;
                deltaY = -(m_mouseUpY - m_mouseDownY);
                if (MouseMode == MouseMode.ZoomIn)
                {
                    // Drags under 5 pixels on either side only clear the box and repaint the plot
                    // area, so a plain click does not zoom.
                    if (IsDragBoxBigEnough(e))
                        ZoomInByMouse();
                    else
                    {
                        m_isRectangleDrawnOnMouseMove = false;
                        Invalidate(PlotArea.Bound);
                    }
                }
                else if (MouseMode == MouseMode.Pan)
                {
                    XAxis.MaxValue -= deltaX;
                    XAxis.MinValue -= deltaX;
                    YAxis.MaxValue += deltaY;
                    YAxis.MinValue += deltaY;
                }
            }
            if (MouseMode == MouseMode.EnableAll)
            {
                if (DraggingMode == DraggingMode.DrawBox)
                {
                    if (IsDragBoxBigEnough(e))
                        ZoomInByMouse();
                    else
                    {
                        m_isRectangleDrawnOnMouseMove = false;
                        Invalidate(PlotArea.Bound);
                    }
                    // After a box zoom the drag mode returns to MoveMarker so the next press
                    // starts fresh.
                    DraggingMode = DraggingMode.MoveMarker;
                }
                else if (DraggingMode == DraggingMode.MoveMarker)
                {
                    MouseMovingMkrEnabled = false;
                }
                else if (DraggingMode == DraggingMode.Panning)
                {
                    XAxis.MaxValue -= deltaX;
                    XAxis.MinValue -= deltaX;

                    YAxis.MaxValue += deltaY;
                    YAxis.MinValue += deltaY;
                }
                else if (IsSizing)
                {
                    DraggingMode = DraggingMode.MoveMarker;
                }
            }
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Zoom/Pan/MoveMarker when keyboard inputs.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (KeyboardEnabled == false) return;
            if (e.Control)
            {
                m_ctlKeyPressed = true;
                if (TrackableMarker != null)
                {
                    m_savedTrackableMarker = TrackableMarker;
                    TrackableMarker = null;
                }
            }

            // Escape drops any zoom box and returns to MoveMarker; the flag is consumed by
            // EscToQuit on the next release or cleared on key up.
            if (e.KeyCode == Keys.Escape)
            {
                m_escKeyPressed = true;
                m_isRectangleDrawnOnMouseMove = false;
                DraggingMode = DraggingMode.MoveMarker;
                Invalidate(PlotArea.Bound);
            }
            // Pressing Ctrl during an active zoom-box drag converts it to panning, and KeyMode
            // records panning.
            if (e.Control && MouseMode == MouseMode.EnableAll)
            {
                m_ctlKeyPressed = true;
                KeyMode = KeyMode.Panning;
                if (DraggingMode == DraggingMode.DrawBox)
                    DraggingMode = DraggingMode.Panning;
            }
            if (e.KeyCode == Keys.H)
            {
                m_hKeyPressed = true;
                if (TrackableMarker != null)
                {
                    m_savedTrackableMarker = TrackableMarker;
                    TrackableMarker = null;
                }
            }

            if (e.KeyCode == Keys.V)
            {
                m_vKeyPressed = true;
                if (TrackableMarker != null)
                {
                    m_savedTrackableMarker = TrackableMarker;
                    TrackableMarker = null;
                }
            }

            if (e.KeyCode == Keys.E)
            {
                m_eKeyPressed = true;
                if (TrackableMarker != null)
                {
                    m_savedTrackableMarker = TrackableMarker;
                    TrackableMarker = null;
                }
            }

            if (e.KeyCode == Keys.W)
            {
                m_wKeyPressed = true;
                if (TrackableMarker != null)
                {
                    m_savedTrackableMarker = TrackableMarker;
                    TrackableMarker = null;
                }
            }

            if (e.KeyCode == Keys.Z)
            {
                m_zKeyPressed = true;
                if (TrackableMarker != null)
                {
                    m_savedTrackableMarker = TrackableMarker;
                    TrackableMarker = null;
                }
            }

            if (e.KeyCode == Keys.X)
            {
                m_xKeyPressed = true;
                if (TrackableMarker != null)
                {
                    m_savedTrackableMarker = TrackableMarker;
                    TrackableMarker = null;
                }
            }

            if (e.KeyCode == Keys.Y)
            {
                m_yKeyPressed = true;
                if (TrackableMarker != null)
                {
                    m_savedTrackableMarker = TrackableMarker;
                    TrackableMarker = null;
                }
            }
            if (e.Alt)
            {
                m_altKeyPressed = true;
                if (TrackableMarker != null)
                {
                    m_savedTrackableMarker = TrackableMarker;
                    TrackableMarker = null;
                }
            }
            // Arrow keys reach here because IsInputKey claims them; other keys pass through these
            // routines and match no branch.
            if (!e.Control && !e.Alt)
            {
                MoveMarkerByArrowKey(e);
            }
            else
            {
                if (e.Control)
                {
                    PanningByArrowKey(e);
                }
                if (e.Alt)
                {
                    ZoomingByArrowKey(e);
                }
            }
        }
        /// <summary>
        /// Processes Wheel messages.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (MouseMode == MouseMode.Disabled)
                return;

            if (m_vKeyPressed || m_hKeyPressed || m_eKeyPressed || m_wKeyPressed || m_ctlKeyPressed)
            {
                PanningByWheel(e);
            }
            if (m_xKeyPressed || m_yKeyPressed || m_zKeyPressed || m_altKeyPressed)
            {
                ZoomingByWheel(e);
            }

            MoveMarkerByWheel(e);

        }
        /// <summary>
        /// OnKeyUp indicates some features when key is released.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (KeyboardEnabled == false) return;
            // m_ctlKeyPressed is cleared below, where the parked marker is restored.
            if (!e.Control && MouseMode == MouseMode.EnableAll)
            {
                DraggingMode = DraggingMode.MoveMarker;
                if (Cursor == Cursors.PanEast || Cursor == Cursors.PanWest || Cursor == Cursors.PanNorth || Cursor == Cursors.PanSouth)
                    Cursor = Cursors.Default;
            }
            if (m_hKeyPressed)
            {
                m_hKeyPressed = false;
                if (m_savedTrackableMarker != null)
                    TrackableMarker = m_savedTrackableMarker;
            }
            if (m_vKeyPressed)
            {
                m_vKeyPressed = false;
                if (m_savedTrackableMarker != null)
                    TrackableMarker = m_savedTrackableMarker;
            }
            if (m_eKeyPressed)
            {
                m_eKeyPressed = false;
                if (m_savedTrackableMarker != null)
                    TrackableMarker = m_savedTrackableMarker;
            }
            if (m_wKeyPressed)
            {
                m_wKeyPressed = false;
                if (m_savedTrackableMarker != null)
                    TrackableMarker = m_savedTrackableMarker;
            }
            if (m_zKeyPressed)
            {
                m_zKeyPressed = false;
                if (m_savedTrackableMarker != null)
                    TrackableMarker = m_savedTrackableMarker;
            }
            if (m_xKeyPressed)
            {
                m_xKeyPressed = false;
                if (m_savedTrackableMarker != null)
                    TrackableMarker = m_savedTrackableMarker;
            }
            if (m_yKeyPressed)
            {
                m_yKeyPressed = false;
                if (m_savedTrackableMarker != null)
                    TrackableMarker = m_savedTrackableMarker;
            }
            if (m_escKeyPressed)
            {
                m_escKeyPressed = false;
                Scaler.ValueTruncated = false;
            }
            if (!e.Alt && m_altKeyPressed)
            {
                m_altKeyPressed = false;
                if (m_savedTrackableMarker != null)
                    TrackableMarker = m_savedTrackableMarker;
            }
            if (!e.Control && m_ctlKeyPressed)
            {
                m_ctlKeyPressed = false;
                if (m_savedTrackableMarker != null)
                    TrackableMarker = m_savedTrackableMarker;
            }
        }
        /// <summary>
        /// Returns a value indicating whether the specified key is a regular input key or a special key that requires preprocessing.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            bool isInputKey = true;
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    {
                        break;
                    }
                default:
                    {
                        isInputKey = base.IsInputKey(keyData);
                        break;
                    }
            }
            return isInputKey;
        }

        #endregion
        #endregion

        /// <summary>
        /// Collection of the Markers for the default trace. Internal use only for code serialization.
        /// </summary>
        [Browsable(false)]
        [Description("Collection of the Markers for the default trace.InternalUse only for code serialization.")]
        [TypeConverter(typeof(CollectionConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MarkerCollection DefaultMarkers
        {
            get
            {
                return m_defaultMarkers;
            }
        }
        internal TraceCollection TracesInternal
        {
            get
            {
                return m_traceCollection;
            }
            set
            {
                m_traceCollection = value;
            }
        }
        /// <summary>
        /// Prepares every trace's legend and draw data with its index, lets a visible marker
        /// display place itself, and then draws traces clipped to the scaling bound with the chosen
        /// smoothing. Trace lines are drawn only once data has been plotted, so the clip and
        /// smoothing stay unset before that.
        /// </summary>
        internal virtual void DrawTracesAndInfoAreas(Graphics g)
        {
            TraceCollection traces = TracesInternal;
            for (int i = 0; i < traces.Count; i++)
            {
                Trace trace = (Trace)traces[i];
                trace.InitDrawInfo(g, this, i);
            }
            if (MarkerDisplay.Visible)
            {
                MarkerDisplay.IsAbovePlotArea(this);
            }
            if (DataPlotted)
            {
                g.SetClip(PlotArea.ScalingBound);
                g.SmoothingMode = SmoothingMode;
                DrawTraces(g);
            }
        }
        /// <summary>
        /// Non-highlighted traces are drawn first, and the highlighted one last so it sits on top.
        /// With TraceMaxOn only the highlighted trace is drawn; if several are highlighted, the
        /// last one in the collection is the one kept and drawn.
        /// </summary>
        internal virtual void DrawTraces(Graphics g)
        {
            Trace highlightedTrace = null;
            foreach (Trace trace in TracesInternal)
            {
                if (trace.DataPlotted || trace.ReadyToPlot)
                {
                    if (trace.Highlight)
                    {
                        highlightedTrace = trace;
                    }
                    else if (!TraceMaxOn)
                    {
                        trace.DrawTrace(g, this);
                    }
                }
            }
            if (highlightedTrace != null)
            {
                highlightedTrace.DrawTrace(g, this);
            }
        }
        /// <summary>
        /// Base graphs map a scaled point index straight to the data index; as a virtual method,
        /// derived graphs may map it differently.
        /// </summary>
        internal virtual int ToDataPointIndex(int j)
        {
            return j;
        }

        /// <summary>
        /// Straight-line pixel distance: a cursor at (3, 4) and a marker at (0, 0) are 5 apart.
        /// </summary>
        internal virtual double ComputeDistanceFromCursorLocationToMarker(int cursorX, int cursorY, int markerX, int markerY)
        {
            return Math.Sqrt(Math.Pow(Math.Abs(cursorX - markerX), 2) + Math.Pow(Math.Abs(cursorY - markerY), 2));
        }

        /// <summary>
        /// Returns the first visible marker, in trace then marker order, within 10 pixels of the
        /// point, and sets the cursor as it scans. While MouseMovingMkrEnabled is true the first
        /// visible marker with scaled points matches whatever its distance, so a drag keeps hold of
        /// a marker.
        /// </summary>
        internal virtual Marker GetMkrOnMouse(int eX, int eY)
        {
            int traceIndex = 0;
            int markerIndex = 0;
            bool markerFound = false;
            if (TracesInternal.Count != 0)
            {
                double cDistance = 10;
                for (traceIndex = 0; traceIndex < TracesInternal.Count; traceIndex++)
                {
                    Trace trace = (Trace)TracesInternal[traceIndex];
                    for (markerIndex = 0; markerIndex < trace.Markers.Count; markerIndex++)
                    {
                        if (trace.Markers[markerIndex].Visible && trace.ScaledPointArray != null)
                        {
                            int pointIndex = trace.Markers[markerIndex].PointIndex;
                            int graphX = trace.ScaledPointArray[pointIndex].X;
                            int graphY = trace.ScaledPointArray[pointIndex].Y;
                            double distance = this.ComputeDistanceFromCursorLocationToMarker(eX, eY, graphX, graphY);
                            if (distance <= cDistance || MouseMovingMkrEnabled)
                            {
                                if (DraggingMode != DraggingMode.DrawBox && DraggingMode != DraggingMode.DrawLine)
                                {
                                    Cursor = Cursors.Hand;
                                }
                                markerFound = true;
                                break;
                            }
                            else
                            {
                                if (DraggingMode == DraggingMode.DrawBox)
                                    Cursor = Cursors.Cross;
                                else
                                    Cursor = Cursors.Default;
                            }
                        }
                    }
                    if (markerFound)
                    {
                        break;
                    }
                }
            }

            if (markerFound)
            {
                Trace trace = (Trace)TracesInternal[traceIndex];
                return trace.Markers[markerIndex];
            }
            return null;

        }

        /// <summary>
        /// In the designer an empty graph gets a placeholder trace created by the derived class and
        /// marked as default, so something is drawn and its markers serialize; at run time, or once
        /// any trace exists, nothing is added.
        /// </summary>
        internal virtual void AddDefaultTrace()
        {
            if (DesignMode && TracesInternal.Count == 0)
            {
                Trace defaultTrace = CreateTrace();
                defaultTrace.IsDefault = true;
                defaultTrace.Markers = DefaultMarkers;
                TracesInternal.Add(defaultTrace);
            }
        }
        /// <summary>
        /// Autoscales each axis according to its AutomaticScaling setting.
        /// </summary>
        internal virtual void SetXYMinMaxInGraph()
        {
            SetXYMinMaxInGraph(XAxis.AutomaticScaling, YAxis.AutomaticScaling);
        }
        /// <summary>
        /// Scans visible traces with data for the overall X and Y extents, starting from the
        /// sentinels ResetMinMax sets. A highlighted trace replaces the accumulated extents with
        /// its own and stops the scan. The result is written to the highlighted trace, or else to
        /// every visible trace, for each axis asked to autoscale.
        /// </summary>
        internal virtual void SetXYMinMaxInGraph(bool xAutoScale, bool yAutoScale)
        {
            Trace highlightedTrace = null;
            ResetMinMax();
            foreach (Trace trace in TracesInternal)
            {
                if (trace != null && trace.Visible)
                {
                    if (trace.DataSetType == DataSetType.Float)
                    {
                        if (trace.XDataF != null)
                        {
                            if (trace.XMinFloat < XMin)
                            {
                                XMin = trace.XMinFloat;
                            }
                            if (trace.XMaxFloat > XMax)
                            {
                                XMax = trace.XMaxFloat;
                            }
                            if (trace.YMinFloat < YMin)
                            {
                                YMin = trace.YMinFloat;
                            }
                            if (trace.YMaxFloat > YMax)
                            {
                                YMax = trace.YMaxFloat;
                            }
                            // Once a highlighted trace is met its own range is used alone, and
                            // traces after it are not scanned.
                            if (trace.Highlight)
                            {
                                highlightedTrace = trace;
                                XMin = trace.XMinFloat;
                                XMax = trace.XMaxFloat;
                                YMin = trace.YMinFloat;
                                YMax = trace.YMaxFloat;
                                break;
                            }
                        }
                    }
                    else if (trace.DataSetType == DataSetType.Double || trace.DataSetType == DataSetType.Complex)
                    {
                        if (trace.XDataD != null)
                        {
                            if (trace.XMinDouble < XMin)
                            {
                                XMin = trace.XMinDouble;
                            }
                            if (trace.XMaxDouble > XMax)
                            {
                                XMax = trace.XMaxDouble;
                            }
                            if (trace.YMinDouble < YMin)
                            {
                                YMin = trace.YMinDouble;
                            }
                            if (trace.YMaxDouble > YMax)
                            {
                                YMax = trace.YMaxDouble;
                            }
                            if (trace.Highlight)
                            {
                                highlightedTrace = trace;
                                XMin = trace.XMinDouble;
                                XMax = trace.XMaxDouble;
                                YMin = trace.YMinDouble;
                                YMax = trace.YMaxDouble;
                                break;
                            }
                        }
                    }
                }
            }
            // If any extent is still at its sentinel, no visible trace had data and the trace
            // ranges are left untouched.
            if (XMin != Double.MaxValue && XMax != Double.MinValue && YMin != Double.MaxValue && YMax != Double.MinValue)
            {
                if (m_isPolarFormat)
                {
                    XMax = 1.1 * Math.Max(Math.Max(Math.Abs(XMin), Math.Abs(XMax)), Math.Max(Math.Abs(YMin), Math.Abs(YMax)));
                    XMin = -XMax;
                    YMax = XMax;
                    YMin = XMin; 
                }

                
                if (highlightedTrace != null)
                {
                    // A zero-width span is skipped, so a flat trace keeps its previous axis range;
                    // otherwise the range goes through the 1-2-5 rounding before being stored.
                    if (xAutoScale && XMin != XMax)
                    {
                        highlightedTrace.XAxisMin = XMin;
                        highlightedTrace.XAxisMax = XMax;
                        double tempXmin = highlightedTrace.XAxisMin;
                        double tempXmax = highlightedTrace.XAxisMax;
                        XAxis.ToSeq125(ref tempXmin, ref tempXmax);
                        highlightedTrace.XAxisMin = tempXmin;
                        highlightedTrace.XAxisMax = tempXmax;
                    }
                    if (yAutoScale && YMin != YMax)
                    {
                        highlightedTrace.YAxisMin = YMin;
                        highlightedTrace.YAxisMax = YMax;

                        double tempYmin = highlightedTrace.YAxisMin;
                        double tempYmax = highlightedTrace.YAxisMax;
                        YAxis.ToSeq125(ref tempYmin, ref tempYmax);
                        highlightedTrace.YAxisMin = tempYmin;
                        highlightedTrace.YAxisMax = tempYmax;
                    }
                }
                else
                {
                    foreach (Trace trace in TracesInternal)
                    {
                        if (trace != null && trace.Visible)
                        {
                            if (xAutoScale && XMin != XMax)
                            {
                                trace.XAxisMin = XMin;
                                trace.XAxisMax = XMax;
                                double tempXmin = trace.XAxisMin;
                                double tempXmax = trace.XAxisMax;
                                XAxis.ToSeq125(ref tempXmin, ref tempXmax);
                                trace.XAxisMin = tempXmin;
                                trace.XAxisMax = tempXmax;
                            }
                            if (yAutoScale && YMin != YMax)
                            {
                                trace.YAxisMin = YMin;
                                trace.YAxisMax = YMax;
                                double tempYmin = trace.YAxisMin;
                                double tempYmax = trace.YAxisMax;
                                YAxis.ToSeq125(ref tempYmin, ref tempYmax);
                                trace.YAxisMin = tempYmin;
                                trace.YAxisMax = tempYmax;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prints one page through a new PrintDocument on the default printer settings; any failure
        /// is reported in a message box instead of being thrown.
        /// </summary>
        internal virtual void OnPrintClicked(object sender, System.EventArgs e)
        {
            try
            {
                PrintDocument pd = new PrintDocument();
                pd.PrintPage += new PrintPageEventHandler(OnPrintPage);
                pd.Print();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "An error occurred while printing");
            }
        }
        /// <summary>
        /// Draws the same two passes as the screen into the printer Graphics and reports one page
        /// only.
        /// </summary>
        internal virtual void OnPrintPage(Object sender, PrintPageEventArgs ev)
        {
            DrawBackground(ev.Graphics);
            DrawTracesAndInfoAreas(ev.Graphics);
            ev.HasMorePages = false;
        }
        /// <summary>
        /// The bitmap is placed on the clipboard with the copy flag set so it stays available after
        /// the application exits.
        /// </summary>
        internal virtual void OnCopyClicked(object sender, System.EventArgs e)
        {
            Image img = CreateImage();
            Clipboard.SetDataObject(img, true);
        }
        /// <summary>
        /// Asks for a file name and picks the image format from its extension, case-insensitively;
        /// .jpg and .jpeg both give JPEG, and any other extension falls back to BMP. Failures are
        /// shown in a message box.
        /// </summary>
        internal virtual void OnSaveImageClicked(object sender, System.EventArgs e)
        {
            try
            {
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Filter = "24-bit Bitmap (*.bmp)|*.bmp|GIF (*.gif)|*.gif|JPEG (*.jpg,*.jpeg)|*.jpg;*.jpeg|PNG (*.png)|*.png|TIFF (*.tiff)|*.tiff|All Files (*.*)|*.*";
                DialogResult dr;
                dr = saveDialog.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    ImageFormat fmt;
                    string name = saveDialog.FileName;
                    string extension = Path.GetExtension(name);
                    if (string.Compare(extension, ".bmp", true) == 0)
                    {
                        fmt = ImageFormat.Bmp;
                    }
                    else if (string.Compare(extension, ".png", true) == 0)
                    {
                        fmt = ImageFormat.Png;
                    }
                    else if (string.Compare(extension, ".gif", true) == 0)
                    {
                        fmt = ImageFormat.Gif;
                    }
                    else if (string.Compare(extension, ".jpeg", true) == 0 || string.Compare(extension, ".jpg", true) == 0)
                    {
                        fmt = ImageFormat.Jpeg;
                    }
                    else if (string.Compare(extension, ".tiff", true) == 0)
                    {
                        fmt = ImageFormat.Tiff;
                    }
                    else
                    {
                        fmt = ImageFormat.Bmp;
                    }
                    SaveImage(saveDialog.FileName, fmt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "An error occurred while saving");
            }
        }
        internal virtual void OnSaveDataClicked(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// The three autoscale sub-items share this handler, so the sender is compared by reference
        /// to decide which axes to autoscale.
        /// </summary>
        internal virtual void OnAutoScaleClicked(object sender, System.EventArgs e)
        {
            MenuItem autoscaleMenuItem = (MenuItem)sender;
            if (autoscaleMenuItem == m_autoscaleMenuItemX)
            {
                AutoScaleX();
            }
            else if (autoscaleMenuItem == m_autoscaleMenuItemY)
            {
                AutoScaleY();
            }
            else if (autoscaleMenuItem == m_autoscaleMenuItemXY)
            {
                AutoScaleXY();
            }
        }
        /// <summary>
        /// Zoom factors above 1 zoom in and those below 1 zoom out around the current centre. For X
        /// from 0 to 100, factor 2 gives 25 to 75 and factor 0.5 gives -50 to 150. One snapshot
        /// covering both axes is pushed afterwards.
        /// </summary>
        private void OnZoomClicked(object sender, System.EventArgs e)
        {
            MenuItem zoomMenuItem = (MenuItem)sender;
            if (zoomMenuItem == m_zoomIn10MenuItem)
            {
                ZoomX(10);
                ZoomY(10);
            }
            else if (zoomMenuItem == m_zoomIn5MenuItem)
            {
                ZoomX(5);
                ZoomY(5);
            }
            else if (zoomMenuItem == m_zoomIn2MenuItem)
            {
                ZoomX(2);
                ZoomY(2);
            }
            else if (zoomMenuItem == m_zoomOut2MenuItem)
            {
                ZoomX(.5);
                ZoomY(.5);
            }
            else if (zoomMenuItem == m_zoomOut5MenuItem)
            {
                ZoomX(.2);
                ZoomY(.2);
            }
            else if (zoomMenuItem == m_zoomOut10MenuItem)
            {
                ZoomX(.1);
                ZoomY(.1);
            }
            PushXYMinMaxValue(this);
            m_1stUndoZoomClickAfterZoomIn = true;
        }
        /// <summary>
        /// Zooms X alone by the chosen factor and pushes a snapshot of both axes, so undo steps
        /// stay paired across the two stacks.
        /// </summary>
        private void OnZoomXClicked(object sender, System.EventArgs e)
        {
            MenuItem zoomMenuItem = (MenuItem)sender;
            if (zoomMenuItem == m_zoomXIn10MenuItem)
            {
                ZoomX(10);
            }
            else if (zoomMenuItem == m_zoomXIn5MenuItem)
            {
                ZoomX(5);
            }
            else if (zoomMenuItem == m_zoomXIn2MenuItem)
            {
                ZoomX(2);
            }
            else if (zoomMenuItem == m_zoomXOut2MenuItem)
            {
                ZoomX(.5);
            }
            else if (zoomMenuItem == m_zoomXOut5MenuItem)
            {
                ZoomX(.2);
            }
            else if (zoomMenuItem == m_zoomXOut10MenuItem)
            {
                ZoomX(.1);
            }
            PushXYMinMaxValue(this);
            m_1stUndoZoomClickAfterZoomIn = true;
        }
        /// <summary>
        /// Zooms Y alone by the chosen factor, then pushes a snapshot of both axes like the other
        /// zoom handlers.
        /// </summary>
        private void OnZoomYClicked(object sender, System.EventArgs e)
        {
            MenuItem zoomMenuItem = (MenuItem)sender;
            if (zoomMenuItem == m_zoomYIn10MenuItem)
            {
                ZoomY(10);
            }
            else if (zoomMenuItem == m_zoomYIn5MenuItem)
            {
                ZoomY(5);
            }
            else if (zoomMenuItem == m_zoomYIn2MenuItem)
            {
                ZoomY(2);
            }
            else if (zoomMenuItem == m_zoomYOut2MenuItem)
            {
                ZoomY(.5);
            }
            else if (zoomMenuItem == m_zoomYOut5MenuItem)
            {
                ZoomY(.2);
            }
            else if (zoomMenuItem == m_zoomYOut10MenuItem)
            {
                ZoomY(.1);
            }
            PushXYMinMaxValue(this);
            m_1stUndoZoomClickAfterZoomIn = true;
        }
        private void OnUndoZoomClicked(object sender, System.EventArgs e)
        {
            MenuItem undoZoomMenuItem = (MenuItem)sender;
            if (undoZoomMenuItem == m_undoZoomMenuItem)
            {                   
                UndoZooming();
            }
        }
        /// <summary>
        /// Properties opens the marker form when the mouse is over a marker, filled with the
        /// trackable marker and its parent trace when one exists, and otherwise opens the graph
        /// form with the graticule, plot area and axes. Clicks from the Marker and Parent Trace
        /// items, which share this handler, match no branch.
        /// </summary>
        private void OnPropertiesClicked(object sender, System.EventArgs e)
        {
            MenuItem propertiesMenuItem = (MenuItem)sender;
            if (propertiesMenuItem == cmProperties)
            {
                if (MouseCoveredMarker != null)
                {
                    m_pptForm = new PropertyDisplayOnMarker();
                    if (TrackableMarker != null)
                    {
                        m_pptForm.PropertyGridMarker.SelectedObject = TrackableMarker;
                        if (TrackableMarker.ParentTrace != null)
                            m_pptForm.PropertyGridParentTrace.SelectedObject = TrackableMarker.ParentTrace;
                    }
                    m_pptForm.Show();
                }
                else
                {
                    PropertyDisplay ppt = new PropertyDisplay();
                    ppt.PropertyGridGraticule.SelectedObject = Graticule;
                    ppt.PropertyGridPlotArea.SelectedObject = PlotArea;
                    ppt.PropertyGridXAxis.SelectedObject = XAxis;
                    ppt.PropertyGridYAxis.SelectedObject = YAxis;
                    ppt.Show();
                }
            }
        }
        /// <summary>
        /// Draws the static parts in back-to-front order: border, plot area, marker display,
        /// legend, title, axis limit labels, axes and their captions. It then clips to the scaling
        /// bound for the graticule and any zoom box or delta line, and that clip stays set on the
        /// Graphics afterwards.
        /// </summary>
        internal void DrawBackground(Graphics g)
        {
            if (DesignMode)
            {
                IsDesignMode = true;
            }
            else
            {
                IsDesignMode = false;
            }
            if (Border.Visible)
            {
                DrawBorder(g);
            } 
            m_plotArea.DrawPlotAreaBackground(g, this);

            if (MarkerDisplay.Visible )
            {
                MarkerDisplay.DrawMarkerDisplayBackGround(g, this);
            }
            if (TraceLegend.Visible)
            {
                TraceLegend.DrawTraceLegend(g, this);
            }

            m_titleCaption.DrawCaption(g, this);

            if (XAxis != null)
            {
                XAxis.DrawXMinMaxLabels(g, this);
            }

            if (YAxis != null)
            {
                YAxis.DrawYMinMaxLabels(g, this);
            }


            m_xAxis.DrawAxisX(g, this);
            // The X axis is drawn a second time when the control is anchored other than top-left
            // and the axis reports IsLoopBreakByTicksPerLabelSet.
            if ((Anchor != (AnchorStyles.Top | AnchorStyles.Left)) && XAxis.IsLoopBreakByTicksPerLabelSet == true)
                m_xAxis.DrawAxisX(g, this);

            if (XAxis != null)
            {
                XAxis.Caption.DrawCaption(g, this);
            }

            m_yAxis.DrawAxisY(g, this);
            if (YAxis != null)
            {
                YAxis.Caption.DrawCaption(g, this);
            }

            g.SetClip(PlotArea.ScalingBound);
            m_graticule.DrawGraticule(g, this);

            if (m_isRectangleDrawnOnMouseMove || DraggingMode == DraggingMode.DrawBox)
            {
                DrawZoomBox(g);
            }
            if (m_draggingMode == DraggingMode.DrawLine)
            {
                DrawLine(g);
            }
            // When m_initDrawn is set, the axis state left by this draw becomes the undo baseline,
            // and the flag is cleared so this happens once.
            if (m_initDrawn)
            {
                SaveInitXYAxisState();
                m_initDrawn = false;
            }
        }
        /// <summary>
        /// Draws the zoom box from the press point to the current move point, clamped to the right
        /// and bottom plot edges. The start corner depends on which quadrant the move lies in, with
        /// one-pixel offsets so the outline stays inside the repainted region.
        /// </summary>
        private void DrawZoomBox(Graphics g)
        {
            if (m_mouseMoveXPix > this.Scaler.XDataToPix(XAxis.MaxValue))
            {
                m_mouseMoveXPix = this.Scaler.XDataToPix(XAxis.MaxValue);
            }
            if (m_mouseMoveYPix > this.Scaler.YDataToPix(YAxis.MinValue))
            {
                m_mouseMoveYPix = this.Scaler.YDataToPix(YAxis.MinValue);
            }         
            Rectangle rectangle;
            Size size;
            Point zoomBoxLocation;
            if(m_utility.IsTopLeft(m_mouseMoveXPix,m_mouseMoveYPix,m_mouseDownXPix,m_mouseDownYPix))
            {
                zoomBoxLocation = new Point(m_utility.GetMinIntOf(m_mouseDownXPix,m_mouseMoveXPix)+1, m_utility.GetMinIntOf(m_mouseDownYPix,m_mouseMoveYPix)+1);
            }
            else if(m_utility.IsBottomRight(m_mouseMoveXPix,m_mouseMoveYPix,m_mouseDownXPix, m_mouseDownYPix))
            {
                zoomBoxLocation = new Point(m_utility.GetMinIntOf(m_mouseDownXPix,m_mouseMoveXPix), m_utility.GetMinIntOf(m_mouseDownYPix,m_mouseMoveYPix));
            }
            else if(m_utility.IsTopRight(m_mouseMoveXPix,m_mouseMoveYPix,m_mouseDownXPix, m_mouseDownYPix))
            {
                zoomBoxLocation= new Point(m_utility.GetMinIntOf(m_mouseDownXPix,m_mouseMoveXPix), m_utility.GetMinIntOf(m_mouseDownYPix,m_mouseMoveYPix)+1);
            }
            else
            {
                zoomBoxLocation = new Point(m_utility.GetMinIntOf(m_mouseDownXPix,m_mouseMoveXPix)+1, m_utility.GetMinIntOf(m_mouseDownYPix,m_mouseMoveYPix));
            }

            // The pen is half the inverse of the plot back color, so white gives black and (55,
            // 55, 55) gives (100, 100, 100). On a black background the stored pen color is kept,
            // which starts as white.
            if (PlotArea.BackColor != Color.Black)
            {
                m_mouseDraggingPenColor = Color.FromArgb(System.Math.Abs(PlotArea.BackColor.R - 255) / 2, System.Math.Abs(PlotArea.BackColor.G - 255) / 2, System.Math.Abs(PlotArea.BackColor.B - 255) / 2);
            }
#pragma warning disable 0168
            //used for IDisposable
            using (Pen dboxPen = new Pen(m_mouseDraggingPenColor)
            {
                DashStyle = m_mouseDraggingDashStyle
            })
            {
                if (m_isRectangleDrawnOnMouseMove == true || m_draggingMode == DraggingMode.DrawBox)
                {
                    if (m_mouseMoveXPix > Scaler.XDataToPix(XAxis.MaxValue))
                    {
                        m_mouseMoveXPix = Scaler.XDataToPix(XAxis.MaxValue);
                    }
                    if (m_mouseMoveYPix > Scaler.YDataToPix(YAxis.MinValue))
                    {
                        m_mouseMoveYPix = Scaler.YDataToPix(YAxis.MinValue);
                    }
                    size = new Size(Math.Abs(m_mouseMoveXPix - m_mouseDownXPix) - 1, Math.Abs(m_mouseMoveYPix - m_mouseDownYPix) - 1);
                    rectangle = new Rectangle(zoomBoxLocation, size);
                    
                    g.DrawRectangle(dboxPen, rectangle);
                }
            }
#pragma warning restore
        }
        private void DrawZoomBox()
        {
            Graphics g = this.CreateGraphics();
            Rectangle rectangle;
            Point location = new Point(m_mouseDownXPix, m_mouseDownYPix);
            if ((PlotArea.BackColor) != Color.Black)
            {
                m_mouseDraggingPenColor = Color.FromArgb(System.Math.Abs(PlotArea.BackColor.R - 255) / 2, System.Math.Abs(PlotArea.BackColor.G - 255) / 2, System.Math.Abs(PlotArea.BackColor.B - 255) / 2);
            }
#pragma warning disable 0168
            //used for IDisposable
            using (Pen dboxPen = new Pen(m_mouseDraggingPenColor)
            {
                DashStyle = m_mouseDraggingDashStyle
            })
            using (g)
            {
                if (m_isRectangleDrawnOnMouseMove == true)
                {
                    if (m_mouseMoveXPix > Scaler.XDataToPix(XAxis.MaxValue))
                    {
                        m_mouseMoveXPix = Scaler.XDataToPix(XAxis.MaxValue);
                    }
                    if (m_mouseMoveYPix > Scaler.YDataToPix(YAxis.MinValue))
                    {
                        m_mouseMoveYPix = Scaler.YDataToPix(YAxis.MinValue);
                    }
                    Size size = new Size(m_mouseMoveXPix - m_mouseDownXPix - 1, m_mouseMoveYPix - m_mouseDownYPix - 1);
                    rectangle = new Rectangle(location, size);
                    g.DrawRectangle(dboxPen, rectangle);
                }
            }
#pragma warning restore
        }
        /// <summary>
        /// Draws the straight delta-marker line from the press to the current move point with the
        /// same contrasting pen color as the zoom box.
        /// </summary>
        private void DrawLine(Graphics g)
        {
            if ((PlotArea.BackColor) != Color.Black)
            {
                m_mouseDraggingPenColor = Color.FromArgb(System.Math.Abs(PlotArea.BackColor.R - 255) / 2, System.Math.Abs(PlotArea.BackColor.G - 255) / 2, System.Math.Abs(PlotArea.BackColor.B - 255) / 2);
            }
#pragma warning disable 0168
            //used for IDisposable
            using (Pen linePen = new Pen(m_mouseDraggingPenColor)
            {
                DashStyle = m_mouseDraggingDashStyle
            })
            {
                if (m_draggingMode == DraggingMode.DrawLine)
                {
                    g.DrawLine(linePen, new Point(m_mouseDownXPix, m_mouseDownYPix), new Point(m_mouseMoveXPix, m_mouseMoveYPix));
                }
            }
#pragma warning restore
        }
        private void DrawBorder(Graphics g)
        {
#pragma warning disable 0168
            //used for IDisposable
            using (Pen pen = new Pen(Border.Color, Border.Thickness))
            {
                g.DrawRectangle(pen, new Rectangle(Location, Size));
            }
#pragma warning restore
        }
        /// <summary>
        /// The edge tests use a 3-pixel band, from 0 to 2 inclusive, and include the far
        /// coordinate; with width 320 the right edge covers x from 318 to 320.
        /// </summary>
        internal bool IsOnLeftEdge(int x, int y)
        {
            if (y >= 0 && y <= this.Size.Height && x >= 0 && x <= 2)
                return true;
            else
                return false;
        }
        internal bool IsOnRightEdge(int x, int y)
        {
            if (y >= 0 && y <= this.Size.Height && x <= this.Size.Width && x >= this.Size.Width - 2)
                return true;
            else
                return false;
        }
        internal bool IsOnDownEdge(int x, int y)
        {
            if (x >= 0 && x <= this.Size.Width && y <= this.Size.Height && y >= this.Size.Height - 2)
                return true;
            else
                return false;
        }
        internal bool IsOnUpEdge(int x, int y)
        {
            if (x >= 0 && x <= this.Size.Width && y <= 2 && y >= 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Corners are checked before plain edges, so a point in both the left and top bands
        /// becomes SizeNW. IsSizing is set even when no edge matched and the mode was left
        /// unchanged.
        /// </summary>
        internal void SizingModeSetAtEdge(int x, int y)
        {
            if (IsOnLeftEdge(x, y))
            {
                if (IsOnUpEdge(x, y))
                    DraggingMode = DraggingMode.SizeNW;
                else if (IsOnDownEdge(x, y))
                    DraggingMode = DraggingMode.SizeSW;
                else
                    DraggingMode = DraggingMode.SizeWELeft;
            }
            else if (IsOnRightEdge(x, y))
            {
                if (IsOnUpEdge(x, y))
                    DraggingMode = DraggingMode.SizeNE;
                else if (IsOnDownEdge(x, y))
                    DraggingMode = DraggingMode.SizeSE;
                else
                    DraggingMode = DraggingMode.SizeWERight;
            }
            else if (IsOnUpEdge(x, y))
                DraggingMode = DraggingMode.SizeNSUp;
            else if (IsOnDownEdge(x, y))
                DraggingMode = DraggingMode.SizeNSDown;
            IsSizing = true;
        }
        /// <summary>
        /// Matches the cursor to the edge or corner with the same priority as SizingModeSetAtEdge,
        /// and restores the default cursor away from the edges.
        /// </summary>
        internal void SizingCursorShapeAtEdge(int x, int y)
        {
            if (IsOnLeftEdge(x, y))
            {
                if (IsOnUpEdge(x, y))
                    Cursor = Cursors.SizeNWSE;
                else if (IsOnDownEdge(x, y))
                    Cursor = Cursors.SizeNESW;
                else
                    Cursor = Cursors.SizeWE;
            }
            else if (IsOnRightEdge(x, y))
            {
                if (IsOnUpEdge(x, y))
                    Cursor = Cursors.SizeNESW;
                else if (IsOnDownEdge(x, y))
                    Cursor = Cursors.SizeNWSE;
                else
                    Cursor = Cursors.SizeWE;
            }
            else if (IsOnUpEdge(x, y) || IsOnDownEdge(x, y))
                Cursor = Cursors.SizeNS;
            else
                Cursor = Cursors.Default;
        }
        internal void ResizeAtEdgeOnDragging(Int32 x, Int32 y)
        {
            // Offsets are taken in screen coordinates, because moving the control during a NW
            // resize moves its client origin; there the shift is the one since the previous move.
            Point newPixel = this.PointToScreen(new Point(x, y));
            Point origPixel = this.PointToScreen(new Point(m_mouseDownXPix, m_mouseDownYPix));
            int X_Shift = newPixel.X - origPixel.X;
            int Y_Shift = newPixel.Y - origPixel.Y;
            // Growth adds the drag offset to the size captured at the press; NE uses the same
            // formula as SE. Starting at width 320, a drag 30 pixels right gives 350. SW,
            // left-edge and top-edge drags match no branch and change nothing.
            if (DraggingMode == DraggingMode.SizeNE || DraggingMode == DraggingMode.SizeSE)
            {
                Size = new Size(m_clientWidthOnMouseDown + X_Shift, m_clientHeightOnMouseDown + Y_Shift);
            }
            else if (DraggingMode == DraggingMode.SizeNSDown)
            {
                Size = new Size(m_clientWidthOnMouseDown, m_clientHeightOnMouseDown + Y_Shift);
            }
            else if (DraggingMode == DraggingMode.SizeWERight)
            {
                Size = new Size(m_clientWidthOnMouseDown + X_Shift, m_clientHeightOnMouseDown);
            }
            else if (DraggingMode == DraggingMode.SizeNW)
            {
                // A NW drag moves the control and shrinks it by the same offset, so its
                // bottom-right corner stays in place.
                Location = new Point(Location.X + X_Shift, Location.Y + Y_Shift);
                Size = new Size(Size.Width - X_Shift, Size.Height - Y_Shift);
            }
        }
        private bool IsMouseDownLeftEdge(int x, int y)
        {
            if (x < this.Size.Width / 2)
                return true;
            else
                return false;
        }
        private bool IsMouseDownUpEdge(int x, int y)
        {
            if (y < this.Size.Height / 2)
                return true;
            else
                return false;
        }
        private bool IsMouseDownRightEdge(int x, int y)
        {
            if (x < this.Size.Width / 2)
                return false;
            else
                return true;
        }
        private bool IsMouseDownDownEdge(int x, int y)
        {
            if (y < this.Size.Height / 2)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Refreshes each axis's MinPix and MaxPix from the current layout on every call, then
        /// tests the point inclusively against both ranges; callers depend on this refresh after
        /// resizes.
        /// </summary>
        internal bool IsInPlotArea(int x, int y)
        {
            XAxis.MinPix = XAxis.GetMinPix(this);
            XAxis.MaxPix = XAxis.GetMaxPix(this);
            YAxis.MinPix = YAxis.GetMinPix(this);
            YAxis.MaxPix = YAxis.GetMaxPix(this);
            if (x >= XAxis.MinPix && x <= XAxis.MaxPix && y >= YAxis.MinPix && y <= YAxis.MaxPix)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Converts a data point through the linear scaler mappings and reuses the pixel test.
        /// </summary>
        internal bool IsInPlotAreaFromData(double X, double Y)
        {
            var x = this.Scaler.XDataToPix(X);
            var y = this.Scaler.YDataToPix(Y);
            return IsInPlotArea(x, y);
        }
        private bool IsInPlotAreaXRange(Int32 x)
        {
            XAxis.MinPix = XAxis.GetMinPix(this);
            XAxis.MaxPix = XAxis.GetMaxPix(this);
            if (x >= XAxis.MinPix && x <= XAxis.MaxPix)
                return true;
            else
                return false;
        }
        private bool IsInPlotAreaYRange(Int32 y)
        {
            YAxis.MinPix = YAxis.GetMinPix(this);
            YAxis.MaxPix = YAxis.GetMaxPix(this);
            if (y >= YAxis.MinPix && y <= YAxis.MaxPix)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Turns the dragged box into new axis ranges. The pixel relationship between release and
        /// press decides which end becomes each minimum and maximum; screen Y grows downward, so
        /// the upper pixel carries the larger data value. Pressing at data (2, 8) and releasing
        /// down-right at (6, 3) gives X 2 to 6 and Y 3 to 8.
        /// </summary>
        private void ZoomInByMouse()
        {
            ResetArrowKeyCnt();
            ResetWheelCnt();
            // The zoom goes ahead if either the press or the release lies in the plot area.
            if (!IsInPlotArea(m_mouseDownXPix, m_mouseDownYPix) && !IsInPlotArea(m_mouseUpXPix, m_mouseUpYPix))
                return;
            // A truncation warning is only shown here; the zoom continues whatever it returns.
            CheckValueTruncatedWarnEsc();
            if (EscToQuit()) return;
            //check value too close
            if (System.Math.Abs(m_mouseUpY - m_mouseDownY) <= System.Double.Epsilon || System.Math.Abs(m_mouseUpX - m_mouseDownX) <= System.Double.Epsilon)
            {
                m_isRectangleDrawnOnMouseMove = false;
                return;
            }

            if (m_utility.IsBottomRight( m_mouseUpXPix,m_mouseUpYPix, m_mouseDownXPix, m_mouseDownYPix))
            {
                XAxis.MinMaxChangedByZoom = true;
                XAxis.MaxValue = m_mouseUpX;
                XAxis.MinValue = m_mouseDownX;
                XAxis.MinMaxChangedByZoom = false;
                YAxis.MinMaxChangedByZoom = true;
                YAxis.MaxValue = m_mouseDownY;
                YAxis.MinValue = m_mouseUpY;
                YAxis.MinMaxChangedByZoom = false;
            }
            else if (m_utility.IsBottomLeft(m_mouseUpXPix, m_mouseUpYPix, m_mouseDownXPix, m_mouseDownYPix))
            {
                XAxis.MinMaxChangedByZoom = true;
                XAxis.MaxValue = m_mouseDownX;
                XAxis.MinValue = m_mouseUpX;
                XAxis.MinMaxChangedByZoom = false;
                YAxis.MinMaxChangedByZoom = true;
                YAxis.MaxValue = m_mouseDownY;
                YAxis.MinValue = m_mouseUpY;
                YAxis.MinMaxChangedByZoom = false;
            }
            else if (m_utility.IsTopLeft(m_mouseUpXPix, m_mouseUpYPix, m_mouseDownXPix, m_mouseDownYPix))
            {
                XAxis.MinMaxChangedByZoom = true;
                XAxis.MaxValue = m_mouseDownX;
                XAxis.MinValue = m_mouseUpX;
                XAxis.MinMaxChangedByZoom = false;
                YAxis.MinMaxChangedByZoom = true;
                YAxis.MaxValue = m_mouseUpY;
                YAxis.MinValue = m_mouseDownY;
                YAxis.MinMaxChangedByZoom = false;
            }
            else
            {
                XAxis.MinMaxChangedByZoom = true;
                XAxis.MaxValue = m_mouseUpX;
                XAxis.MinValue = m_mouseDownX;
                XAxis.MinMaxChangedByZoom = false;
                YAxis.MinMaxChangedByZoom = true;
                YAxis.MaxValue = m_mouseUpY;
                YAxis.MinValue = m_mouseDownY;
                YAxis.MinMaxChangedByZoom = false;
            }

            // Both axes round to the 1-2-5 sequence before the snapshot is pushed, so undo
            // restores the rounded ranges.
            XAxis.ToSeq125();
            YAxis.ToSeq125();
            PushXYMinMaxValue(this);
            m_isRectangleDrawnOnMouseMove = false;
            m_1stUndoZoomClickAfterZoomIn = true;
        }
        /// <summary>
        /// Keeps the X centre and divides the half-width by the factor; for X from 10 to 30, factor
        /// 5 gives centre 20 and half-width 2, so 18 to 22. A zoom-in that would collapse the range
        /// to zero width warns and leaves the axis unchanged. The caller pushes the undo snapshot.
        /// </summary>
        private void ZoomX(double zoomFactor)
        {
            ResetArrowKeyCnt();
            ResetWheelCnt();
            double xHalfWidth = .5 * (this.XAxis.MaxValue - this.XAxis.MinValue);
            double xCenter = .5 * (this.XAxis.MaxValue + this.XAxis.MinValue);

            double xMax_zoomed = xCenter + xHalfWidth / zoomFactor;
            double xMin_zoomed = xCenter - xHalfWidth / zoomFactor;

            if (this.Scaler.ValueTruncated)
            {
                MessageBox.Show(ResMgr.GetString("WarningTraceDistorted"));
            }
            if (System.Math.Abs(xMax_zoomed - xMin_zoomed) <= System.Double.Epsilon && zoomFactor > 1)
            {
                MessageBox.Show(ResMgr.GetString("OverflowWarning"));
                m_isRectangleDrawnOnMouseMove = false;
                return;
            }
            XAxis.MinMaxChangedByZoom = true;
            // With Seq125 equal to 2 the major tick spacing scales by the same factor, so the
            // number of ticks stays the same.
            if (XAxis.Seq125 == 2)
            {
                XAxis.MajorTickSpacing = XAxis.MajorTickSpacing / zoomFactor;
            }
            XAxis.MaxValue = xMax_zoomed;
            XAxis.MinValue = xMin_zoomed;
            XAxis.MinMaxChangedByZoom = false;
        }
        /// <summary>
        /// Same centre-keeping zoom as ZoomX applied to Y, without tick-spacing scaling; the caller
        /// pushes the undo snapshot.
        /// </summary>
        private void ZoomY(double zoomFactor)
        {
            ResetArrowKeyCnt();
            ResetWheelCnt();
            double yHalfWidth = .5 * (YAxis.MaxValue - YAxis.MinValue);
            double yCenter = .5 * (YAxis.MaxValue + YAxis.MinValue);
            double yMax_zoomed = yCenter + yHalfWidth / zoomFactor;
            double yMin_zoomed = yCenter - yHalfWidth / zoomFactor;


            if (Scaler.ValueTruncated)
            {
                MessageBox.Show(ResMgr.GetString("WarningTraceDistorted"));
            }
            if (System.Math.Abs(yMax_zoomed - yMin_zoomed) <= System.Double.Epsilon && zoomFactor > 1)
            {
                MessageBox.Show(ResMgr.GetString("OverflowWarning"));
                m_isRectangleDrawnOnMouseMove = false;
                return;
            }
            YAxis.MinMaxChangedByZoom = true;
            YAxis.MaxValue = yMax_zoomed;
            YAxis.MinValue = yMin_zoomed;
            YAxis.MinMaxChangedByZoom = false;
        }
        private double ZoomFactorMagic(double zoomFactorDelta, double maxValue)
        {
            zoomFactorDelta *= (100 / maxValue);
            return zoomFactorDelta;
        }
        /// <summary>
        /// Alt with Up and Down zooms Y, and with Left and Right zooms X. The factor is 1 plus the
        /// net press count times ZoomDeltaFactor, so 3 Up and 1 Down at 0.01 give 1.02. A factor at
        /// or below zero is ignored: after 100 Down presses the offset is -1 and the factor stays
        /// as it was.
        /// </summary>
        private void ZoomingByArrowKey(KeyEventArgs e)
        {
            double zoomOffset = 0.0;
            ResetWheelCnt();
            bool resetZoomFactors = false;
            // When no arrow zoom is under way, both zoom factors return to 1 first, so a new
            // gesture does not build on an older one.
            if (m_keyUpCnt == 0 && m_keyDownCnt == 0 && m_keyLeftCnt == 0 && m_keyRightCnt == 0)
            {
                resetZoomFactors = true;
            }
            if (resetZoomFactors)
            {
                XAxis.ResetZoomFactor();
                YAxis.ResetZoomFactor();
                resetZoomFactors = false;
            }
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                if (e.KeyCode == Keys.Up)
                {
                    m_keyUpCnt++;
                }
                if (e.KeyCode == Keys.Down)
                {
                    m_keyDownCnt++;
                }

                zoomOffset = (m_keyUpCnt - m_keyDownCnt) * ZoomDeltaFactor;
                if (1 + zoomOffset > Double.Epsilon)
                {
                    YAxis.ZoomFactor = 1 + zoomOffset;
                }
            }
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                if (e.KeyCode == Keys.Left)
                {
                    m_keyLeftCnt++;
                }
                if (e.KeyCode == Keys.Right)
                {
                    m_keyRightCnt++;
                }
                zoomOffset = (m_keyRightCnt - m_keyLeftCnt) * ZoomDeltaFactor;
                if (1 + zoomOffset > Double.Epsilon)
                {
                    XAxis.ZoomFactor = 1 + zoomOffset;
                }
            }
            // A snapshot is pushed after every key, and if the scaler reports truncated values the
            // step is undone with a warning.
            PushXYMinMaxValue(this);

            CheckValueTruncatedForceUndoZoom();
        }
        /// <summary>
        /// Each Ctrl+arrow press shifts one axis by the data width of one pixel, converted by the
        /// scaler, and shows the pan cursor for the direction.
        /// </summary>
        private void PanningByArrowKey(KeyEventArgs e)
        {
            int numKeysPressed = 0;
            double deltaX = 0.0;
            double deltaY = 0.0;
            if (e.KeyCode == Keys.Up)
            {
                numKeysPressed++;
                deltaY = Scaler.YPixToYDelta(-numKeysPressed);
                Cursor = Cursors.PanNorth;
                YAxis.MinValue = YAxis.MinValue + deltaY;
                YAxis.MaxValue = YAxis.MaxValue + deltaY;
            }
            if (e.KeyCode == Keys.Down)
            {
                numKeysPressed--;
                deltaY = Scaler.YPixToYDelta(-numKeysPressed);
                Cursor = Cursors.PanSouth;
                YAxis.MinValue = YAxis.MinValue + deltaY;
                YAxis.MaxValue = YAxis.MaxValue + deltaY;
            }
            if (e.KeyCode == Keys.Left)
            {
                numKeysPressed++;
                deltaX = Scaler.XPixToXDelta(numKeysPressed);
                Cursor = Cursors.PanWest;
                XAxis.MinValue = XAxis.MinValue + deltaX;
                XAxis.MaxValue = XAxis.MaxValue + deltaX;
            }
            if (e.KeyCode == Keys.Right)
            {
                numKeysPressed--;
                deltaX = Scaler.XPixToXDelta(numKeysPressed);
                Cursor = Cursors.PanEast;
                XAxis.MinValue = XAxis.MinValue + deltaX;
                XAxis.MaxValue = XAxis.MaxValue + deltaX;
            }
        }
        /// <summary>
        /// Right or Up moves the trackable marker one point forward and wraps from the last point
        /// to the first; with 100 points, index 99 becomes 100, one wrap, so 0. Left or Down moves
        /// it back and stops at 0. Linked markers follow each move.
        /// </summary>
        private void MoveMarkerByArrowKey(KeyEventArgs e)
        {
            int newIndex;
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Up)
            {
                if (TrackableMarker != null)
                {
                    if (TrackableMarker.PointIndex < TrackableMarker.ParentTrace.PointCount - 1)
                    {
                        TrackableMarker.PointIndex += 1;
                        TrackableMarker.MoveLinkedMarkers();

                    }
                    else
                    {
                        newIndex = TrackableMarker.PointIndex;
                        newIndex += 1;
                        int wrapCount = newIndex / TrackableMarker.ParentTrace.PointCount;
                        newIndex -= TrackableMarker.ParentTrace.PointCount * wrapCount;
                        TrackableMarker.PointIndex = newIndex;
                        TrackableMarker.MoveLinkedMarkers();
                    }
                }
            }
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Down)
            {
                if (TrackableMarker != null && TrackableMarker.PointIndex > 0)
                {
                    TrackableMarker.PointIndex -= 1;
                    TrackableMarker.MoveLinkedMarkers();
                }
            }
        }
        /// <summary>
        /// Scans every scaled point of the trackable marker's trace and moves the marker, with its
        /// linked markers, each time a point at least as close as the best so far is found. The
        /// scan therefore ends on the nearest point, with ties going to the later index.
        /// </summary>
        internal virtual void MoveMarkerByMouseMove(MouseEventArgs e)
        {
            int graphX; int graphY;
            if (TrackableMarker != null && MouseMovingMkrEnabled)
            {
                double distance;
                double cDistance = Double.MaxValue;
                if (TrackableMarker.ParentTrace != null && TrackableMarker.ParentTrace.ScaledPointArray != null)
                {
                    for (int i = 0; i < TrackableMarker.ParentTrace.ScaledPointArray.Length; i++)
                    {
                        if (TrackableMarker.Visible)
                        {
                            graphX = TrackableMarker.ParentTrace.ScaledPointArray[i].X;
                            graphY = TrackableMarker.ParentTrace.ScaledPointArray[i].Y;


                            distance = Math.Sqrt(Math.Abs(graphX - e.X) * Math.Abs(graphX - e.X) + Math.Abs(graphY - e.Y) * Math.Abs(graphY - e.Y));

                            cDistance = distance < cDistance ? distance : cDistance;
                            if (distance == cDistance)
                            {
                                TrackableMarker.PointIndex = i;
                                TrackableMarker.MoveLinkedMarkers();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// One wheel notch is 120 units, and integer division turns e.Delta into notches, so finer
        /// deltas under 120 give 0 and no movement. H pans X, V alone or Ctrl pans Y, and E or W
        /// pan diagonally, with the diagonal direction picked by the sign of the Y step.
        /// </summary>
        private void PanningByWheel(MouseEventArgs e)
        {
            int numKeysPressed = -e.Delta / 120;

            double deltaX = 0.0;
            double deltaY = 0.0;
            double diagonalDeltaY = 0.0;

            if (m_hKeyPressed == true && m_vKeyPressed == false)
            {
                deltaX = Scaler.XPixToXDelta(-numKeysPressed);
                if (deltaX > 0)
                {
                    Cursor = Cursors.PanWest;
                }
                else
                {
                    Cursor = Cursors.PanEast;
                }
                XAxis.MinValue = XAxis.MinValue + deltaX;
                XAxis.MaxValue = XAxis.MaxValue + deltaX;
            }
            if (m_vKeyPressed == true && m_hKeyPressed == false && m_wKeyPressed == false && m_eKeyPressed == false)
            {
                deltaY = Scaler.YPixToYDelta(numKeysPressed);
                if (deltaY > 0)
                {
                    Cursor = Cursors.PanSouth;
                }
                else
                {
                    Cursor = Cursors.PanNorth;
                }
                YAxis.MinValue = YAxis.MinValue + deltaY;
                YAxis.MaxValue = YAxis.MaxValue + deltaY;
            }
            if (m_ctlKeyPressed == true)
            {
                deltaY = Scaler.YPixToYDelta(numKeysPressed);
                if (deltaY > 0)
                {
                    Cursor = Cursors.PanSouth;
                }
                else
                {
                    Cursor = Cursors.PanNorth;
                }
                YAxis.MinValue = YAxis.MinValue + deltaY;
                YAxis.MaxValue = YAxis.MaxValue + deltaY;
            }
            // The diagonal steps are worked out for every notch but applied only while E or W is
            // held.
            diagonalDeltaY = Scaler.YPixToYDelta(numKeysPressed);
            deltaX = Scaler.XPixToXDelta(-numKeysPressed);
            if (m_eKeyPressed == true)
            {
                if (diagonalDeltaY > 0)
                {
                    Cursor = Cursors.PanSE;
                    XAxis.MinValue = XAxis.MinValue + deltaX;
                    XAxis.MaxValue = XAxis.MaxValue + deltaX;
                    YAxis.MinValue = YAxis.MinValue + diagonalDeltaY;
                    YAxis.MaxValue = YAxis.MaxValue + diagonalDeltaY;
                }
                else
                {
                    Cursor = Cursors.PanNE;
                    XAxis.MinValue = XAxis.MinValue - deltaX;
                    XAxis.MaxValue = XAxis.MaxValue - deltaX;
                    YAxis.MinValue = YAxis.MinValue + diagonalDeltaY;
                    YAxis.MaxValue = YAxis.MaxValue + diagonalDeltaY;
                }
            }
            if (m_wKeyPressed == true)
            {
                if (diagonalDeltaY > 0)
                {
                    Cursor = Cursors.PanSW;
                    XAxis.MinValue = XAxis.MinValue - deltaX;
                    XAxis.MaxValue = XAxis.MaxValue - deltaX;
                    YAxis.MinValue = YAxis.MinValue + diagonalDeltaY;
                    YAxis.MaxValue = YAxis.MaxValue + diagonalDeltaY;
                }
                else
                {
                    Cursor = Cursors.PanNW;
                    XAxis.MinValue = XAxis.MinValue + deltaX;
                    XAxis.MaxValue = XAxis.MaxValue + deltaX;
                    YAxis.MinValue = YAxis.MinValue + diagonalDeltaY;
                    YAxis.MaxValue = YAxis.MaxValue + diagonalDeltaY;
                }
            }
        }
        /// <summary>
        /// Z, Alt, or X and Y together zoom both axes; X alone zooms X and Y alone zooms Y. The
        /// factor is 1 plus the net notch count for that target times ZoomDeltaFactor, so five
        /// notches up with Z at 0.01 give 1.05. Arrow counters are cleared so the two zoom gestures
        /// do not mix.
        /// </summary>
        private void ZoomingByWheel(MouseEventArgs e)
        {
            ResetArrowKeyCnt();
            double zoomOffset = 0.0;
            bool xAndYKeysPressed = m_xKeyPressed && m_yKeyPressed;
            bool resetZoomFactors = false;
            // When no wheel zoom is under way, both zoom factors return to 1 first.
            if (m_zWheelUpCnt == 0 && m_zWheelDownCnt == 0 && m_xWheelUpCnt == 0 && m_xWheelDownCnt == 0 && m_yWheelUpCnt == 0 && m_yWheelDownCnt == 0)
            {
                resetZoomFactors = true;
            }
            if (resetZoomFactors)
            {
                XAxis.ResetZoomFactor();
                YAxis.ResetZoomFactor();
                resetZoomFactors = false;
            }
            if (m_zKeyPressed == true || m_altKeyPressed == true || xAndYKeysPressed == true)
            {
                if (e.Delta / 120 > 0)
                {
                    m_zWheelUpCnt++;
                }
                else if (e.Delta / 120 < 0)
                {
                    m_zWheelDownCnt++;
                }
                zoomOffset = (m_zWheelUpCnt - m_zWheelDownCnt) * ZoomDeltaFactor;
                if (1 + zoomOffset > Double.Epsilon)
                {
                    XAxis.ZoomFactor = 1 + zoomOffset;
                    YAxis.ZoomFactor = 1 + zoomOffset;

                }
            }
            if (m_xKeyPressed == true && m_yKeyPressed == false)
            {
                if (e.Delta / 120 > 0)
                {
                    m_xWheelUpCnt++;
                }
                else if (e.Delta / 120 < 0)
                {
                    m_xWheelDownCnt++;
                }
                zoomOffset = (m_xWheelUpCnt - m_xWheelDownCnt) * ZoomDeltaFactor;
                if (1 + zoomOffset > Double.Epsilon)
                {
                    XAxis.ZoomFactor = 1 + zoomOffset;

                }
            }
            if (m_yKeyPressed == true && m_xKeyPressed == false)
            {
                if (e.Delta / 120 > 0)
                {
                    m_yWheelUpCnt++;
                }
                else if (e.Delta / 120 < 0)
                {
                    m_yWheelDownCnt++;
                }
                zoomOffset = (m_yWheelUpCnt - m_yWheelDownCnt) * ZoomDeltaFactor;
                if (1 + zoomOffset > Double.Epsilon)
                {
                    YAxis.ZoomFactor = 1 + zoomOffset;
                }
            }

            // Both stacks are pushed, as either zoom factor may have changed.
            PushXYMinMaxValue(this);
            CheckValueTruncatedForceUndoZoom();
        }
        /// <summary>
        /// A notch toward the user (negative delta) moves the trackable marker one point forward,
        /// and away moves it back. A step that would pass either end is dropped rather than
        /// wrapped, and linked markers are refreshed either way.
        /// </summary>
        private void MoveMarkerByWheel(MouseEventArgs e)
        {
            int numWheelsMoved = -e.Delta / 120;
            if (TrackableMarker != null)
            {
                if (numWheelsMoved > 0)
                {
                    if (TrackableMarker.PointIndex + numWheelsMoved <= TrackableMarker.ParentTrace.PointCount - 1)
                        TrackableMarker.PointIndex += numWheelsMoved;
                }
                if (numWheelsMoved < 0)
                {
                    if (TrackableMarker.PointIndex + numWheelsMoved >= 0)
                        TrackableMarker.PointIndex += numWheelsMoved;
                }
                TrackableMarker.MoveLinkedMarkers();
            }
        }
        /// <summary>
        /// Pushes one five-value snapshot per axis. Once a stack holds more than 10000 items (2000
        /// snapshots) it is emptied first, so the new snapshot becomes the only one. The push also
        /// marks the top as the current view for UndoZooming.
        /// </summary>
        private void PushXYMinMaxValue(GraphBase parent)
        {
            if (parent.XMinMaxStack.Count > 10000)
            {
                parent.XMinMaxStack.Clear ();
            }
            if (parent.YMinMaxStack.Count > 10000)
            {
                parent.YMinMaxStack.Clear();
            }
            parent.XMinMaxStack.Push(parent.XAxis.MinValue);
            parent.XMinMaxStack.Push(parent.XAxis.MaxValue);
            parent.XMinMaxStack.Push(parent.XAxis.TickLabels.TicksPerLabel);
            parent.XMinMaxStack.Push(parent.XAxis.MajorTickSpacing);
            parent.XMinMaxStack.Push(parent.XAxis.ZoomFactor);
            parent.YMinMaxStack.Push(parent.YAxis.MinValue);
            parent.YMinMaxStack.Push(parent.YAxis.MaxValue);
            parent.YMinMaxStack.Push(parent.YAxis.TickLabels.TicksPerLabel);
            parent.YMinMaxStack.Push(parent.YAxis.MajorTickSpacing);
            parent.YMinMaxStack.Push(parent.YAxis.ZoomFactor);
            m_1stUndoZoomClickAfterZoomIn = true;
        }
        /// <summary>
        /// Pushes only the X snapshot, with no size cap and without touching the undo flag.
        /// </summary>
        internal void PushXMinMaxValue(GraphBase parent)
        {
            parent.XMinMaxStack.Push(parent.XAxis.MinValue);
            parent.XMinMaxStack.Push(parent.XAxis.MaxValue);
            parent.XMinMaxStack.Push(parent.XAxis.TickLabels.TicksPerLabel);
            parent.XMinMaxStack.Push(parent.XAxis.MajorTickSpacing);
            parent.XMinMaxStack.Push(parent.XAxis.ZoomFactor);
        }

        /// <summary>
        /// Pushes only the Y snapshot, with no size cap and without touching the undo flag.
        /// </summary>
        internal void PushYMinMaxValue(GraphBase parent)
        {
            parent.YMinMaxStack.Push(parent.YAxis.MinValue);
            parent.YMinMaxStack.Push(parent.YAxis.MaxValue);
            parent.YMinMaxStack.Push(parent.YAxis.TickLabels.TicksPerLabel);
            parent.YMinMaxStack.Push(parent.YAxis.MajorTickSpacing);
            parent.YMinMaxStack.Push(parent.YAxis.ZoomFactor);
        }

        /// <summary>
        /// Drops one whole snapshot from each stack, five items apiece.
        /// </summary>
        private void PopXYMinMaxValue()
        {
            XMinMaxStack.Pop();
            XMinMaxStack.Pop();
            XMinMaxStack.Pop();
            XMinMaxStack.Pop();
            XMinMaxStack.Pop();
            YMinMaxStack.Pop();
            YMinMaxStack.Pop();
            YMinMaxStack.Pop();
            YMinMaxStack.Pop();
            YMinMaxStack.Pop();
        }
        private void PopXMinMaxValue()
        {
            XMinMaxStack.Pop();
            XMinMaxStack.Pop();
            XMinMaxStack.Pop();
            XMinMaxStack.Pop();
            XMinMaxStack.Pop();
        }
        private void PopYMinMaxValue()
        {
            YMinMaxStack.Pop();
            YMinMaxStack.Pop();
            YMinMaxStack.Pop();
            YMinMaxStack.Pop();
            YMinMaxStack.Pop();
        }
        /// <summary>
        /// With an empty Y stack both axes go back to the baseline from SaveInitXYAxisState.
        /// Otherwise, when the top snapshot is the current view, it is dropped first, restoring the
        /// baseline for any stack left empty. The next snapshot is then applied and pushed back as
        /// current. With stacks [S0, S1], undo drops S1, applies S0 and pushes it again, leaving
        /// [S0].
        /// </summary>
        private void UndoZooming()
        {
            if (YMinMaxStack.Count == 0)
            {
                YAxis.ZoomFactorRestored = true;
                YAxis.ZoomFactor = 1;
                YAxis.ZoomFactorRestored = false;
                YAxis.MajorTickSpacing = YAxis.InitMajorTickSpacing;
                YAxis.TickLabels.TicksPerLabel = YAxis.InitTicksPerLabel;
                YAxis.MaxValue = YAxis.InitMaxValue;
                YAxis.MinValue = YAxis.InitMinValue;
                XAxis.ZoomFactorRestored = true;
                XAxis.ZoomFactor = 1;
                XAxis.ZoomFactorRestored = false;
                XAxis.MajorTickSpacing = XAxis.InitMajorTickSpacing;
                XAxis.TickLabels.TicksPerLabel = XAxis.InitTicksPerLabel;
                XAxis.MaxValue = XAxis.InitMaxValue;
                XAxis.MinValue = XAxis.InitMinValue;
            }
            if (YMinMaxStack.Count >= 5 || XMinMaxStack.Count >= 5)
            {
                if (m_1stUndoZoomClickAfterZoomIn)
                {
                    if (YMinMaxStack.Count != 0)
                    {
                        YMinMaxStack.Pop();
                        YMinMaxStack.Pop();
                        YMinMaxStack.Pop();
                        YMinMaxStack.Pop();
                        YMinMaxStack.Pop();
                        if (YMinMaxStack.Count == 0)
                        {
                            YAxis.ZoomFactorRestored = true;
                            YAxis.ZoomFactor = 1;
                            YAxis.ZoomFactorRestored = false;
                            YAxis.MajorTickSpacing = YAxis.InitMajorTickSpacing;
                            YAxis.TickLabels.TicksPerLabel = YAxis.InitTicksPerLabel;
                            YAxis.MaxValue = YAxis.InitMaxValue;
                            YAxis.MinValue = YAxis.InitMinValue;
                        }
                    }
                    if (XMinMaxStack.Count != 0)
                    {
                        XMinMaxStack.Pop();
                        XMinMaxStack.Pop();
                        XMinMaxStack.Pop();
                        XMinMaxStack.Pop();
                        XMinMaxStack.Pop();
                        if (XMinMaxStack.Count == 0)
                        {
                            XAxis.ZoomFactorRestored = true;
                            XAxis.ZoomFactor = 1;
                            XAxis.ZoomFactorRestored = false;
                            XAxis.MajorTickSpacing = XAxis.InitMajorTickSpacing;
                            XAxis.TickLabels.TicksPerLabel = XAxis.InitTicksPerLabel;
                            XAxis.MaxValue = XAxis.InitMaxValue;
                            XAxis.MinValue = XAxis.InitMinValue;
                        }
                    }
                    m_1stUndoZoomClickAfterZoomIn = false;
                }
                // The zoom factor, pushed last, comes off first with ZoomFactorRestored set around
                // the pop and is not applied; the remaining four values are cast back in reverse
                // push order.
                if (YMinMaxStack.Count != 0)
                {
                    YAxis.ZoomFactorRestored = true;
                    YMinMaxStack.Pop();
                    YAxis.ZoomFactorRestored = false;
                    YAxis.MajorTickSpacing = (double)YMinMaxStack.Pop();
                    YAxis.TickLabels.TicksPerLabel = (int)YMinMaxStack.Pop();
                    YAxis.MaxValue = (double)YMinMaxStack.Pop();
                    YAxis.MinValue = (double)YMinMaxStack.Pop();
                    XAxis.ZoomFactorRestored = true;
                    XMinMaxStack.Pop();
                    XAxis.ZoomFactorRestored = false;
                    XAxis.MajorTickSpacing = (double)XMinMaxStack.Pop();
                    XAxis.TickLabels.TicksPerLabel = (int)XMinMaxStack.Pop();
                    XAxis.MaxValue = (double)XMinMaxStack.Pop();
                    XAxis.MinValue = (double)XMinMaxStack.Pop();
                    PushXYMinMaxValue(this);
                }
            }
        }
        /// <summary>
        /// Consumes a pending Escape: it clears the flag and the scaler's truncation state and
        /// tells the caller to abandon the gesture.
        /// </summary>
        private bool EscToQuit()
        {
            if (m_escKeyPressed)
            {
                m_escKeyPressed = false;
                Scaler.ValueTruncated = false;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Warns when the scaler reports that values were truncated while drawing, and leaves the
        /// flag set.
        /// </summary>
        private bool CheckValueTruncatedWarnEsc()
        {
            if (Scaler.ValueTruncated)
            {
                MessageBox.Show(ResMgr.GetString("WarningTraceDistorted"));
                return true;
            }
            return false;
        }
        /// <summary>
        /// Used after keyboard and wheel zooms: when the scaler reports truncation it warns that
        /// the zoom limit is reached, undoes the last step and clears the flag.
        /// </summary>
        private bool CheckValueTruncatedForceUndoZoom()
        {
            if (Scaler.ValueTruncated)
            {
                MessageBox.Show(ResMgr.GetString("WarningZoomLimitReached"));
                this.UndoZooming();
                Scaler.ValueTruncated = false;
                return true;
            }
            return false;
        }
        private void ResetArrowKeyCnt()
        {
            m_keyDownCnt = 0;
            m_keyUpCnt = 0;
            m_keyLeftCnt = 0;
            m_keyRightCnt = 0;
        }
        private void ResetWheelCnt()
        {
            m_xWheelDownCnt = 0;
            m_xWheelUpCnt = 0;
            m_yWheelDownCnt = 0;
            m_yWheelUpCnt = 0;
            m_zWheelDownCnt = 0;
            m_zWheelUpCnt = 0;
        }
        /// <summary>
        /// Adds the item only if it is not already present, so repeated calls do not duplicate it;
        /// a false value removes it.
        /// </summary>
        internal void ConfigContextMenuItem(MenuItem menuItem, bool valueSet)
        {
            if (valueSet)
            {
                if (ContextMenuPlotArea.MenuItems.IndexOf(menuItem) == -1)
                    ContextMenuPlotArea.MenuItems.Add(menuItem);
            }
            else
                ContextMenuPlotArea.MenuItems.Remove(menuItem);                
        }
        /// <summary>
        /// Swaps the single Properties item for a Properties submenu holding Marker and Parent
        /// Trace; it does nothing when the submenu already exists.
        /// </summary>
        internal void ReplaceMenuProperties()
        {
            if (MenuMkrProperties == null)
            {
                if (MenuProperties != null)
                {
                    ContextMenuPlotArea.MenuItems.Remove(MenuProperties);
                    MenuProperties = null;
                }
                MenuMkrProperties = ContextMenuPlotArea.MenuItems.Add(ResMgr.GetString("Properties"));
                MenuMkrProperties.MenuItems.AddRange(new MenuItem[2] { MenuMarker, MenuParentTrace });
            }
        }
        /// <summary>
        /// Swaps the Properties submenu back for the single Properties item; it does nothing when
        /// the single item already exists.
        /// </summary>
        internal void ReplaceMenuMkrProperties()
        {
            if (MenuProperties == null)
            {
                if (MenuMkrProperties != null)
                {
                    ContextMenuPlotArea.MenuItems.Remove(MenuMkrProperties);
                    MenuMkrProperties = null;
                }
                MenuProperties = new MenuItem(ResMgr.GetString("Properties"), new EventHandler(OnPropertiesClicked));
                ContextMenuPlotArea.MenuItems.Add(MenuProperties);
            }
        }
        /// <summary>
        /// Both sides of the drag must be at least 5 pixels; a drag of 10 by 4 pixels does not
        /// count as a zoom box.
        /// </summary>
        private bool IsDragBoxBigEnough(MouseEventArgs e)
        {
            if (System.Math.Abs(m_mouseDownXPix - e.X) < 5 || System.Math.Abs(m_mouseDownYPix - e.Y) < 5)
                return false;
            return true;
        }
        /// <summary>
        /// Records the current ranges, tick spacing and ticks per label of both axes as the
        /// baseline UndoZooming returns to, and sets both zoom factors back to 1 with
        /// ZoomFactorRestored set around the assignment.
        /// </summary>
        internal void SaveInitXYAxisState()
        {
            XAxis.ZoomFactorRestored = true;
            XAxis.ZoomFactor = 1;
            XAxis.ZoomFactorRestored = false;
            XAxis.InitMaxValue = XAxis.MaxValue;
            XAxis.InitMinValue = XAxis.MinValue;
            XAxis.InitMajorTickSpacing = XAxis.MajorTickSpacing;
            XAxis.InitTicksPerLabel = XAxis.TickLabels.TicksPerLabel;
            YAxis.ZoomFactorRestored = true;
            YAxis.ZoomFactor = 1;
            YAxis.ZoomFactorRestored = false;
            YAxis.InitMaxValue = YAxis.MaxValue;
            YAxis.InitMinValue = YAxis.MinValue;
            YAxis.InitMajorTickSpacing = YAxis.MajorTickSpacing;
            YAxis.InitTicksPerLabel = YAxis.TickLabels.TicksPerLabel;
        }
        /// <summary>
        /// The minimums start at the largest value and the maximums at the most negative, so any
        /// real data widens them. The double fields are set after the float ones because each float
        /// setter also writes its double mirror.
        /// </summary>
        internal void ResetMinMax()
        {
            XMinFloat = Single.MaxValue;
            XMaxFloat = Single.MinValue;
            YMinFloat = Single.MaxValue;
            YMaxFloat = Single.MinValue;
            XMin = Double.MaxValue;
            XMax = Double.MinValue;
            YMin = Double.MaxValue;
            YMax = Double.MinValue;
        }
        /// <summary>
        /// Fits the top margin to 5 pixels plus the title height plus the marker display's lines; a
        /// 14-pixel title with two 13-pixel lines gives 45. The display's bound height is then set
        /// to the line total, 26 here.
        /// </summary>
        internal void ChangeMarginTopByMarkerDisplay()
        {
            if (MarginTop < 5 + Title.Size.Height + (int)(MarkerDisplay.LineHeight * MarkerDisplay.LineCount))
            {
                MarginTop = 5 + Title.Size.Height + (int)(MarkerDisplay.LineHeight * MarkerDisplay.LineCount);
            }
            else if (MarginTop > 5 + Title.Size.Height + (int)(MarkerDisplay.LineHeight * MarkerDisplay.LineCount))
            {
                MarginTop = 5 + Title.Size.Height + (int)(MarkerDisplay.LineHeight * MarkerDisplay.LineCount);
            }
            MarkerDisplay.Bound = new Rectangle(MarkerDisplay.Bound.Location, new Size(MarkerDisplay.Bound.Size.Width, (int)(MarkerDisplay.LineHeight * MarkerDisplay.LineCount)));
        }
        internal ContextMenu ContextMenuPlotArea
        {
            get
            {
                return m_contextMenu;
            }
            set
            {
                m_contextMenu = value;
            }
        }
        internal MenuItem MenuProperties
        {
            get
            {
                return cmProperties;
            }
            set
            {
                cmProperties = value;
            }
        }
        internal MenuItem MenuMkrProperties
        {
            get
            {
                return cmMkrProperties;
            }
            set
            {
                cmMkrProperties = value;
            }
        }
        internal MenuItem MenuParentTrace
        {
            get
            {
                return cmParentTrace;
            }
            set
            {
                cmParentTrace = value;
            }
        }
        internal MenuItem MenuMarker
        {
            get
            {
                return cmMarker;
            }
            set
            {
                cmMarker = value;
            }
        }
        internal GraphType GraphType
        {
            get
            {
                return m_graphType;
            }
            set
            {
                m_graphType = value;
            }
        }
        internal Stack XMinMaxStack
        {
            get
            {
                return m_xMinMaxStack;
            }
            set
            {
                m_xMinMaxStack = value;
            }
        }
        internal Stack YMinMaxStack
        {
            get
            {
                return m_yMinMaxStack;
            }
            set
            {
                m_yMinMaxStack = value;
            }
        }
        /// <summary>
        /// Ticking Style at verticle and horizontal edge of graticule
        /// </summary>
        [Category("Graph")]
        [Description("Ticking Style at verticle and horizontal edge of graticule")]
        [DefaultValue(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)]
        internal AnchorStyles GraticuleTickStyle
        {
            get
            {
                return m_graticule.TickStyle;
            }
            set
            {
                if (m_graticule.TickStyle != value)
                {
                    m_graticule.TickStyle = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Griding Style at verticle and horizontal direction of graticule
        /// </summary>
        [Category("Graph")]
        [Description("Griding Style at verticle and horizontal direction of graticule")]
        [DefaultValue(GridStyle.None)]
        internal GridStyle GraticuleGridStyle
        {
            get { return m_graticule.GridStyle; }
            set
            {
                if (m_graticule.GridStyle != value)
                {
                    m_graticule.GridStyle = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Graticule Color indicate the color of border line and ticks at the boundary of PlotArea	
        /// </summary>
        [Category("Graph")]
        [Description("Graticule Color indicate the color of border line and ticks at the boundary of PlotArea\t")]
        internal Color GraticuleColor
        {
            get
            {
                return m_graticule.Color;
            }
            set
            {
                if (m_graticule.Color != value)
                {
                    m_graticule.Color = value;
                    Invalidate();
                }
            }
        }
        internal bool SizeChangedByRuntime
        {
            get
            {
                return m_sizeChangedByRuntime;
            }
            set
            {
                if (m_sizeChangedByRuntime != value)
                {
                    m_sizeChangedByRuntime = value;
                }
            }
        }
        internal bool BaseSizeChanged
        {
            get
            {
                return m_sizeChanged;
            }
            set
            {
                if (m_sizeChanged != value)
                {
                    m_sizeChanged = value;
                }
            }
        }
        internal Size SizeCodeSaved
        {
            get
            {
                return m_sizeCtl;
            }
            set
            {
                if (m_sizeCtl != value)
                {
                    m_sizeCtl = value;
                }
            }
        }
        internal bool IsRectangleDrawnOnMouseMove
        {
            get
            {
                return m_isRectangleDrawnOnMouseMove;
            }
            set
            {
                if (m_isRectangleDrawnOnMouseMove != value)
                {
                    m_isRectangleDrawnOnMouseMove = value;
                    Invalidate(PlotArea.Bound);
                }
            }
        }
        internal bool IsDesignMode
        {
            get
            {
                return m_isDesignMode;
            }
            set
            {
                m_isDesignMode = value;
            }
        }
        internal Scaler Scaler
        {
            get
            {
                return m_scaler;
            }
            set
            {
                m_scaler = value;
            }
        }
        internal Marker TrackableMarker
        {
            get
            {
                return m_trackableMarker;
            }
            set
            {
                m_trackableMarker = value;
            }
        }
        internal Marker MouseCoveredMarker
        {
            get
            {
                return m_mouseCoveredMarker;
            }
            set
            {
                m_mouseCoveredMarker = value;
            }
        }
        internal Utility Utility
        {
            get
            {
                return m_utility;
            }
            set
            {
                m_utility = value;
            }
        }
        /// <summary>
        /// TestOnly
        /// </summary>
        [Description("TestOnly")]
        internal MouseModeInternal MouseModeInternal
        {
            get
            {
                return m_mouseModeInternal;
            }
            set
            {
                m_mouseModeInternal = value;
            }
        }
        internal bool MouseMovingMkrEnabled
        {
            get { return m_mouseMovingMkrEnabled; }
            set { m_mouseMovingMkrEnabled = value; }
        }
        internal DraggingMode DraggingMode
        {
            get
            {
                return m_draggingMode;
            }
            set
            {
                m_draggingMode = value;
            }
        }
        internal KeyMode KeyMode
        {
            get
            {
                return m_keyMode;
            }
            set
            {
                m_keyMode = value;
            }
        }

        internal bool LeftShifted
        {
            get
            {
                return m_leftShifted;
            }
            set
            {
                m_leftShifted = value;
            }
        }
        internal Color ZoomBoxColor
        {
            get
            {
                return m_mouseDraggingPenColor;
            }
            set
            {
                m_mouseDraggingPenColor = value;
            }
        }
        internal PropertyDisplayOnMarker PropertyDisplayOnMarker
        {
            get { return m_pptForm; }
        }
        internal Rectangle XTickLabelssBound
        {
            get
            {
                return m_xTickLabelssBound;
            }
            set
            {
                m_xTickLabelssBound = value;
            }
        }
        internal Rectangle YTickLabelssBound
        {
            get
            {
                return m_yTickLabelssBound;
            }
            set
            {
                m_yTickLabelssBound = value;
            }
        }
        /// <summary>
        /// Setting this repaints, because DrawTracesAndInfoAreas draws traces only once it is true.
        /// </summary>
        internal bool DataPlotted
        {
            get
            {
                return m_dataPlotted;
            }
            set
            {
                m_dataPlotted = value;
                Invalidate();
            }
        }
        internal bool IsTicking
        {
            get
            {
                return m_isTicking;
            }
            set
            {
                m_isTicking = value;
            }
        }
        internal float XMinFloat
        {
            get
            {
                return m_xMinFloat;
            }
            // Each float extent setter also writes the matching double extent, so the double
            // values always describe the last float data stored.
            set
            {
                XMin = m_xMinFloat = value;
            }
        }
        internal float XMaxFloat
        {
            get
            {
                return m_xMaxFloat;
            }
            set
            {
                XMax = m_xMaxFloat = value;
            }
        }
        internal float YMinFloat
        {
            get
            {
                return m_yMinFloat;
            }
            set
            {
                YMin = m_yMinFloat = value;
            }
        }
        internal float YMaxFloat
        {
            get
            {
                return m_yMaxFloat;
            }
            set
            {
                YMax = m_yMaxFloat = value;
            }
        }
        internal double XMin
        {
            get
            {
                return m_xMinDouble;
            }
            set
            {
                m_xMinDouble = value;
            }
        }
        internal double XMax
        {
            get
            {
                return m_xMaxDouble;
            }
            set
            {
                m_xMaxDouble = value;
            }
        }
        internal double YMin
        {
            get
            {
                return m_yMinDouble;
            }
            set
            {
                m_yMinDouble = value;
            }
        }
        internal double YMax
        {
            get
            {
                return m_yMaxDouble;
            }
            set
            {
                m_yMaxDouble = value;
            }
        }


        internal Int32 IncrPointsYGraph
        {
            get
            {
                return m_incrPoints;
            }
            set
            {
                m_incrPoints = value;
            }
        }
        internal bool IsSizing
        {
            get
            {
                return m_isSizing;
            }
            set
            {
                m_isSizing = value;
            }
        }
        internal Color MouseDraggingBoxColor
        {
            get
            {
                return m_mouseDraggingPenColor;
            }
            set
            {
                m_mouseDraggingPenColor = value;
            }
        }
        internal DashStyle MouseDraggingBoxStyle
        {
            get
            {
                return m_mouseDraggingDashStyle;
            }
            set
            {
                m_mouseDraggingDashStyle = value;
            }
        }
        /// <summary>
        /// Test !
        /// </summary>
        [Category("Graph")]
        [Description(" Test !")]
        [DefaultValue(0)]
        internal int MarkerCount
        {
            get
            {
                return m_mkrCnt;
            }
            set
            {
                m_mkrCnt = value;
            }
        }
        internal Int32 MaxMkrThickness
        {
            get
            {
                return m_maxMkrThickness;
            }
            set
            {
                m_maxMkrThickness = value;
            }
        }
        internal CultureInfo CultureInfo
        {
            get
            {
                return m_ci;
            }
            set
            {
                m_ci = value;
            }
        }
        /// <summary>
        /// Specifies the Factor value which times Delta on wheel when Zooming by rolling mouse wheel.
        /// </summary>
        [Description(" Specifies the Factor value which times Delta on wheel when Zooming by rolling mouse wheel.")]
        [Category("Graph")]
        [DefaultValue(0.01)]
        internal double ZoomDeltaFactor
        {
            get
            {
                return m_zoomDeltaFactor;
            }
            set
            {
                // Zero or negative values are rejected; the designer shows a message, while at run
                // time the old value is kept without notice.
                if (value <= 0)
                {
                    if (DesignMode)
                    {
                        MessageBox.Show(ResMgr.GetString("RequirePositive"));
                    }
                }
                else
                {
                    m_zoomDeltaFactor = value;
                }
            }
        }
        /// <summary>
        /// Provide an OpenFileDialog Box to let you specify the path of a data source file containing static data if required plotting as reference.
        /// </summary>
        [Category("Graph Data/Display Channels")]
        [Description("Provide an OpenFileDialog Box to let you specify the path of a data source file containing static data if required plotting as reference.")]
        [DefaultValue("")]
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        internal string DataSourceFile
        {
            get
            {
                return m_dataFile;
            }
            set
            {
                m_dataFile = value;
            }
        }
        /// <summary>
        /// Specifies the quality of text rendering.
        /// </summary>
        [Description("Specifies the quality of text rendering.")]
        [Category("Graph Appearance")]
        internal TextRenderingHint TextRenderingHint
        {
            get
            {
                return m_textRenderHint;
            }
            set
            {
                m_textRenderHint = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Specify the color of the XAxis and YAxis.
        /// </summary>
        [Category("Graph")]
        [Description("Specify the color of the XAxis and YAxis.")]
        [DefaultValue(typeof(System.Drawing.Color), "Color.Silver")]
        internal Color AxisColor
        {
            get
            {
                return m_axisColor;
            }
            // A new axis color is applied to both axes and the graticule, skipping any part that
            // is still null, and the control repaints.
            set
            {
                if (m_axisColor != value)
                {
                    m_axisColor = value;
                    if (this.XAxis != null)
                    {
                        this.XAxis.Color = value;
                    }
                    if (this.YAxis != null)
                    {
                        this.YAxis.Color = value;
                    }
                    if (this.Graticule != null)
                    {
                        this.Graticule.Color = value;
                    }
                    Invalidate();
                }
            }

        }
        internal bool LastInvalidated
        {
            get
            {
                return m_lastInvalidated;
            }
            set
            {
                m_lastInvalidated = value;
            }
        }
        internal DateTime InitPlotTime
        {
            get
            {
                return m_initPlotTime;
            }
            set
            {
                m_initPlotTime = value;
            }
        }
        internal int PlotCnt
        {
            get
            {
                return m_plotCnt;
            }
            set
            {
                m_plotCnt = value;
            }
        }
        internal bool PropertiesShownOnMarker
        {
            get { return m_propertiesShownOnMkr; }
            set { m_propertiesShownOnMkr = value; }
        }
        /// <summary>
        /// Specifies the border apprearance for this Graphics object
        /// </summary>
        [Category("Graph Appearance")]
        [Description("Specifies the border apprearance for this Graphics object")]
		[TypeConverter(typeof(LineConverter))]
		internal Line Border
		{
			get
			{
				return m_border;
			}
			set
			{
				// A different border object repaints the control; DrawBackground draws it only
				// while it is visible.
				if (m_border != value)
				{
					m_border = value;
					Invalidate();
				}
			}
		}

		#region abstract method
		/// <summary>
		/// Each concrete graph creates its own trace type here; AddDefaultTrace calls it for the
		/// design-time placeholder.
		/// </summary>
		internal abstract Trace CreateTrace();
		#endregion abstract method
    }
}
