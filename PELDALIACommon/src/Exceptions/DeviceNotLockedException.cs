using PELDALIA.Common.Properties;
namespace PELDALIA.Common.Exceptions {

    /// <summary>
    /// Exception levée quand un device n'a aucun verrou
    /// </summary>
    public class DeviceNotLockedException : SIGITWSException {
        /// <summary>
        /// Constructeur de l'objet
        /// </summary>
        /// <param name="message">message de l'exception</param>
        public DeviceNotLockedException(string message)
            : base(message) {
        }

        /// <summary>
        /// Without a message, the localized default from LResources is used, so every thrower
        /// reports the same text.
        /// </summary>
        public DeviceNotLockedException()
            : this(LResources.DeviceNotLockedExceptionMessage) {
        }
    }
}
