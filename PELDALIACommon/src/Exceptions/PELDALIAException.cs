using System;
using System.Runtime.Serialization;

namespace PELDALIA.Common.Exceptions
{
	/// <summary>
	/// Base of every exception thrown by PELDALIA.
	/// </summary>
	[Serializable]
	public class PELDALIAException : Exception
	{
		public PELDALIAException() : base() { }

		public PELDALIAException(string message) : base(message) { }

		public PELDALIAException(string message, Exception innerException) : base(message, innerException) { }

		protected PELDALIAException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Base of the exceptions raised by the plugins' handling.
	/// </summary>
	[Serializable]
	public class PluginException : PELDALIAException
	{
		public PluginException() : base() { }

		public PluginException(string message) : base(message) { }
	}
}
