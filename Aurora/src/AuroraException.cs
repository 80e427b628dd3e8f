/*
 * Internal exception type whose constructors only pass a message, inner exception or serialized
 * state to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Aurora
{
	[Serializable]
	internal class AuroraException : Exception
	{
		public AuroraException() : base()
		{ }
		
		public AuroraException(string message) : base(message)
		{ }
		
		public AuroraException (string message, Exception innerException) : base(message, innerException)
		{ }
		
		/// <summary>
		/// Restores the exception from serialized data, matching the Serializable attribute.
		/// </summary>
		public AuroraException(SerializationInfo info, StreamingContext context) : base(info, context)
		{ }
	}
}
