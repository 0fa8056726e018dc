using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.TMFrameworkInternal;
using Agilent.TMFrameworkInternal.DataAnalysis;
using Agilent.TMFrameworkInternal.DataVisualization;

// A test signal as a Waveform, windowed and transformed with Dsp, shown in a waveform graph and
// a magnitude spectrum graph on one form.
static class Program
{
    [STAThread]
    static void Main()
    {
        // 1 kHz and 3 kHz sines sampled at 16 kHz, 256 points.
        const double timeBetweenPoints = 1.0 / 16000;
        double[] samples = new double[256];
        for (int i = 0; i < samples.Length; i++)
        {
            double t = i * timeBetweenPoints;
            samples[i] = Math.Sin(2 * Math.PI * 1000 * t) + 0.25 * Math.Sin(2 * Math.PI * 3000 * t);
        }
        Waveform signal = new Waveform(samples, 0, timeBetweenPoints);
        Spectrum spectrum = Dsp.FFT(Dsp.Hanning(signal));

        Form form = new Form();
        form.Text = "Waveform and spectrum";
        form.ClientSize = new Size(640, 600);

        WaveformGraph waveformGraph = new WaveformGraph();
        waveformGraph.Bounds = new Rectangle(0, 0, 640, 300);
        waveformGraph.Traces.Add(new WaveformTrace());
        form.Controls.Add(waveformGraph);
        waveformGraph.PlotDefaultTrace(signal);

        MagnitudeSpectrumGraph spectrumGraph = new MagnitudeSpectrumGraph();
        spectrumGraph.Bounds = new Rectangle(0, 300, 640, 300);
        spectrumGraph.Traces.Add(new SpectrumTrace());
        form.Controls.Add(spectrumGraph);
        spectrumGraph.PlotDefaultTrace(spectrum);

        Application.Run(form);
    }
}
