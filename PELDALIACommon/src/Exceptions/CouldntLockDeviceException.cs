using PELDALIA.Common.Properties;
namespace PELDALIA.Common.Exceptions {
    /// <summary>
    /// Exception lancée quand le verrouillage ne fonctionne pas
    /// </summary>
    public class CouldntLockDeviceException : SIGITWSException {
        /// <summary>
        /// Constructeur de l'objet
        /// </summary>
        /// <param name="message">message de l'exception</param>
        public CouldntLockDeviceException(string message)
            : base(message) {
        }

        /// <summary>
        /// Parameterless form takes its localized text from LResources, so callers need not supply
        /// a message themselves.
        /// </summary>
        public CouldntLockDeviceException()
            : this(LResources.CouldntLockDeviceException) {
        }
    }
}
