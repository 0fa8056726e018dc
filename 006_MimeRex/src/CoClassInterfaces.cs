namespace MimeRex
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interfaces: each is its class's default interface, under that interface's IID, and
    /// CoClass names the class that creating it makes.
    /// </summary>
    [ComImport]
    [Guid("8FBF0BAD-0DF1-4E33-BC1C-9BC85C4B4847")]
    [CoClass(typeof(ApplicationClass))]
    public interface Application : IApplication, _IApplicationEvents_Event
    {
    }

    [ComImport]
    [Guid("EE7C86E7-3860-4BA0-823C-B7F8DAF38C6C")]
    [CoClass(typeof(CalibratorClass))]
    public interface Calibrator : ICalibrator
    {
    }

    [ComImport]
    [Guid("AA8AE9E1-FF5A-4B38-8A2D-BBC724230B37")]
    [CoClass(typeof(MeasurementConfigurationClass))]
    public interface MeasurementConfiguration : IMeasurementConfiguration
    {
    }

    [ComImport]
    [Guid("D2B389B6-A663-4AA3-9807-443D1FE27DAF")]
    [CoClass(typeof(PulseGeneratorClass))]
    public interface PulseGenerator : IPulseGenerator
    {
    }

    /// <summary>
    /// The events of the source interface; like the class's other extern members, their accessors
    /// are internal calls that the runtime forwards to COM, handing each handler to
    /// _IApplicationEvents_EventProvider.
    /// </summary>
    public partial class ApplicationClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IApplicationEvents_QuitEventHandler Quit;

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IApplicationEvents_MeasureCompletedEventHandler MeasureCompleted;
    }
}
