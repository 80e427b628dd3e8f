namespace PELDALIA.Common.Exceptions {
	/// <summary>
	/// Exception quand le serveur est inconnu
	/// </summary>
	public class ServerUnknownException : ServerException {
		/// <summary>
		/// Constructeur de l'objet d'Exception
		/// </summary>
		/// <param name="message">message de l'Exception</param>
		public ServerUnknownException(string message)
			: base(message) {
		}
	}
}
