using System;
using Agilent.TMFrameworkInternal;

namespace Agilent.TMFrameworkInternal.DataAnalysis
{
    /// <summary>
    /// This class contains common statistical calculations that are useful in time measurement.
    /// That is, the math in Agilent.TMFrameworkInternal.DataAnalysis assembly
    /// is a superset of that in System.Math.
    /// </summary>
    public static class Statistics
    {
        /// <summary>Calculates the Beta function.</summary>
        /// <param name="x">Argument x.</param>
        /// <param name="y">argument y.</param>
        /// <returns>Beta function.</returns>
        /// <remarks>      
        /// Definition:
        /// <para />B(x, y) = ( Gamma(x) * Gamma(y) ) / Gamma(x + y)
        /// <para />Limitations:
        /// <para />(1) x >= 0
        /// <para />(2) y >= 0
        /// <para />(3) If both x and y are 0, NaN is returned; if only one of them is 0,
        /// positive infinity is returned.
        /// </remarks>	
        public static double Beta(double x, double y)
        {
            // Negative arguments are rejected before any zero test, so B(-1, 0) throws rather than
            // returning infinity.
            if (x < 0 || y < 0)
            {
                throw new System.ArgumentException(ResMgr.GetString("ArgEx_Negative"));
            }
            else
            {
                // Zero is handled here because Gamma returns negative infinity for x <= 0, which
                // would otherwise give infinity over infinity.
                if (x == 0 && y == 0)
                {
                    return double.NaN;
                }
                else if (x == 0 || y == 0) return double.PositiveInfinity;
                else	// if x > 0 and y > 0
                {
                    // Gamma overflows to positive infinity above 171, so large x or y can give
                    // infinity / infinity = NaN even when B itself is small.
                    return Gamma(x) * Gamma(y) / Gamma(x + y);
                }
            }
        }

        /// <summary>Calculates the binomial coefficient of two parameters.</summary>
        /// <param name="a">Number of total items.</param>
        /// <param name="b">Number of items to choose.</param>       
        /// <returns>Number of subsets of size b that can be chosen from a set of size a.</returns>
        /// <exception cref="ArgumentException"></exception>
        public static double Binomial(double a, double b)
        {
            double value;
            // Only a strictly greater than b is accepted; Binomial(5, 5) throws instead of
            // returning 1.
            if (a > b)
            {
                // Rounds both arguments to the nearest integer, then takes the lower bound of the
                // falling product a*(a-1)*...*(a-b+1). For a = 5, b = 2: start = 4, so product =
                // 4*5 = 20 and the result is 20 / 2! = 10.
                int start = (int)(a + 0.5) - (int)(b + 0.5) + 1;
                double product = Factorial(a, start);
                double bFactorial = Factorial(b);
                value = product / bFactorial;
            }
            else
            {
                throw new System.ArgumentException(ResMgr.GetString("ArgEx_InvalidArgument"));
            }
            return value;
        }

        /// <summary>Calculates the number of r-combinations of n objects.</summary>
        /// <param name="n">Number of total objects.</param>
        /// <param name="r">Number of objects to choose.</param>       
        /// <returns>Number of r-combinations of n objects.</returns>       
        public static double Combination(double n, double r)
        {
            double value;
            // r equal to n throws rather than giving 1.
            if (n > r)
            {
                // Same rounding and falling product as Binomial. For n = 6, r = 2: start = 5,
                // product = 5*6 = 30, and 30 / 2 = 15.
                int start = (int)(n + 0.5) - (int)(r + 0.5) + 1;
                double product = Factorial(n, start);
                double rFactorial = Factorial(r);
                value = product / rFactorial;
            }
            else
            {
                throw new System.ArgumentException(ResMgr.GetString("ArgEx_InvalidArgument"));
            }
            return value;
        }

        /// <summary>Calculates the Gamma function.</summary>
        /// <param name="x">Argument x.</param>
        /// <returns>Gamma function.</returns>
        /// <remarks>Limitation: x can not greater than 171.
        /// </remarks>
        public static double Gamma(double x)
        {
            // Zero and every negative input, including non-integers, return negative infinity
            // instead of the analytic Gamma value; above 171 the result is beyond double range, so
            // positive infinity is returned without computing.
            if (x <= 0) return double.NegativeInfinity;
            else if (x > 171) return double.PositiveInfinity;
            else return GammaCalculation(x);
        }

