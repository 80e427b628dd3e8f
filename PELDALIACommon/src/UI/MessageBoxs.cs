/*
 * Wraps MessageBox.Show for error, question, warning and information boxes, each with its matching
 * icon, and shows nothing unless PELDALIAManager.State.Verbose is set. When that flag is off, the
 * modal methods return DialogResult.Cancel without showing a box, so a caller cannot tell a
 * suppressed box from one the user cancelled. The non-modal variants start a new thread for each
 * box, return at once and give no result.
 */
using System.Windows.Forms;
using PELDALIA.Common.Utils;

namespace PELDALIA.Common.UI
{
    public static class MessageBoxs
    {
        /// <summary>
        /// Verbose is read on every call, so changing it takes effect from the next message.
        /// </summary>
        public static DialogResult ShowError(string title, string description, MessageBoxButtons buttons)
        {
            if (PELDALIAManager.State.Verbose)
            {
                // MessageBox.Show takes the text before the caption, which is why description
                // comes before title here.
                return MessageBox.Show(description, title, buttons, MessageBoxIcon.Error);
            }
            else
                return DialogResult.Cancel;
        }

        public static DialogResult ShowError(string title, string description)
        {
            if (PELDALIAManager.State.Verbose)
            {
                return MessageBox.Show(description, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
                return DialogResult.Cancel;
        }

        public static void ShowNonModalError(string title, string description)
        {
            if (PELDALIAManager.State.Verbose)
            {
                // The thread runs only the message box and is never joined, so the caller
                // continues at once. As a default foreground thread, it keeps the process alive
                // until the box is closed.
                new System.Threading.Thread(delegate()
                {
                    MessageBox.Show(description, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }).Start();
            }
        }

        public static DialogResult ShowQuestion(string title, string description, MessageBoxButtons buttons)
        {
            if (PELDALIAManager.State.Verbose)
            {
                return MessageBox.Show(description, title, buttons, MessageBoxIcon.Question);
            }
            else
                return DialogResult.Cancel;
        }

        /// <summary>
        /// Defaults to Yes, No and Cancel buttons. With Verbose off, Cancel is returned, which
        /// callers should treat like a user cancelling.
        /// </summary>
        public static DialogResult ShowQuestion(string title, string description)
        {
            if (PELDALIAManager.State.Verbose)
            {
                return MessageBox.Show(description, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            }
            else
                return DialogResult.Cancel;
        }

        public static DialogResult ShowWarning(string title, string description, MessageBoxButtons buttons)
        {
            if (PELDALIAManager.State.Verbose)
            {
                return MessageBox.Show(description, title, buttons, MessageBoxIcon.Warning);
            }
            else
                return DialogResult.Cancel;
        }

        public static DialogResult ShowWarning(string title, string description)
        {
            if (PELDALIAManager.State.Verbose)
            {
                return MessageBox.Show(description, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
                return DialogResult.Cancel;
        }

        public static void ShowNonModalWarning(string title, string description)
        {
            if (PELDALIAManager.State.Verbose)
            {
                new System.Threading.Thread(delegate()
                {
                    MessageBox.Show(description, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }).Start();
            }
        }

        public static DialogResult ShowInformation(string title, string description, MessageBoxButtons buttons)
        {
            if (PELDALIAManager.State.Verbose)
            {
                return MessageBox.Show(description, title, buttons, MessageBoxIcon.Information);
            }
            else
                return DialogResult.Cancel;
        }

        public static DialogResult ShowInformation(string title, string description)
        {
            if (PELDALIAManager.State.Verbose)
            {
                return MessageBox.Show(description, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
                return DialogResult.Cancel;
        }

        public static void ShowNonModalInformation(string title, string description)
        {
            if (PELDALIAManager.State.Verbose)
            {
                new System.Threading.Thread(delegate()
                {
                    MessageBox.Show(description, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }).Start();
            }
        }
    }
}
