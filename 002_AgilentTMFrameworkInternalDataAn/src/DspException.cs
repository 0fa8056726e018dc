/*
 * Defines a serializable exception for DSP calculation failures; each constructor hands its
 * message, inner exception or serialization data unchanged to ApplicationException.
 */
using System;
using System.Runtime.Serialization;

namespace Agilent.TMFrameworkInternal.DataAnalysis
{
	#region DSP Exception

	/// <summary>
	/// Exceptions thrown because of Dsp calculation issues.
	/// </summary>
	[Serializable()]
	public class DspException : ApplicationException
	{
		public DspException(string message)
			:base(message)
		{
		}

		public DspException(string message, Exception inner)
			:base(message, inner)
		{
		}

		/// <summary>
		/// Serialization uses this constructor to rebuild the exception from stored data when it is
		/// deserialized.
		/// </summary>
		protected DspException(SerializationInfo info, StreamingContext context)
			:base(info, context)
		{
		}
	}

	#endregion
}