        // Calculate value of Gamma function.
        private static double GammaCalculation(double x)
        {
            // Rational approximation coefficients for Gamma on [2, 3], stored lowest power first;
            // p and q must stay length 8 to match the loop below.
            double[] p = new double[]{-42353.68950974409, 
                             -20886.861789269886, -8762.710297852149,
                             -2008.5274013072792, -439.3304440600257, -50.10869375297095,
                             -6.744950724592529, 0.0};
            double[] q = new double[]{-42353.68950974409, 
                             -2980.385330925665, 9940.30741508277,
                             -1528.607273779522, -499.028526621439, 189.498234157028,
                             -23.081551524580124, 1.0};
            // Uses Gamma(x) = Gamma(x+1)/x and Gamma(x) = (x-1)*Gamma(x-1) to move x into [2, 3];
            // each call shifts by one, so recursion depth grows with x, up to about 169 levels at
            // x = 171.
            if (x < 2.0) return GammaCalculation(x + 1) / x;
            else if (x > 3.0) return (x - 1) * GammaCalculation(x - 1);
            else	// 2.0 <= x <= 3.0
            {
                // Evaluates both polynomials in t = x - 2 by Horner's rule, from the highest
                // coefficient down. At x = 2 both sums reduce to p[0]/q[0] = 1, matching Gamma(2)
                // = 1.
                double t = x - 2.0, sum1 = 0, sum2 = 0;
                for (int i = 7; i >= 0; i--)
                {
                    sum1 = sum1 * t + p[i];
                    sum2 = sum2 * t + q[i];
                }
                return sum1 / sum2;
            }
        }

        /// <summary>Calculates n! when n = 0 or n is an integer.</summary>
        /// <param name="n">Argument n.</param>
        /// <returns>n!.</returns>
        /// <remarks>
        /// Arithmetic overflow can occur if n is too large.
        /// Limitation: n must be an integer greater than or equal to 0.        
        /// </remarks>
        /// <exception cref="ArgumentException">Argument is less than 0.</exception>
        public static double Factorial(double n)
        {
            return Factorial(n, 1);
        }

        // Calculate factorial by multiplying [start, input]
        private static double Factorial(double input, int start)
        {
            // Fractional input is rounded to the nearest integer first, so Factorial(3.4) is 6 and
            // Factorial(-0.4) is treated as 0 and returns 1.
            int n = (int)(input + 0.5);
            double factorial = 1;

            //verify n range.
            if (n == 0) return 1;
            else if (n < 0)
            {
                throw new System.ArgumentException(ResMgr.GetString("ArgEx_Negative"));
            }

            // Multiplies start through n; with start = 1 this is n!. Past 170 the double becomes
            // positive infinity rather than throwing.
            for (int i = start; i <= n; ++i)
                factorial *= i;
            return factorial;
        }

        /// <summary>
        /// Returns arithmetic mean of the specified array of data, <i>array</i>. The mean is calculated as:
        /// <para><i>N</i> is the number of values, <i>X<SUB>i</SUB></i> are the actual values.</para>
        /// </summary>
        /// <param name="array">An array of Double.</param>
        /// <returns>The arithmetic mean as a Double.</returns>
        /// <remarks>The <i>array</i> cannot be empty.</remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty or invalid.</exception>
        /// <exception cref="StatisticsException">System or statistics exception occurrs.</exception>
        public static unsafe double Mean(double[] array)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }

