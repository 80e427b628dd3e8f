/*
 * Builds the about dialog entirely in code. It asks the connected server for its version first and
 * then lays out a logo, a text label and one OK button at fixed positions.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using LorbeDex.Properties;
using LorbeDex.Services;

namespace LorbeDex.UI
{
    /// <summary>
    /// Shows the program's name and version, its description and the version of the server it
    /// is connected to.
    /// </summary>
    public class AboutBox : Form
    {
        public AboutBox(Server server)
        {
            string serverVersion;
            // Any exception from the service call, including a null server or service, is caught
            // and shown as "-", so the dialog still opens when offline. The protocol and client
            // out values are not used.
            try
            {
                string protocol, client;
                serverVersion = server.LorbeDexService.getVersion(out protocol, out client);
            }
            catch (Exception)
            {
                serverVersion = "-";
            }
            PictureBox logo = new PictureBox { Image = Resources.splashLabMUStudio, SizeMode = PictureBoxSizeMode.Zoom, Location = new Point(12, 12), Size = new Size(120, 120) };
            Label text = new Label
            {
                Text = Labels.LorbeDex + " " + Assembly.GetExecutingAssembly().GetName().Version + Environment.NewLine + Environment.NewLine
                    + Messages.AboutDescription + Environment.NewLine + Environment.NewLine + "Server: " + serverVersion,
                Location = new Point(144, 12),
                Size = new Size(260, 120)
            };
            // Because the button's DialogResult is OK, clicking it closes the dialog when it is
            // shown modally.
            Button ok = new Button { Text = Labels.Ok, DialogResult = DialogResult.OK, Location = new Point(329, 140) };
            Controls.AddRange(new Control[] { logo, text, ok });
            // Both Enter and Escape act through the single OK button.
            AcceptButton = ok;
            CancelButton = ok;
            Text = Labels.LorbeDex;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // 416 by 174 leaves room for the label's right edge at 404 and the button starting at
            // y 140.
            ClientSize = new Size(416, 174);
        }
    }
}
