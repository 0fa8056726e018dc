// Stands in for the H2oEdit ActiveX control (008, and the control 005's AxH2oEdit hosts): a
// numeric edit whose _DH2oEdit events let the advised sinks decide the value it takes.
namespace Stubs
{
    using H2OEDITLib;

    public class H2oEditControl : EventSource<_DH2oEdit>
    {
        public double Value;

        /// <summary>
        /// The value changes to x from input source src: each sink may rewrite x, and the control
        /// takes what comes back.
        /// </summary>
        public void Change(double x, int src)
        {
            Raise(delegate(_DH2oEdit sink) { sink.Change(ref x, src); });
            Value = x;
        }

        /// <summary>
        /// Raw input (ticks at tickRate, or kbdVal typed): the control takes the finalVal that the
        /// last sink hands back.
        /// </summary>
        public void RawChange(int inputSrc, int ticks, int tickRate, double kbdVal)
        {
            double currVal = Value;
            Raise(delegate(_DH2oEdit sink) { sink.OnRawChange(currVal, inputSrc, ticks, tickRate, kbdVal, out Value); });
        }
    }
}
