using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Agilent.TMFrameworkInternal.DataVisualization
{		
	/// <summary>
	/// <para>
	/// Class that contains WaveformPPlot on which the time domain data acquired by the radio or
	/// from other sources will be shown.
	/// </para>
	/// <para>
	/// Use <b>WaveformGraph</b>
	/// to display waveform data.
	/// </para>
	/// <para>
	/// Each trace shows the magnitude of consecutive data points from left to right. Use
	/// <see cref="Agilent.TMFrameworkInternal.DataVisualization.WaveformTrace.Interval">Interval</see> 
	/// to control the distance between each data point on the x axis in time domain traces.
	/// </para> 
	/// </summary>		
	[System.ComponentModel.Designer(typeof(Agilent.TMFrameworkInternal.DataVisualization.WaveformGraph.WaveformGraphDesigner))]
	[System.ComponentModel.DefaultProperty("Traces")]
	[System.Drawing.ToolboxBitmap(typeof(WaveformGraph))]
	public sealed class WaveformGraph : GraphBase
	{
		#region member
		private System.ComponentModel.IContainer components;
		private WaveformTraceCollection m_waveformTraceCollection;
		#endregion

		#region Constructor/Dispose

		/// <summary>
		/// Constructor. 
		/// </summary>
		public WaveformGraph()
		{
			this.Name = "WaveformGraph";
			this.GraphType = Agilent.TMFrameworkInternal.DataVisualization.GraphType.WaveformGraph;
			m_waveformTraceCollection = new WaveformTraceCollection(this);
			this.TracesInternal = m_waveformTraceCollection;
			this.Title.Text = "WaveformGraph";
			this.XAxis.MinValue = 0.0f;
			this.XAxis.InitMinValue = this.XAxis.MinValue;
			this.XAxis.AutomaticScaling = true;
			this.XAxis.MajorTick.Spacing = 10.0f;	
			this.XAxis.TickLabels.TicksPerLabel = 1;
			this.XAxis.YIntercept = 0.0f;
			this.XAxis.TickLabels.Units = "s";
			this.YAxis.TickLabels.Units = "V";
			this.YAxis.TickLabels.TicksPerLabel = 1;
			this.YAxis.Caption.Position = System.Drawing.ContentAlignment.MiddleLeft;
			this.YAxis.XIntercept = 0.0f;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				// The traces are disposed with the graph, so a trace cannot outlive or be shared
				// after its graph is disposed.
				for (int i=0; i<this.Traces.Count; i++)
					this.Traces[i].Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Designer-related

		internal class WaveformGraphDesigner: System.Windows.Forms.Design.ControlDesigner
		{
			public override System.Collections.ICollection AssociatedComponents 
			{				
				get
				{
					// Returns the trace collection so the designer treats the traces as part of
					// this control, for example when the graph is copied or deleted.
					return((WaveformGraph)Component).Traces;
				}
			}
		}

		#endregion
		
		#region WaveformGraph Properties

		[
		System.ComponentModel.Category("Graph Appearance"),
		System.ComponentModel.Description("Collection of the Trace that holds Markers and data display configurations for each data channel."),
		System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility.Content)),
		]
		public WaveformTraceCollection Traces
		{
			get
			{
				return m_waveformTraceCollection;
			}			
		}
		#endregion

		#region Plot

		#region PlotDefaultTrace
		
		/// <summary>
		/// Sets a new list of yData (magnitude only) to the first trace in the TraceCollection
		/// and then plots it on the time domain WavePlot. 
		/// If this method is used before any other SetData() methods,
		/// the first trace will be set as the only/default trace. Otherwise, 
		/// the first trace will always be overwritten except cleared.
		/// If you want to plot extra traces, please define those traces.
		/// </summary>	
		/// <param name="yData">Y data.</param>
		/// <param name="startTime">Start time.</param>
		/// <param name="stopTime">Stop time.</param>
		public void PlotDefaultTrace(double[] yData, double startTime, double stopTime)
		{		
			// Assumes at least one trace exists; on an empty collection the indexer throws instead
			// of creating one.
			this.Traces[0].SetData(yData, startTime, stopTime);
			this.PlotAll();
		}			
	
		/// <summary>
		/// Sets a new list of yData (magnitude only) to the first trace in the TraceCollection
		/// and then plots it on the time domain WavePlot.
		/// If this method is used before any other SetData() methods,
		/// the first trace will be set as the only/default trace. Otherwise, 
		/// the first trace will always be overwritten except cleared.
		/// If you want to plot extra traces, please define those traces.
		/// </summary>		
		/// <param name="yData">Y data.</param>
		/// <param name="startTime">Start time.</param>
		/// <param name="stopTime">Stop time.</param>
		public void PlotDefaultTrace(float[] yData, float startTime, float stopTime)
		{		
			// Like the double overload, this needs Traces[0] to exist and always overwrites it
			// instead of adding a trace.
			this.Traces[0].SetData(yData, startTime, stopTime);
			this.PlotAll();
		}			

		/// <summary>
		/// Sets the Waveform data to the first trace in the TraceCollection
		/// and then plots it on the time domain WavePlot.
		/// If this method is used before any other SetData() methods,
		/// the first trace will be set as the only/default trace. Otherwise, 
		/// the first trace will always be overwritten except cleared.
		/// If you want to plot extra traces, please define those traces.
		/// </summary>		
		/// <param name="waveform">Waveform data.</param>
		public void PlotDefaultTrace(Waveform waveform)
		{		
			this.Traces[0].SetData(waveform);
			this.PlotAll();
		}		
		#endregion

		/// <summary>
		/// Creates a new Waveform Trace.
		/// </summary>
		/// <returns>Waveform Trace.</returns>
		internal override Trace CreateTrace() { return new Agilent.TMFrameworkInternal.DataVisualization.WaveformTrace(); }
		#endregion

		#region internal	
		/// <summary>
		/// Overloaded method to plot yData (double)
		/// However, to use this API in designer mode, 
		/// user has to set interval property in waveform trace. 
		/// This is because, designer uses xData (double) for next
		/// time method call and assumes interval can not happen(already have xData).
		/// </summary>
		/// <param name="yData">Y data.</param>
		/// <param name="startTime">Start time.</param>
		/// <param name="stopTime">Stop time.</param>
		internal void PlotDirect(double[] yData, double startTime, double stopTime)
		{
			// Resets the graph-wide min and max so the new data set alone defines the range before
			// PlotAll.
			this.ResetMinMax();
							
			WaveformTrace newTrace;

			bool dataSet = false;
			// With no traces, the first trace is created here with its default color.
			if (this.Traces.Count == 0)
			{
				newTrace = new WaveformTrace();
				Traces.Add(newTrace);
				newTrace.SetData(yData, startTime, stopTime);
				this.PlotAll();
			}
			else
			//search for the first trace that is not being be set
			{
				for (int i=0; i<this.Traces.Count; i++)
				{
					// A trace is reused only if it has neither data waiting to plot nor data
					// already plotted, so existing traces are never overwritten.
					if ( (this.Traces[i].ReadyToPlot == false) && (this.Traces[i].DataPlotted == false) )
					{
						this.Traces[i].SetData(yData, startTime, stopTime);
						this.PlotAll();
						dataSet = true;
						break;
					}			
				}

				// Every trace is in use, so a new trace is appended.
				if (dataSet == false)
				{					
					newTrace = new WaveformTrace();
					Traces.Add(newTrace);

					// The color is picked by the new trace's index so each appended trace gets a
					// different color.
					newTrace.Line.Color = Utility.ColorByIndex(Traces.Count - 1);

					newTrace.SetData(yData, startTime, stopTime);
					this.PlotAll();
				}
			}
		}

		/// <summary>
		/// Overload method to plot yData (float)
		/// However, to use this API in designer mode, 
		/// user has to set interval property in waveform trace. 
		/// This is because, designer uses xData (float) for next
		/// time method call and assumes interval can not happen(already have xData).
		/// </summary>
		/// <param name="yData">Y data.</param>
		/// <param name="startTime">Start time.</param>
		/// <param name="stopTime">Stop time.</param>
		internal void PlotDirect(float[] yData, float startTime, float stopTime)
		{
			// The float version follows the same steps as the double overload: reset the range,
			// fill the first unused trace, or else append a new one.
			this.ResetMinMax();
							
			WaveformTrace newTrace;

			bool dataSet = false;
			if (this.Traces.Count == 0)
			{
				newTrace = new WaveformTrace();
				Traces.Add(newTrace);
				newTrace.SetData(yData, startTime, stopTime);
				this.PlotAll();
			}
			else
				//search for the first trace that is not being be set
			{
				for (int i = 0; i < this.Traces.Count; i++)
				{
					if ( (this.Traces[i].ReadyToPlot == false) && (this.Traces[i].DataPlotted == false) )
					{
						this.Traces[i].SetData(yData, startTime, stopTime);
						this.PlotAll();
						dataSet = true;
						break;
					}			
				}

				if (dataSet == false)
				{					
					newTrace = new WaveformTrace();
					Traces.Add(newTrace);

					// The color comes from the count after the Add, so it is the index of the new
					// trace.
					newTrace.Line.Color = Utility.ColorByIndex(Traces.Count - 1);

					newTrace.SetData(yData, startTime, stopTime);
					this.PlotAll();
				}
			}
		}		
		#endregion
	}
}
