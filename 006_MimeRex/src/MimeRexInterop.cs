// automatically generated C#; do not change
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MimeRex {
    /// <summary>
    /// MeasurementConfiguration Class
    /// </summary>
    [ComImport()]
    [Guid("9BE0F3D1-758C-40ED-81C2-6CED15DBD2CD")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MeasurementConfigurationClass : IMeasurementConfiguration, MeasurementConfiguration    {
        /// <summary>
        /// Every member of this class is extern with InternalCall, so none has a managed body. The
        /// runtime forwards each call to the COM object created for the class's Guid, and DispId
        /// gives each member's dispatch identifier for late-bound callers. A failing result from
        /// the COM object reaches the caller as a .NET exception. AddFund takes no argument and
        /// returns nothing, so callers learn the new count from GetNumFunds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void AddFund();
        /// <summary>
        /// GetNumFunds returns the count held by the COM object. AddFund, RemoveFund and InsertFund
        /// change that count, so read it again after those calls rather than keeping an earlier
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern int GetNumFunds();
        /// <summary>
        /// RemoveFund and InsertFund each take a position in the fund list, and the COM object
        /// decides which positions it accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void RemoveFund([In()] int lFundIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void InsertFund([In()] int lFundIndex);
        /// <summary>
        /// AddSweepSeg appends a segment to the fund chosen by lFundIndex, and SetSweepSeg rewrites
        /// one already addressed by lSegIndex. GetNumSegs reports how many segments a fund holds.
        /// mode is a SweepMode, passed as its underlying int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void AddSweepSeg([In()] int lFundIndex, [In()] double dStart, [In()] double dStop, [In()] int lNumPoints, [In()] SweepMode mode);
        /// <summary>
        /// mode carries no In attribute, but as a by-value enum it is still marshaled only into the
        /// call, like the other arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void SetSweepSeg([In()] int lFundIndex, [In()] int lSegIndex, [In()] double dStart, [In()] double dStop, [In()] int lNumPoints, SweepMode mode);
        /// <summary>
        /// All four text arguments are marshaled as BSTRs, so the multiplier and offsets travel as
        /// strings, not as numbers, and the COM object interprets them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void SetCoupledSweep([In()] int lFundIndex, [In(), MarshalAs(UnmanagedType.BStr)] string strCoupledVar, [In(), MarshalAs(UnmanagedType.BStr)] string strMultiplier, [In(), MarshalAs(UnmanagedType.BStr)] string strOffset, [In(), MarshalAs(UnmanagedType.BStr)] string strOffsetMultiplier);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void RemoveSweepSeg([In()] int lFundIndex, [In()] int lSegIndex);
        /// <summary>
        /// SetIFBW and GetIFBW form a pair keyed by lFundIndex, so each fund holds its own value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void SetIFBW([In()] int lFundIndex, [In()] double dIFBW);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern double GetIFBW([In()] int lFundIndex);
        /// <summary>
        /// SetMaxHarmOrder and GetMaxHarmOrder are a per-fund pair, and so are SetMaxMixOrder and
        /// GetMaxMixOrder below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void SetMaxHarmOrder([In()] int lFundIndex, [In()] int lMaxHarmOrder);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern int GetMaxHarmOrder([In()] int lFundIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void SetMaxMixOrder([In()] int lFundIndex, [In()] int lMaxMixOrder);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern int GetMaxMixOrder([In()] int lFundIndex);
        /// <summary>
        /// Sources follow the same pattern as funds. AddSource appends, InsertSource and
        /// RemoveSource take a position, and GetNumSources gives the current count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void AddSource();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern int GetNumSources();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void RemoveSource([In()] int lSourceIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void InsertSource([In()] int lSourceIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void SourceOn([In()] int lSourceIndex, [In()] bool bState);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void SetPowerSeg([In()] int lSourceIndex, [In()] int lSegIndex, [In()] double dStart, [In()] double dStop, [In()] int lNumPoints, SweepMode mode);
        /// <summary>
        /// SetFundFreq takes one index into the source list and one into the fund list, so it ties
        /// entries of the two lists together.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern void SetFundFreq([In()] int lSourceIndex, [In()] int lFundIndex);
        /// <summary>
        /// mixIndices is an object marshaled as a VARIANT (UnmanagedType.Struct), so a caller can
        /// pass an array or a scalar. The COM object determines which element types it accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern void SetMixFreq([In()] int lSourceIndex, [In(), MarshalAs(UnmanagedType.Struct)] object mixIndices);
        /// <summary>
        /// Center frequency and spacing are passed as BSTR text, and lNumTones is a count.
        /// SetTonePower and SetTonePhase then address single tones of a source by lToneIndex.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern void SetMultitoneFreq([In()] int lSourceIndex, [In(), MarshalAs(UnmanagedType.BStr)] string strCenterFreq, [In(), MarshalAs(UnmanagedType.BStr)] string strFreqSpacing, [In()] int lNumTones);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern void SetTonePower([In()] int lSourceIndex, [In()] int lToneIndex, [In(), MarshalAs(UnmanagedType.BStr)] string strPowerOffset);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern void SetTonePhase([In()] int lSourceIndex, [In()] int lToneIndex, [In(), MarshalAs(UnmanagedType.BStr)] string strPhase);
        /// <summary>
        /// mode takes a PowerMode value, which is 0 for PowerMode_SingleSweep and 1 for
        /// PowerMode_SegmentSweep.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern void SetPowerMode([In()] int lSourceIndex, [In()] PowerMode mode);
        /// <summary>
        /// AddLinearSweepVar and AddLogSweepVar take the same name, start, stop and point count and
        /// differ only in which COM method runs. AddPointSweepVar instead takes an explicit list of
        /// points as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern void AddLinearSweepVar([In(), MarshalAs(UnmanagedType.BStr)] string name, [In()] double dStart, [In()] double dStop, [In()] int lNumPoints);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern void AddLogSweepVar([In(), MarshalAs(UnmanagedType.BStr)] string name, [In()] double dStart, [In()] double dStop, [In()] int lNumPoints);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern void AddPointSweepVar([In(), MarshalAs(UnmanagedType.BStr)] string name, [In(), MarshalAs(UnmanagedType.Struct)] object points);
        /// <summary>
        /// GetNumVars and GetVarName together let a caller walk the variables by index.
        /// GetVarName's BSTR result is converted into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern int GetNumVars();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetVarName([In()] int lVarIndex);
        /// <summary>
        /// RemoveVar removes a variable by name, and RemoveVar2 removes one by index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern void RemoveVar([In(), MarshalAs(UnmanagedType.BStr)] string name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern void RemoveVar2([In()] int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern void SetInternalSource([In()] int lSourceIndex, [In()] int lPortNum, [In()] ALCMode enAlcMode);
        /// <summary>
        /// SetExternalSource takes an address string, eleven command arrays and a timeout. Each
        /// array is passed by reference as a SAFEARRAY, so callers must pass Array variables rather
        /// than expressions. lTimeOut has no In attribute but is a by-value int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern void SetExternalSource([In()] int lSourceIndex, [In(), MarshalAs(UnmanagedType.BStr)] string addr, [In()] ref Array initCmds, [In()] ref Array setFreqCmds, [In()] ref Array setPowerCmds, [In()] ref Array sourceOnCmds, [In()] ref Array sourceOffCmds, [In()] ref Array multitoneTableCmds, [In()] ref Array multitoneRowCmds, [In()] ref Array multitoneOnCmds, [In()] ref Array multitoneOffCmds, [In()] ref Array setPhaseCmds, [In()] ref Array closeCmds, int lTimeOut);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern int GetNumSegs([In()] int lFundIndex);
    }

    /// <summary>
    /// PowerMode Enumeration
    /// </summary>
    [Guid("8B056D0A-C498-30C5-9DF4-D3E6FFFF721C")]
    public enum PowerMode {
        PowerMode_SingleSweep,
        PowerMode_SegmentSweep,
    }

    /// <summary>
    /// PulseGenerator Class
    /// </summary>
    [ComImport()]
    [Guid("3EDD1851-2927-40EE-BE38-91860E760A3B")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PulseGeneratorClass : IPulseGenerator, PulseGenerator    {
        /// <summary>
        /// Each get_/set_ pair has SpecialName and shares one DispId, so together they form a
        /// single COM property indexed by ID. IDispatch tells the getter from the setter by invoke
        /// kind, not by number, and C# code calls them as ordinary methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(3)]
        public virtual extern double get_Delay([In()] int ID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(3)]
        public virtual extern void set_Delay([In()] int ID, [In()] double pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(4)]
        public virtual extern double get_Width([In()] int ID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(4)]
        public virtual extern void set_Width([In()] int ID, [In()] double pVal);
        /// <summary>
        /// Invert follows the same indexed get/set pattern as Delay and Width, but with a bool
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(5)]
        public virtual extern bool get_Invert([In()] int ID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(5)]
        public virtual extern void set_Invert([In()] int ID, [In()] bool pVal);
        /// <summary>
        /// PulseSettingsApplicable takes no argument and returns a BSTR converted into a managed
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string PulseSettingsApplicable();
    }

    /// <summary>
    /// SweepMode Enumeration
    /// </summary>
    [Guid("B33F6B27-9F24-3531-B3C5-4C443E30D680")]
    public enum SweepMode {
        /// <summary>
        /// SweepMode values are 0, 1 and 2 in declaration order. AddSweepSeg, SetSweepSeg and
        /// SetPowerSeg receive them as plain ints, so reordering the members would change what the
        /// COM object sees.
        /// </summary>
        SweepMode_LinearVolts,
        SweepMode_Linear,
        SweepMode_Log,
    }

    /// <summary>
    /// _IApplicationEvents Interface group
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("98FFE736-BCF1-45D9-A4DD-57D9D91570D6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IApplicationEvents {
        /// <summary>
        /// The interface is dispatch-only, so the COM object raises events by calling IDispatch
        /// Invoke with these DispIds. A sink must keep 1 for Quit and 2 for MeasureCompleted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Quit();
        /// <summary>
        /// validMeas travels from the COM object to the sink. The MeasureCompleted handler delegate
        /// below has the same signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void MeasureCompleted(bool validMeas);
    }

    /// <summary>
    /// Structure tagNAComplex
    /// </summary>
    /// <param name="Re">Structure Field</param>
    /// <param name="Im">Structure Field</param>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tagNAComplex {
        /// <summary>
        /// Sequential layout with Pack=4 places Re at offset 0 and Im at offset 4, for 8 bytes in
        /// all. Swapping the two fields would swap the real and imaginary parts in native memory.
        /// </summary>
        public float Re;
        public float Im;
    }

    /// <summary>
    ///EventHandler for _IApplicationEvents_QuitEvent
    /// </summary>
    [ComVisible(false)]
    public delegate void _IApplicationEvents_QuitEventHandler();

    /// <summary>
    ///EventHandler for _IApplicationEvents_MeasureCompletedEvent
    /// </summary>
    /// <param name="validMeas">bool validMeas</param>
    [ComVisible(false)]
    public delegate void _IApplicationEvents_MeasureCompletedEventHandler(bool validMeas);

// automatically generated C#; do not change
}
