using System.Drawing;
using System.Windows.Forms;
using LorbeDex.Properties;

namespace LorbeDex.UI.Modules
{
    /// <summary>
    /// Sets the local path of the AV editor program (Settings.AVEditorUserPath).
    /// </summary>
    public class AVEditorSettings : Form
    {
        private TextBox _pathTextBox;

        public AVEditorSettings()
        {
            _pathTextBox = new TextBox { Text = Settings.Default.AVEditorUserPath, Location = new Point(12, 12), Width = 300 };
            Button browse = new Button { Text = "...", Location = new Point(318, 10), Width = 30 };
            browse.Click += (s, e) =>
            {
                using (OpenFileDialog dialog = new OpenFileDialog { FileName = _pathTextBox.Text })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        _pathTextBox.Text = dialog.FileName;
                    }
                }
            };
            Button ok = new Button { Text = Labels.Ok, DialogResult = DialogResult.OK, Location = new Point(192, 44) };
            ok.Click += (s, e) =>
            {
                Settings.Default.AVEditorUserPath = _pathTextBox.Text;
                Settings.Default.Save();
            };
            Button cancel = new Button { Text = Labels.Cancel, DialogResult = DialogResult.Cancel, Location = new Point(273, 44) };
            Controls.AddRange(new Control[] { _pathTextBox, browse, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Text = Labels.AVEditorSettings;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 78);
        }
    }
}