            if (array.Length == 0)
            {
                string errMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"),
                    "array");
                throw new System.ArgumentException(errMsg);
            }

            double mean;

            // The output record is filled by the native call and freed with dsp_destroy after the
            // result is read; the using blocks dispose both wrappers even when the error exception
            // is thrown.
            using (DspInput input = new DspInput())
            {
                using (DspInput output = new DspInput())
                {
                    input.Points = array.Length;
                    int ret;
                    // The array is pinned only while the native call runs; input.Data must not be
                    // used after the fixed block ends.
                    fixed (double* pArray = array)
                    {
                        input.Data = pArray;
                        ret = DspApi.dsps_mean(input, output);
                    }
                    // A negative native return code is the only failure signal, and it is reported
                    // before output.Data is dereferenced.
                    if (ret < 0)
                    {
                        throw new StatisticsException(
                            ResMgr.GetString("StatisticsEX_Error"));
                    }
                    // Reads the single result value; dsp_destroy must come after this read because
                    // it releases the buffer output.Data points to.
                    mean = *output.Data;
                    DspApi.dsp_destroy(output);
                }
            }
            return mean;
        }

        /// <summary>
        /// Returns arithmetic mean of the specified array of complex data, <i>array</i>. The mean is calculated as:
        /// <img src="Mean.Complex1.jpg"/>
        /// <para><i>N</i> is the number of values, <i>X<SUB>i</SUB></i> are the actual values.</para>
        /// </summary>
        /// <param name="array">An array of complex.</param>
        /// <returns>The complex arithmetic mean as a complex.</returns>
        /// <remarks>The <i>array</i> cannot be empty.</remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty or invalid.</exception>
        /// <exception cref="StatisticsException">System or statistics exception occurrs.</exception>        
        public static unsafe Agilent.TMFrameworkInternal.Complex Mean(Agilent.TMFrameworkInternal.Complex[] array)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }

            if (array.Length == 0)
            {
                string errMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"),
                       "array");
                throw new System.ArgumentException(errMsg);
            }

            Agilent.TMFrameworkInternal.Complex mean;
            using (DspInput input = new DspInput())
            {
                using (DspInput output = new DspInput())
                {
                    input.Points = array.Length;
                    // Marks the data as interleaved complex values so the engine reads real and
                    // imaginary parts as pairs.
                    input.Complex = 1;
                    int ret;
                    fixed (Agilent.TMFrameworkInternal.Complex* pArray = array)
                    {
                        // Relies on Complex being laid out as two consecutive doubles, so the
                        // pinned array is passed as a flat double buffer of 2 * Length values.
                        input.Data = (double*)pArray;
                        ret = DspApi.dsps_mean(input, output);
                    }
                    if (ret < 0)
                    {
                        throw new StatisticsException(
                            ResMgr.GetString("StatisticsEX_Error"));
                    }
                    // The complex result is read as two consecutive doubles from the output buffer
                    // before it is destroyed.
                    mean = *(Agilent.TMFrameworkInternal.Complex*)output.Data;
                    DspApi.dsp_destroy(output);
                }
            }
            return mean;
        }

        /// <summary>
        /// Returns arithmetic mean of the specified waveform.
        /// See <see cref="Agilent.TMFrameworkInternal.DataAnalysis.Statistics.Mean(System.Double[])"/>.
        /// </summary>
        /// <param name="waveform">The Waveform.</param>
        /// <returns>The arithmetic mean as a Double.</returns>
        /// <remarks>The waveform cannot be empty.</remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty.</exception>
        /// <exception cref="StatisticsException">System or statistics exception occurrs.</exception>
        public static double Mean(Agilent.TMFrameworkInternal.Waveform waveform)
        {
            // A null waveform throws NullReferenceException here rather than
            // ArgumentNullException; empty Y data is rejected by the array overload.
            return Mean(waveform.GetYData());
        }

        /// <summary>
        /// Returns median of the specified array of data,
        /// <i>array</i>.
        /// </summary>
        /// <param name="array">An array of Double.</param>
        /// <returns>The median as a Double.</returns>
        /// <remarks>The <i>array</i> cannot be empty.</remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty or invalid.</exception>
        /// <exception cref="StatisticsException">System or statistics exception occurrs.</exception>
        public static unsafe double Median(double[] array)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }

            if (array.Length == 0)
            {
                string errMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"),
                    "array");
                throw new System.ArgumentException(errMsg);
            }

            double median;
            using (DspInput input = new DspInput())
            {
                using (DspInput output = new DspInput())
                {
                    input.Points = array.Length;
                    int ret;
                    fixed (double* pArray = array)
                    {
                        input.Data = pArray;
                        ret = DspApi.dsps_median(input, output);
                    }
                    if (ret < 0)
                    {
                        throw new StatisticsException(
                            ResMgr.GetString("StatisticsEX_Error"));
                    }
                    median = *output.Data;
                    DspApi.dsp_destroy(output);
                }
            }
            return median;
        }

        /// <summary>
        /// Returns median of the specified array of complex data, <i>array</i>.
        /// See <see cref="Agilent.TMFrameworkInternal.DataAnalysis.Statistics.Median(System.Double[])"/>.
        /// </summary>
        /// <param name="array">An array of complex.</param>
        /// <returns>The complex median as a complex.</returns>
        /// <remarks>The <i>array</i> cannot be empty.</remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty or invalid.</exception>
        /// <exception cref="StatisticsException">System or statistics exception occurrs.</exception>        
        public static unsafe Agilent.TMFrameworkInternal.Complex Median(Agilent.TMFrameworkInternal.Complex[] array)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }
            if (array.Length == 0)
            {
                string errMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"),
                    "array");
                throw new System.ArgumentException(errMsg);
            }

            Agilent.TMFrameworkInternal.Complex median;
            using (DspInput input = new DspInput())
            {
                using (DspInput output = new DspInput())
                {
                    input.Points = array.Length;
                    input.Complex = 1;
                    int ret;
                    fixed (Agilent.TMFrameworkInternal.Complex* pArray = array)
                    {
                        input.Data = (double*)pArray;
                        ret = DspApi.dsps_median(input, output);
                    }
                    if (ret < 0)
                    {
                        throw new StatisticsException(
                            ResMgr.GetString("StatisticsEX_Error"));
                    }
                    median = *(Agilent.TMFrameworkInternal.Complex*)output.Data;
                    DspApi.dsp_destroy(output);
                }
            }
            return median;
        }

        /// <summary>
        /// Returns median of the specified waveform.
        /// See <see cref="Agilent.TMFrameworkInternal.DataAnalysis.Statistics.Median(System.Double[])"/>.
        /// </summary>
        /// <param name="waveform">The Waveform.</param>
        /// <returns>The median as a Double.</returns>
        /// <remarks>The waveform cannot be empty.</remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty.</exception>
        /// <exception cref="StatisticsException">System or statistics exception occurrs.</exception>
        public static double Median(Agilent.TMFrameworkInternal.Waveform waveform)
        {
            return Median(waveform.GetYData());
        }

        /// <summary>
        /// Returns root mean square (RMS) of the specified array of data, <i>array</i>. The RMS is calculated as:
        /// <para><i>N</i> is the number of values, <i>X<SUB>i</SUB></i> are the actual values.</para>
        /// </summary>
        /// <param name="array">An array of Double.</param>
        /// <returns>The RMS as a Double.</returns>
        /// <remarks>The <i>array</i> cannot be empty.</remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty or invalid.</exception>
        /// <exception cref="StatisticsException">System or statistics exception occurrs.</exception>
        public static unsafe double RMS(double[] array)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }

            if (array.Length == 0)
            {
                string errMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"),
                    "array");
                throw new System.ArgumentException(errMsg);
            }

            double rms;
            using (DspInput input = new DspInput())
            {
                using (DspInput output = new DspInput())
                {
                    input.Points = array.Length;
                    int ret;
                    fixed (double* pArray = array)
                    {
                        input.Data = pArray;
                        ret = DspApi.dsps_rms(input, output);
                    }
                    if (ret < 0)
                    {
                        throw new StatisticsException(
                            ResMgr.GetString("StatisticsEX_Error"));
                    }
                    rms = *output.Data;
                    DspApi.dsp_destroy(output);
                }
            }
            return rms;
        }

        /// <summary>
        /// Returns root mean square (RMS) of the specified array of complex data, <i>array</i>.
        /// See <see cref="Agilent.TMFrameworkInternal.DataAnalysis.Statistics.RMS(System.Double[])"/>.
        /// </summary>
        /// <param name="array">An array of complex.</param>
        /// <returns>The RMS as a Double.</returns>
        /// <remarks>The <i>array</i> cannot be empty.</remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty or invalid.</exception>
        /// <exception cref="StatisticsException">System or statistics exception occurrs.</exception>        
        public static unsafe double RMS(Agilent.TMFrameworkInternal.Complex[] array)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }

            if (array.Length == 0)
            {
                string errMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"),
                    "array");
                throw new System.ArgumentException(errMsg);
            }

            double rms;
            using (DspInput input = new DspInput())
            {
                using (DspInput output = new DspInput())
                {
                    input.Points = array.Length;
                    input.Complex = 1;
                    int ret;
                    fixed (Agilent.TMFrameworkInternal.Complex* pArray = array)
                    {
                        input.Data = (double*)pArray;
                        ret = DspApi.dsps_rms(input, output);
                    }
                    if (ret < 0)
                    {
                        throw new StatisticsException(
                            ResMgr.GetString("StatisticsEX_Error"));
                    }
                    // The complex RMS is a single real value, so only the first output double is
                    // read.
                    rms = *output.Data;
                    DspApi.dsp_destroy(output);
                }
            }
            return rms;
        }

        /// <summary>
        /// Returns root mean square (RMS) of the specified waveform.
        /// See <see cref="Agilent.TMFrameworkInternal.DataAnalysis.Statistics.RMS(System.Double[])"/>.
        /// </summary>
        /// <param name="waveform">The Waveform.</param>
        /// <returns>The RMS as a Double.</returns>
        /// <remarks>The waveform cannot be empty.</remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty.</exception>
        /// <exception cref="StatisticsException">System or statistics exception occurrs.</exception>
        public static double RMS(Agilent.TMFrameworkInternal.Waveform waveform)
        {
            return RMS(waveform.GetYData());
        }

        /// <summary>Calculates the number of possible permutations.</summary>
        /// <param name="n">Number of total objects.</param>
        /// <param name="r">Number of objects to choose.</param>       
        /// <returns>Number of possible permutations.</returns>
        /// <exception cref="ArgumentException">Argument less than 0 or n is not greater than r.</exception>
        public static double Permutation(double n, double r)
        {
            double value;
            // n equal to r throws, although the permutation count would be n!.
            if (n > r)
            {
                // Rounds both arguments, then multiplies from n - r + 1 up to n. For n = 5, r = 2:
                // start = 4, so the result is 4*5 = 20.
                int start = (int)(n + 0.5) - (int)(r + 0.5) + 1;
                value = Factorial(n, start);
            }
            else
            {
                throw new System.ArgumentException(ResMgr.GetString("ArgEx_InvalidArgument"));
            }
            return value;
        }

        /// <summary>
        /// Returns mode of the specified array of data,
        /// <i>array</i>.
        /// </summary>
        /// <param name="array">An array of Double.</param>
        /// <returns>The mode as a Double.</returns>
        /// <remarks>The <i>array</i> cannot be empty.</remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty.</exception>
        public static double Mode(double[] array)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }
            string errMsg;
            if (array.Length == 0)
            {
                errMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"),
                   "array");
                throw new System.ArgumentException(errMsg);
            }

            // Sorting is done on a copy so the caller's array keeps its order.
            double[] arraySort = new double[array.Length];
            array.CopyTo(arraySort, 0);
            // The first unsorted element is kept as the answer when no value repeats, because a
            // run must exceed max = 1 to replace it.
            double mode = arraySort[0];
            Array.Sort(arraySort);
            int arrayLength = arraySort.Length;
            int head = 0;
            int max = 1;

            // Walks runs of equal values in the sorted copy. Because the test is strictly greater,
            // ties between runs keep the smallest value. For {3, 1, 3, 1} the result is 1.
            while (head < arrayLength)
            {
                double currentValue = arraySort[head];
                int count = 1;

                // Equal values are adjacent only after sorting. NaN never equals itself, so each
                // NaN counts as its own run of one.
                for (++head; head < arrayLength && arraySort[head] == currentValue; head++)
                {
                    count++;
                }

                if (count > max)
                {
                    max = count;
                    mode = currentValue;
                }
            }
            return mode;
        }

        /// <summary>
        /// Returns mode of the specified array of complex data, <i>array</i>.
        /// See <see cref="Agilent.TMFrameworkInternal.DataAnalysis.Statistics.Mode(System.Double[])"/>.
        /// </summary>
        /// <param name="array">An array of complex.</param>
        /// <returns>The complex mode as a complex.</returns>
        /// <remarks>The <i>array</i> cannot be empty.</remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty.</exception>
        public static Agilent.TMFrameworkInternal.Complex Mode(Agilent.TMFrameworkInternal.Complex[] array)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }
            string errMsg;
            if (array.Length == 0)
            {
                errMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"),
                   "array");
                throw new System.ArgumentException(errMsg);
            }

            Agilent.TMFrameworkInternal.Complex[] arraySort = new Agilent.TMFrameworkInternal.Complex[array.Length];
            array.CopyTo(arraySort, 0);
            // As in the real overload, the first unsorted element is returned when every value is
            // distinct.
            Agilent.TMFrameworkInternal.Complex mode = arraySort[0];
            // Array.Sort needs Complex to be comparable; equal values must sort next to each other
            // for the run count below to be correct.
            Array.Sort(arraySort);
            int arrayLength = arraySort.Length;
            int head = 0;
            int max = 1;

            while (head < arrayLength)
            {
                Agilent.TMFrameworkInternal.Complex currentValue = arraySort[head];
                int count = 1;

                for (++head; head < arrayLength && arraySort[head] == currentValue; head++)
                {
                    count++;
                }

                if (count > max)
                {
                    max = count;
                    mode = currentValue;
                }
            }
            return mode;
        }

        /// <summary>
        /// Returns mode of the specified waveform.
        /// See <see cref="Agilent.TMFrameworkInternal.DataAnalysis.Statistics.Mode(System.Double[])"/>.
        /// </summary>
        /// <param name="waveform">The Waveform.</param>
        /// <returns>The mode as a Double.</returns>
        /// <remarks>The waveform cannot be empty.</remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty.</exception>
        public static double Mode(Agilent.TMFrameworkInternal.Waveform waveform)
        {
            return Mode(waveform.GetYData());
        }

        /// <summary>
        /// Returns the min value of the specified array of data, <i>array</i>.
        /// </summary>
        /// <param name="array">An array of Double.</param>
        /// <returns>The minimum as a Double.</returns>
        /// <remarks> The length of array has to be greater than 0. </remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty or invalid.</exception>
        /// <exception cref="StatisticsException">System or statistics exception occurrs.</exception>
        public static unsafe double Min(double[] array)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }

            if (array.Length == 0)
            {
                string errMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"),
                   "array");
                throw new System.ArgumentException(errMsg);
            }

            double min;
            using (DspInput input = new DspInput())
            {
                using (DspInput output = new DspInput())
                {
                    input.Points = array.Length;
                    int ret;
                    fixed (double* pArray = array)
                    {
                        input.Data = pArray;
                        ret = DspApi.dsps_min(input, output);
                    }
                    if (ret < 0)
                    {
                        throw new StatisticsException(
                            ResMgr.GetString("StatisticsEX_Error"));
                    }
                    min = *output.Data;
                    DspApi.dsp_destroy(output);
                }
            }
            return min;
        }

        /// <summary>
        /// Returns the min value of the specified array of complex data, <i>array</i>.
        /// </summary>
        /// <param name="array">An array of complex.</param>
        /// <returns>The complex minimum as a complex.</returns>
        /// <remarks> The length of array has to be greater than 0. </remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty or invalid.</exception>
        /// <exception cref="StatisticsException">System or statistics exception occurrs.</exception>        
        public static unsafe Agilent.TMFrameworkInternal.Complex Min(Agilent.TMFrameworkInternal.Complex[] array)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }

            if (array.Length == 0)
            {
                string errMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"),
                    "array");
                throw new System.ArgumentException(errMsg);
            }

            Agilent.TMFrameworkInternal.Complex min;
            using (DspInput input = new DspInput())
            {
                using (DspInput output = new DspInput())
                {
                    input.Points = array.Length;
                    input.Complex = 1;
                    int ret;
                    fixed (Agilent.TMFrameworkInternal.Complex* pArray = array)
                    {
                        input.Data = (double*)pArray;
                        ret = DspApi.dsps_min(input, output);
                    }
                    if (ret < 0)
                    {
                        throw new StatisticsException(
                            ResMgr.GetString("StatisticsEX_Error"));
                    }
                    min = *(Agilent.TMFrameworkInternal.Complex*)output.Data;
                    DspApi.dsp_destroy(output);
                }
            }
            return min;
        }

        /// <summary>
        /// Returns the max value of the specified array of data, <i>array</i>.
        /// </summary>
        /// <param name="array">An array of Double.</param>
        /// <returns>The maximum as a Double.</returns>
        /// <remarks> The length of array has to be greater than 0. </remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty or invalid.</exception>
        /// <exception cref="StatisticsException">System or statistics exception occurrs.</exception>
        public static unsafe double Max(double[] array)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }

            if (array.Length == 0)
            {
                string errMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"),
                    "array");
                throw new System.ArgumentException(errMsg);
            }

            double max;
            using (DspInput input = new DspInput())
            {
                using (DspInput output = new DspInput())
                {
                    input.Points = array.Length;
                    int ret;
                    fixed (double* pArray = array)
                    {
                        input.Data = pArray;
                        ret = DspApi.dsps_max(input, output);
                    }
                    if (ret < 0)
                    {
                        throw new StatisticsException(
                            ResMgr.GetString("StatisticsEX_Error"));
                    }
                    max = *output.Data;
                    DspApi.dsp_destroy(output);
                }
            }
            return max;
        }

        /// <summary>
        /// Returns the max value of the specified array of complex data, <i>array</i>.
        /// </summary>
        /// <param name="array">An array of complex.</param>
        /// <returns>The complex maximum as a complex.</returns>
        /// <remarks> The length of array has to be greater than 0. </remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty or invalid.</exception>
        /// <exception cref="StatisticsException">System or statistics exception occurrs.</exception>        
        public static unsafe Agilent.TMFrameworkInternal.Complex Max(Agilent.TMFrameworkInternal.Complex[] array)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }

            if (array.Length == 0)
            {
                string errMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"),
                    "array");
                throw new System.ArgumentException(errMsg);
            }

            Agilent.TMFrameworkInternal.Complex max;
            using (DspInput input = new DspInput())
            {
                using (DspInput output = new DspInput())
                {
                    input.Points = array.Length;
                    input.Complex = 1;
                    int ret;
                    fixed (Agilent.TMFrameworkInternal.Complex* pArray = array)
                    {
                        input.Data = (double*)pArray;
                        ret = DspApi.dsps_max(input, output);
                    }
                    if (ret < 0)
                    {
                        throw new StatisticsException(
                            ResMgr.GetString("StatisticsEX_Error"));
                    }
                    max = *(Agilent.TMFrameworkInternal.Complex*)output.Data;
                    DspApi.dsp_destroy(output);
                }
            }
            return max;
        }

        /// <summary>
        /// Calculates the standard deviation of an array.
        /// </summary>
        /// <param name="array">An array of Double.</param>
        /// <returns>The standard deviation as a Double by using the calculation method numerical recipes in C.</returns>
        /// <remarks>
        /// The <i>array</i> cannot be null or empty. The length of <i>array</i> must be bigger than 1.
        /// </remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty or array length less than 2 or array contain invalid values.</exception>
        /// <exception cref="StatisticsException">System or statistics exception occurrs.</exception>        
        public static unsafe double StandardDeviation(double[] array)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }

            // Only empty input is checked here; a single-element array reaches the native sample
            // standard deviation, which reports any error through its return code.
            if (array.Length == 0)
            {
                string errMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"),
                    "array");
                throw new System.ArgumentException(errMsg);
            }

            double stddev;
            using (DspInput input = new DspInput())
            {
                using (DspInput output = new DspInput())
                {
                    input.Points = array.Length;
                    int ret;
                    fixed (double* pArray = array)
                    {
                        input.Data = pArray;
                        // The sample (n - 1) form is used, which is why at least two values are
                        // required.
                        ret = DspApi.dsps_samp_stddev(input, output);
                    }
                    if (ret < 0)
                    {
                        throw new StatisticsException(
                            ResMgr.GetString("StatisticsEX_Error"));
                    }
                    stddev = *(output.Data);
                    DspApi.dsp_destroy(output);
                }
            }
            return stddev;
        }

        /// <summary>
        /// Calculates the standard deviation of an array of complex data.
        /// </summary>
        /// <param name="array">An array of complex.</param>
        /// <returns>The standard deviation as a Double by using the calculation method numerical recipes in C.</returns>
        /// <remarks>
        /// The <i>array</i> cannot be null or empty. The length of <i>array</i> must be bigger than 1.
        /// </remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty or array length less than 2 or array contain invalid values.</exception>
        /// <exception cref="StatisticsException">System or statistics exception occurrs.</exception>        
        public static unsafe double StandardDeviation(Agilent.TMFrameworkInternal.Complex[] array)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }

            if (array.Length == 0)
            {
                string errMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"),
                    "array");
                throw new System.ArgumentException(errMsg);
            }

            double stddev;
            using (DspInput input = new DspInput())
            {
                using (DspInput output = new DspInput())
                {
                    input.Points = array.Length;
                    input.Complex = 1;
                    int ret;
                    fixed (Agilent.TMFrameworkInternal.Complex* pArray = array)
                    {
                        input.Data = (double*)pArray;
                        ret = DspApi.dsps_samp_stddev(input, output);
                    }
                    if (ret < 0)
                    {
                        throw new StatisticsException(
                            ResMgr.GetString("StatisticsEX_Error"));
                    }
                    stddev = *(output.Data);
                    DspApi.dsp_destroy(output);
                }
            }
            return stddev;
        }

        /// <summary>
        /// Returns the standard deviation of the specified waveform.
        /// See <see cref="Agilent.TMFrameworkInternal.DataAnalysis.Statistics.StandardDeviation(System.Double[])"/>.
        /// </summary>
        /// <param name="waveform">The Waveform.</param>
        /// <returns>The standard deviation as a Double.</returns>
        /// <remarks>The <i>array</i> cannot be null or empty. The length of <i>array</i> must be bigger than 1.</remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty or array length less than 2 or array contain invalid values.</exception>
        /// <exception cref="StatisticsException">System or statistics exception occurrs.</exception>
        public static double StandardDeviation(Agilent.TMFrameworkInternal.Waveform waveform)
        {
            return StandardDeviation(waveform.GetYData());
        }

        /// <summary>
        /// Calculates the variance of an array.
        /// </summary>
        /// <param name="array">An array of Double.</param>
        /// <returns>The variance as a Double by using the calculation method numerical recipes in C.</returns>
        /// <remarks><i>array</i>            cannot be empty. Its length must be bigger than 1</remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty or array length less than 2 or array contain invalid values.</exception>
        /// <exception cref="StatisticsException">System or statistics exception occurrs.</exception>        
        public static unsafe double Variance(double[] array)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }

            if (array.Length == 0)
            {
                string errMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"),
                    "array");
                throw new System.ArgumentException(errMsg);
            }

            double vari;
            using (DspInput input = new DspInput())
            {
                using (DspInput output = new DspInput())
                {
                    input.Points = array.Length;
                    int ret;
                    fixed (double* pArray = array)
                    {
                        input.Data = pArray;
                        // Sample (n - 1) variance; single-element input is left for the native
                        // engine to reject.
                        ret = DspApi.dsps_samp_var(input, output);
                    }
                    if (ret < 0)
                    {
                        throw new StatisticsException(
                            ResMgr.GetString("StatisticsEX_Error"));
                    }
                    vari = *(output.Data);
                    DspApi.dsp_destroy(output);
                }
            }
            return vari;
        }

        /// <summary>
        /// Calculates the variance of an array of complex data.
        /// See <see cref="Agilent.TMFrameworkInternal.DataAnalysis.Statistics.Variance(System.Double[])"/>.
        /// </summary>
        /// <param name="array">An array of complex.</param>
        /// <returns>The variance as a Double by using the calculation method numerical recipes in C.</returns>
        /// <remarks><i>array</i>            cannot be empty. Its length must be bigger than 1</remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty or array length less than 2 or array contain invalid values.</exception>
        /// <exception cref="StatisticsException">System or statistics exception occurrs.</exception>        
        public static unsafe double Variance(Agilent.TMFrameworkInternal.Complex[] array)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }

            if (array.Length == 0)
            {
                string errMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"),
                    "array");
                throw new System.ArgumentException(errMsg);
            }

            double vari;
            using (DspInput input = new DspInput())
            {
                using (DspInput output = new DspInput())
                {
                    input.Points = array.Length;
                    input.Complex = 1;
                    int ret;
                    fixed (Agilent.TMFrameworkInternal.Complex* pArray = array)
                    {
                        input.Data = (double*)pArray;
                        ret = DspApi.dsps_samp_var(input, output);
                    }
                    if (ret < 0)
                    {
                        throw new StatisticsException(
                            ResMgr.GetString("StatisticsEX_Error"));
                    }
                    vari = *(output.Data);
                    DspApi.dsp_destroy(output);
                }
            }
            return vari;
        }

        /// <summary>
        /// Returns the variance of the specified waveform.
        /// See <see cref="Agilent.TMFrameworkInternal.DataAnalysis.Statistics.Variance(System.Double[])"/>.
        /// </summary>
        /// <param name="waveform">The Waveform.</param>
        /// <returns>The variance as a Double.</returns>
        /// <remarks><i>array</i> cannot be null or empty. Its length must be bigger than 1.</remarks>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="ArgumentException">Argument is empty or array length less than 2 or array contain invalid values.</exception>
        /// <exception cref="StatisticsException">System or statistics exception occurrs.</exception>        
        public static double Variance(Agilent.TMFrameworkInternal.Waveform waveform)
        {
            return Variance(waveform.GetYData());
        }
    }
}
