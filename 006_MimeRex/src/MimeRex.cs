/*
 * Declares managed bindings for two COM dual interfaces, IApplication and ICalibrator, so .NET
 * code can drive an external automation server. No member has a managed body: the runtime forwards
 * each call through COM, using the shown marshaling attributes to convert strings, arrays,
 * VARIANTs and interface pointers. Early-bound callers reach a member by its vtable slot and
 * late-bound callers by its DispId, so the GUIDs, member order and DispIds must match the server's
 * type library. IApplication also returns further interface objects, such as
 * MeasurementConfiguration, PulseGenerator and Calibrator, through which callers reach other parts
 * of the server.
 */
namespace MimeRex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FDual and FDispatchable make this both a vtable interface and an IDispatch interface, and
    /// FNonExtensible rules out members added at run time. Declaration order here fixes the vtable
    /// slots, so inserting, removing or reordering a member shifts every later slot and breaks
    /// early-bound calls.
    /// </summary>
    [ComImport, Guid("8FBF0BAD-0DF1-4E33-BC1C-9BC85C4B4847"), TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IApplication
    {
        /// <summary>
        /// PreserveSig is not set on any member, so a failing HRESULT is thrown as a COMException,
        /// and the declared return type is the server's retval. DispIds are not contiguous (2 and 4
        /// are absent here) and must not be renumbered to close the gaps.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Show();
        /// <summary>
        /// Both out parameters arrive as SAFEARRAYs wrapped in System.Array, so callers must cast
        /// the elements to the type the server fills in. freqSetIndex and powerSetIndex are the
        /// same kinds of index taken by GetPowerSet, GetHarmonicsNum and GetXparameter.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool GetGenData([In] MimeRex.DataStore DataStore, [In] MimeRex.DataDomain DataDomain, [In] MimeRex.DataFormat DataFormat, [In] int wave, [In] int freqSetIndex, [In] int powerSetIndex, [In] int expIndex, out Array Xdata, out Array Ydata);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Preset();
        /// <summary>
        /// File names cross as BSTRs, and Save below uses the same marshaling.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Recall([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Save([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Measure();
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Quit();
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool LaunchCalWizard();
        /// <summary>
        /// The result is a VARIANT surfaced as object, so its runtime type has to be checked before
        /// use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)][DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetEnvData([In] MimeRex.DataStore DataStore, [In] MimeRex.DataFormat format, [In] int wave, [In] int harmonic, [In] int expInd);
        /// <summary>
        /// Unlike GetEnvData, this returns the data as two parallel arrays, one for the real parts
        /// and one for the imaginary parts.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool GetEnvComplex([In] MimeRex.DataStore DataStore, [In] int expInd, out Array Real, out Array Imag);
        /// <summary>
        /// TypeLibFuncFlags.FHidden hides this member from scripting clients. pNumValues
        /// is in and out: pass the capacity and read back the count. Only a single tagNAComplex is
        /// marshaled through the out parameter, so more than one value cannot come back through
        /// this declaration.
        /// </summary>
        [DispId(13), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetEnvNAComplex([In] MimeRex.DataStore DataStore, [In] int expInd, [In, Out] ref int pNumValues, out MimeRex.tagNAComplex pComplexData);
        /// <summary>
        /// Takes no index and returns a VARIANT, whereas GetPowerSet below needs a freqSetIndex to
        /// pick which power set to return.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)][DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetFreqSet();
        [return: MarshalAs(UnmanagedType.Struct)][DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetPowerSet([In] int freqSetIndex);
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetHarmonicsNum([In] int freqSetIndex);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsCalValid();
        /// <summary>
        /// GetErrorTerm and PutErrorTerm both key on the same BSTR name and carry the term as a
        /// VARIANT.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)][DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetErrorTerm([In, MarshalAs(UnmanagedType.BStr)] string name);
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PutErrorTerm([In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.Struct)] object errorTerm);
        /// <summary>
        /// DispIds jump from 0x13 to 0x15 and then to 0x17, leaving 0x14 and 0x16 absent.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)][DispId(0x15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetErrorTermFreqSet();
        /// <summary>
        /// A single complex result comes back as two out doubles. The inputs run in a fixed order:
        /// store, frequency and power set, type, then output port and harmonic before input port
        /// and harmonic, then expIndex.
        /// </summary>
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool GetXparameter([In] MimeRex.DataStore DataStore, [In] int freqSetIndex, [In] int powerSetIndex, [In] int type, [In] int outPortNo, [In] int outHarmonic, [In] int inPortNo, [In] int inHarmonic, [In] int expIndex, out double Real, out double Imag);
        /// <summary>
        /// This and the following setters and getters address one segment by its row argument.
        /// </summary>
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPower([In] int row, [In] double start, [In] double stop, [In] int numPoints, [In] int sweepDomain);
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetIFBW([In] int row, [In] double IFBW);
        /// <summary>
        /// Takes every per-segment value at once for an existing row. AddSegment takes the same
        /// values without row and returns an int.
        /// </summary>
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetSegment([In] int row, [In] double startFreq, [In] double stopFreq, [In] int numFreq, [In] double startPower, [In] double stopPower, [In] int numPowers, [In] int powerSweepDomain, [In] int numHarmonics, [In] double IFBW);
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddSegment([In] double startFreq, [In] double stopFreq, [In] int numFreq, [In] double startPower, [In] double stopPower, [In] int numPowers, [In] int powerSweepDomain, [In] int numHarmonics, [In] double IFBW);
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveSegment([In] int row);
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetStartPower([In] int row);
        /// <summary>
        /// DispId 30 is 0x1E, so the decimal literal fits between 0x1d and 0x1f. Decimal and hex
        /// DispIds are mixed throughout this interface.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetStopPower([In] int row);
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetNumPowers([In] int row);
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetStartFreq([In] int row);
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetStopFreq([In] int row);
        /// <summary>
        /// Each of these per-row getters pairs with a value passed to SetSegment or AddSegment.
        /// </summary>
        [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetNumFreq([In] int row);
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetPowerSweepDomain([In] int row);
        [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetNumHarmonics([In] int row);
        [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetIFBW([In] int row);
        [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ApplySetup();
        /// <summary>
        /// Each file name has its own swap flag: swapPort1 goes with filename1 and swapPort2 with
        /// filename2.
        /// </summary>
        [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetDeembed([In] int type, [In, MarshalAs(UnmanagedType.BStr)] string filename1, [In] bool swapPort1, [In, MarshalAs(UnmanagedType.BStr)] string filename2, [In] bool swapPort2, [In] bool prompt);
        [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SaveXMeas([In] MimeRex.DataStore DataStore, [In, MarshalAs(UnmanagedType.BStr)] string fileName);
        [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SaveXParameter([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SavePHDFile([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        /// <summary>
        /// Every argument is passed by value, and the interface declares no getter for these
        /// settings.
        /// </summary>
        [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPhaseSource([In] int type, [In] int GPIB, [In] double power, [In] int extDivide, [In] bool autoPRF, [In] int divideRatio, [In] double PRF);
        /// <summary>
        /// DispId 50 is 0x32, so 0x2f and 0x31 are absent around these members.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool GenerateXParamFromFiles([In, MarshalAs(UnmanagedType.BStr)] string folder, [In, MarshalAs(UnmanagedType.BStr)] string outfile, [In] bool PHDfile);
        /// <summary>
        /// The name and the value both cross as BSTRs. RemoveSweptVariable later removes an entry
        /// by the same name.
        /// </summary>
        [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SetSweptVariable([In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.BStr)] string value);
        [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PortsPowerOff();
        /// <summary>
        /// The result comes back as an out BSTR, so the caller receives text rather than an array.
        /// </summary>
        [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool GetExtMeasData([In, MarshalAs(UnmanagedType.BStr)] string varname, [In] MimeRex.Domain Domain, [In] int powerIndex, [In] int freqIndex, [In] int expIndex, [MarshalAs(UnmanagedType.BStr)] out string data);
        [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool RemoveSweptVariable([In, MarshalAs(UnmanagedType.BStr)] string name);
        /// <summary>
        /// The freq and portmatch results are out VARIANTs surfaced as object.
        /// </summary>
        [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool GetPortMatch([In] int portnum, [In] bool deembed, [MarshalAs(UnmanagedType.Struct)] out object freq, [MarshalAs(UnmanagedType.Struct)] out object portmatch);
        [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SetALCMode([In] MimeRex.ALCMode levelingMode);
        /// <summary>
        /// Hidden variant of GenerateXParamFromFiles taking an extra string K; it is hidden
        /// from scripting clients.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x39), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool GenerateXParamFromFilesK([In, MarshalAs(UnmanagedType.BStr)] string folder, [In, MarshalAs(UnmanagedType.BStr)] string outfile, [In] bool PHDfile, [In, MarshalAs(UnmanagedType.BStr)] string K);
        [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SetETLevel([In] int port, [In] double level);
        [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SetETHarmonics([In] int numHarmonics);
        /// <summary>
        /// DispId 60 is 0x3c, continuing after SetETHarmonics at 0x3b.
        /// </summary>
        [DispId(60), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SetETPhases([In] int numPhases);
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper. The method
        /// shares its name with its return type, so references to that type are written with the
        /// MimeRex prefix.
        /// </summary>
        [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
        MimeRex.MeasurementConfiguration MeasurementConfiguration();
        [DispId(0x4a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool GetMultitoneData([In] MimeRex.DataStore DataStore, [In] int wave, [In] int sweepIndex, out Array Real, out Array Imag);
        /// <summary>
        /// Same outputs as GetMultitoneData, but the point is chosen by an array of variable values
        /// passed by reference instead of an int sweepIndex.
        /// </summary>
        [DispId(0x4b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool GetMultitoneData2([In] MimeRex.DataStore DataStore, [In] int wave, [In] ref Array varValues, out Array Real, out Array Imag);
        /// <summary>
        /// dStart and dStop lack the In attribute, but as by-value doubles they are still passed in
        /// only.
        /// </summary>
        [DispId(0x4c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LimitMeasurementBandwidth([In] bool bLimit, double dStart, double dStop);
        /// <summary>
        /// MeasureAsyncCancel at 0x4f is the paired call. DispId 0x4d is absent between
        /// LimitMeasurementBandwidth and this member.
        /// </summary>
        [DispId(0x4e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool MeasureAsync();
        [DispId(0x4f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MeasureAsyncCancel();
        /// <summary>
        /// DispId 80 is 0x50, and 0x51 is absent before get_SourceOn.
        /// </summary>
        [DispId(80), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
        MimeRex.PulseGenerator PulseGenerator();
        /// <summary>
        /// This get_/set_ pair shares DispId 0x52, forming one COM property that takes an index,
        /// which C# can only express as two special-name methods. Because srcIndex defaults to 0,
        /// calling get_SourceOn() reads source 0.
        /// </summary>
        [DispId(0x52), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_SourceOn([In, Optional, DefaultParameterValue(0)] int srcIndex);
        /// <summary>
        /// The index comes before the new value pVal, because the value is the last argument of a
        /// COM property put.
        /// </summary>
        [SpecialName, DispId(0x52), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_SourceOn([In, Optional, DefaultParameterValue(0)] int srcIndex, [In] bool pVal);
        /// <summary>
        /// This is an indexed property like SourceOn, with DispId 0x53 shared by the getter and
        /// setter and srcIndex defaulting to 0.
        /// </summary>
        [DispId(0x53), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        double get_SourcePower([In, Optional, DefaultParameterValue(0)] int srcIndex);
        [DispId(0x53), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        void set_SourcePower([In, Optional, DefaultParameterValue(0)] int srcIndex, [In] double pVal);
        /// <summary>
        /// Unlike the source properties, portnum has no default, so every Attenuator access must
        /// name a port.
        /// </summary>
        [DispId(0x54), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        double get_Attenuator([In] int portnum);
        [DispId(0x54), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Attenuator([In] int portnum, [In] double pVal);
        /// <summary>
        /// This get and set pair carries the value as the AttenuatorModeEnum type rather than an
        /// int.
        /// </summary>
        [DispId(0x55), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        MimeRex.AttenuatorModeEnum get_AttenuatorMode([In] int portnum);
        [DispId(0x55), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_AttenuatorMode([In] int portnum, [In] MimeRex.AttenuatorModeEnum pVal);
        /// <summary>
        /// Indexed by rec rather than by a port number.
        /// </summary>
        [DispId(0x56), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ReceiverAttenuator([In] int rec);
        [SpecialName, DispId(0x56), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ReceiverAttenuator([In] int rec, [In] double pVal);
        /// <summary>
        /// CalPower takes a per-port index like Attenuator and shares DispId 0x57 between the
        /// getter and setter.
        /// </summary>
        [DispId(0x57), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        double get_CalPower([In] int portnum);
        [SpecialName, DispId(0x57), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_CalPower([In] int portnum, [In] double pVal);
        /// <summary>
        /// Ten command arrays are each passed by reference, followed by the address as a BSTR and
        /// an int timeout.
        /// </summary>
        [DispId(0x58), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetExternalPhaseSource([In, MarshalAs(UnmanagedType.BStr)] string addr, [In] ref Array initCmds, [In] ref Array setFreqCmds, [In] ref Array setPowerCmds, [In] ref Array sourceOnCmds, [In] ref Array sourceOffCmds, [In] ref Array getMaxFreqCmds, [In] ref Array getMinFreqCmds, [In] ref Array getMaxPowerCmds, [In] ref Array getMinPowerCmds, [In] ref Array closeCmds, [In] int lTimeOut);
        /// <summary>
        /// DispId 90 is 0x5a, and 0x59 is absent before it.
        /// </summary>
        [DispId(90), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
        MimeRex.Calibrator Calibrator();
    }

    /// <summary>
    /// ICalibrator is a separate dual interface with its own GUID, so its vtable and DispIds are
    /// independent of IApplication's.
    /// </summary>
    [ComImport, Guid("EE7C86E7-3860-4BA0-823C-B7F8DAF38C6C"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface ICalibrator
    {
        /// <summary>
        /// The set name crosses as a BSTR.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool LoadVectorCalSet([In, MarshalAs(UnmanagedType.BStr)] string name);
        /// <summary>
        /// Takes no arguments and, like LoadVectorCalSet, returns a bool from the server.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SourcePowerCal();
    }
}
