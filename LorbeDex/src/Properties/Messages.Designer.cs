namespace LorbeDex.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Messages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Messages() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LabMUStudio.Properties.Messages", typeof(Messages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AboutDescription {
            get {
                return ResourceManager.GetString("AboutDescription", resourceCulture);
            }
        }
        
        internal static string AccessDeniedConfig {
            get {
                return ResourceManager.GetString("AccessDeniedConfig", resourceCulture);
            }
        }
        
        internal static string AccessDeniedRooms {
            get {
                return ResourceManager.GetString("AccessDeniedRooms", resourceCulture);
            }
        }
        
        internal static string ActiveConfigError {
            get {
                return ResourceManager.GetString("ActiveConfigError", resourceCulture);
            }
        }
        
        internal static string ActiveConfigOverwriteError {
            get {
                return ResourceManager.GetString("ActiveConfigOverwriteError", resourceCulture);
            }
        }
        
        internal static string AlreadyUsed {
            get {
                return ResourceManager.GetString("AlreadyUsed", resourceCulture);
            }
        }
        
        internal static string ApplyConfigError {
            get {
                return ResourceManager.GetString("ApplyConfigError", resourceCulture);
            }
        }
        
        internal static string ChoosePortToConnect {
            get {
                return ResourceManager.GetString("ChoosePortToConnect", resourceCulture);
            }
        }
        
        internal static string ClearParametersError {
            get {
                return ResourceManager.GetString("ClearParametersError", resourceCulture);
            }
        }
        
        internal static string ClearParametersHasntParameters {
            get {
                return ResourceManager.GetString("ClearParametersHasntParameters", resourceCulture);
            }
        }
        
        internal static string ClearParametersSuccess {
            get {
                return ResourceManager.GetString("ClearParametersSuccess", resourceCulture);
            }
        }
        
        internal static string ClientVersionOutdated {
            get {
                return ResourceManager.GetString("ClientVersionOutdated", resourceCulture);
            }
        }
        
        internal static string ClosedPort {
            get {
                return ResourceManager.GetString("ClosedPort", resourceCulture);
            }
        }
        
        internal static string ConfigApplied {
            get {
                return ResourceManager.GetString("ConfigApplied", resourceCulture);
            }
        }
        
        internal static string ConfigChangedInfo {
            get {
                return ResourceManager.GetString("ConfigChangedInfo", resourceCulture);
            }
        }
        
        internal static string ConfigDeleted {
            get {
                return ResourceManager.GetString("ConfigDeleted", resourceCulture);
            }
        }
        
        internal static string ConfigDeletedError {
            get {
                return ResourceManager.GetString("ConfigDeletedError", resourceCulture);
            }
        }
        
        internal static string ConfigLayoutError {
            get {
                return ResourceManager.GetString("ConfigLayoutError", resourceCulture);
            }
        }
        
        internal static string ConfigLoadError {
            get {
                return ResourceManager.GetString("ConfigLoadError", resourceCulture);
            }
        }
        
        internal static string ConfigSaveError {
            get {
                return ResourceManager.GetString("ConfigSaveError", resourceCulture);
            }
        }
        
        internal static string ConfigSaveInfo {
            get {
                return ResourceManager.GetString("ConfigSaveInfo", resourceCulture);
            }
        }
        
        internal static string ConfigSaveSuccess {
            get {
                return ResourceManager.GetString("ConfigSaveSuccess", resourceCulture);
            }
        }
        
        internal static string ConfigsLoadError {
            get {
                return ResourceManager.GetString("ConfigsLoadError", resourceCulture);
            }
        }
        
        internal static string ConfigStopError {
            get {
                return ResourceManager.GetString("ConfigStopError", resourceCulture);
            }
        }
        
        internal static string ConfigStopped {
            get {
                return ResourceManager.GetString("ConfigStopped", resourceCulture);
            }
        }
        
        internal static string ConfigUsingId {
            get {
                return ResourceManager.GetString("ConfigUsingId", resourceCulture);
            }
        }
        
        internal static string ConfigUsingName {
            get {
                return ResourceManager.GetString("ConfigUsingName", resourceCulture);
            }
        }
        
        internal static string ConstructRoomsError {
            get {
                return ResourceManager.GetString("ConstructRoomsError", resourceCulture);
            }
        }
        
        internal static string CopyConfigError {
            get {
                return ResourceManager.GetString("CopyConfigError", resourceCulture);
            }
        }
        
        internal static string CopyConfigSuccess {
            get {
                return ResourceManager.GetString("CopyConfigSuccess", resourceCulture);
            }
        }
        
        internal static string CouldNotConnect {
            get {
                return ResourceManager.GetString("CouldNotConnect", resourceCulture);
            }
        }
        
        internal static string CreateNewConfig {
            get {
                return ResourceManager.GetString("CreateNewConfig", resourceCulture);
            }
        }
        
        internal static string CreateNewConfigError {
            get {
                return ResourceManager.GetString("CreateNewConfigError", resourceCulture);
            }
        }
        
        internal static string CurrentConfigChangeOnOpen {
            get {
                return ResourceManager.GetString("CurrentConfigChangeOnOpen", resourceCulture);
            }
        }
        
        internal static string DataProtocoMismatch {
            get {
                return ResourceManager.GetString("DataProtocoMismatch", resourceCulture);
            }
        }
        
        internal static string DeleteConfigConfirmationQuestion {
            get {
                return ResourceManager.GetString("DeleteConfigConfirmationQuestion", resourceCulture);
            }
        }
        
        internal static string DeleteElementError {
            get {
                return ResourceManager.GetString("DeleteElementError", resourceCulture);
            }
        }
        
        internal static string DeleteRoomDiagramError {
            get {
                return ResourceManager.GetString("DeleteRoomDiagramError", resourceCulture);
            }
        }
        
        internal static string DeleteUserConfirmationQuestion {
            get {
                return ResourceManager.GetString("DeleteUserConfirmationQuestion", resourceCulture);
            }
        }
        
        internal static string DeleteUserError {
            get {
                return ResourceManager.GetString("DeleteUserError", resourceCulture);
            }
        }
        
        internal static string DeleteUserSuccess {
            get {
                return ResourceManager.GetString("DeleteUserSuccess", resourceCulture);
            }
        }
        
        internal static string DiagramSaveError {
            get {
                return ResourceManager.GetString("DiagramSaveError", resourceCulture);
            }
        }
        
        internal static string DPIInfo {
            get {
                return ResourceManager.GetString("DPIInfo", resourceCulture);
            }
        }
        
        internal static string EmptyFields {
            get {
                return ResourceManager.GetString("EmptyFields", resourceCulture);
            }
        }
        
        internal static string EmptyFieldsNotAllowed {
            get {
                return ResourceManager.GetString("EmptyFieldsNotAllowed", resourceCulture);
            }
        }
        
        internal static string ErrorAVManager {
            get {
                return ResourceManager.GetString("ErrorAVManager", resourceCulture);
            }
        }
        
        internal static string ErrorIOShape {
            get {
                return ResourceManager.GetString("ErrorIOShape", resourceCulture);
            }
        }
        
        internal static string ErrorLogoManager {
            get {
                return ResourceManager.GetString("ErrorLogoManager", resourceCulture);
            }
        }
        
        internal static string ErrorRepeatedId {
            get {
                return ResourceManager.GetString("ErrorRepeatedId", resourceCulture);
            }
        }
        
        internal static string ErrorVLC {
            get {
                return ResourceManager.GetString("ErrorVLC", resourceCulture);
            }
        }
        
        internal static string ExportError {
            get {
                return ResourceManager.GetString("ExportError", resourceCulture);
            }
        }
        
        internal static string ExportSuccess {
            get {
                return ResourceManager.GetString("ExportSuccess", resourceCulture);
            }
        }
        
        internal static string FileOverwritten {
            get {
                return ResourceManager.GetString("FileOverwritten", resourceCulture);
            }
        }
        
        internal static string FindRoomError {
            get {
                return ResourceManager.GetString("FindRoomError", resourceCulture);
            }
        }
        
        internal static string IdAlreadyUsed {
            get {
                return ResourceManager.GetString("IdAlreadyUsed", resourceCulture);
            }
        }
        
        internal static string ImportError {
            get {
                return ResourceManager.GetString("ImportError", resourceCulture);
            }
        }
        
        internal static string ImportSuccess {
            get {
                return ResourceManager.GetString("ImportSuccess", resourceCulture);
            }
        }
        
        internal static string IncorrectImportedFile {
            get {
                return ResourceManager.GetString("IncorrectImportedFile", resourceCulture);
            }
        }
        
        internal static string IncorrectRTMP {
            get {
                return ResourceManager.GetString("IncorrectRTMP", resourceCulture);
            }
        }
        
        internal static string IncorrectUserPwd {
            get {
                return ResourceManager.GetString("IncorrectUserPwd", resourceCulture);
            }
        }
        
        internal static string InvalidSession {
            get {
                return ResourceManager.GetString("InvalidSession", resourceCulture);
            }
        }
        
        internal static string InvalidValues {
            get {
                return ResourceManager.GetString("InvalidValues", resourceCulture);
            }
        }
        
        internal static string LoadUsersError {
            get {
                return ResourceManager.GetString("LoadUsersError", resourceCulture);
            }
        }
        
        internal static string MaxSessionsExceeded {
            get {
                return ResourceManager.GetString("MaxSessionsExceeded", resourceCulture);
            }
        }
        
        internal static string MissingXMLFile {
            get {
                return ResourceManager.GetString("MissingXMLFile", resourceCulture);
            }
        }
        
        internal static string ModuleNotFound {
            get {
                return ResourceManager.GetString("ModuleNotFound", resourceCulture);
            }
        }
        
        internal static string Modules_ModuleShape_ConnectPortMessage {
            get {
                return ResourceManager.GetString("Modules_ModuleShape_ConnectPortMessage", resourceCulture);
            }
        }
        
        internal static string ModulesExceeded {
            get {
                return ResourceManager.GetString("ModulesExceeded", resourceCulture);
            }
        }
        
        internal static string NameAlreadyUsed {
            get {
                return ResourceManager.GetString("NameAlreadyUsed", resourceCulture);
            }
        }
        
        internal static string NoActiveConfiguration {
            get {
                return ResourceManager.GetString("NoActiveConfiguration", resourceCulture);
            }
        }
        
        internal static string NoElementsSelected {
            get {
                return ResourceManager.GetString("NoElementsSelected", resourceCulture);
            }
        }
        
        internal static string NoFileSelected {
            get {
                return ResourceManager.GetString("NoFileSelected", resourceCulture);
            }
        }
        
        internal static string NoInputSource {
            get {
                return ResourceManager.GetString("NoInputSource", resourceCulture);
            }
        }
        
        internal static string NoNameSelected {
            get {
                return ResourceManager.GetString("NoNameSelected", resourceCulture);
            }
        }
        
        internal static string NoRoleAssigned {
            get {
                return ResourceManager.GetString("NoRoleAssigned", resourceCulture);
            }
        }
        
        internal static string NoServerInstance {
            get {
                return ResourceManager.GetString("NoServerInstance", resourceCulture);
            }
        }
        
        internal static string NoSettings {
            get {
                return ResourceManager.GetString("NoSettings", resourceCulture);
            }
        }
        
        internal static string OperationDenied {
            get {
                return ResourceManager.GetString("OperationDenied", resourceCulture);
            }
        }
        
        internal static string PasswordChangeError {
            get {
                return ResourceManager.GetString("PasswordChangeError", resourceCulture);
            }
        }
        
        internal static string PasswordChangeSuccess {
            get {
                return ResourceManager.GetString("PasswordChangeSuccess", resourceCulture);
            }
        }
        
        internal static string PermissionsNotSet {
            get {
                return ResourceManager.GetString("PermissionsNotSet", resourceCulture);
            }
        }
        
        internal static string RetypePasswordError {
            get {
                return ResourceManager.GetString("RetypePasswordError", resourceCulture);
            }
        }
        
        internal static string SaveBeforeExit {
            get {
                return ResourceManager.GetString("SaveBeforeExit", resourceCulture);
            }
        }
        
        internal static string SaveBeforeLogout {
            get {
                return ResourceManager.GetString("SaveBeforeLogout", resourceCulture);
            }
        }
        
        internal static string SaveBeforeSwitchToOp {
            get {
                return ResourceManager.GetString("SaveBeforeSwitchToOp", resourceCulture);
            }
        }
        
        internal static string SaveParametersError {
            get {
                return ResourceManager.GetString("SaveParametersError", resourceCulture);
            }
        }
        
        internal static string SaveParametersOnActivation {
            get {
                return ResourceManager.GetString("SaveParametersOnActivation", resourceCulture);
            }
        }
        
        internal static string SaveParametersOnStop {
            get {
                return ResourceManager.GetString("SaveParametersOnStop", resourceCulture);
            }
        }
        
        internal static string SaveParametersSuccess {
            get {
                return ResourceManager.GetString("SaveParametersSuccess", resourceCulture);
            }
        }
        
        internal static string ServerError {
            get {
                return ResourceManager.GetString("ServerError", resourceCulture);
            }
        }
        
        internal static string ServiceProtocolMismatch {
            get {
                return ResourceManager.GetString("ServiceProtocolMismatch", resourceCulture);
            }
        }
        
        internal static string SetSessionError {
            get {
                return ResourceManager.GetString("SetSessionError", resourceCulture);
            }
        }
        
        internal static string Timeout {
            get {
                return ResourceManager.GetString("Timeout", resourceCulture);
            }
        }
        
        internal static string UnableToSaveConfig {
            get {
                return ResourceManager.GetString("UnableToSaveConfig", resourceCulture);
            }
        }
        
        internal static string UnloadedModules {
            get {
                return ResourceManager.GetString("UnloadedModules", resourceCulture);
            }
        }
        
        internal static string UserCreateError {
            get {
                return ResourceManager.GetString("UserCreateError", resourceCulture);
            }
        }
        
        internal static string UserCreateSuccess {
            get {
                return ResourceManager.GetString("UserCreateSuccess", resourceCulture);
            }
        }
        
        internal static string UserEditError {
            get {
                return ResourceManager.GetString("UserEditError", resourceCulture);
            }
        }
    }
}
