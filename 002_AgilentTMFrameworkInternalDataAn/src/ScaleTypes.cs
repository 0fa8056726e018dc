namespace Agilent.TMFrameworkInternal.DataAnalysis
{
    /// <summary>Specifies the method to use when calculating scale.</summary>
    public enum ScaleTypes
    {
        /// <summary>
        /// The numeric values are set explicitly and should stay fixed wherever the mode is stored
        /// or passed as an integer.
        /// </summary>
        Narrow = 0,
        Wide = 1,
        Fixed = 2,
    };
}
