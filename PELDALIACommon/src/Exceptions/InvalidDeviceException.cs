using PELDALIA.Common.Properties;
namespace PELDALIA.Common.Exceptions {
    /// <summary>
    /// Exception lancée quand un device est invalide (utilisé avec un verrou par ex)
    /// </summary>
    public class InvalidDeviceException : SIGITWSException {
        /// <summary>
        /// Constructeur de l'objet
        /// </summary>
        /// <param name="message">message de l'exception</param>
        public InvalidDeviceException(string message)
            : base(message) {
        }

        /// <summary>
        /// Parameterless form falls back to the localized default from LResources, so callers can
        /// throw without writing a message.
        /// </summary>
        public InvalidDeviceException()
            : this(LResources.InvalidDeviceExceptionMessage) {
        }
    }
}
