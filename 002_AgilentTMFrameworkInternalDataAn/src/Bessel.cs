using System;

namespace Agilent.TMFrameworkInternal.DataAnalysis
{
    /// <summary>
    /// <para>
    /// Bessel functions of order zero
    /// </para>
    /// </summary>
    public static class Bessel
    {
        /// <summary>
        /// The accepted I0 input range is [s_i0MinVal, s_i0MaxVal] inclusive; a value exactly at
        /// 700 or -700 passes the check below.
        /// </summary>
        private static readonly double s_i0MaxVal = 700;
        private static readonly double s_i0MinVal = -700;

        /// <summary>
        /// I0 computes a double-precision floating point array result from a given 
        /// double-precision floating point array argument using the modified Bessel 
        /// function of order 0.
        /// </summary>
        /// <param name="array">Array containing input real-number values.</param>
        /// <exception cref="T:System.ArgumentNullException">An ArgumentNullException is thrown if the "array" argument is null.</exception>
        /// <exception cref="T:System.ArgumentException">An ArgumentException is thrown if the input is complex.</exception>
        /// <returns>An array of double-precision floating point values.</returns> 
        public unsafe static double[] I0(double[] array)
        {
            if (array == null)
            {
                throw (new ArgumentNullException("array"));
            }
            // An empty array is rejected rather than returning an empty result, so callers must
            // handle the exception for zero-length data.
            if (array.Length == 0)
            {
                string msg = string.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
                throw (new ArgumentException(msg));
            }
            double[] dOutArray = new double[array.Length];
            // The DspInput is disposed when this block exits, including when the range check or
            // the return-code check throws.
            using (DspInput input = new DspInput())
            {                
                
                // The input is copied first because the native routine reads and writes through
                // the same buffer, so results replace the copied values in place and the caller's
                // array is never modified.
                array.CopyTo(dOutArray, 0);
                // Points tells the native routine how many values to process in place; it must
                // equal the pinned buffer's length.
                input.Points = array.Length;
                for (int i = 0; i < dOutArray.Length; i++)
                {
                    // The range check runs on the copy before the native call, so one out-of-range
                    // element rejects the whole array and no partial results are returned. NaN
                    // compares false both ways and is not rejected here.
                    if (dOutArray[i] > s_i0MaxVal || dOutArray[i] < s_i0MinVal )
                        throw (new ArgumentOutOfRangeException("array",dOutArray[i],ResMgr.GetString("ArgEX_I0MaxMin")));
                }
                int iRet;
                // Pinning keeps the garbage collector from moving dOutArray while the native
                // routine holds its address; the pointer stored in input.Data must not be used after
                // this block ends.
                fixed (double* pOutArray = dOutArray)
                {
                    input.Data = pOutArray;
                    iRet = DspApi.dspi_besi0(input);
                }

                // A negative return code from the native routine is reported as an
                // ArgumentException; non-negative codes are treated as success.
                if (iRet < 0)
                {
                    throw (new ArgumentException(ResMgr.GetString("ArgEX_NoComplex")));
                }
            }

            return dOutArray;
        }

        /// <summary>
        /// J0 computes a double-precision floating point array result from a given 
        /// double-precision floating point array argument using the Bessel function
        /// of the first kind of order zero.
        /// </summary>
        /// <param name="array">Array containing input real-number values.</param>
        /// <exception cref="T:System.ArgumentNullException">An ArgumentNullException is thrown if the "array" argument is null.</exception>
        /// <exception cref="T:System.ArgumentException">An ArgumentException is thrown if the input is complex.</exception>
        /// <returns>An array of double-precision floating point values.</returns>
        public unsafe static double[] J0(double[] array)
        {
            if (array == null)
            {
                throw (new ArgumentNullException("array"));
            }
            if (array.Length == 0)
            {
                string msg = string.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
                throw (new ArgumentException(msg));
            }
            double[] dOutArray = new double[array.Length];
            using (DspInput input = new DspInput())
            {
               
                // The native routine overwrites this copy with the results, so the caller's array
                // keeps its original values. Unlike I0, no range check is made here; any real
                // value is passed through.
                array.CopyTo(dOutArray, 0);
                input.Points = array.Length;
                int iRet;
                fixed (double* pOutArray = dOutArray)
                {
                    input.Data = pOutArray;
                    // Pinned only for the duration of the native call; the buffer address is not
                    // valid in input.Data after the fixed block.
                    iRet = DspApi.dspi_besj0(input);
                }

                if (iRet < 0)
                {
                    throw (new ArgumentException(ResMgr.GetString("ArgEX_NoComplex")));
                }
            }

            return dOutArray;
        }

