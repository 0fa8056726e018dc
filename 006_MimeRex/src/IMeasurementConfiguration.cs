#pragma warning disable CS1591

namespace MimeRex
{
    /// <summary>
    /// The TypeLibTypeFlags FDispatchable and FDual let this interface be called through IDispatch
    /// and through its vtable.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    [global::System.Runtime.InteropServices.GuidAttribute("AA8AE9E1-FF5A-4B38-8A2D-BBC724230B37")]
    [global::System.Runtime.InteropServices.ComImport]
    public interface IMeasurementConfiguration
    {
        #region Methods

        /// <summary>
        /// Like every member here, this method does not set PreserveSig. A failing HRESULT from the
        /// component therefore surfaces as a managed exception instead of a return code, and that
        /// exception is where bad indexes or values show up for callers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddFund();

        /// <summary>
        /// The Int32 result is the COM [out, retval] value. The interop layer consumes the HRESULT
        /// before this value reaches the caller.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        global::System.Int32 GetNumFunds();

        /// <summary>
        /// RemoveFund and InsertFund take a fund position, while AddFund takes none. No range for
        /// lFundIndex is enforced on the managed side, so any out-of-range value is judged by the
        /// component and comes back as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveFund(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lFundIndex);

        /// <summary>
        /// Uses the same index parameter as RemoveFund. Inserting and removing shift the positions
        /// of later funds only if the component does so; nothing in this declaration fixes that
        /// behaviour.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InsertFund(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lFundIndex);

        /// <summary>
        /// Each segment is described by a start value, a stop value, a point count and a SweepMode.
        /// The enum is marshaled as its underlying integer, so the numeric values of SweepMode must
        /// match the component's definition.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddSweepSeg(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lFundIndex, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Double dStart, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Double dStop, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lNumPoints, 
            [global::System.Runtime.InteropServices.InAttribute()] global::MimeRex.SweepMode mode);

