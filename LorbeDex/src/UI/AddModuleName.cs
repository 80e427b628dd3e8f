using System.Drawing;
using System.Windows.Forms;
using LorbeDex.Properties;

namespace LorbeDex.UI
{
    /// <summary>
    /// Asks for the name of a module placed in a room, or its new name on rename.
    /// </summary>
    public class AddModuleName : Form
    {
        private TextBox _nameTextBox;

        public AddModuleName()
        {
            Label nameLabel = new Label { Text = Labels.Name, Location = new Point(12, 15), AutoSize = true };
            _nameTextBox = new TextBox { Location = new Point(70, 12), Width = 180, MaxLength = 24 };
            Button ok = new Button { Text = Labels.Ok, DialogResult = DialogResult.OK, Location = new Point(94, 44) };
            Button cancel = new Button { Text = Labels.Cancel, DialogResult = DialogResult.Cancel, Location = new Point(175, 44) };
            Controls.AddRange(new Control[] { nameLabel, _nameTextBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Text = Labels.Name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(262, 78);
        }

        /// <summary>
        /// The name shown, and the one the user typed once the dialog is closed.
        /// </summary>
        public string ModuleName
        {
            get { return _nameTextBox.Text; }
            set { _nameTextBox.Text = value; }
        }
    }
}
