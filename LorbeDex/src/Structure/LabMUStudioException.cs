/*
 * Defines the application's exception type, whose integer codes pick a message text from Messages
 * and store it in the exception's Data dictionary under that same code. Callers such as the
 * access-list window throw it with a code and then loop over Data to show each stored text, so the
 * code constructor is the one that carries a message for the user, while the string constructors
 * put text in Message instead. The enum at the end names the four user-management codes so they
 * can be passed around as typed values.
 */
using System;
using LorbeDex.Properties;

namespace LorbeDex.Structure
{
    /// <summary>
    /// Custom exceptions.
    /// </summary>
    class LabMUStudioException : Exception
    {
        /// <summary>
        /// The codes are not contiguous: 3 to 9 and 19 have no constant, and the switch in the code
        /// constructor has one case for each of the seventeen constants declared here.
        /// </summary>
        public const int NOT_FOUND = 1;
        public const int SERVER_ERROR = 2;
        public const int FIND_ROOM_ERROR = 10;
        public const int CONFIGS_LOAD_ERROR = 11;
        public const int DELETE_CONFIG_ERROR = 12;
        public const int COPY_CONFIG_ERROR = 13;
        public const int STOP_CONFIG_ERROR = 14;
        public const int APPLY_CONFIG_ERROR = 15;
        public const int SAVE_PARAMETERS_ERROR = 16;
        public const int CLEAR_PARAMETERS_ERROR = 17;
        public const int EXPORT_ERROR = 18;
        public const int PWD_CHANGE_ERROR = 20;
        public const int LOAD_USERS_ERROR = 21;
        public const int USER_CREATE_ERROR = 22;
        public const int USER_EDIT_ERROR = 23;
        public const int DELETE_USER_ERROR = 24;
        public const int TIMEOUT = 25;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public LabMUStudioException() : base() { }

        /// <summary>
        /// Exception constructor using an error code.
        /// </summary>
        /// <param name="excepCode">Error code.</param>
        public LabMUStudioException(int excepCode)
        {
            // Each case adds exactly one entry, keyed by the boxed int code with the message text
            // as value, so Data holds one pair; a code that matches no case, for example 3, leaves
            // Data empty, and callers that iterate Data then show nothing. This constructor passes
            // no text to the base class, so Message stays at the default Exception text.
            switch (excepCode)
            {
                case NOT_FOUND:

                    this.Data.Add(NOT_FOUND, Messages.CouldNotConnect);                    
                    break;

                case SERVER_ERROR:

                    this.Data.Add(SERVER_ERROR, Messages.ServerError);
                    break;

                case FIND_ROOM_ERROR:

                    this.Data.Add(FIND_ROOM_ERROR, Messages.FindRoomError);
                    break;

                case CONFIGS_LOAD_ERROR:

                    this.Data.Add(CONFIGS_LOAD_ERROR, Messages.ConfigsLoadError);
                    break;

                case DELETE_CONFIG_ERROR:
                    
                    this.Data.Add(DELETE_CONFIG_ERROR, Messages.ConfigDeletedError);
                    break;

                case COPY_CONFIG_ERROR:

                    this.Data.Add(COPY_CONFIG_ERROR, Messages.CopyConfigError);
                    break;

                case STOP_CONFIG_ERROR:

                    this.Data.Add(STOP_CONFIG_ERROR, Messages.ConfigStopError);
                    break;

                case APPLY_CONFIG_ERROR:

                    this.Data.Add(APPLY_CONFIG_ERROR, Messages.ApplyConfigError);
                    break;

                case SAVE_PARAMETERS_ERROR:

                    this.Data.Add(SAVE_PARAMETERS_ERROR, Messages.SaveParametersError);
                    break;

                case CLEAR_PARAMETERS_ERROR:

                    this.Data.Add(CLEAR_PARAMETERS_ERROR, Messages.ClearParametersError);
                    break;

                case EXPORT_ERROR:

                    this.Data.Add(EXPORT_ERROR, Messages.ExportError);
                    break;

                case TIMEOUT:

                    this.Data.Add(TIMEOUT, Messages.Timeout);
                    break;

                case PWD_CHANGE_ERROR:

                    this.Data.Add(PWD_CHANGE_ERROR, Messages.PasswordChangeError);                  
                    break;

                case LOAD_USERS_ERROR:

                    this.Data.Add(LOAD_USERS_ERROR, Messages.LoadUsersError);                  
                    break;

                case USER_CREATE_ERROR:

                    this.Data.Add(USER_CREATE_ERROR, Messages.UserCreateError);                  
                    break;

                case USER_EDIT_ERROR:

                    this.Data.Add(USER_EDIT_ERROR, Messages.UserEditError);                  
                    break;

                case DELETE_USER_ERROR:

                    this.Data.Add(DELETE_USER_ERROR, Messages.DeleteUserError);                  
                    break;
            }
        }

        /// <summary>
        /// Another constructor.
        /// </summary>
        /// <param name="message">Error message.</param>
        public LabMUStudioException(string message) : base(message) { }

        /// <summary>
        ///  Another constructor.
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <param name="inner">Inner exception.</param>
        public LabMUStudioException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// Names of the error codes above that the user management window raises.
    /// </summary>
    public enum LabMUStudioExceptionTypes
    {
        /// <summary>
        /// Each member's value equals the matching constant, so casting a member to int, for
        /// example (int)UserSaveFail giving 22, yields a code the int constructor turns into the
        /// user-create message.
        /// </summary>
        UserListLoadFail = LabMUStudioException.LOAD_USERS_ERROR,
        UserSaveFail = LabMUStudioException.USER_CREATE_ERROR,
        UserEditFail = LabMUStudioException.USER_EDIT_ERROR,
        UserDeleteFail = LabMUStudioException.DELETE_USER_ERROR,
    }
}