        /// <summary>
        /// Has the same shape as AddSweepSeg, plus lSegIndex to pick an existing segment. The mode
        /// parameter carries no InAttribute, which makes no difference because by-value parameters
        /// are marshaled in by default.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSweepSeg(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lFundIndex, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lSegIndex, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Double dStart, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Double dStop, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lNumPoints, 
            global::MimeRex.SweepMode mode);

        /// <summary>
        /// All four values are passed as BSTR strings, not doubles. The multiplier and offsets are
        /// therefore handed over as text, and any interpretation of them happens on the component's
        /// side of the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetCoupledSweep(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lFundIndex, 
            [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String strCoupledVar, 
            [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String strMultiplier, 
            [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String strOffset, 
            [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String strOffsetMultiplier);

        /// <summary>
        /// Addresses a segment by fund index and segment index together. GetNumSegs (DispId 37)
        /// returns the segment count for a given fund, which bounds lSegIndex.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveSweepSeg(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lFundIndex, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lSegIndex);

        /// <summary>
        /// Forms a pair with GetIFBW. The two are plain methods with separate DispIds 9 and 10, not
        /// a COM property, so late-bound callers must invoke them by these method names.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetIFBW(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lFundIndex, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Double dIFBW);

        /// <summary>
        /// Reads back the per-fund value that SetIFBW writes. The double is the [out, retval] of
        /// the underlying call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        global::System.Double GetIFBW(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lFundIndex);

        /// <summary>
        /// Follows the same per-fund setter and getter pattern as SetIFBW and GetIFBW, but with
        /// Int32 values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMaxHarmOrder(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lFundIndex, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lMaxHarmOrder);

        /// <summary>
        /// Returns the value stored by SetMaxHarmOrder for the same fund index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        global::System.Int32 GetMaxHarmOrder(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lFundIndex);

        /// <summary>
        /// A per-fund Int32 setter, paired with GetMaxMixOrder at the next DispId.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMaxMixOrder(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lFundIndex, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lMaxMixOrder);

        /// <summary>
        /// Reads back the per-fund value that SetMaxMixOrder writes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        global::System.Int32 GetMaxMixOrder(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lFundIndex);

        /// <summary>
        /// The source list mirrors the fund list. AddSource, GetNumSources, RemoveSource and
        /// InsertSource have the same shapes as their fund counterparts, with lSourceIndex in place
        /// of lFundIndex.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddSource();

        /// <summary>
        /// Gives the current number of sources, which is the count that the lSourceIndex parameters
        /// below refer into.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        global::System.Int32 GetNumSources();

        /// <summary>
        /// Removes the source at the given index. An invalid index surfaces as an exception raised
        /// from the failing HRESULT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveSource(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lSourceIndex);

        /// <summary>
        /// Inserts a source at the given index, with the same index semantics as InsertFund.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InsertSource(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lSourceIndex);

        /// <summary>
        /// bState is a System.Boolean. In COM interop method calls it is marshaled by default as a
        /// VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SourceOn(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lSourceIndex, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Boolean bState);

        /// <summary>
        /// Has the same parameter list as SetSweepSeg but is keyed by source index. As there, the
        /// mode parameter lacks InAttribute and is still marshaled in.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetPowerSeg(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lSourceIndex, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lSegIndex, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Double dStart, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Double dStop, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lNumPoints, 
            global::MimeRex.SweepMode mode);

        /// <summary>
        /// Links a source to a fund, both by index. The DispIds jump from 20 to 22; dispatch ids
        /// only need to be unique, so 21 is simply unused in this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetFundFreq(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lSourceIndex, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lFundIndex);

        /// <summary>
        /// mixIndices is an object marshaled as a VARIANT (UnmanagedType.Struct). Callers can
        /// therefore pass an array or any other value that converts to a VARIANT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMixFreq(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lSourceIndex, 
            [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] System.Object mixIndices);

        /// <summary>
        /// The center frequency and spacing are passed as BSTR text, while the tone count is a
        /// plain Int32.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMultitoneFreq(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lSourceIndex, 
            [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String strCenterFreq, 
            [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String strFreqSpacing, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lNumTones);

        /// <summary>
        /// Selects a tone by lToneIndex within one source. The power offset is passed as a BSTR
        /// string, not a number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetTonePower(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lSourceIndex, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lToneIndex, 
            [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String strPowerOffset);

        /// <summary>
        /// Uses the same source and tone addressing as SetTonePower, with the phase passed as BSTR
        /// text.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetTonePhase(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lSourceIndex, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lToneIndex, 
            [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String strPhase);

        /// <summary>
        /// The PowerMode enum crosses the boundary as its underlying integer, the same way
        /// SweepMode does.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetPowerMode(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lSourceIndex, 
            [global::System.Runtime.InteropServices.InAttribute()] global::MimeRex.PowerMode mode);

        /// <summary>
        /// Defines a named sweep variable from start, stop and point-count values. AddLogSweepVar
        /// has an identical signature, so the method chosen, DispId 28 or 29, is the only thing
        /// that distinguishes the two kinds.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddLinearSweepVar(
            [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String name, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Double dStart, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Double dStop, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lNumPoints);

        /// <summary>
        /// Takes the same arguments as AddLinearSweepVar but is a separate method with its own
        /// DispId.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddLogSweepVar(
            [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String name, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Double dStart, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Double dStop, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lNumPoints);

        /// <summary>
        /// The points argument is marshaled as a VARIANT. That lets a caller pass an explicit list
        /// of values instead of a start, stop and count.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddPointSweepVar(
            [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String name, 
            [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object points);

        /// <summary>
        /// Returns the count of sweep variables. Together with GetVarName, this lets a caller
        /// enumerate the variables by index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        global::System.Int32 GetNumVars();

        /// <summary>
        /// The BSTR return value is converted into a managed string by the marshaler.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        global::System.String GetVarName(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lVarIndex);

        /// <summary>
        /// Removes a variable by its name. RemoveVar2 does the same by index, and it needs its own
        /// name because COM interfaces do not support method overloading.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(33)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveVar(
            [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String name);

        /// <summary>
        /// Takes an index instead of a name; the name-based form is RemoveVar.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(34)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveVar2(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lIndex);

        /// <summary>
        /// Takes a source index, a port number and an ALCMode. The enum is marshaled as its
        /// underlying integer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(35)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetInternalSource(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lSourceIndex, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lPortNum, 
            [global::System.Runtime.InteropServices.InAttribute()] global::MimeRex.ALCMode enAlcMode);

        /// <summary>
        /// Takes an address string, eleven command arrays and a timeout. Each array is passed by
        /// ref, so C# callers must supply assignable variables, not expressions. lTimeOut is the
        /// only parameter without InAttribute, which has no effect on a by-value Int32.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(36)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetExternalSource(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lSourceIndex,
            [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String addr,
            [global::System.Runtime.InteropServices.InAttribute()] ref global::System.Array initCmds,
            [global::System.Runtime.InteropServices.InAttribute()] ref global::System.Array setFreqCmds,
            [global::System.Runtime.InteropServices.InAttribute()] ref global::System.Array setPowerCmds,
            [global::System.Runtime.InteropServices.InAttribute()] ref global::System.Array sourceOnCmds,
            [global::System.Runtime.InteropServices.InAttribute()] ref global::System.Array sourceOffCmds,
            [global::System.Runtime.InteropServices.InAttribute()] ref global::System.Array multitoneTableCmds,
            [global::System.Runtime.InteropServices.InAttribute()] ref global::System.Array multitoneRowCmds,
            [global::System.Runtime.InteropServices.InAttribute()] ref global::System.Array multitoneOnCmds,
            [global::System.Runtime.InteropServices.InAttribute()] ref global::System.Array multitoneOffCmds,
            [global::System.Runtime.InteropServices.InAttribute()] ref global::System.Array setPhaseCmds,
            [global::System.Runtime.InteropServices.InAttribute()] ref global::System.Array closeCmds,
            global::System.Int32 lTimeOut);

        /// <summary>
        /// Returns the segment count for one fund, which bounds the lSegIndex used by SetSweepSeg
        /// and RemoveSweepSeg.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(37)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        global::System.Int32 GetNumSegs(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 lFundIndex);

        #endregion
    }

    /// <summary>
    /// Carries the same dual, non-extensible type library flags as IMeasurementConfiguration but
    /// its own IID. The GUID is what QueryInterface matches when the runtime casts a COM object to
    /// this interface, so changing it makes that cast fail.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    [global::System.Runtime.InteropServices.GuidAttribute("D2B389B6-A663-4AA3-9807-443D1FE27DAF")]
    [global::System.Runtime.InteropServices.ComImport]
    public interface IPulseGenerator
    {
        #region Properties

        /// <summary>
        /// Declared as explicit get_ and set_ methods marked SpecialName instead of as a C#
        /// property, because each one takes an ID argument and C# cannot declare a named property
        /// with parameters. The getter and setter share DispId 3, and the dispatch layer tells them
        /// apart by invoke kind (property get or property put).
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        global::System.Double get_Delay(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 ID);

        /// <summary>
        /// The new value, pVal, comes last, after ID, which is the argument order of a COM property
        /// put. The setter is declared after its getter, and reordering the two would shift their
        /// vtable slots.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        void set_Delay(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 ID, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Double pVal);

        /// <summary>
        /// The getter half of the Width property, sharing DispId 4 with set_Width and indexed by ID
        /// in the same way as Delay.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        global::System.Double get_Width(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 ID);

        /// <summary>
        /// The setter for Width, with the same ID-then-value argument order as set_Delay.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        void set_Width(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 ID, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Double pVal);

        /// <summary>
        /// The Invert getter returns a System.Boolean, which COM interop marshals from a
        /// VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        global::System.Boolean get_Invert(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 ID);

        /// <summary>
        /// The Invert setter shares DispId 5 with get_Invert and passes pVal as a VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        void set_Invert(
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Int32 ID, 
            [global::System.Runtime.InteropServices.InAttribute()] global::System.Boolean pVal);

        #endregion

        #region Methods

        /// <summary>
        /// Takes no arguments and returns a BSTR string rather than a Boolean, so callers receive
        /// text. Its DispId of 10 leaves 6 through 9 unused in this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        global::System.String PulseSettingsApplicable();

        #endregion
    }
}
