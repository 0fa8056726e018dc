/*
 * Builds a graph control that plots arrays of Complex values, with the real part on the X axis and
 * the imaginary part on the Y axis, using XYTrace objects held in an XYTraceCollection. The
 * constructor gives that collection to the base class through TracesInternal, so the base class
 * and the typed Traces property share one collection. Callers either load trace 0 and redraw with
 * PlotDefaultTrace, or use PlotDirect, which picks or appends a trace for each new data set and
 * then calls PlotAll.
 */
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using Agilent.TMFrameworkInternal;
namespace Agilent.TMFrameworkInternal.DataVisualization
{
	#region class ComplexGraph
    /// <summary>
    /// Provides a complex graph control.
    /// </summary>
    [
    Designer(typeof(ComplexGraph.ComplexGraphDesigner)),
    ToolboxBitmap(typeof(ComplexGraph)),
	DefaultProperty("Traces")
    ]
    public sealed class ComplexGraph : GraphBase
	{
        #region Private variables

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;


        private         XYTraceCollection       m_xYTraceCollection;
        #endregion // Private variables
        /// <summary>
		/// Create an empty ComplexGraph, set to default appearance.
		/// </summary>
        public ComplexGraph()
			: base()
		{
			this.Name = "ComplexGraph";
            this.GraphType = GraphType.ComplexGraph;
            m_xYTraceCollection = new XYTraceCollection(this);
            this.TracesInternal = m_xYTraceCollection;
            this.Title.Text = "ComplexGraph";
            this.XAxis.Caption.Text = "Real";
            this.XAxis.TickLabels.TicksPerLabel = 2;
            this.YAxis.Caption.Text = "Imag";
		}
        # region override methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
                // Traces are disposed only when disposing is true, after the designer container;
                // base.Dispose then runs in either case.
                for (int i = 0; i < this.Traces.Count; i++)
                    this.Traces[i].Dispose();
			}
			base.Dispose( disposing );
		}
        #endregion // override methods
		#region Properties

		/// <summary>
		/// Provides access to collection of Traces for this graph.
		/// </summary>
		[
		Category("Graph Appearance"),
		Description("Collection of Traces holding Marker and data display configurations for each data channel."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
        public new XYTraceCollection Traces
		{
			get { return m_xYTraceCollection; }
        }
        #endregion // Properties
        #region Public plot method to mimic legacy drivers
        public void PlotDefaultTrace(Complex[] complexData)
        {
            // Assumes the collection holds at least one trace; the new data replaces whatever
            // trace 0 held, and no other trace's data is touched before PlotAll.
            this.Traces[0].SetData(complexData);
            this.PlotAll();
        }
        #endregion

        #region Direct Plot methods for legacy interface drivers, internal use only
        /// <summary>
        /// With an empty collection a first trace is created and keeps its default line colour.
        /// Otherwise the first trace with neither ReadyToPlot nor DataPlotted set is reused.
        /// SetData sets ReadyToPlot, so the next scan passes over that trace while the flag stays
        /// set. If every trace has one of the flags, a new trace is appended.
        /// </summary>
        internal void PlotDirect(Complex[] complexData)
        {
            ResetMinMax();
            XYTrace trace;
            bool bTracePlotted = false;
            if (this.Traces.Count == 0)
            {
                trace = new XYTrace();
                Traces.Add(trace);
                trace.SetData(complexData);
                PlotAll();
                return;
            }
            for (int i = 0; i < this.Traces.Count; i++)
            {
                if (Traces[i].ReadyToPlot == false && Traces[i].DataPlotted == false)
                {
                    Traces[i].SetData(complexData);
                    PlotAll();
                    bTracePlotted = true;
                    return;
                }
            }
            if (bTracePlotted == false)
            {
                trace = new XYTrace();
                Traces.Add(trace);
                // After Add the new trace sits at Count - 1, so with three traces already present
                // it gets ColorByIndex(3).
                trace.Line.Color = Utility.ColorByIndex(Traces.Count - 1);
                trace.SetData(complexData);
                PlotAll();

            }
        }
        #endregion
        #region Create Trace method, internal only
        /// <summary>
        /// Overrides the base factory so any trace built through it is an XYTrace, the element type
        /// of this graph's collection.
        /// </summary>
        internal override Trace CreateTrace()
        {
            return new XYTrace();
        }
        #endregion
        #region Designer
        internal class ComplexGraphDesigner : System.Windows.Forms.Design.ControlDesigner
        {
            public override ICollection AssociatedComponents
            {
                get
                {
                    // Lists the traces as components tied to the control, so the designer handles
                    // them together with the graph, for example when it is copied or deleted.
                    return ((ComplexGraph)Component).Traces;
                }
            }
        }


        #endregion

    }
	#endregion


}
