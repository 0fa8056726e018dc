using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
#pragma warning disable 1591
namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Graph component with Y values only.
	/// </summary>
	[Designer(typeof(YGraph.YGraphDesigner)), DefaultProperty("Traces"),
		ToolboxBitmap(typeof(YGraph))]
	public sealed class YGraph : GraphBase
	{
		private IContainer components;
		private YTraceCollection m_yGraphTraceCollection;
		/// <summary>
		/// YGraph constructor to create a YGraph.
		/// </summary>
		public YGraph()
			: base()
		{
			Name = "YGraph";
			GraphType = GraphType.YGraph;

			// The typed collection and TracesInternal must be the same object, so traces added
			// through Traces are the ones the base class plots.
			m_yGraphTraceCollection = new YTraceCollection(this);
			TracesInternal = m_yGraphTraceCollection;

            Title.Text = "YGraph";

            //X-axis default attributes
            XAxis.MinValue = 0;
            // InitMinValue keeps the starting minimum so rescaling can return to it; set it after
            // MinValue or it keeps the old value.
            XAxis.InitMinValue = XAxis.MinValue;
            XAxis.AutomaticScaling = true;

            XAxis.MajorTick.Spacing = 10;
            XAxis.TickLabels.Format = "G";
            XAxis.Caption.Text = "Index";
            XAxis.TickLabels.TicksPerLabel = 1;

            YAxis.TickLabels.TicksPerLabel = 1;
            YAxis.XIntercept = 0;
		}
		/// <summary>
		/// Dispose resources allocated to the YGraph.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				foreach (Trace trace in m_yGraphTraceCollection)
				{
					trace.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// YTraces of a YGraph.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Graph Appearance"),
		Description("Collection of the Trace  that holds Markers and data display configurations for each data channel.")]
		public YTraceCollection Traces
		{
			get
			{
				return m_yGraphTraceCollection;
			}
		}
		/// <summary>
		/// Plot default trace using the y values in a float array. 
		/// The default X-axis data are from 0 - (float array length -1). 
		/// Note: For high performance, you should use the real time version YGraphRt.
		/// </summary>
		/// <param name="yData">Y values in a float array.</param>
		public void PlotDefaultTrace(float[] yData)
		{
			Traces[0].SetData(yData);
			PlotAll();
		}
		/// <summary>
		/// Plot default trace using the y values in a double array. 
		/// The default X-axis data are from 0 - (double array length -1). 
		/// Note: For high performance, you should use the real time version YGraphRt.
		/// </summary>
		/// <param name="yData">Y values in a double array.</param>
		public void PlotDefaultTrace(double[] yData)
		{
			Traces[0].SetData(yData);
			PlotAll();
		}
		/// <summary>
		/// The base class calls this when it needs a new trace, so every trace in this graph is a
		/// YTrace.
		/// </summary>
		internal override Trace CreateTrace()
		{
			return new YTrace();
		}
		/// <summary>
		/// Fills the first trace that has neither data waiting nor data already drawn; only when
		/// none is free is a new trace appended. ResetMinMax runs first so the ranges are rebuilt
		/// from the traces rather than widened from the last plot.
		/// </summary>
		internal void PlotDirect(double[] yData)
		{
			ResetMinMax();

			YTrace newYTrace;
			bool bUnplottedTraceExist = false;
			if (Traces.Count == 0)
			{
				// The first trace keeps its default colour, so no ColorByIndex call is made here.
				newYTrace = new YTrace();
				Traces.Add(newYTrace);
				newYTrace.SetData(yData);
				PlotAll();
			}
			else
			{
				for (int i = 0; i < Traces.Count; i++)
				{
					if (Traces[i].ReadyToPlot == false &&
						Traces[i].DataPlotted == false)
					{
						Traces[i].SetData(yData);
						PlotAll();
						bUnplottedTraceExist = true;
						break;
					}
				}
				if (bUnplottedTraceExist == false)
				{
					newYTrace = new YTrace();
					Traces.Add(newYTrace);

					// Colour is picked from the new trace's index, e.g. with three traces already
					// present the new one gets ColorByIndex(3).
					newYTrace.Line.Color = Utility.ColorByIndex(Traces.Count - 1);

					newYTrace.SetData(yData);
					PlotAll();
				}
			}
		}
		/// <summary>
		/// Same rules as the double overload, for float input.
		/// </summary>
		internal void PlotDirect(float[] yData)
		{
			ResetMinMax();

			YTrace newYTrace;
			bool bUnplottedTraceExist = false;
			if (Traces.Count == 0)
			{
				newYTrace = new YTrace();
				Traces.Add(newYTrace);
				newYTrace.SetData(yData);
				PlotAll();
			}
			else
			{
				for (int i = 0; i < Traces.Count; i++)
				{
					if (Traces[i].ReadyToPlot == false &&
						Traces[i].DataPlotted == false)
					{
						Traces[i].SetData(yData);
						PlotAll();
						bUnplottedTraceExist = true;
						break;
					}
				}
				if (bUnplottedTraceExist == false)
				{
					newYTrace = new YTrace();
					Traces.Add(newYTrace);

					newYTrace.Line.Color = Utility.ColorByIndex(Traces.Count - 1);

					newYTrace.SetData(yData);
					PlotAll();
				}
			}
		}

		internal class YGraphDesigner : System.Windows.Forms.Design.ControlDesigner
		{
			public override System.Collections.ICollection AssociatedComponents
			{
				get { return (Component as YGraph).Traces; }
			}
		}
	}
}
