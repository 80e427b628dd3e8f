using PELDALIA.Common.Properties;
namespace PELDALIA.Common.Exceptions {

    /// <summary>
    /// Exception lancée quand PELDALIA est mal connecté à l'instance serveur
    /// </summary>
    public class IllegalConnectionException : SIGITWSException {
        /// <summary>
        /// Constructeur de l'objet
        /// </summary>
        /// <param name="message">message de l'exception</param>
        public IllegalConnectionException(string message)
            : base(message) {
        }

        /// <summary>
        /// Without a message, the localized connection message from LResources is used, keeping the
        /// wording the same across callers.
        /// </summary>
        public IllegalConnectionException()
            : this(LResources.IllegalConnectionExceptionMessage) {
        }
    }
}
