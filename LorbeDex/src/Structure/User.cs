/*
 * Holds one user's role, identifier, highest profile and password as given to the constructor;
 * only the role and identifier can be changed afterwards.
 */
using LabMUStudio_Common.Utils;
using LorbeDex.Services;


namespace LorbeDex.Structure
{
    public class User
    {
        private UserRoleType _userType;
        private string _userId;
        private UserProfile _highestUserProfile;
        private string _passWord;

        /// <summary>
        /// The userName argument is stored as the identifier that UserID returns.
        /// </summary>
        public User(UserRoleType userType, string userName, UserProfile highestUserProfile, string password)
        {
            _userType = userType;
            _userId = userName;
            _highestUserProfile = highestUserProfile;
            _passWord = password;
        }

        public UserProfile HighestUserProfile
        {
            get { return this._highestUserProfile; }
        }

        public UserRoleType UserType
        {
            get { return _userType; }
            set { _userType = value; }
        }

        public string UserID
        {
            get { return _userId; }
            set { _userId = value; }
        }

        /// <summary>
        /// Has no setter, so the password stays as the constructor received it.
        /// </summary>
        public string Password
        {
            get { return _passWord; }
        }
    }
}
