using PELDALIA.Common.Properties;
namespace PELDALIA.Common.Exceptions {
    /// <summary>
    /// Exception levée dans le cadre de l'utilisation de PELDALIA websvc
    /// </summary>
    public class ConfigurationException : SIGITWSException {
        /// <summary>
        /// Constructeur de l'objet
        /// </summary>
        /// <param name="message">message de l'exception</param>
        public ConfigurationException(string message)
            : base(message) {
        }

        /// <summary>
        /// Without a message, the localized text from LResources is used, so callers can throw
        /// without writing their own.
        /// </summary>
        public ConfigurationException()
            : this(LResources.ConfigurationExceptionMessage) {
        }
    }
}
