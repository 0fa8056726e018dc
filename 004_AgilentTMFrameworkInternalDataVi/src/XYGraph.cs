/*
 * Builds a graph control that plots X/Y data sets, each held by an XYTrace in an
 * XYTraceCollection. The constructor shares that collection with the base class through
 * TracesInternal. Data arrives as float or double values in interleaved pairs, N x 2 arrays or
 * separate X and Y arrays, and PlotDefaultTrace also accepts Complex arrays. Each PlotDefaultTrace
 * overload loads trace 0 and then calls PlotAll. The internal PlotDirect overloads share one
 * pattern: they choose a trace to fill, adding one when needed, and then call PlotAll.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Agilent.TMFrameworkInternal;
namespace Agilent.TMFrameworkInternal.DataVisualization
{
	#region class XYGraph
	/// <summary>
	/// Provides a line graph control.
	/// </summary>
	[
    Designer (typeof(XYGraph.XYGraphDesigner)),
    ToolboxBitmap(typeof(XYGraph)),
	DefaultProperty("Traces")
    ]
    public sealed class XYGraph : GraphBase
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region private variable

        /// <summary>
        /// Assigned only in the constructor. The typed Traces property returns it, so indexing
        /// yields XYTrace without casts.
        /// </summary>
        private    XYTraceCollection       m_xYTraceCollection;
   
		#endregion // private variable


		/// <summary>
		/// Create an empty XYGraph, set to default appearance.
		/// </summary>
		public XYGraph()
			: base()
		{
			this.Name = "XYGraph";
			this.GraphType = GraphType.XYGraph;
			m_xYTraceCollection = new XYTraceCollection(this);
			this.TracesInternal = m_xYTraceCollection;
			this.XAxis.TickLabels.TicksPerLabel = 2;
			this.Title.Text = "XYGraph";
		}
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
				// Traces are released only on the managed path (disposing true); base.Dispose runs
				// in either case.
				for (int i = 0; i < this.Traces.Count; i ++)
					this.Traces[i].Dispose();
			}
			base.Dispose( disposing );
		}
		#region Properties

		/// <summary>
		/// Provides access to collection of Traces for this graph.
		/// </summary>
		[
		Category("Graph Appearance"),
		Description("Collection of the Trace that holds Markers and data display configurations for each data channel."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
        public new XYTraceCollection Traces
		{
			get { return m_xYTraceCollection; }
		}
		#endregion // Properties

		#region Public plot method to mimic legacy drivers
		/// <summary>
		/// Every PlotDefaultTrace overload assumes at least one trace exists. Its data replaces
		/// whatever trace 0 held, and no other trace's data is touched before PlotAll.
		/// </summary>
		public void PlotDefaultTrace(float[] xyData)
		{
			this.Traces[0].SetData(xyData);
			this.PlotAll();
		}
		[CLSCompliant(false)]
		public void PlotDefaultTrace(float[,] xyData)
		{
			this.Traces[0].SetData(xyData);
			this.PlotAll();
		}
		public void PlotDefaultTrace(float[] xData, float[] yData)
		{
			this.Traces[0].SetData(xData, yData);
			this.PlotAll();
		}
		public void PlotDefaultTrace(double[] xyData)
		{
			this.Traces[0].SetData(xyData);
			this.PlotAll();
		}
		[CLSCompliant(false)]
		public void PlotDefaultTrace(double[,] xyData)
		{
			this.Traces[0].SetData(xyData);
			this.PlotAll();
		}
		public void PlotDefaultTrace(double[] xData, double[] yData)
		{
			this.Traces[0].SetData(xData,yData);
			this.PlotAll();
		}
		/// <summary>
		/// Real parts become X values and imaginary parts become Y values.
		/// </summary>
		public void PlotDefaultTrace(Complex[] complexData)
		{
			this.Traces[0].SetData(complexData);
			this.PlotAll();
		}
		#endregion
		#region Create Trace method, internal only
		/// <summary>
		/// Overrides the base factory so traces built through it are XYTrace, matching the
		/// collection's element type.
		/// </summary>
		internal override Trace CreateTrace()
		{
			return new XYTrace();
		}
		#endregion

		#region Direct Plot methods for legacy interface drivers, internal use only
		/// <summary>
		/// An empty collection gets a first trace that keeps its default line colour. Otherwise the
		/// first trace with neither ReadyToPlot nor DataPlotted set is reused, and if every trace
		/// has one of those flags a new trace is appended. SetData sets ReadyToPlot, so the next
		/// scan passes over a filled trace while that flag stays set. The other PlotDirect
		/// overloads follow the same steps.
		/// </summary>
		internal void PlotDirect(double[] xyData)
		{
			ResetMinMax();
			XYTrace trace;
			bool bTracePlotted = false;
			if (this.Traces.Count == 0)
			{
				trace = new XYTrace();
				Traces.Add(trace);
				trace.SetData(xyData);
				PlotAll();
				return;
			}
			for (int i = 0; i < this.Traces.Count; i ++)
			{
				if (Traces[i].ReadyToPlot == false && Traces[i].DataPlotted == false)
				{
					Traces[i].SetData(xyData);
					PlotAll();
					bTracePlotted = true;
					return;
				}
			}
			if (bTracePlotted == false)
			{
				trace = new XYTrace();
				Traces.Add(trace);
				// The colour index is the new trace's position: with two traces already present,
				// Add makes Count 3 and the trace gets ColorByIndex(2).
				trace.Line.Color = Utility.ColorByIndex(Traces.Count - 1);
				trace.SetData(xyData);
				PlotAll();

			}
		}
		/// <summary>
		/// Same selection steps as the interleaved overload, for an N x 2 array whose second
		/// dimension must be 2.
		/// </summary>
		internal void PlotDirect(double[,] xyData)
		{
			ResetMinMax();
			XYTrace trace;
			bool bTracePlotted = false;
			if (this.Traces.Count == 0)
			{
				trace = new XYTrace();
				Traces.Add(trace);
				trace.SetData(xyData);
				PlotAll();
				return;
			}
			for (int i = 0; i < this.Traces.Count; i ++)
			{
				if (Traces[i].ReadyToPlot == false && Traces[i].DataPlotted == false)
				{
					Traces[i].SetData(xyData);
					PlotAll();
					bTracePlotted = true;
					return;
				}
			}
			if (bTracePlotted == false)
			{
				trace = new XYTrace();
				Traces.Add(trace);
				trace.Line.Color = Utility.ColorByIndex(Traces.Count - 1);
				trace.SetData(xyData);
				PlotAll();

			}
		}
		internal void PlotDirect(float[] xyData)
		{
			ResetMinMax();
			XYTrace trace;
			bool bTracePlotted = false;
			if (this.Traces.Count == 0)
			{
				trace = new XYTrace();
				Traces.Add(trace);
				trace.SetData(xyData);
				PlotAll();
				return;
			}
			for (int i = 0; i < this.Traces.Count; i ++)
			{
				if (Traces[i].ReadyToPlot == false && Traces[i].DataPlotted == false)
				{
					Traces[i].SetData(xyData);
					PlotAll();
					bTracePlotted = true;
					return;
				}
			}
			if (bTracePlotted == false)
			{
				trace = new XYTrace();
				Traces.Add(trace);
				trace.Line.Color = Utility.ColorByIndex(Traces.Count - 1);
				trace.SetData(xyData);
				PlotAll();

			}
		}
		internal void PlotDirect(float[,] xyData)
		{
			ResetMinMax();
			XYTrace trace;
			bool bTracePlotted = false;
			if (this.Traces.Count == 0)
			{
				trace = new XYTrace();
				Traces.Add(trace);
				trace.SetData(xyData);
				PlotAll();
				return;
			}
			for (int i = 0; i < this.Traces.Count; i ++)
			{
				if (Traces[i].ReadyToPlot == false && Traces[i].DataPlotted == false)
				{
					Traces[i].SetData(xyData);
					PlotAll();
					bTracePlotted = true;
					return;
				}
			}
			if (bTracePlotted == false)
			{
				trace = new XYTrace();
				Traces.Add(trace);
				trace.Line.Color = Utility.ColorByIndex(Traces.Count - 1);
				trace.SetData(xyData);
				PlotAll();

			}
		}
		/// <summary>
		/// Same steps for separate X and Y arrays. XYTrace.SetData throws ArgumentException when
		/// the lengths differ, and in the append branch the new trace is already in the collection
		/// when that happens.
		/// </summary>
		internal void PlotDirect(double[] xData, double[] yData)
		{
			ResetMinMax();
			XYTrace trace;
			bool bTracePlotted = false;
			if (this.Traces.Count == 0)
			{
				trace = new XYTrace();
				Traces.Add(trace);
				trace.SetData(xData, yData);
				PlotAll();
				return;
			}
			for (int i = 0; i < this.Traces.Count; i ++)
			{
				if (Traces[i].ReadyToPlot == false && Traces[i].DataPlotted == false)
				{
					Traces[i].SetData(xData, yData);
					PlotAll();
					bTracePlotted = true;
					return;
				}
			}
			if (bTracePlotted == false)
			{
				trace = new XYTrace();
				Traces.Add(trace);
				trace.Line.Color = Utility.ColorByIndex(Traces.Count - 1);
				trace.SetData(xData, yData);
				PlotAll();

			}
		}
		internal void PlotDirect(float[] xData, float[] yData)
		{
			ResetMinMax();
			XYTrace trace;
			bool bTracePlotted = false;
			if (this.Traces.Count == 0)
			{
				trace = new XYTrace();
				Traces.Add(trace);
				trace.SetData(xData, yData);
				PlotAll();
				return;
			}
			for (int i = 0; i < this.Traces.Count; i ++)
			{
				if (Traces[i].ReadyToPlot == false && Traces[i].DataPlotted == false)
				{
					Traces[i].SetData(xData, yData);
					PlotAll();
					bTracePlotted = true;
					return;
				}
			}
			if (bTracePlotted == false)
			{
				trace = new XYTrace();
				Traces.Add(trace);
				trace.Line.Color = Utility.ColorByIndex(Traces.Count - 1);
				trace.SetData(xData, yData);
				PlotAll();

			}
		}
		#endregion
		#region Designer
		internal class XYGraphDesigner : System.Windows.Forms.Design.ControlDesigner
		{
			public override ICollection AssociatedComponents
			{
				get
				{
					// Lists the traces as components tied to the control, so the designer handles
					// them together with the graph, for example when it is copied or deleted.
					return ((XYGraph)Component).Traces;
				}
			}
		}


		#endregion
    }

	#endregion
}
