using System.Runtime.InteropServices;

/// <summary>
/// The record the native routines work on; the field order and types match struct dsp_struct in
/// native/dsp.c. complex = 1 means data holds interleaved (real, imaginary) pairs and points
/// counts pairs; alloc counts the doubles the native side owns (0 for a borrowed buffer).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct dsp_struct
{
    public int alloc;
    /// <summary>The point spacing (DspInput.Delta).</summary>
    public double len;
    public double* data;
    public int points;
    public int complex;
    public void* extra;
}
