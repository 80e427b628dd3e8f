/*
 * Declares the enums and XML-mapped data classes that the lms SOAP client exchanges with the
 * server, and, for each asynchronous operation, a handler delegate and a completed-event args
 * class. The data classes carry a type namespace and unqualified element names, so XmlSerializer
 * reads and writes them as the service's schema expects. Every args class derives from
 * LmsCompletedEventArgs, which keeps the raw result array handed over at completion. Each Result
 * property reads slot 0 through Value, which throws for a failed or cancelled call before any
 * value is returned, and then casts that slot to the operation's return type.
 */
using System;
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace LorbeDex.Services
{
    // Data types and completed-event types of the lms SOAP client (lms.cs), in the form wsdl.exe gives them.

    public enum ServiceResult
    {
        /// <summary>
        /// Three names share the value 0, so a result compared against OK, SUCCESS or
        /// RESULT_SUCCESSFUL gives the same answer. Formatting a 0 value with ToString yields one
        /// of the three names, and which one is not guaranteed, so compare values rather than
        /// names.
        /// </summary>
        OK = 0,
        /// <summary>
        /// SUCCESS is an alias, not a new value; switch statements cannot have separate cases for
        /// it and OK because both labels would be the constant 0.
        /// </summary>
        SUCCESS = OK,
        RESULT_SUCCESSFUL = OK,
        /// <summary>
        /// An implicit value follows the member before it: RESULT_SUCCESSFUL is 0, so FAIL is 1.
        /// Inserting a member above FAIL without an explicit value would shift every later number.
        /// </summary>
        FAIL,
        /// <summary>
        /// Follows FAIL, so its value is 2; the trailing comma is allowed by C# and adds no member.
        /// </summary>
        MODULESEXCEEDED,
    }

    /// <summary>
    /// Values are 0 to 3 in declaration order, but XmlSerializer writes enum members by name, so
    /// renaming a member changes what goes on the wire. Server keeps the profile from a login only
    /// when the login result is OK.
    /// </summary>
    public enum UserProfile { ADMIN, APPENGINEER, ENGINEER, OPERATOR }

    /// <summary>
    /// Default numbering 0 to 3; like the other enums here, it is serialized by member name, not by
    /// number.
    /// </summary>
    public enum ConfigurationFileType { CONFIGURATION, ROOM, MODULE, CLIENT }

    /// <summary>
    /// Two members, ROOMTYPE as 0 and MODULETYPE as 1.
    /// </summary>
    public enum ObjectType { ROOMTYPE, MODULETYPE }

    /// <summary>
    /// RESTART is 0 and SHUTDOWN is 1.
    /// </summary>
    public enum ServerCommand { RESTART, SHUTDOWN }

    /// <summary>
    /// OK is set to 0 explicitly, and the failures follow as 1, 2 and 3. Server.identifyUser treats
    /// only OK as success: then it stores the profile and sets LOGGED_IN, and for any other value
    /// it returns the code and changes neither.
    /// </summary>
    public enum LoginResultType { OK = 0, INCORRECT_USER_PWD, MAX_SESSIONS_EXCEEDED, SET_SESSION_ERROR }

    /// <summary>
    /// Of the data classes here, only this one is marked Serializable, so only it can go through
    /// ObjectCopier.Clone, whose BinaryFormatter throws SerializationException for the others.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.lms.example/LabMUStudio")]
    public class Parameter
    {
        /// <summary>
        /// Unqualified form writes the element without a namespace, while the XmlType namespace
        /// applies to the type itself; these must agree with the service's schema or the fields
        /// stay null on reading.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string id;
        /// <summary>
        /// Kept as text, like id and value; nothing in this class converts or checks it.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string type;
        /// <summary>
        /// The value travels as a string whatever the type field says, and any parsing happens in
        /// the code that reads it.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string value;
    }

    /// <summary>
    /// Carries only the type namespace and has no Serializable attribute, so XmlSerializer handles
    /// it but BinaryFormatter does not.
    /// </summary>
    [XmlType(Namespace = "http://www.lms.example/LabMUStudio")]
    public class UserInfo
    {
        /// <summary>
        /// A missing element leaves this field null after deserialization.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string userId;
        /// <summary>
        /// Plain string, with no length or format rule in this class.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string userName;
        /// <summary>
        /// Read and written as the member name of UserProfile, so a name the enum lacks makes
        /// deserialization fail.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public UserProfile profile;
    }

    /// <summary>
    /// Describes one stored configuration as the service returns it in lists.
    /// </summary>
    [XmlType(Namespace = "http://www.lms.example/LabMUStudio")]
    public class ConfigurationInfo
    {
        /// <summary>
        /// The id is a string here, unlike the long ids used for sessions and instances.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string id;
        /// <summary>
        /// Plain text with no check in this class.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string name;
        /// <summary>
        /// Plain text with no check in this class.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string author;
        /// <summary>
        /// Plain text with no check in this class.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string description;
        /// <summary>
        /// If the element is absent, the bool stays at its default of false.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public bool isPublic;
        /// <summary>
        /// Default false when the element is absent.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public bool active;
        /// <summary>
        /// Default false when the element is absent.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public bool hasSavedParams;
        /// <summary>
        /// Default 0 when the element is absent; nothing here checks it against any room list.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public int numberOfRooms;
        /// <summary>UNIX seconds.</summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public long date;
    }

    /// <summary>
    /// Same shape as the id, name and description part of ConfigurationInfo, with none of the
    /// flags.
    /// </summary>
    [XmlType(Namespace = "http://www.lms.example/LabMUStudio")]
    public class RoomInfo
    {
        /// <summary>
        /// String id, as in ConfigurationInfo.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string id;
        /// <summary>
        /// Plain text.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string name;
        /// <summary>
        /// Plain text.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string description;
    }

    /// <summary>
    /// Name and size pair for one file.
    /// </summary>
    [XmlType(Namespace = "http://www.lms.example/LabMUStudio")]
    public class AVFileData
    {
        /// <summary>
        /// Plain text.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string name;
        /// <summary>
        /// A long, so sizes beyond the int range fit; the unit is not fixed by this class.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public long size;
    }

    /// <summary>
    /// Name and owner pair for one logo file.
    /// </summary>
    [XmlType(Namespace = "http://www.lms.example/LabMUStudio")]
    public class LogoFileData
    {
        /// <summary>
        /// Plain text.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string name;
        /// <summary>
        /// Plain text.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string owner;
    }

    /// <summary>
    /// Common base for every completed-event args class below. AsyncCompletedEventArgs supplies
    /// Error, Cancelled and UserState, and this class adds the result slots.
    /// </summary>
    public class LmsCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Holds the array reference exactly as passed, without copying it; each subclass here
        /// reads only index 0.
        /// </summary>
        private readonly object[] results;

        /// <summary>
        /// Internal, so only code in this assembly builds these args, normally when an asynchronous
        /// lms call completes.
        /// </summary>
        internal LmsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            // Stored even when the call failed, but Value never reads it in that case.
            this.results = results;
        }

        /// <summary>
        /// Protected, so callers reach results only through a subclass's typed Result property,
        /// which supplies the index.
        /// </summary>
        protected object Value(int index)
        {
            // Throws TargetInvocationException wrapping Error when the call failed, or
            // InvalidOperationException when it was cancelled, so a Result read never returns a
            // value from a failed call.
            this.RaiseExceptionIfNecessary();
            // Has no bounds or null check: a null array throws NullReferenceException, and an
            // array with no slot at index throws IndexOutOfRangeException.
            return this.results[index];
        }
    }

    /// <summary>
    /// Handler signature for the getVersion completion; the sender is whatever object raises the
    /// event.
    /// </summary>
    public delegate void getVersionCompletedEventHandler(object sender, getVersionCompletedEventArgs e);

    /// <summary>
    /// Result casts slot 0 to string, and a null slot simply comes back as null.
    /// </summary>
    public class getVersionCompletedEventArgs : LmsCompletedEventArgs
    {
        internal getVersionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Reference cast, so a slot holding another type throws InvalidCastException on read.
        /// </summary>
        public string Result { get { return (string)Value(0); } }
    }

    /// <summary>
    /// Handler for the hasHDLicense completion.
    /// </summary>
    public delegate void hasHDLicenseCompletedEventHandler(object sender, hasHDLicenseCompletedEventArgs e);

    public class hasHDLicenseCompletedEventArgs : LmsCompletedEventArgs
    {
        internal hasHDLicenseCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Unboxes to bool: a null slot throws NullReferenceException instead of giving false.
        /// </summary>
        public bool Result { get { return (bool)Value(0); } }
    }

    /// <summary>
    /// Handler for the queryServerStatus completion.
    /// </summary>
    public delegate void queryServerStatusCompletedEventHandler(object sender, queryServerStatusCompletedEventArgs e);

    public class queryServerStatusCompletedEventArgs : LmsCompletedEventArgs
    {
        internal queryServerStatusCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Unboxes to int, so the slot must hold a boxed int, and null throws.
        /// </summary>
        public int Result { get { return (int)Value(0); } }
    }

    /// <summary>
    /// Handler for the execServerCommand completion.
    /// </summary>
    public delegate void execServerCommandCompletedEventHandler(object sender, execServerCommandCompletedEventArgs e);

    public class execServerCommandCompletedEventArgs : LmsCompletedEventArgs
    {
        internal execServerCommandCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Gives the raw int code, which this type does not map to ServiceResult.
        /// </summary>
        public int Result { get { return (int)Value(0); } }
    }

    /// <summary>
    /// Handler for the saveParameters completion.
    /// </summary>
    public delegate void saveParametersCompletedEventHandler(object sender, saveParametersCompletedEventArgs e);

    public class saveParametersCompletedEventArgs : LmsCompletedEventArgs
    {
        internal saveParametersCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// The cast to ServiceResult is an unbox; a slot holding 0 reads as OK, which SUCCESS and
        /// RESULT_SUCCESSFUL also equal.
        /// </summary>
        public ServiceResult Result { get { return (ServiceResult)Value(0); } }
    }

    /// <summary>
    /// Handler for the clearSavedParameters completion.
    /// </summary>
    public delegate void clearSavedParametersCompletedEventHandler(object sender, clearSavedParametersCompletedEventArgs e);

    public class clearSavedParametersCompletedEventArgs : LmsCompletedEventArgs
    {
        internal clearSavedParametersCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Same unboxing rule as the other ServiceResult results.
        /// </summary>
        public ServiceResult Result { get { return (ServiceResult)Value(0); } }
    }

    /// <summary>
    /// Handler for the listServerInstances completion.
    /// </summary>
    public delegate void listServerInstancesCompletedEventHandler(object sender, listServerInstancesCompletedEventArgs e);

    public class listServerInstancesCompletedEventArgs : LmsCompletedEventArgs
    {
        internal listServerInstancesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Gives the array stored in the slot itself, not a copy. Server's synchronous path reads
        /// element 0 of such a list and treats an empty list as 0.
        /// </summary>
        public long[] Result { get { return (long[])Value(0); } }
    }

    /// <summary>
    /// Handler for the stopServerInstance completion.
    /// </summary>
    public delegate void stopServerInstanceCompletedEventHandler(object sender, stopServerInstanceCompletedEventArgs e);

    public class stopServerInstanceCompletedEventArgs : LmsCompletedEventArgs
    {
        internal stopServerInstanceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// ServiceResult code of the stop request.
        /// </summary>
        public ServiceResult Result { get { return (ServiceResult)Value(0); } }
    }

    /// <summary>
    /// Handler for the queryServerInstance completion.
    /// </summary>
    public delegate void queryServerInstanceCompletedEventHandler(object sender, queryServerInstanceCompletedEventArgs e);

    public class queryServerInstanceCompletedEventArgs : LmsCompletedEventArgs
    {
        internal queryServerInstanceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Unboxes to long, so a boxed int in the slot throws InvalidCastException.
        /// </summary>
        public long Result { get { return (long)Value(0); } }
    }

    /// <summary>
    /// Handler for the checkConfigWithModuleList completion.
    /// </summary>
    public delegate void checkConfigWithModuleListCompletedEventHandler(object sender, checkConfigWithModuleListCompletedEventArgs e);

    public class checkConfigWithModuleListCompletedEventArgs : LmsCompletedEventArgs
    {
        internal checkConfigWithModuleListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// A value of 2 reads as MODULESEXCEEDED, by the implicit numbering in ServiceResult.
        /// </summary>
        public ServiceResult Result { get { return (ServiceResult)Value(0); } }
    }

    /// <summary>
    /// Handler for the applyConfiguration completion.
    /// </summary>
    public delegate void applyConfigurationCompletedEventHandler(object sender, applyConfigurationCompletedEventArgs e);

    public class applyConfigurationCompletedEventArgs : LmsCompletedEventArgs
    {
        internal applyConfigurationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// ServiceResult of the apply request.
        /// </summary>
        public ServiceResult Result { get { return (ServiceResult)Value(0); } }
    }

    /// <summary>
    /// Handler for the clearConfiguration completion.
    /// </summary>
    public delegate void clearConfigurationCompletedEventHandler(object sender, clearConfigurationCompletedEventArgs e);

    public class clearConfigurationCompletedEventArgs : LmsCompletedEventArgs
    {
        internal clearConfigurationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// ServiceResult of the clear request.
        /// </summary>
        public ServiceResult Result { get { return (ServiceResult)Value(0); } }
    }

    /// <summary>
    /// Handler for the deleteConfiguration completion.
    /// </summary>
    public delegate void deleteConfigurationCompletedEventHandler(object sender, deleteConfigurationCompletedEventArgs e);

    public class deleteConfigurationCompletedEventArgs : LmsCompletedEventArgs
    {
        internal deleteConfigurationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// ServiceResult of the delete request.
        /// </summary>
        public ServiceResult Result { get { return (ServiceResult)Value(0); } }
    }

    /// <summary>
    /// Handler for the setConfiguration completion.
    /// </summary>
    public delegate void setConfigurationCompletedEventHandler(object sender, setConfigurationCompletedEventArgs e);

    public class setConfigurationCompletedEventArgs : LmsCompletedEventArgs
    {
        internal setConfigurationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// ServiceResult of the set request.
        /// </summary>
        public ServiceResult Result { get { return (ServiceResult)Value(0); } }
    }

    /// <summary>
    /// Handler for the getConfiguration completion.
    /// </summary>
    public delegate void getConfigurationCompletedEventHandler(object sender, getConfigurationCompletedEventArgs e);

    public class getConfigurationCompletedEventArgs : LmsCompletedEventArgs
    {
        internal getConfigurationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// String result, and null passes through.
        /// </summary>
        public string Result { get { return (string)Value(0); } }
    }

    /// <summary>
    /// Handler for the listConfigurations completion.
    /// </summary>
    public delegate void listConfigurationsCompletedEventHandler(object sender, listConfigurationsCompletedEventArgs e);

    public class listConfigurationsCompletedEventArgs : LmsCompletedEventArgs
    {
        internal listConfigurationsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Gives the deserialized ConfigurationInfo array itself.
        /// </summary>
        public ConfigurationInfo[] Result { get { return (ConfigurationInfo[])Value(0); } }
    }

    /// <summary>
    /// Handler for the listRooms completion.
    /// </summary>
    public delegate void listRoomsCompletedEventHandler(object sender, listRoomsCompletedEventArgs e);

    public class listRoomsCompletedEventArgs : LmsCompletedEventArgs
    {
        internal listRoomsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Gives the RoomInfo array held in slot 0.
        /// </summary>
        public RoomInfo[] Result { get { return (RoomInfo[])Value(0); } }
    }

    /// <summary>
    /// Handler for the listAVFiles completion.
    /// </summary>
    public delegate void listAVFilesCompletedEventHandler(object sender, listAVFilesCompletedEventArgs e);

    public class listAVFilesCompletedEventArgs : LmsCompletedEventArgs
    {
        internal listAVFilesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Gives the AVFileData array held in slot 0.
        /// </summary>
        public AVFileData[] Result { get { return (AVFileData[])Value(0); } }
    }

    /// <summary>
    /// Handler for the getLogoInfo completion.
    /// </summary>
    public delegate void getLogoInfoCompletedEventHandler(object sender, getLogoInfoCompletedEventArgs e);

    public class getLogoInfoCompletedEventArgs : LmsCompletedEventArgs
    {
        internal getLogoInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Returns the byte array held in the results, so changes to it are seen by any later read
        /// of Result.
        /// </summary>
        public byte[] Result { get { return (byte[])Value(0); } }
    }

    /// <summary>
    /// Handler for the listLogoFiles completion.
    /// </summary>
    public delegate void listLogoFilesCompletedEventHandler(object sender, listLogoFilesCompletedEventArgs e);

    public class listLogoFilesCompletedEventArgs : LmsCompletedEventArgs
    {
        internal listLogoFilesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// An int, not LogoFileData entries.
        /// </summary>
        public int Result { get { return (int)Value(0); } }
    }

    /// <summary>
    /// Handler for the getActiveConfigurationInfo completion.
    /// </summary>
    public delegate void getActiveConfigurationInfoCompletedEventHandler(object sender, getActiveConfigurationInfoCompletedEventArgs e);

    public class getActiveConfigurationInfoCompletedEventArgs : LmsCompletedEventArgs
    {
        internal getActiveConfigurationInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Gives only the ServiceResult code.
        /// </summary>
        public ServiceResult Result { get { return (ServiceResult)Value(0); } }
    }

    /// <summary>
    /// Handler for the copyConfiguration completion.
    /// </summary>
    public delegate void copyConfigurationCompletedEventHandler(object sender, copyConfigurationCompletedEventArgs e);

    public class copyConfigurationCompletedEventArgs : LmsCompletedEventArgs
    {
        internal copyConfigurationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// ServiceResult of the copy request.
        /// </summary>
        public ServiceResult Result { get { return (ServiceResult)Value(0); } }
    }

    /// <summary>
    /// Handler for the sessionEnd completion.
    /// </summary>
    public delegate void sessionEndCompletedEventHandler(object sender, sessionEndCompletedEventArgs e);

    public class sessionEndCompletedEventArgs : LmsCompletedEventArgs
    {
        internal sessionEndCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Raw int code; Server.Logout calls the synchronous form and ignores its result.
        /// </summary>
        public int Result { get { return (int)Value(0); } }
    }

    /// <summary>
    /// Handler for the sessionKeepAlive completion.
    /// </summary>
    public delegate void sessionKeepAliveCompletedEventHandler(object sender, sessionKeepAliveCompletedEventArgs e);

    public class sessionKeepAliveCompletedEventArgs : LmsCompletedEventArgs
    {
        internal sessionKeepAliveCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Raw int code of the keep-alive.
        /// </summary>
        public int Result { get { return (int)Value(0); } }
    }

    /// <summary>
    /// Handler for the addUser completion.
    /// </summary>
    public delegate void addUserCompletedEventHandler(object sender, addUserCompletedEventArgs e);

    public class addUserCompletedEventArgs : LmsCompletedEventArgs
    {
        internal addUserCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// ServiceResult of the add request.
        /// </summary>
        public ServiceResult Result { get { return (ServiceResult)Value(0); } }
    }

    /// <summary>
    /// Handler for the listUsers completion.
    /// </summary>
    public delegate void listUsersCompletedEventHandler(object sender, listUsersCompletedEventArgs e);

    public class listUsersCompletedEventArgs : LmsCompletedEventArgs
    {
        internal listUsersCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Typed as ServiceResult, so this args class carries no UserInfo values.
        /// </summary>
        public ServiceResult Result { get { return (ServiceResult)Value(0); } }
    }

    /// <summary>
    /// Handler for the updateUser completion.
    /// </summary>
    public delegate void updateUserCompletedEventHandler(object sender, updateUserCompletedEventArgs e);

    public class updateUserCompletedEventArgs : LmsCompletedEventArgs
    {
        internal updateUserCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// ServiceResult of the update request.
        /// </summary>
        public ServiceResult Result { get { return (ServiceResult)Value(0); } }
    }

    /// <summary>
    /// Handler for the deleteUser completion.
    /// </summary>
    public delegate void deleteUserCompletedEventHandler(object sender, deleteUserCompletedEventArgs e);

    public class deleteUserCompletedEventArgs : LmsCompletedEventArgs
    {
        internal deleteUserCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// ServiceResult of the delete request.
        /// </summary>
        public ServiceResult Result { get { return (ServiceResult)Value(0); } }
    }

    /// <summary>
    /// Handler for the changeUserPassword completion.
    /// </summary>
    public delegate void changeUserPasswordCompletedEventHandler(object sender, changeUserPasswordCompletedEventArgs e);

    public class changeUserPasswordCompletedEventArgs : LmsCompletedEventArgs
    {
        internal changeUserPasswordCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// ServiceResult of the password change.
        /// </summary>
        public ServiceResult Result { get { return (ServiceResult)Value(0); } }
    }

    /// <summary>
    /// Handler for the identifyUser completion.
    /// </summary>
    public delegate void identifyUserCompletedEventHandler(object sender, identifyUserCompletedEventArgs e);

    public class identifyUserCompletedEventArgs : LmsCompletedEventArgs
    {
        internal identifyUserCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// A long, the same type Server stores as SessionID when it calls identifyUser
        /// synchronously.
        /// </summary>
        public long Result { get { return (long)Value(0); } }
    }

    /// <summary>
    /// Handler for the enterInstance completion.
    /// </summary>
    public delegate void enterInstanceCompletedEventHandler(object sender, enterInstanceCompletedEventArgs e);

    public class enterInstanceCompletedEventArgs : LmsCompletedEventArgs
    {
        internal enterInstanceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Raw int code; Server.EnterInstance maps 0 to 0 and every other code to -1.
        /// </summary>
        public int Result { get { return (int)Value(0); } }
    }

    /// <summary>
    /// Handler for the leaveInstance completion.
    /// </summary>
    public delegate void leaveInstanceCompletedEventHandler(object sender, leaveInstanceCompletedEventArgs e);

    public class leaveInstanceCompletedEventArgs : LmsCompletedEventArgs
    {
        internal leaveInstanceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Raw int code of the leave request.
        /// </summary>
        public int Result { get { return (int)Value(0); } }
    }

    /// <summary>
    /// Handler for the listObjects completion.
    /// </summary>
    public delegate void listObjectsCompletedEventHandler(object sender, listObjectsCompletedEventArgs e);

    public class listObjectsCompletedEventArgs : LmsCompletedEventArgs
    {
        internal listObjectsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Gives the long array held in slot 0.
        /// </summary>
        public long[] Result { get { return (long[])Value(0); } }
    }

    /// <summary>
    /// Handler for the getObjectID completion.
    /// </summary>
    public delegate void getObjectIDCompletedEventHandler(object sender, getObjectIDCompletedEventArgs e);

    public class getObjectIDCompletedEventArgs : LmsCompletedEventArgs
    {
        internal getObjectIDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Unboxes to long.
        /// </summary>
        public long Result { get { return (long)Value(0); } }
    }

    /// <summary>
    /// Handler for the listObjectsInfo completion.
    /// </summary>
    public delegate void listObjectsInfoCompletedEventHandler(object sender, listObjectsInfoCompletedEventArgs e);

    public class listObjectsInfoCompletedEventArgs : LmsCompletedEventArgs
    {
        internal listObjectsInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// A long array, like listObjects.
        /// </summary>
        public long[] Result { get { return (long[])Value(0); } }
    }

    /// <summary>
    /// Handler for the queryObjectDetail completion.
    /// </summary>
    public delegate void queryObjectDetailCompletedEventHandler(object sender, queryObjectDetailCompletedEventArgs e);

    public class queryObjectDetailCompletedEventArgs : LmsCompletedEventArgs
    {
        internal queryObjectDetailCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Unboxes to long.
        /// </summary>
        public long Result { get { return (long)Value(0); } }
    }

    /// <summary>
    /// Handler for the queryObjectStatus completion.
    /// </summary>
    public delegate void queryObjectStatusCompletedEventHandler(object sender, queryObjectStatusCompletedEventArgs e);

    public class queryObjectStatusCompletedEventArgs : LmsCompletedEventArgs
    {
        internal queryObjectStatusCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Unboxes to long.
        /// </summary>
        public long Result { get { return (long)Value(0); } }
    }

    /// <summary>
    /// Handler for the getObjectConfiguration completion.
    /// </summary>
    public delegate void getObjectConfigurationCompletedEventHandler(object sender, getObjectConfigurationCompletedEventArgs e);

    public class getObjectConfigurationCompletedEventArgs : LmsCompletedEventArgs
    {
        internal getObjectConfigurationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// String result, and null passes through.
        /// </summary>
        public string Result { get { return (string)Value(0); } }
    }

    /// <summary>
    /// Handler for the importConfig completion.
    /// </summary>
    public delegate void importConfigCompletedEventHandler(object sender, importConfigCompletedEventArgs e);

    public class importConfigCompletedEventArgs : LmsCompletedEventArgs
    {
        internal importConfigCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Raw int code.
        /// </summary>
        public int Result { get { return (int)Value(0); } }
    }

    /// <summary>
    /// Handler for the exportConfig completion.
    /// </summary>
    public delegate void exportConfigCompletedEventHandler(object sender, exportConfigCompletedEventArgs e);

    public class exportConfigCompletedEventArgs : LmsCompletedEventArgs
    {
        internal exportConfigCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Raw int code.
        /// </summary>
        public int Result { get { return (int)Value(0); } }
    }

    /// <summary>
    /// Handler for the alterObjectParameters completion.
    /// </summary>
    public delegate void alterObjectParametersCompletedEventHandler(object sender, alterObjectParametersCompletedEventArgs e);

    public class alterObjectParametersCompletedEventArgs : LmsCompletedEventArgs
    {
        internal alterObjectParametersCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Raw int code.
        /// </summary>
        public int Result { get { return (int)Value(0); } }
    }

    /// <summary>
    /// Handler for the queryObjectParameters completion.
    /// </summary>
    public delegate void queryObjectParametersCompletedEventHandler(object sender, queryObjectParametersCompletedEventArgs e);

    public class queryObjectParametersCompletedEventArgs : LmsCompletedEventArgs
    {
        internal queryObjectParametersCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// Raw int code.
        /// </summary>
        public int Result { get { return (int)Value(0); } }
    }

    /// <summary>
    /// Handler for the subscribeObjectChanges completion; Server passes module id 0 for the
    /// profiler subscription.
    /// </summary>
    public delegate void subscribeObjectChangesCompletedEventHandler(object sender, subscribeObjectChangesCompletedEventArgs e);

    public class subscribeObjectChangesCompletedEventArgs : LmsCompletedEventArgs
    {
        internal subscribeObjectChangesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// ServiceResult of the subscription request.
        /// </summary>
        public ServiceResult Result { get { return (ServiceResult)Value(0); } }
    }

    /// <summary>
    /// Handler for the unSubscribeObjectChanges completion.
    /// </summary>
    public delegate void unSubscribeObjectChangesCompletedEventHandler(object sender, unSubscribeObjectChangesCompletedEventArgs e);

    public class unSubscribeObjectChangesCompletedEventArgs : LmsCompletedEventArgs
    {
        internal unSubscribeObjectChangesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
        /// <summary>
        /// ServiceResult of the unsubscription request, read through Value like every Result here.
        /// </summary>
        public ServiceResult Result { get { return (ServiceResult)Value(0); } }
    }
}
