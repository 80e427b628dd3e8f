using PELDALIA.Common.Properties;
namespace PELDALIA.Common.Exceptions {

    /// <summary>
    /// Exception lancée quand un verrou a été posé par un autre utilisateur
    /// </summary>
    public class DeviceAlreadyLockedException : SIGITWSException {
        /// <summary>
        /// Constructeur de l'objet
        /// </summary>
        /// <param name="message">message de l'exception</param>
        public DeviceAlreadyLockedException(string message)
            : base(message) {
        }

        /// <summary>
        /// Parameterless form falls back to the localized lock message from LResources, keeping the
        /// wording shared by all callers.
        /// </summary>
        public DeviceAlreadyLockedException()
            : this(LResources.DeviceAlreadyLockedExceptionMessage) {
        }
    }
}
