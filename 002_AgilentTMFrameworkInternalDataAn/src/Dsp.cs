using System;
using Agilent.TMFrameworkInternal;

namespace Agilent.TMFrameworkInternal.DataAnalysis
{
	/// <summary>
	/// Includes FFT, IFFT and various window functions.
	/// </summary>
	public sealed class Dsp
	{
		#region Constructors

		// prevent anyone from instantiating this class
        private Dsp()
        {

        }

		#endregion
      
		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Bartlett window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <returns>The windowed array</returns>
		public static double[] Bartlett(double[] array)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			// The default overloads pass the array length as windowLength and use
			// ScaleTypes.Fixed.
			return Bartlett(array, ScaleTypes.Fixed, array.Length);
		}

		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Bartlett window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <returns>The windowed array</returns>
		public static double[] Bartlett(double[] array, ScaleTypes scaleType)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			return Bartlett(array, scaleType, array.Length);
		}

		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Bartlett window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <param name="windowLength">Percentage (0.0 to 1.0) of array to be windowed.</param>
		/// <returns>The windowed array</returns>
		public static unsafe double[] Bartlett(double[] array, ScaleTypes scaleType, double windowLength)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			// An empty array is rejected before any native call is made.
			if (array.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(errorMsg);
			}
			// Only negative lengths are rejected here. Any other range limit is left to
			// dspi_window2, which reports it as a negative result.
			if (windowLength < 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(errorMsg);
			}
			
			// The window is applied in place on returnArray. Working on a copy leaves the caller's
			// array unchanged.
			double[] returnArray = new double[array.Length];

			using (DspInput input = new DspInput())
			{
				array.CopyTo(returnArray, 0);

				// For real data, Alloc and Points are both the sample count, one double per
				// sample.
				input.Alloc = array.Length;
				input.Points = array.Length;
				int dspResult;
				int dspSwapResult;

				fixed (double* currentArray = returnArray)
				{
					// The pointer is valid only inside the fixed block, so both native calls must
					// stay inside it.
					input.Data = currentArray;
					// The window is applied first and the halves are swapped afterwards. The swap
					// works on the windowed data.
					dspResult = DspApi.dspi_window2(input, (int)WindowType.Bartlett, (int)scaleType, windowLength);
					dspSwapResult = DspApi.dspi_swap_halves(input);
				}

				// Both results are checked only after the block ends, so a failure in either call
				// still lets the whole sequence run before the exception is thrown.
				if (dspResult < 0 || dspSwapResult < 0)
					throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
			}
			return returnArray;
		}

		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Bartlett window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <returns>The windowed array</returns>
		public static Complex[] Bartlett(Complex[] array)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			return Bartlett(array, ScaleTypes.Fixed, array.Length);
		}

		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Bartlett window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <returns>The windowed array</returns>
		public static Complex[] Bartlett(Complex[] array, ScaleTypes scaleType)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			return Bartlett(array, scaleType, array.Length);
		}

		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Bartlett window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <param name="windowLength">Percentage (0.0 to 1.0) of array to be windowed.</param>
		/// <returns>The windowed array</returns>
		public static unsafe Complex[] Bartlett(Complex[] array, ScaleTypes scaleType, double windowLength)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (array.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(errorMsg);
			}
			if (windowLength < 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(errorMsg);
			}
			
			Complex[] returnArray = new Complex[array.Length];

			using (DspInput input = new DspInput())
			{
				array.CopyTo(returnArray, 0);

				// Each Complex occupies two doubles, so the allocation is twice the point count
				// while Points stays at the sample count.
				input.Alloc = array.Length * 2;
				input.Points = array.Length;
				// Complex = 1 tells the native window code that the data is interleaved real,
				// imaginary pairs.
				input.Complex = 1;

				int dspResult;
				int dspSwapResult;

				fixed (Complex* currentArray = returnArray)
				{
					// The Complex array is passed as a double pointer. This relies on the real
					// part and the imaginary part of each point being stored next to each other.
					input.Data = (double*)currentArray;
					dspResult = DspApi.dspi_window2(input, (int)WindowType.Bartlett, (int)scaleType, windowLength);
					dspSwapResult = DspApi.dspi_swap_halves(input);
				}

				if (dspResult < 0 || dspSwapResult < 0)
					throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
			}

			return returnArray;
		}

		/// <summary>
		/// Windows the <paramref name="waveform"/> to reduce spectral leakage, in time, using a Bartlett window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <returns>The windowed waveform</returns>
		public static Waveform Bartlett(Waveform waveform)
		{
			if (waveform == null)
				throw new ArgumentNullException("waveform");
			// The default overloads pass the waveform length as windowLength and use
			// ScaleTypes.Fixed.
			return Bartlett(waveform, ScaleTypes.Fixed, waveform.Length);
		}

		/// <summary>
		/// Windows the <paramref name="waveform"/> to reduce spectral leakage, in time, using a Bartlett window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <returns>The windowed waveform</returns>
		public static Waveform Bartlett(Waveform waveform, ScaleTypes scaleType)
		{
			if (waveform == null)
				throw new ArgumentNullException("waveform");
			return Bartlett(waveform, scaleType, waveform.Length);
		}

		/// <summary>
		/// Windows the <paramref name="waveform"/> to reduce spectral leakage, in time, using a Bartlett window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <param name="windowLength">Percentage (0.0 to 1.0) of array to be windowed.</param>
		/// <returns>The windowed waveform</returns>
		public static Waveform Bartlett(Waveform waveform, ScaleTypes scaleType, double windowLength)
		{
			if (waveform == null)
				throw new ArgumentNullException("waveform");
			if (waveform.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "waveform");
				throw new ArgumentException(errorMsg);
			}
			if (windowLength < 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(errorMsg);
			}
			
			double[] newData;
			using (DspInput input = new DspInput())
			{
				// The Y data is copied so that the array overload works on its own buffer.
				double[] inputData = new double[waveform.Length];

				double[] waveformData = waveform.GetYData();
				waveformData.CopyTo(inputData, 0);
				
				// The array overload repeats the argument checks and performs the native
				// windowing.
				newData = Bartlett(inputData, scaleType, windowLength);
			}
			
			// The windowed waveform keeps the original start time and point spacing, so its time
			// axis matches the input.
			Waveform waveformReturned = new Waveform(newData, waveform.StartTime, waveform.TimeBetweenPoints);
			return waveformReturned;
		}
       
		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Blackman window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <returns>The windowed array</returns>
		public static double[] Blackman(double[] array)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			return Blackman(array, ScaleTypes.Fixed, array.Length);
		}
	
		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Blackman window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <returns>The windowed array</returns>
		public static double[] Blackman(double[] array, ScaleTypes scaleType)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			return Blackman(array, scaleType, array.Length);
		}

		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Blackman window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <param name="windowLength">Percentage (0.0 to 1.0) of array to be windowed.</param>
		/// <returns>The windowed array</returns>
		public static unsafe double[] Blackman(double[] array, ScaleTypes scaleType, double windowLength)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (array.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(errorMsg);
			}
			if (windowLength < 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(errorMsg);
			}
			
			double[] returnArray = new double[array.Length];

			using (DspInput input = new DspInput())
			{
				array.CopyTo(returnArray, 0);

				input.Alloc = array.Length;
				input.Points = array.Length;
				int dspResult;
				int dspSwapResult;

				fixed (double* currentArray = returnArray)
				{
					input.Data = currentArray;
					dspResult = DspApi.dspi_window2(input, (int)WindowType.Blackman, (int)scaleType, windowLength);
					dspSwapResult = DspApi.dspi_swap_halves(input);
				}

				if (dspResult < 0 || dspSwapResult < 0)
					throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
			}
			return returnArray;
		}

		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Blackman window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <returns>The windowed array</returns>
		public static Complex[] Blackman(Complex[] array)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			return Blackman(array, ScaleTypes.Fixed, array.Length);
		}
	
		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Blackman window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <returns>The windowed array</returns>
		public static Complex[] Blackman(Complex[] array, ScaleTypes scaleType)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			return Blackman(array, scaleType, array.Length);
		}

		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Blackman window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <param name="windowLength">Percentage (0.0 to 1.0) of array to be windowed.</param>
		/// <returns>The windowed array</returns>
		public static unsafe Complex[] Blackman(Complex[] array, ScaleTypes scaleType, double windowLength)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (array.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(errorMsg);
			}
			if (windowLength < 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(errorMsg);
			}
			
			Complex[] returnArray = new Complex[array.Length];

			using (DspInput input = new DspInput())
			{
				array.CopyTo(returnArray, 0);

				input.Alloc = array.Length * 2;
				input.Points = array.Length;
				input.Complex = 1;

				int dspResult;
				int dspSwapResult;

				fixed (Complex* currentArray = returnArray)
				{
					input.Data = (double*)currentArray;
					dspResult = DspApi.dspi_window2(input, (int)WindowType.Blackman, (int)scaleType, windowLength);
					dspSwapResult = DspApi.dspi_swap_halves(input);
				}

				if (dspResult < 0 || dspSwapResult < 0)
					throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
			}

			return returnArray;
		}

		/// <summary>
		/// Windows the <paramref name="waveform"/> to reduce spectral leakage, in time, using a Blackman window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <returns>The windowed waveform</returns>
		public static Waveform Blackman(Waveform waveform)
		{
			if (waveform == null)
				throw new ArgumentNullException("waveform");
			return Blackman(waveform, ScaleTypes.Fixed, waveform.Length);
		}
	
		/// <summary>
		/// Windows the <paramref name="waveform"/> to reduce spectral leakage, in time, using a Blackman window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <returns>The windowed waveform</returns>
		public static Waveform Blackman(Waveform waveform, ScaleTypes scaleType)
		{
			if (waveform == null)
				throw new ArgumentNullException("waveform");
			return Blackman(waveform, scaleType, waveform.Length);
		}

		/// <summary>
		/// Windows the <paramref name="waveform"/> to reduce spectral leakage, in time, using a Blackman window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <param name="windowLength">Percentage (0.0 to 1.0) of array to be windowed.</param>
		/// <returns>The windowed waveform</returns>
		public static Waveform Blackman(Waveform waveform, ScaleTypes scaleType, double windowLength)
		{
			if (waveform == null)
				throw new ArgumentNullException("waveform");
			if (waveform.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "waveform");
				throw new ArgumentException(errorMsg);
			}
			if (windowLength < 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(errorMsg);
			}
			
			double[] newData;
			using (DspInput input = new DspInput())
			{
				double[] inputData = new double[waveform.Length];

				double[] waveformData = waveform.GetYData();
				waveformData.CopyTo(inputData, 0);
				
				newData = Blackman(inputData, scaleType, windowLength);
			}
			
			Waveform waveformReturned = new Waveform(newData, waveform.StartTime, waveform.TimeBetweenPoints);
			return waveformReturned;
		}
      
		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Hamming window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <returns>The windowed array</returns>
		public static double[] Hamming(double[] array)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			return Hamming(array, ScaleTypes.Fixed, array.Length);
		}

		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Hamming window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <returns>The windowed array</returns>
		public static double[] Hamming(double[] array, ScaleTypes scaleType)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			return Hamming(array, scaleType, array.Length);
		}
		
		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Hamming window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <param name="windowLength">Percentage (0.0 to 1.0) of array to be windowed.</param>
		/// <returns>The windowed array</returns>
		public static unsafe double[] Hamming(double[] array, ScaleTypes scaleType, double windowLength)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (array.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(errorMsg);
			}
			if (windowLength < 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(errorMsg);
			}
			
			double[] returnArray = new double[array.Length];

			using (DspInput input = new DspInput())
			{
				array.CopyTo(returnArray, 0);

				input.Alloc = array.Length;
				input.Points = array.Length;
				int dspResult;
				int dspSwapResult;

				fixed (double* currentArray = returnArray)
				{
					input.Data = currentArray;
					dspResult = DspApi.dspi_window2(input, (int)WindowType.Hamming, (int)scaleType, windowLength);
					dspSwapResult = DspApi.dspi_swap_halves(input);
				}

				if (dspResult < 0 || dspSwapResult < 0)
					throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
			}

			return returnArray;
		}

		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Hamming window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <returns>The windowed array</returns>
		public static Complex[] Hamming(Complex[] array)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			return Hamming(array, ScaleTypes.Fixed, array.Length);
		}

		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Hamming window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <returns>The windowed array</returns>
		public static Complex[] Hamming(Complex[] array, ScaleTypes scaleType)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			return Hamming(array, scaleType, array.Length);
		}
		
		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Hamming window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <param name="windowLength">Percentage (0.0 to 1.0) of array to be windowed.</param>
		/// <returns>The windowed array</returns>
		public static unsafe Complex[] Hamming(Complex[] array, ScaleTypes scaleType, double windowLength)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (array.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(errorMsg);
			}
			if (windowLength < 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(errorMsg);
			}
			
			Complex[] returnArray = new Complex[array.Length];

			using (DspInput input = new DspInput())
			{
				array.CopyTo(returnArray, 0);

				input.Alloc = array.Length * 2;
				input.Points = array.Length;
				input.Complex = 1;

				int dspResult;
				int dspSwapResult;

				fixed (Complex* currentArray = returnArray)
				{
					input.Data = (double*)currentArray;
					dspResult = DspApi.dspi_window2(input, (int)WindowType.Hamming, (int)scaleType, windowLength);
					dspSwapResult = DspApi.dspi_swap_halves(input);
				}

				if (dspResult < 0 || dspSwapResult < 0)
					throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
			}

			return returnArray;
		}
			
		/// <summary>
		/// Windows the <paramref name="waveform"/> to reduce spectral leakage, in time, using a Hamming window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <returns>The windowed waveform</returns>
		public static Waveform Hamming(Waveform waveform)
		{
			if (waveform == null)
				throw new ArgumentNullException("waveform");
			return Hamming(waveform, ScaleTypes.Fixed, waveform.Length);
		}

		/// <summary>
		/// Windows the <paramref name="waveform"/> to reduce spectral leakage, in time, using a Hamming window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <returns>The windowed waveform</returns>
		public static Waveform Hamming(Waveform waveform, ScaleTypes scaleType)
		{
			if (waveform == null)
				throw new ArgumentNullException("waveform");
			return Hamming(waveform, scaleType, waveform.Length);
		}
		
		/// <summary>
		/// Windows the <paramref name="waveform"/> to reduce spectral leakage, in time, using a Hamming window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <param name="windowLength">Percentage (0.0 to 1.0) of array to be windowed.</param>
		/// <returns>The windowed waveform</returns>
		public static Waveform Hamming(Waveform waveform, ScaleTypes scaleType, double windowLength)
		{
			if (waveform == null)
				throw new ArgumentNullException("waveform");
			if (waveform.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "waveform");
				throw new ArgumentException(errorMsg);
			}
			if (windowLength < 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(errorMsg);
			}
			
			double[] newData;
			using (DspInput input = new DspInput())
			{
				double[] inputData = new double[waveform.Length];

				double[] waveformData = waveform.GetYData();
				waveformData.CopyTo(inputData, 0);
				
				newData = Hamming(inputData, scaleType, windowLength);
			}
			
			Waveform waveformReturned = new Waveform(newData, waveform.StartTime, waveform.TimeBetweenPoints);
			return waveformReturned;
		}
      
		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Hanning window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <returns>The windowed array</returns>
		public static double[] Hanning(double[] array)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			return Hanning(array, ScaleTypes.Fixed, array.Length);
		}
	
		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Hanning window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <returns>The windowed array</returns>
		public static double[] Hanning(double[] array, ScaleTypes scaleType)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			return Hanning(array, scaleType, array.Length);
		}

		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Hanning window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <param name="windowLength">Percentage (0.0 to 1.0) of array to be windowed.</param>
		/// <returns>The windowed array</returns>
		public static unsafe double[] Hanning(double[] array, ScaleTypes scaleType, double windowLength)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (array.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(errorMsg);
			}
			if (windowLength < 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(errorMsg);
			}
			
			double[] returnArray = new double[array.Length];

			using (DspInput input = new DspInput())
			{
				array.CopyTo(returnArray, 0);

				input.Alloc = array.Length;
				input.Points = array.Length;
				int dspResult;
				int dspSwapResult;

				fixed (double* currentArray = returnArray)
				{
					input.Data = currentArray;
					dspResult = DspApi.dspi_window2(input, (int)WindowType.Hanning, (int)scaleType, windowLength);
					dspSwapResult = DspApi.dspi_swap_halves(input);
				}

				if (dspResult < 0 || dspSwapResult < 0)
					throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
			}

			return returnArray;
		}
	
		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Hanning window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <returns>The windowed array</returns>
		public static Complex[] Hanning(Complex[] array)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			return Hanning(array, ScaleTypes.Fixed, array.Length);
		}
	
		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Hanning window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <returns>The windowed array</returns>
		public static Complex[] Hanning(Complex[] array, ScaleTypes scaleType)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			return Hanning(array, scaleType, array.Length);
		}

		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Hanning window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <param name="windowLength">Percentage (0.0 to 1.0) of array to be windowed.</param>
		/// <returns>The windowed array</returns>
		public static unsafe Complex[] Hanning(Complex[] array, ScaleTypes scaleType, double windowLength)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (array.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(errorMsg);
			}
			if (windowLength < 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(errorMsg);
			}
			
			Complex[] returnArray = new Complex[array.Length];

			using (DspInput input = new DspInput())
			{
				array.CopyTo(returnArray, 0);

				input.Alloc = array.Length * 2;
				input.Points = array.Length;
				input.Complex = 1;

				int dspResult;
				int dspSwapResult;

				fixed (Complex* currentArray = returnArray)
				{
					input.Data = (double*)currentArray;
					dspResult = DspApi.dspi_window2(input, (int)WindowType.Hanning, (int)scaleType, windowLength);
					dspSwapResult = DspApi.dspi_swap_halves(input);
				}

				if (dspResult < 0 || dspSwapResult < 0)
					throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
			}

			return returnArray;
		}

		/// <summary>
		/// Windows the <paramref name="waveform"/> to reduce spectral leakage, in time, using a Hanning window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <returns>The windowed waveform</returns>
		public static Waveform Hanning(Waveform waveform)
		{
			if (waveform == null)
				throw new ArgumentNullException("waveform");
			return Hanning(waveform, ScaleTypes.Fixed, waveform.Length);
		}
	
		/// <summary>
		/// Windows the <paramref name="waveform"/> to reduce spectral leakage, in time, using a Hanning window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <returns>The windowed waveform</returns>
		public static Waveform Hanning(Waveform waveform, ScaleTypes scaleType)
		{
			if (waveform == null)
				throw new ArgumentNullException("waveform");
			return Hanning(waveform, scaleType, waveform.Length);
		}

		/// <summary>
		/// Windows the <paramref name="waveform"/> to reduce spectral leakage, in time, using a Hanning window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <param name="windowLength">Percentage (0.0 to 1.0) of array to be windowed.</param>
		/// <returns>The windowed waveform</returns>
		public static Waveform Hanning(Waveform waveform, ScaleTypes scaleType, double windowLength)
		{
			if (waveform == null)
				throw new ArgumentNullException("waveform");
			if (waveform.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "waveform");
				throw new ArgumentException(errorMsg);
			}
			if (windowLength < 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(errorMsg);
			}
			
			double[] newData;
			using (DspInput input = new DspInput())
			{
				double[] inputData = new double[waveform.Length];

				double[] waveformData = waveform.GetYData();
				waveformData.CopyTo(inputData, 0);
				
				newData = Hanning(inputData, scaleType, windowLength);
			}
			
			Waveform waveformReturned = new Waveform(newData, waveform.StartTime, waveform.TimeBetweenPoints);
			return waveformReturned;
		}
      
		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Rectangular window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <returns>The windowed array</returns>
		public static double[] Rectangular(double[] array)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			return Rectangular(array, ScaleTypes.Fixed, array.Length);
		}

		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Rectangular window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <returns>The windowed array</returns>
		public static double[] Rectangular(double[] array, ScaleTypes scaleType)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			return Rectangular(array, scaleType, array.Length);
		}
		
		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Rectangular window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <param name="windowLength">Percentage (0.0 to 1.0) of array to be windowed.</param>
		/// <returns>The windowed array</returns>
		public static unsafe double[] Rectangular(double[] array, ScaleTypes scaleType, double windowLength)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (array.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(errorMsg);
			}
			if (windowLength < 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(errorMsg);
			}
			
			double[] returnArray = new double[array.Length];

			using (DspInput input = new DspInput())
			{
				array.CopyTo(returnArray, 0);

				input.Alloc = array.Length;
				input.Points = array.Length;
				int dspResult;

				// The Rectangular window applies no half swap. Only the window call is made and
				// checked, unlike the other window types.
				fixed (double* currentArray = returnArray)
				{
					input.Data = currentArray;
					dspResult = DspApi.dspi_window2(input, (int)WindowType.Rectangular, (int)scaleType, windowLength);
				}

				if (dspResult < 0)
					throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
			}

			return returnArray;
		}
			
		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Rectangular window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <returns>The windowed array</returns>
		public static Complex[] Rectangular(Complex[] array)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			return Rectangular(array, ScaleTypes.Fixed, array.Length);
		}

		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Rectangular window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <returns>The windowed array</returns>
		public static Complex[] Rectangular(Complex[] array, ScaleTypes scaleType)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			return Rectangular(array, scaleType, array.Length);
		}
		
		/// <summary>
		/// Windows the <paramref name="array"/> to reduce spectral leakage, in time, using a Rectangular window.
		/// </summary>
		/// <param name="array">The array to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <param name="windowLength">Percentage (0.0 to 1.0) of array to be windowed.</param>
		/// <returns>The windowed array</returns>
		public static unsafe Complex[] Rectangular(Complex[] array, ScaleTypes scaleType, double windowLength)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (array.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(errorMsg);
			}
			if (windowLength < 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(errorMsg);
			}
			
			Complex[] returnArray = new Complex[array.Length];

			using (DspInput input = new DspInput())
			{
				array.CopyTo(returnArray, 0);

				// Two doubles are allocated per point for the interleaved complex layout.
				input.Alloc = array.Length * 2;
				input.Points = array.Length;
				input.Complex = 1;

				int dspResult;

				// The complex Rectangular path likewise makes only the window call, with no half
				// swap.
				fixed (Complex* currentArray = returnArray)
				{
					input.Data = (double*)currentArray;
					dspResult = DspApi.dspi_window2(input, (int)WindowType.Rectangular, (int)scaleType, windowLength);
				}

				if (dspResult < 0)
					throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
			}

			return returnArray;
		}

		/// <summary>
		/// Windows the <paramref name="waveform"/> to reduce spectral leakage, in time, using a Rectangular window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <returns>The windowed waveform</returns>
		public static Waveform Rectangular(Waveform waveform)
		{
			if (waveform == null)
				throw new ArgumentNullException("waveform");
			return Rectangular(waveform, ScaleTypes.Fixed, waveform.Length);
		}
	
		/// <summary>
		/// Windows the <paramref name="waveform"/> to reduce spectral leakage, in time, using a Rectangular window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <returns>The windowed waveform</returns>
		public static Waveform Rectangular(Waveform waveform, ScaleTypes scaleType)
		{
			if (waveform == null)
				throw new ArgumentNullException("waveform");
			return Rectangular(waveform, scaleType, waveform.Length);
		}

		/// <summary>
		/// Windows the <paramref name="waveform"/> to reduce spectral leakage, in time, using a Rectangular window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <param name="scaleType">Type of scaling that should be applied.</param>
		/// <param name="windowLength">Percentage (0.0 to 1.0) of array to be windowed.</param>
		/// <returns>The windowed waveform</returns>
		public static Waveform Rectangular(Waveform waveform, ScaleTypes scaleType, double windowLength)
		{
			if (waveform == null)
				throw new ArgumentNullException("waveform");
			if (waveform.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "waveform");
				throw new ArgumentException(errorMsg);
			}
			if (windowLength < 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(errorMsg);
			}
			
			double[] newData;
			using (DspInput input = new DspInput())
			{
				double[] inputData = new double[waveform.Length];

				double[] waveformData = waveform.GetYData();
				waveformData.CopyTo(inputData, 0);
				
				// The array overload performs the validation and the native call. The time axis is
				// copied from the input waveform.
				newData = Rectangular(inputData, scaleType, windowLength);
			}
			
			Waveform waveformReturned = new Waveform(newData, waveform.StartTime, waveform.TimeBetweenPoints);
			return waveformReturned;
		}

		/// <summary>
		/// Convolves the two arrays. <paramref name="array1"/> and <paramref name="array2"/> may be different lengths.
		/// </summary>
		/// <param name="array1">First array to be convolved.</param>
		/// <param name="array2">Second array to be convolved.</param>
		/// <returns>The convolved array.</returns>
		public static double[] Convolve(double[] array1, double[] array2)
		{
			// Check exceptions.
			if (array1 == null)
				throw new ArgumentNullException("array1");
			if (array1.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array1");
				throw new ArgumentException(errorMsg);
			}
			if (array2 == null)
				throw new ArgumentNullException("array2");
			if (array2.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array2");
				throw new ArgumentException(errorMsg);
			}

			// Zero pad arrays to full convolution length.
			int desiredArrayLength = array1.Length + array2.Length - 1;
			double[] array1Cpy = new double[desiredArrayLength];
			double[] array2Cpy = new double[desiredArrayLength];
			array1.CopyTo(array1Cpy, 0);
			array2.CopyTo(array2Cpy, 0);
			// The cleared range runs from the end of the copied data to the padded length. For 4
			// points padded to 6, that clears indices 4 and 5.
			Array.Clear(array1Cpy, array1.Length, desiredArrayLength - array1.Length);
			Array.Clear(array2Cpy, array2.Length, desiredArrayLength - array2.Length);

			// Perform FFT
			Complex[] fftOfFirstArray = new Complex[desiredArrayLength];
			// Both inputs have the same padded length, so their transforms have matching lengths
			// and can be multiplied point by point.
			fftOfFirstArray = Dsp.FFT(array1Cpy);
			Complex[] fftOfSecondArray = new Complex[desiredArrayLength];
			fftOfSecondArray = Dsp.FFT(array2Cpy);

			// Multiply arrays together
			int maxArrayLength = Math.Max(fftOfFirstArray.Length, fftOfSecondArray.Length);
			Complex[] multipliedArrays = new Complex[maxArrayLength];

			int fftLoop;
			for (fftLoop = 0; fftLoop < maxArrayLength; fftLoop++)
			{
				// Multiplying the spectra point by point corresponds to convolution of the padded
				// time-domain inputs.
				multipliedArrays[fftLoop] = Complex.Multiply(fftOfFirstArray[fftLoop], fftOfSecondArray[fftLoop]);
			}

			// Perform IFFT
			Complex[] convolvedArray = Dsp.IFFT(multipliedArrays);

			// Throw away unneeded imaginary members and return real members.
			double[] realConvolvedArray = new double[convolvedArray.Length];
			// Real inputs give a real convolution, so only the real part of each point is copied
			// out.
			for(int ifftLoop = 0; ifftLoop < convolvedArray.Length; ifftLoop++)
			   realConvolvedArray[ifftLoop] = convolvedArray[ifftLoop].Real;
		    
			return realConvolvedArray;
		}

		/// <summary>
		/// Convolves the two arrays. <paramref name="array1"/> and <paramref name="array2"/> may be different lengths.
		/// </summary>
		/// <param name="array1">First array to be convolved.</param>
		/// <param name="array2">Second array to be convolved.</param>
		/// <returns>The convolved array.</returns>
		public static Complex[] Convolve(Complex[] array1, Complex[] array2)
		{
			// Check exceptions.
			if (array1 == null)
				throw new ArgumentNullException("array1");
			if (array1.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array1");
				throw new ArgumentException(errorMsg);
			}
			if (array2 == null)
				throw new ArgumentNullException("array2");
			if (array2.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array2");
				throw new ArgumentException(errorMsg);
			}

			// Zero pad arrays to full convolution length.
			int desiredArrayLength = array1.Length + array2.Length - 1;
			int maxArrayLength;
			Complex[] array1Cpy = new Complex[desiredArrayLength];
			Complex[] array2Cpy = new Complex[desiredArrayLength];
			array1.CopyTo(array1Cpy, 0);
			array2.CopyTo(array2Cpy, 0);
			Array.Clear(array1Cpy, array1.Length, desiredArrayLength - array1.Length);
			Array.Clear(array2Cpy, array2.Length, desiredArrayLength - array2.Length);

			// Perform FFT
			Complex[] fftOfFirstArray = new Complex[desiredArrayLength];
			fftOfFirstArray = Dsp.FFT(array1Cpy);
			Complex[] fftOfSecondArray = new Complex[desiredArrayLength];
			fftOfSecondArray = Dsp.FFT(array2Cpy);

			// Multiply arrays together
			maxArrayLength = Math.Max(fftOfFirstArray.Length, fftOfSecondArray.Length);
			Complex[] multipliedArrays = new Complex[maxArrayLength];
			int fftLoop;
			for (fftLoop = 0; fftLoop < multipliedArrays.Length; fftLoop++)
			{
				// Both spectra have the padded length, so indexing by the product array's length
				// stays in range for both of them.
				multipliedArrays[fftLoop] = Complex.Multiply(fftOfFirstArray[fftLoop], fftOfSecondArray[fftLoop]);
			}

			// Perform IFFT
			Complex[] convolvedArray = Dsp.IFFT(multipliedArrays);
		    
			// The complex overload keeps both the real and imaginary parts of every point.
			return convolvedArray;
		}

		/// <summary>
		/// Convolves the two waveforms. <paramref name="waveform1"/> and <paramref name="waveform2"/> may be different lengths.
		/// </summary>
		/// <remarks>
		/// The data member of the Waveform class is defined as a double.  Therefore, when a complex waveform is passed into this convolution as a parameter an exception will be thrown.
		/// </remarks>
		/// <param name="waveform1">First waveform to be convolved.</param>
		/// <param name="waveform2">Second waveform to be convolved.</param>
		/// <returns>The convolved waveform.</returns>
		public static Waveform Convolve(Waveform waveform1, Waveform waveform2)
		{
			// Check exceptions.
			if (waveform1 == null)
				throw new ArgumentNullException("waveform1");
			if (waveform1.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "waveform1");
				throw new ArgumentException(errorMsg);
			}
			if (waveform2 == null)
				throw new ArgumentNullException("waveform2");
			if (waveform2.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "waveform2");
				throw new ArgumentException(errorMsg);
			}
			
			// Only the Y values are convolved. The time axes are not combined point by point.
			double[] array1Cpy = new double[waveform1.Length];
			double[] array2Cpy = new double[waveform2.Length];
			double[] waveformData1 = waveform1.GetYData();
			double[] waveformData2 = waveform2.GetYData();
			waveformData1.CopyTo(array1Cpy, 0);
			waveformData2.CopyTo(array2Cpy, 0);

			// The result has waveform1.Length + waveform2.Length - 1 points.
			double[] convolvedArray = Dsp.Convolve(array1Cpy, array2Cpy);

			// Take the earlier start time and the smaller point spacing of the 2 waveforms for the returned waveform.
			double returnedDataStartTime = Math.Min(waveform1.StartTime, waveform2.StartTime);
			// The smaller of the two spacings is used. For spacings of 1e-3 and 5e-4, the result
			// uses 5e-4.
			double returnedDataIncrement = Math.Min(waveform1.TimeBetweenPoints, waveform2.TimeBetweenPoints);

			Waveform convolvedWaveform = new Waveform(convolvedArray, returnedDataStartTime, returnedDataIncrement);
			return convolvedWaveform;
		}

		/// <summary>
		/// Cross correlates the two arrays.  <paramref name="array1"/> and <paramref name="array2"/> may be different lengths.
		/// </summary>
		/// <param name="array1">First array to be cross correlated.</param>
		/// <param name="array2">Second array to be cross correlated.</param>
		/// <returns>The cross correlated array.</returns>
		public static unsafe double[] CrossCorrelate(double[] array1, double[] array2)
		{
			// Check exceptions.
			if (array1 == null)
				throw new ArgumentNullException("array1");
			if (array1.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array1");
				throw new ArgumentException(errorMsg);
			}
			if (array2 == null)
				throw new ArgumentNullException("array2");
			if (array2.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array2");
				throw new ArgumentException(errorMsg);
			}
			
			// Copy the arrays passed in - The DSP function changes both the input arrays
			double[] arrayCpy1 = new double[array1.Length];
			double[] arrayCpy2 = new double[array2.Length];
			array1.CopyTo(arrayCpy1, 0);
			array2.CopyTo(arrayCpy2, 0);

			// Zero pad the first array, reverse the second, and FIR the two together.
			using(DspInput input1 = new DspInput())
			using(DspInput input2 = new DspInput())
			using(DspInput output  = new DspInput())
			{
				input1.Points = arrayCpy1.Length;
				input2.Points = arrayCpy2.Length;

				int dspResultZPad;
				int dspRevResult;
				int dspResultFIR;
				// Cross-correlating N and M points gives N + M - 1 lags. For 5 and 3 points that
				// is 7.
				int newArrayLength = input1.Points + input2.Points - 1;
				
				fixed (double* currentArray1 = arrayCpy1)
				fixed (double* currentArray2 = arrayCpy2)
				{
					input1.Data = currentArray1;
					input2.Data = currentArray2;
					// The first input is zero-padded to the full lag count so the FIR output
					// covers every overlap position.
					dspResultZPad = DspApi.dspi_zpad(input1, newArrayLength);
					// Reversing the second input turns the FIR convolution into a correlation.
					dspRevResult = DspApi.dspi_rev(input2);
					// The second input serves as the filter coefficients, and the native call
					// fills output with the result.
					dspResultFIR = DspApi.dspd_fir(input1, output, input2, null);
				}
				
				// The input descriptors are released before the result check, so a failure still
				// frees them before the exception is thrown.
				DspApi.dsp_destroy(input1);
				DspApi.dsp_destroy(input2);

				// All three native results are checked together once pinning has ended. Any single
				// negative result fails the whole call.
				if (dspResultZPad < 0 || dspRevResult < 0 || dspResultFIR < 0)
					throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));

				// Copy from DspInput to Local double[] before finishing up
				double[] returnArray = new double[newArrayLength];
				// Exactly newArrayLength values are read from output before it is destroyed.
				for(int outputLoop = 0; outputLoop < newArrayLength; outputLoop++)
					returnArray[outputLoop] = output.Data[outputLoop];
				// Output is destroyed only after its data has been copied into the managed array.
				DspApi.dsp_destroy(output);
				return returnArray;
			}
		}

		/// <summary>
		/// Cross correlates the two arrays.  <paramref name="array1"/> and <paramref name="array2"/> may be different lengths.
		/// </summary>
		/// <param name="array1">First array to be cross correlated.</param>
		/// <param name="array2">Second array to be cross correlated.</param>
		/// <returns>The cross correlated array.</returns>
		public static unsafe Complex[] CrossCorrelate(Complex[] array1, Complex[] array2)
		{
			// Check exceptions.
			if (array1 == null)
				throw new ArgumentNullException("array1");
			if (array1.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array1");
				throw new ArgumentException(errorMsg);
			}
			if (array2 == null)
				throw new ArgumentNullException("array2");
			if (array2.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array2");
				throw new ArgumentException(errorMsg);
			}
			
			// Copy the arrays passed in - The DSP function changes both the input arrays
			Complex[] arrayCpy1 = new Complex[array1.Length];
			Complex[] arrayCpy2 = new Complex[array2.Length];
			array1.CopyTo(arrayCpy1, 0);
			array2.CopyTo(arrayCpy2, 0);

			// Zero pad the first array, reverse and conjugate the second, and FIR the two together.
			using(DspInput input1 = new DspInput())
			using(DspInput input2 = new DspInput())
			using(DspInput output  = new DspInput())
			{
				input1.Points = arrayCpy1.Length;
				input1.Complex = 1;
				input2.Points = arrayCpy2.Length;
				input2.Complex = 1;

				int dspResultZPad;
				int dspRevResult;
				int dspConjResult;
				int dspResultFIR;

				int newArrayLength = input1.Points + input2.Points - 1;
				
				fixed (Complex* currentArray1 = arrayCpy1)
				fixed (Complex* currentArray2 = arrayCpy2)
				{
					// Both buffers are passed as interleaved real, imaginary doubles, and Complex
					// = 1 tells the native code to read them that way.
					input1.Data = (double *) currentArray1;
					input2.Data = (double *) currentArray2;
					dspResultZPad = DspApi.dspi_zpad(input1, newArrayLength);
					dspRevResult = DspApi.dspi_rev(input2);
					// For complex data the reversed second input is also conjugated. Reversal
					// alone would give a convolution with the time-reversed input rather than a
					// correlation.
					dspConjResult = DspApi.dspi_conj(input2);
					dspResultFIR = DspApi.dspd_fir(input1, output, input2, null);
				}

				// The inputs are released before the result check, as in the real overload.
				DspApi.dsp_destroy(input1);
				DspApi.dsp_destroy(input2);

				if ( dspResultZPad < 0 || dspRevResult < 0 || dspConjResult < 0 || dspResultFIR < 0)
					throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
			
				// Copy from DspInput to Local Complex[] before finishing up
				Complex[] returnArray = new Complex[newArrayLength];
				for(int convLoop = 0; convLoop < newArrayLength; convLoop++)
				{
					// Output point i comes from doubles 2i and 2i+1 of the interleaved native
					// result.
					returnArray[convLoop].Real      = output.Data[2 * convLoop];
					returnArray[convLoop].Imaginary = output.Data[2 * convLoop + 1];
				}

				// The output descriptor is destroyed only after every point has been copied out.
				DspApi.dsp_destroy(output);
				return returnArray;
			}
		}
		
		/// <summary>
		/// Cross correlates the two waveforms.  <paramref name="waveform1"/> and <paramref name="waveform2"/> may be different lengths.
		/// </summary>
		/// <remarks>
		/// The data member of the Waveform class is defined as a double.  Therefore, when a complex waveform is passed into this convolution as a parameter an exception will be thrown.
		/// </remarks>
		/// <param name="waveform1">First waveform to be cross correlated.</param>
		/// <param name="waveform2">Second waveform to be cross correlated.</param>
		/// <returns>The cross correlated waveform.</returns>
		public static Waveform CrossCorrelate(Waveform waveform1, Waveform waveform2)
		{
			// Check exceptions.
			if (waveform1 == null)
				throw new ArgumentNullException("waveform1");
			if (waveform1.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "waveform1");
				throw new ArgumentException(errorMsg);
			}
			if (waveform2 == null)
				throw new ArgumentNullException("waveform2");
			if (waveform2.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "waveform2");
				throw new ArgumentException(errorMsg);
			}

			double[] array1Cpy = new double[waveform1.Length];
			double[] array2Cpy = new double[waveform2.Length];
			double[] waveformData1 = waveform1.GetYData();
			double[] waveformData2 = waveform2.GetYData();
			waveformData1.CopyTo(array1Cpy, 0);
			waveformData2.CopyTo(array2Cpy, 0);
			
			// The real overload does the work, so the result has waveform1.Length +
			// waveform2.Length - 1 points.
			double[] crossCorrelatedArray = Dsp.CrossCorrelate(array1Cpy, array2Cpy);

			// Take the earlier start time and the smaller point spacing of the 2 waveforms for the returned waveform.
			double returnedDataStartTime = Math.Min(waveform1.StartTime, waveform2.StartTime);
			double returnedDataIncrement = Math.Min(waveform1.TimeBetweenPoints, waveform2.TimeBetweenPoints);

			Waveform crossCorrelatedWaveform = new Waveform(crossCorrelatedArray, returnedDataStartTime, returnedDataIncrement);
			return crossCorrelatedWaveform;
		}
		
		/// <summary>
		/// Performs FFT on <paramref name="array"/>.
		/// </summary>
		/// <param name="array">The array on which to perform the FFT.</param>
		/// <returns>The result of the FFT.</returns>
		/// <remarks>This function is overloaded for the <see cref="complex"/>, <see cref="double"/> and <see cref="System.Complex"/> types.
		///     <para>
		/// 		If <paramref name="array"/> is a non-powers of 2, the array is zeros padded automatically.  
		///  	This zero padding could yield inconsitent results without knowing how this zero padding works in these situations.  For a complete explanation please check the TMFramework APG.
		/// </para></remarks>
		public static Complex[] FFT(double[] array)
		{
			double startFrequency;
			double stopFrequency;
			// A spacing of 1 is used, so the discarded frequency outputs would run from 0 to 1.
			return FFT(array, FFTDirection.Forward, 1, out startFrequency, out stopFrequency);
		}

		/// <summary>
		/// Performs FFT on <paramref name="array"/>.
		/// </summary>
		/// <param name="array">The array on which to perform the FFT.</param>
		/// <param name="timeBetweenPoints">The spacing to be used when constructing the Frequency axis.</param>
		/// <param name="startFrequency">The first point in the Frequency axis.</param>
		/// <param name="stopFrequency">The last point in the Frequency axis.</param>
		/// <returns>The result of the FFT.</returns>
		/// <remarks>This function is overloaded for the <see cref="complex"/>, <see cref="double"/> and <see cref="System.Complex"/> types.
		///     <para>
		/// 		If <paramref name="array"/> is a non-powers of 2, the array is zeros padded automatically.  
		///  	This zero padding could yield inconsitent results without knowing how this zero padding works in these situations.  For a complete explanation please check the TMFramework APG.
		/// </para></remarks>
		public static Complex[] FFT(double[] array, double timeBetweenPoints, out double startFrequency, out double stopFrequency)
		{
			return FFT(array, FFTDirection.Forward, timeBetweenPoints, out startFrequency, out stopFrequency);
		}

		/// <summary>
		/// Performs FFT on <paramref name="array"/>.
		/// </summary>
		/// <param name="array">The array on which to perform the FFT.</param>
		/// <returns>The result of the FFT.</returns>
		/// <remarks>This function is overloaded for the <see cref="complex"/>, <see cref="double"/> and <see cref="System.Complex"/> types.
		///     <para>
		/// 		If <paramref name="array"/> is a non-powers of 2, the array is zeros padded automatically.  
		///  	This zero padding could yield inconsitent results without knowing how this zero padding works in these situations.  For a complete explanation please check the TMFramework APG.
		/// </para></remarks>
		public static Complex[] FFT(Complex[] array)
		{
			double startFrequency;
			double stopFrequency;
			// The public complex overload always copies, so the caller's array is never modified.
			return FFT(array, FFTDirection.Forward, 1, true, out startFrequency, out stopFrequency);
		}

		/// <summary>
		/// Performs FFT on <paramref name="array"/>.
		/// </summary>
		/// <param name="array">The array on which to perform the FFT.</param>
		/// <param name="timeBetweenPoints">The spacing of the time domain waveform which <paramref name="array"/> was derived from.</param>
		/// <param name="startFrequency">The first point in the Frequency axis.</param>
		/// <param name="stopFrequency">The last point in the Frequency axis.</param>
		/// <returns>
		/// The result of the FFT.
		/// </returns>
		/// <remarks>
		/// This function is overloaded for the <see cref="complex"/>, <see cref="double"/> and <see cref="System.Complex"/> types.
		/// <para>
		/// If <paramref name="array"/> is a non-power of 2, the array is zero-padded automatically.  
		/// This zero padding could yield inconsistent results without knowing how this zero padding works in these situations.  For a complete explanation please check the TMFramework APG.
		/// </para>
		/// </remarks>
		public static Complex[] FFT(Complex[] array, double timeBetweenPoints, out double startFrequency, out double stopFrequency)
		{
			return FFT(array, FFTDirection.Forward, timeBetweenPoints, true, out startFrequency, out stopFrequency);
		}

		/// <summary>
		/// Performs FFT on <paramref name="array"/>.
		/// </summary>
		/// <param name="array">The array on which to perform the FFT.</param>
		/// <param name="direction">The direction of the FFT.</param>
		/// <param name="unitInterval">The spacing of the time domain waveform which <paramref name="array"/> was derived from.</param>
		/// <param name="startPoint">When this function returns this contains a value that indicates the first point of the FFT.</param>
		/// <param name="stopPoint">When this function returns this contains a value that indicates the last point of the FFT.</param>
		/// <returns>The result of the FFT as a complex array.</returns>
		private static unsafe Complex[] FFT(double[] array, FFTDirection direction, double unitInterval, out double startPoint, out double stopPoint)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (array.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(errorMsg);
			}
			int arrLength;
			arrLength = array.Length;
			
			Complex[] complexArray;
			complexArray = new Complex[arrLength];

			// Each real sample becomes a complex point with a zero imaginary part, so real and
			// complex inputs can share one transform path.
			for (int loop = 0; loop < arrLength; loop++)
			{
				complexArray[loop].Real = array[loop];
				complexArray[loop].Imaginary = 0;
			}

			// The copy is skipped here because complexArray is a fresh local array built from the
			// real input, so overwriting it in place affects no caller data.
			return FFT(complexArray, direction, unitInterval, false, out startPoint, out stopPoint);
		}

		/// <summary>
		/// Performs FFT on <paramref name="array"/>.
		/// </summary>
		/// <param name="array">The array on which to perform the FFT.</param>
		/// <param name="direction">The direction of the FFT.</param>
		/// <param name="unitInterval">The spacing of the time domain waveform which <paramref name="array"/> was derived from.</param>
		/// <param name="copyArray">Determines if the array should be copied before performing the FFT.  If false, no copy is performed and the value of the array passed-in is changed.</param>
		/// <param name="startPoint">When this function returns this contains a value that indicates the first point of the FFT.</param>
		/// <param name="stopPoint">When this function returns this contains a value that indicates the last point of the FFT.</param>
		/// <returns>The result of the FFT as a complex array.</returns>
		private static unsafe Complex[] FFT(Complex[] array, FFTDirection direction, double unitInterval, bool copyArray, out double startPoint, out double stopPoint)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (array.Length == 0)
			{
				string errorMsg = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(errorMsg);
			}
			Complex[] workingArray;
			int arrLength = array.Length;

			// The transform works in place on the buffer it is given. The copy keeps the caller's
			// array unchanged, and without it the caller would see the transformed values.
			if (copyArray)
			{
				workingArray = new Complex[arrLength];
				array.CopyTo(workingArray, 0);
			}
			else
				workingArray = array;

			using(DspInput input = new DspInput())
			{

				// Delta carries the point spacing into the native descriptor, and Complex = 1
				// marks the data as interleaved pairs.
				input.Delta = unitInterval;
				input.Points = arrLength;
				input.Complex = 1;
				#region determine the size of the vector we need
				double powerOfTwo;
				// The transform size is the smallest power of two that is at least the input
				// length. For 1000 points, log2 gives about 9.97, which rounds up to 10, so
				// vectorSize is 1024. For 1024 points, log2 is exactly 10 and vectorSize stays
				// 1024.
				powerOfTwo = Math.Log(arrLength, 2);
				powerOfTwo = Math.Ceiling(powerOfTwo);
				int vectorSize; // vectorSize is the size of the vector for doing FFTs
				vectorSize = (int) Math.Pow(2, powerOfTwo);
				#endregion

				int fftres = 0; // result of the DSP call
				
				fixed (Complex* workingArrayPointer = workingArray)
				{
					// The Complex array is passed as a double pointer. This relies on each Complex
					// being stored as two adjacent doubles, real first, which is also how the
					// results are read back.
					input.Data = (double *) workingArrayPointer;
					// The radix-2 FFT path is taken only when the length already is a power of
					// two. Every other length goes to dspi_dft, so a 1000-point input uses the DFT
					// path and a 1024-point input uses the FFT path.
					if (arrLength == vectorSize)
						fftres = DspApi.dspi_fft(input, (int) direction);
					else
						fftres = DspApi.dspi_dft(input, (int) direction);
				}
				
				// Transform failure is checked before scaling so that a failed transform is never
				// scaled and returned.
				if (fftres < 0)
					throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));

				// The scale factor depends on direction. Forward results are multiplied by the
				// point count and inverse results by its reciprocal. For 8 points, forward
				// multiplies by 8 and inverse by 0.125, so keep the two branches paired if either
				// one changes.
				if (direction == FFTDirection.Forward)
					fftres = DspApi.dspi_scale(input, input.Points);
				else
					fftres = DspApi.dspi_scale(input, 1.0 / input.Points);

				if (fftres < 0)
					throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
						
				// The axis runs from zero up to the reciprocal of the point spacing. A spacing of
				// 1e-6 gives a stop point of 1e6. A spacing of zero gives positive infinity here,
				// because double division does not throw.
				startPoint = 0;
				stopPoint = 1 / unitInterval;

				// The result length follows input.Points as it stands after the native calls, not
				// array.Length.
				Complex[] returnArray = new Complex[input.Points];

				// The native buffer is interleaved as real, imaginary pairs, so point i is read
				// from doubles 2i and 2i+1.
				for (int loop = 0; loop < input.Points; loop++)
				{
					returnArray[loop].Real      = input.Data[2 * loop];
					returnArray[loop].Imaginary = input.Data[2 * loop + 1];
				}
				// All results must be copied out of input.Data before dsp_destroy releases the
				// native side of the descriptor.
				DspApi.dsp_destroy(input);
				return returnArray;
			}
		}
		
		/// <summary>
		/// Performs FFT on <paramref name="waveform"/> producing a <see cref="Agilent.TMFrameworkInternal.Spectrum"/>.
		/// </summary>
		/// <remarks>
		/// The data member of the <see cref="Agilent.TMFrameworkInternal.Waveform"/> class is defined as a double.  Therefore, when a complex waveform is passed into this function as a parameter an exception will be thrown.
		///     <para>
		/// 		If <paramref name="waveform"/> is a non-power of 2, the <paramref name="waveform"/> array is zero-padded automatically.  
		/// This zero padding could yield inconsistent results without knowing how this zero padding works in these situations.  For a complete explanation please check the TMFramework APG.
		/// </para></remarks>
		/// <param name="waveform">The waveform on which to perform the FFT.</param>
		/// <returns>The result of the FFT as a <see cref="Agilent.TMFrameworkInternal.Spectrum"/>.</returns>
		public static Spectrum FFT(Waveform waveform)
		{
			double startFreq;
			double stopFreq;
			// The waveform's point spacing becomes unitInterval, so the spectrum's stop frequency
			// is 1 divided by TimeBetweenPoints.
			Complex[] returnData = FFT(waveform.GetYData(), FFTDirection.Forward, waveform.TimeBetweenPoints, out startFreq, out stopFreq);
			// The spectrum is built from the transformed data together with the frequency range
			// computed by the transform.
			Spectrum spectrumReturned = new Spectrum(returnData, startFreq, stopFreq);

			return spectrumReturned;
		}

		/// <summary>
		/// Performs IFFT (Inverse FFT) on <paramref name="array"/>.
		/// </summary>
		/// <param name="array">The array on which to perform the IFFT.</param>
		/// <returns>
		/// The result of the IFFT.
		/// </returns>
		/// <remarks>
		/// This function is overloaded for the <see cref="complex"/>, <see cref="double"/> and <see cref="System.Complex"/> types.
		/// <para>
		/// If <paramref name="array"/> is a non-power of 2, the array is zero-padded automatically.  
		/// This zero padding could yield inconsistent results without knowing how this zero padding works in these situations.  For a complete explanation please check the TMFramework APG.
		/// </para>
		/// </remarks>
		public static Complex[] IFFT(double[] array)
		{
			double startTime;
			double stopTime;
			// Inverse transforms share the same private routine, and only the direction and the
			// scaling differ.
			return FFT(array, FFTDirection.Inverse, 1, out startTime, out stopTime);
		}

		/// <summary>
		/// Performs IFFT (Inverse FFT) on <paramref name="array"/>.
		/// </summary>
		/// <param name="array">The <paramref name="array"/> on which to perform the IFFT.</param>
		/// <param name="bandwidthBetweenPoints">The Spacing of the frequency domain <paramref name="array"/>.</param>
		/// <param name="startTime">The first point in the <see cref="Agilent.TMFrameworkInternal.Waveform.XDataValues">Time axis</see>.</param>
		/// <param name="stopTime">The last point in the <see cref="Agilent.TMFrameworkInternal.Waveform.XDataValues">Time axis</see>.</param>
		/// <returns>The result of the IFFT.</returns>
		/// <remarks>
		/// This function is overloaded for the <see cref="complex"/>, <see cref="double"/> and <see cref="System.Complex"/> types.
		/// <para>
		/// If <paramref name="array"/> is a non-power of 2, the array is zero-padded automatically.  
		/// This zero padding could yield inconsistent results without knowing how this zero padding works in these situations.  For a complete explanation please check the TMFramework APG.
		/// </para>
		/// </remarks>
		public static Complex[] IFFT(double[] array, double bandwidthBetweenPoints, out double startTime, out double stopTime)
		{
			return FFT(array, FFTDirection.Inverse, bandwidthBetweenPoints, out startTime, out stopTime);
		}

		/// <summary>
		/// Performs IFFT (Inverse FFT) on <paramref name="array"/>.
		/// </summary>
		/// <param name="array">The array on which to perform the IFFT.</param>
		/// <returns>
		/// The result of the IFFT.
		/// </returns>
		/// <remarks>
		/// This function is overloaded for the <see cref="complex"/>, <see cref="double"/> and <see cref="System.Complex"/> types.
		/// <para>
		/// If <paramref name="array"/> is a non-power of 2, the array is zero-padded automatically.  
		/// This zero padding could yield inconsistent results without knowing how this zero padding works in these situations.  For a complete explanation please check the TMFramework APG.
		/// </para>
		/// </remarks>
		public static Complex[] IFFT(Complex[] array)
		{
			double startTime;
			double stopTime;
			// The inverse transform copies the caller's complex array before transforming it in
			// place.
			return FFT(array, FFTDirection.Inverse, 1, true, out startTime, out stopTime);
		}

		/// <summary>
		/// Performs IFFT (Inverse FFT) on <paramref name="array"/>.
		/// </summary>
		/// <param name="array">The <paramref name="array"/> on which to perform the IFFT.</param>
		/// <param name="bandwidthBetweenPoints">The Span between points.</param>
		/// <param name="startTime">The first point in the <see cref="Agilent.TMFrameworkInternal.Waveform.XDataValues">Time axis</see>.</param>
		/// <param name="stopTime">The last point in the <see cref="Agilent.TMFrameworkInternal.Waveform.XDataValues">Time axis</see>.</param>
		/// <returns>The result of the IFFT.</returns>
		/// <remarks>
		/// This function is overloaded for the <see cref="complex"/>, <see cref="double"/> and <see cref="System.Complex"/> types.
		/// <para>
		/// If <paramref name="array"/> is a non-power of 2, the array is zero-padded automatically.  
		/// This zero padding could yield inconsistent results without knowing how this zero padding works in these situations.  For a complete explanation please check the TMFramework APG.
		/// </para>
		/// </remarks>
		public static Complex[] IFFT(Complex[] array, double bandwidthBetweenPoints, out double startTime, out double stopTime)
		{
			// bandwidthBetweenPoints is used as the interval, so stopTime is its reciprocal. A
			// spacing of 10 gives 0.1.
			return FFT(array, FFTDirection.Inverse, bandwidthBetweenPoints, true, out startTime, out stopTime);
		}

		/// <summary>
		/// Performs IFFT (Inverse FFT) on <paramref name="spectrum"/>.
		/// </summary>
		/// <param name="spectrum">The spectrum on which to perform the IFFT.</param>
		/// <returns>The result of the IFFT.</returns>
		public static Waveform IFFT(Spectrum spectrum)
		{
			double startTime;
			double stopTime;
			// The output buffer is sized from the spectrum's data length.
			double[] returnData = new double[spectrum.GetYData().Length]; 
			// The spectrum's frequency spacing is passed as the interval for the inverse
			// transform, and its start and stop outputs are used to build the returned waveform.
			Complex[] returnDataComplex = IFFT(spectrum.GetYData(), spectrum.FrequencyBetweenPoints, out startTime, out stopTime);
			// Only the real part of each inverse result is kept. Any imaginary part is dropped.
			for (int loop = 0; loop < returnDataComplex.Length; loop++)
			{
				returnData[loop] = returnDataComplex[loop].Real;
			}

			// stopTime is the whole record length, so the points are stopTime / N apart.
			Waveform waveformReturned = new Waveform(returnData, startTime, stopTime / returnData.Length);
			return waveformReturned;
		}

        /// <summary>
        /// These values are cast to int and passed straight to the native transform. Renumbering
        /// them changes the direction the native code performs.
        /// </summary>
        internal enum FFTDirection
        {
            Forward = 0,
            Inverse = 1,
        }
        /// <summary>
        /// These values are cast to int and passed to dspi_window2 as the window selector, so they
        /// must not be renumbered.
        /// </summary>
        internal enum WindowType
        {
            Rectangular = 0,
            /// <summary>
            /// Uniform and Rectangular share the value 0, so they select the same window.
            /// </summary>
            Uniform = 0,
            Bartlett = 1,
            Hanning = 2,
            Hamming = 3,
            Blackman = 4,
            /// <summary>
            /// The numbering is not contiguous. FlatTop is 9, so the value must not be derived from
            /// member order.
            /// </summary>
            FlatTop = 9,
        }

	}
}
