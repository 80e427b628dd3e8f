using System;
using System.Runtime.Serialization;

namespace PELDALIA.Common.Exceptions
{
	/// <summary>
	/// Exception that indicates the failure of a server operation.
	/// This exception should be thrown by Servers when the client cannot do anything to fix the error.
	/// See also
	/// <seealso cref="ClientException"/>
	/// </summary>
	public class ServerException : PELDALIAException
	{
		public ServerException( )
			: base( ) { }

		public ServerException( string message ) : base( message ) { }

		/// <summary>
		/// Lets serialized instances be rebuilt and lets subclasses pass serialization data
		/// through.
		/// </summary>
		protected ServerException( SerializationInfo info, StreamingContext context ) : base( info, context ) { }

		public ServerException( string message, Exception innerException ) : base( message, innerException ) { }

	}

	/// <summary>
	/// Exception that is sent by server that occurs when an invalid port is provided.
	/// </summary>
	public class InvalidPortException : SIGITWSException
	{
		/// <summary>
		/// These derive from SIGITWSException, not ServerException, so a handler for
		/// ServerException does not catch them.
		/// </summary>
		public InvalidPortException( string message ) : base( message ) { }
		/// <summary>
		/// The parameterless form takes its text from LResources.
		/// </summary>
		public InvalidPortException( )
			: this( PELDALIA.Common.Properties.LResources.InvalidPortExceptionMessage ) { }
	}

	/// <summary>
	/// Exception that is sent by server when a session cannot be validated by any means.
	/// </summary>
	public class NotValidBookingException : SIGITWSException
	{
		public NotValidBookingException( string message ) : base( message ) { }
		public NotValidBookingException( )
			: this( PELDALIA.Common.Properties.LResources.NotValidBookingException ) { }
	}

	/// <summary>
	/// Exception that is sent by server when a booking was cancelled before its inicialization.
	/// </summary>
	public class ExpiredBookingException : SIGITWSException
	{
		public ExpiredBookingException( string message ) : base( message ) { }
		public ExpiredBookingException( )
			: this( PELDALIA.Common.Properties.LResources.ExpiredBookingException ) { }
	}

	/// <summary>
	/// The parameterless form uses InvalidSessionExceptionMessage from LResources.
	/// </summary>
	public class InvalidSessionException : SIGITWSException
	{
		public InvalidSessionException( string message ) : base( message ) { }
		public InvalidSessionException( )
			: this( PELDALIA.Common.Properties.LResources.InvalidSessionExceptionMessage ) { }
	}

	/// <summary>
	/// The parameterless form uses NotActiveSessionException text from LResources.
	/// </summary>
	public class NotActiveSessionException : SIGITWSException
	{
		public NotActiveSessionException( string message ) : base( message ) { }
		public NotActiveSessionException( )
			: this( PELDALIA.Common.Properties.LResources.NotActiveSessionException ) { }
	}

	/// <summary>
	/// Unlike the booking and session errors, this derives from ServerException, so ServerException
	/// handlers catch it.
	/// </summary>
	public class ServerInternalException : ServerException
	{
		public ServerInternalException( string message ) : base( message ) { }
		public ServerInternalException( )
			: this( PELDALIA.Common.Properties.LResources.PELDALIAInternalExceptionMessage ) { }
	}
}
