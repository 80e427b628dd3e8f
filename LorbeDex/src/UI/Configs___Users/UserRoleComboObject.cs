using LabMUStudio_Common.Utils;

namespace LorbeDex.UI.Configs___Users
{
    /// <summary>
    /// Profile combo item of CreateEditUser: shows the role's label, carries the role.
    /// </summary>
    public class UserRoleComboObject
    {
        private readonly string _label;

        public UserRoleComboObject(string label, UserRoleType userRole)
        {
            _label = label;
            UserRole = userRole;
        }

        public UserRoleType UserRole { get; private set; }

        public override string ToString()
        {
            return _label;
        }
    }
}
