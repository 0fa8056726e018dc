using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms.Design;
#pragma warning disable 1591
namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// MagnitudeSpectrumGraph class is used to view magnitude spectra data.
	/// </summary>
	[DefaultProperty("Traces"), Designer(typeof(MagnitudeSpectrumGraph.MagnitudeSpectrumGraphDesigner)),
		ToolboxBitmap(typeof(MagnitudeSpectrumGraph))]
	public sealed class MagnitudeSpectrumGraph : GraphBase
	{
	    private IContainer components;
	    private SpectrumTraceCollection m_magSpectrumTraceCollection;
        
		/// <summary>
		/// MagnitudeSpectrumGraph constructor to create a MagnitudeSpectrumGraph.
		/// </summary>
        public MagnitudeSpectrumGraph()
            : base()
		{
			Name = "MagnitudeSpectrumGraph";
			GraphType = GraphType.MagnitudeSpectrumGraph;

			// The typed collection and TracesInternal must be the same object, so traces added
			// through Traces are the ones the base class plots.
			m_magSpectrumTraceCollection = new SpectrumTraceCollection(this);
			TracesInternal = m_magSpectrumTraceCollection;

            Title.Text = "MagnitudeSpectrumGraph";

            XAxis.Caption.Text = "Frequency";
            XAxis.MinValue = 0;
            XAxis.MaxValue = 5000;
            // Init values keep the starting 0 to 5000 Hz range so rescaling can return to it; set
            // them after MinValue and MaxValue or they hold the old values.
            XAxis.InitMinValue = XAxis.MinValue;
            XAxis.InitMaxValue = XAxis.MaxValue;
            XAxis.AutomaticScaling = true;

            XAxis.MajorTick.Spacing = 500;
            XAxis.TickLabels.TicksPerLabel = 3;
            XAxis.TickLabels.Units = "Hz";
            XAxis.YIntercept = 0;

            YAxis.Caption.Text = "Mag";
		    YAxis.TickLabels.Format = "Mt4";
            YAxis.MinValue = 0;
            YAxis.MaxValue = 200;
            // Same for the Y axis: the starting 0 to 200 range is kept in InitMinValue and
            // InitMaxValue.
            YAxis.InitMinValue = YAxis.MinValue;
            YAxis.InitMaxValue = YAxis.MaxValue;
            YAxis.AutomaticScaling = true;
            YAxis.XIntercept = 0;
            YAxis.TickLabels.TicksPerLabel = 1;
            YAxis.Caption.Position = ContentAlignment.MiddleLeft;

            // Extra right margin so the last tick label with its Hz unit fits inside the control.
            MarginRight = 28;
        }

		/// <summary>
		/// Dispose resources allocated to the MagnitudeSpectrumGraph.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				for (int i = 0; i < Traces.Count; i++)
				{
					Traces[i].Dispose();
				}
			}
			base.Dispose(disposing);
		}

	    
		/// <summary>
		/// SpectrumTraces of a MagnitudeSpectrumGraph.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Graph Appearance"),
		Description("Collection of the Trace  that holds Markers and data display configurations for each data channel.")]
		public SpectrumTraceCollection Traces
		{
			get
			{
				return m_magSpectrumTraceCollection;
			}
		}

		/// <summary>
		/// Plot default trace using the complex data in a Complex array. 
		/// The startFrequeny & stopFrequency values are required to calculate 
		/// the X-axis numerical range for complex data array.
		/// Note: For high performance, you should use the real time version 
		/// MagnitudeSpectrumGraphRt.
		/// </summary>
		/// <param name="complexData">Complex data values in a Complex array.</param>
		/// <param name="startFrequency">A double value of the start frequency.</param>
		/// <param name="stopFrequency">A double value of the stop frequency.</param>
		public void PlotDefaultTrace(Complex[] complexData, double startFrequency,
            double stopFrequency)
		{
			Traces[0].SetData(complexData, startFrequency, stopFrequency);
			PlotAll();
		}
		/// <summary>
		/// Plot default trace using the complex data in a Spectrum object. 
		/// Note: For high performance, you should use the real time version MagnitudeSpectrumGraphRt.
		/// </summary>
		/// <param name="spectrum">A Spectrum object.</param>
        public void PlotDefaultTrace(Spectrum spectrum)
		{
            // Uses the spectrum's own start and stop frequency to lay out the X axis.
            PlotDefaultTrace(spectrum.GetYData(), spectrum.StartFrequency, spectrum.StopFrequency);
		}

        /// <summary>
        /// Fills the first trace that has neither data waiting nor data already drawn; only when
        /// none is free is a new trace appended. ResetMinMax runs first so the ranges are rebuilt
        /// from the traces.
        /// </summary>
        internal void PlotDirect(Complex[] complexData, double startFrequency,
            double stopFrequency)
		{
			ResetMinMax();

			SpectrumTrace newSpectrumTrace;
			bool bUnplottedTraceExist = false;
			if (Traces.Count == 0)
			{
				newSpectrumTrace = new SpectrumTrace();
				Traces.Add(newSpectrumTrace);
                newSpectrumTrace.SetData(complexData, startFrequency, stopFrequency);
				PlotAll();
			}
			else
			{
				for (int i = 0; i < Traces.Count; i++)
				{
					if (Traces[i].ReadyToPlot == false &&
						Traces[i].DataPlotted == false)
					{
                        Traces[i].SetData(complexData, startFrequency, stopFrequency);
						PlotAll();
						bUnplottedTraceExist = true;
						break;
					}
				}
				if (bUnplottedTraceExist == false)
				{
					newSpectrumTrace = new SpectrumTrace();
					Traces.Add(newSpectrumTrace);

					// Colour is picked from the new trace's index, e.g. with three traces already
					// present the new one gets ColorByIndex(3).
					newSpectrumTrace.Line.Color = Utility.ColorByIndex(Traces.Count - 1);

                    newSpectrumTrace.SetData(complexData, startFrequency, stopFrequency);
					PlotAll();
				}
			}
		}

        /// <summary>
        /// Widens the graph ranges over traces 0 to iTrc inclusive, so iTrc must be below
        /// Traces.Count. Bounds only grow; call ResetMinMax first for a fresh range.
        /// </summary>
        internal void GetMinMax(int iTrc)
        {
            for (int i = 0; i <= iTrc; i++)
            {
                SpectrumTrace tr = Traces[i];

                // Float traces keep their bounds in the float fields; any other type reads the
                // double fields.
                if (tr.DataSetType == DataSetType.Float)
                {
                   if (tr.XMinFloat < XMin) XMin = tr.XMinFloat;
                   if (tr.XMaxFloat > XMax) XMax = tr.XMaxFloat;
                   if (tr.YMinFloat < YMin) YMin = tr.YMinFloat;
                   if (tr.YMaxFloat > YMax) YMax = tr.YMaxFloat;
                }
                else if (tr.DataSetType != DataSetType.Float)
                {
                    if (tr.XMinDouble < XMin) XMin = tr.XMinDouble;
                    if (tr.XMaxDouble > XMax) XMax = tr.XMaxDouble;
                    if (tr.YMinDouble < YMin) YMin = tr.YMinDouble;
                    if (tr.YMaxDouble > YMax) YMax = tr.YMaxDouble;
                }
            }
            // Marks the graph as plotted once the bounds cover every trace up to iTrc.
            DataPlotted = true;
        }

        internal override Trace CreateTrace()
        {
            return new SpectrumTrace();
        }


        internal class MagnitudeSpectrumGraphDesigner : ControlDesigner
        {
            public override System.Collections.ICollection AssociatedComponents
            {
                get { return (Component as MagnitudeSpectrumGraph).Traces; }
            }
        }
	}
}