        /// <summary>
        /// J1 computes a double-precision floating point array result from a given 
        /// double-precision floating point array argument using the Bessel function
        /// of the first kind of order one.
        /// </summary>
        /// <param name="array">Array containing input real-number values.</param>
        /// <exception cref="T:System.ArgumentNullException">An ArgumentNullException is thrown if the "array" argument is null.</exception>
        /// <exception cref="T:System.ArgumentException">An ArgumentException is thrown if the input is complex.</exception>
        /// <returns>An array of double-precision floating point values.</returns>
        public unsafe static double[] J1(double[] array)
        {
            if (array == null)
            {
                throw (new ArgumentNullException("array"));
            }
            if (array.Length == 0)
            {
                string msg = string.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
                throw (new ArgumentException(msg));
            }
            double[] dOutArray = new double[array.Length];
            using (DspInput input = new DspInput())
            {

                // Same in-place pattern as J0: the copy is both input and output for the native
                // routine.
                array.CopyTo(dOutArray, 0);
                input.Points = array.Length;
                int iRet;
                fixed (double* pOutArray = dOutArray)
                {
                    input.Data = pOutArray;
                    iRet = DspApi.dspi_besj1(input);
                }

                if (iRet < 0)
                {
                    throw (new ArgumentException(ResMgr.GetString("ArgEX_NoComplex")));
                }
            }

            return dOutArray;
        }

        /// <summary>
        /// Y0 computes a double-precision floating point array result from a given 
        /// double-precision floating point array argument using the Bessel function
        /// of the second kind of order zero.
        /// </summary>
        /// <param name="array">Array containing input real-number values.</param>
        /// <exception cref="T:System.ArgumentNullException">An ArgumentNullException is thrown if the "array" argument is null.</exception>
        /// <exception cref="T:System.ArgumentException">An ArgumentException is thrown if the input is complex.</exception>
        /// <returns>An array of double-precision floating point values.</returns>
        public unsafe static double[] Y0(double[] array)
        {
            if (array == null)
            {
                throw (new ArgumentNullException("array"));
            }
            if (array.Length == 0)
            {
                string msg = string.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
                throw (new ArgumentException(msg));
            }
            double[] dOutArray = new double[array.Length];
            using (DspInput input = new DspInput())
            {

                // Same in-place pattern as J0: the copy is both input and output. Values at or
                // below zero are not rejected here, so their handling is left to the native
                // routine and its return code.
                array.CopyTo(dOutArray, 0);
                input.Points = array.Length;
                int iRet;
                fixed (double* pOutArray = dOutArray)
                {
                    input.Data = pOutArray;
                    iRet = DspApi.dspi_besy0(input);
                }

                if (iRet < 0)
                {
                    throw (new ArgumentException(ResMgr.GetString("ArgEX_NoComplex")));
                }
            }

            return dOutArray;
        }


        /// <summary>
        /// Y1 computes a double-precision floating point array result from a given 
        /// double-precision floating point array argument using the Bessel function
        /// of the second kind of order one.
        /// </summary>
        /// <param name="array">Array containing input real-number values.</param>
        /// <exception cref="T:System.ArgumentNullException">An ArgumentNullException is thrown if the "array" argument is null.</exception>
        /// <exception cref="T:System.ArgumentException">An ArgumentException is thrown if the input is complex.</exception>
        /// <returns>An array of double-precision floating point values.</returns>
        public unsafe static double[] Y1(double[] array)
        {
            if (array == null)
            {
                throw (new ArgumentNullException("array"));
            }
            if (array.Length == 0)
            {
                string msg = string.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
                throw (new ArgumentException(msg));
            }
            double[] dOutArray = new double[array.Length];
            using (DspInput input = new DspInput())
            {

                // Same in-place pattern as Y0: the copy is both input and output, and non-positive
                // values are passed to the native routine unchecked.
                array.CopyTo(dOutArray, 0);
                input.Points = array.Length;
                int iRet;
                fixed (double* pOutArray = dOutArray)
                {
                    input.Data = pOutArray;
                    iRet = DspApi.dspi_besy1(input);
                }

                if (iRet < 0)
                {
                    throw (new ArgumentException(ResMgr.GetString("ArgEX_NoComplex")));
                }
            }

            return dOutArray;
        }
    }
}
