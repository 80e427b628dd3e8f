using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LorbeDex.Properties;
using LorbeDex.Services;
using LabMUStudio_Common.Utils;

namespace LorbeDex.UI
{
    /// <summary>
    /// Picks a file on the server's disk, where the modules record, play and insert: AV files
    /// (listAVFiles) or graphics (listLogoFiles, previewed through getLogoInfo). With mustExist the
    /// name must be one of the listed files; otherwise a new name may be typed (a recording target).
    /// The mode argument is kept from the callers; the file lists carry no resolution to filter by.
    /// </summary>
    public class FileChooser : Form
    {
        private readonly Server _server;
        private readonly bool _mustExist;
        private readonly bool _graphics;
        private readonly ListBox _fileList = new ListBox();
        private readonly TextBox _nameTextBox = new TextBox();
        private readonly PictureBox _preview = new PictureBox();
        private readonly Button _okButton = new Button();
        private readonly Button _cancelButton = new Button();

        public FileChooser(Server server, bool mustExist, bool graphics, Mode mode)
        {
            _server = server;
            _mustExist = mustExist;
            _graphics = graphics;
            Text = Labels.Select;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(graphics ? 420 : 300, 300);
            _fileList.SetBounds(8, 8, 284, 220);
            _nameTextBox.SetBounds(8, 236, 284, 20);
            _nameTextBox.ReadOnly = mustExist;
            _preview.SetBounds(300, 8, 112, 112);
            _preview.SizeMode = PictureBoxSizeMode.Zoom;
            _preview.Visible = graphics;
            _okButton.SetBounds(136, 266, 75, 23);
            _okButton.Text = Labels.Ok;
            _cancelButton.SetBounds(217, 266, 75, 23);
            _cancelButton.Text = Labels.Cancel;
            _cancelButton.DialogResult = DialogResult.Cancel;
            AcceptButton = _okButton;
            CancelButton = _cancelButton;
            Controls.AddRange(new Control[] { _fileList, _nameTextBox, _preview, _okButton, _cancelButton });
            _fileList.SelectedIndexChanged += _fileList_SelectedIndexChanged;
            _fileList.DoubleClick += _okButton_Click;
            _okButton.Click += _okButton_Click;
            Load += FileChooser_Load;
        }

        public string FileName { get; private set; }

        private void FileChooser_Load(object sender, EventArgs e)
        {
            if (_graphics)
            {
                LogoFileData[] logos;
                _server.LabMUStudioService.listLogoFiles(_server.SessionID, out logos);
                foreach (LogoFileData logo in logos ?? new LogoFileData[0])
                    _fileList.Items.Add(logo.name);
            }
            else
            {
                foreach (AVFileData file in _server.LabMUStudioService.listAVFiles(_server.SessionID) ?? new AVFileData[0])
                    _fileList.Items.Add(file.name);
            }
        }

        private void _fileList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_fileList.SelectedItem == null)
                return;
            _nameTextBox.Text = _fileList.SelectedItem.ToString();
            if (!_graphics)
                return;
            _preview.Image = null;
            byte[] data = _server.LabMUStudioService.getLogoInfo(_server.SessionID, _nameTextBox.Text);
            try
            {
                if (data != null && data.Length > 0)
                    _preview.Image = Image.FromStream(new MemoryStream(data));
            }
            catch (ArgumentException) { }
        }

        private void _okButton_Click(object sender, EventArgs e)
        {
            string name = _nameTextBox.Text.Trim();
            if (name.Length == 0 || (_mustExist && !_fileList.Items.Contains(name)))
                return;
            FileName = name;
            DialogResult = DialogResult.OK;
        }
    }
}
