namespace PELDALIA.Common.Exceptions {
	using PELDALIA.Common.Properties;

	/// <summary>
	/// Exceptions à lever pour le WS PELDALIA
	/// </summary>
	public class SIGITWSException : ServerException {
		/// <summary>
		/// Constructeur de l'objet
		/// </summary>
		/// <param name="message">message de l'exception</param>
		public SIGITWSException(string message)
			: base(message) {
		}

		/// <summary>
		/// Constructeur de l'objet
		/// </summary>
		public SIGITWSException()
			: this(LResources.SIGITWSExceptionMessage) {
		}
	}
}
