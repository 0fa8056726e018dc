/*
 * Phase spectrum graph control that loads complex spectrum data into SpectrumTrace objects held in
 * its own SpectrumTraceCollection, then calls PlotAll. The constructor builds that collection,
 * hands the same instance to TracesInternal, and sets the axis defaults: frequency from 0 to 5000
 * Hz with major ticks every 500 on X, and radians on Y. PlotDefaultTrace writes into trace 0,
 * while PlotDirect fills the first trace that is neither ready nor plotted, or appends a new
 * colored trace when none is free. A nested designer reports the traces as components associated
 * with the control.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms.Design;



namespace Agilent.TMFrameworkInternal.DataVisualization
{
	[ToolboxBitmap(typeof(PhaseSpectrumGraph))]
	[DefaultProperty("Traces")]
	[Designer(typeof(PhaseSpectrumGraph.PhaseSpectrumGraphDesigner))]
	public sealed class PhaseSpectrumGraph : GraphBase
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private SpectrumTraceCollection m_phaseSpectrumTraceCollection;

		#region Constructors

		public PhaseSpectrumGraph() 
		{
			Name = "PhaseSpectrumGraph";
			GraphType = GraphType.PhaseSpectrumGraph;
			// The collection is given this graph as its owner, so traces added later belong to
			// this control.
			m_phaseSpectrumTraceCollection = new SpectrumTraceCollection(this);	// this instance
			// The same collection object is now reachable through both TracesInternal and the
			// public Traces property.
			TracesInternal = m_phaseSpectrumTraceCollection;

			// Adjust the graph's Title property attributes.
			Title.Text = "PhaseSpectrumGraph";

			// Adjust XAxis property attributes.
			XAxis.Caption.Text = "Frequency";
			XAxis.MinValue = 0;
			XAxis.MaxValue = 5000;
			// The initial range is copied from the values just set, so it starts as 0 to 5000.
			XAxis.InitMinValue = XAxis.MinValue;
			XAxis.InitMaxValue = XAxis.MaxValue;

			// Adjust XAxis.TickLabels property attributes.
			XAxis.AutomaticScaling = true;
			// With a span of 5000 and a spacing of 500 this gives ten major intervals, and a label
			// on every third tick.
			XAxis.MajorTick.Spacing = 500;
			XAxis.TickLabels.TicksPerLabel = 3;
			XAxis.TickLabels.Units = "Hz";
			XAxis.YIntercept = 0;

			// Adjust YAxis.TickLable property attributes.
			YAxis.TickLabels.Format = "Mt4";
			YAxis.Caption.Text = "Phase(rad)";
			YAxis.Caption.Position = ContentAlignment.MiddleLeft;
			YAxis.TickLabels.TicksPerLabel = 1;
			YAxis.XIntercept = 0;

			this.MarginRight = 28;

		}
		#endregion  // Constructors

		#region Desctructor
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}

				// Each trace is disposed only on the disposing path, before base.Dispose runs.
				for(int index = 0; index < Traces.Count; index ++)
				{
					Traces[index].Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion Desctructor

		#region Properties
		/// <summary>
		/// Collection of the Trace that holds Markers and data display configurations for each data channel.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Collection of the Trace that holds Markers and data display configurations for each data channel.")]
		[Category("Graph Appearance")]
		public SpectrumTraceCollection Traces
		{
			get { return m_phaseSpectrumTraceCollection; }
		}
		#endregion Properties

		#region Public Method (Graph)

		#region For User
		public void PlotDefaultTrace(Complex[] complexData, double startFrequency, double stopFrequency)
		{
			// Trace 0 is overwritten on every call, whatever the other traces hold.
			Traces[0].SetData(complexData, startFrequency, stopFrequency);
			PlotAll();
		}

		public void PlotDefaultTrace(Spectrum spectrum)
		{
			// The spectrum is unpacked into its Y data and frequency bounds; a null spectrum
			// throws NullReferenceException here.
			PlotDefaultTrace(spectrum.GetYData(),spectrum.StartFrequency, spectrum.StopFrequency);
		}
		#endregion For User

		#region For Framework


		internal void PlotDirect(Complex[] complexData, double startFrequency, double stopFrequency)
		{
			// ResetMinMax runs before any trace is chosen, on every path through this method.
			ResetMinMax();

			//Filling data of data from smallest trace number
			if(Traces.Count == 0)
			{
				// The first trace created for an empty collection keeps its default line color,
				// unlike traces appended further down.
				SpectrumTrace tempTrace = new SpectrumTrace();
				Traces.Add(tempTrace);
				tempTrace.SetData(complexData, startFrequency, stopFrequency);
				PlotAll();
				return;
			}
			for(int i = 0 ; i< Traces.Count; i++)
			{
				// A trace counts as free only when it is neither ready to plot nor already
				// plotted; the search stops at the lowest such index.
				if(Traces[i].ReadyToPlot == false && Traces[i].DataPlotted == false)
				{
					Traces[i].SetData(complexData, startFrequency, stopFrequency);
					PlotAll();
					return;
				}
			}
			
			//There is no trace that has not ready data. So create new one
			SpectrumTrace  newTrace = new SpectrumTrace();
			Traces.Add(newTrace);
			// The new trace's index picks its color, e.g. with three traces after Add,
			// ColorByIndex(2) gives LightCyan.
			newTrace.Line.Color = this.Utility.ColorByIndex(Traces.Count-1);
			newTrace.SetData(complexData, startFrequency, stopFrequency);
			PlotAll();
		}

		#endregion For Framework

		#endregion Public Method (Graph)

		#region Internal Override Method 
		internal override Trace CreateTrace()
		{
			return new SpectrumTrace();
		}
		#endregion Internal Override Method 

		#region Designer
		internal class PhaseSpectrumGraphDesigner : ControlDesigner
		{
			public override 
				System.Collections.ICollection
				AssociatedComponents
			{
				get 
				{
					// Listing the traces here ties them to the graph in the designer, so
					// operations on the control also cover its traces.
					return (
						(PhaseSpectrumGraph)Component
						).Traces;
				}
			}

		}
		#endregion Designer
	}

}
