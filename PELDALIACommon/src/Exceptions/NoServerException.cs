namespace PELDALIA.Common.Exceptions {
	/// <summary>
	/// Exception à lever si aucun serveur n'est spécifié
	/// </summary>
	public class NoServerException : ServerException {
		/// <summary>
		/// Constructeur
		/// </summary>
		public NoServerException()
			: base() {
		}
	}
}
