/*
 * Shows profiler text that a Server pushes to the form. Profiler_Load subscribes and
 * Profiler_FormClosing unsubscribes. Each chunk comes in through refreshParams, which hands it to
 * the UI thread and appends it unless the form is paused. The newest appended chunk is kept so it
 * can be copied.
 */
using LorbeDex.Services;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace LorbeDex.UI
{
    public partial class Profiler : Form
    {
        #region Fields

        /// <summary>
        /// While true, incoming chunks are dropped rather than queued, so text received during a
        /// pause never appears.
        /// </summary>
        private bool _pause;

        Services.Server _server;
        /// <summary>
        /// Holds only the most recent appended chunk, not the whole log. It stays null until the
        /// first chunk arrives unpaused.
        /// </summary>
        string _lastProfilerVal;

        #endregion

        #region Ctors

        public Profiler(Services.Server server)
        {
            _pause = false;
            _server = server;
            InitializeComponent();
        }

        void _closeBtn_Click(object sender, EventArgs e)
        {
            // Close, not Dispose: FormClosing must run so the profiler stream is unsubscribed.
            Close();
        }

        #endregion

        #region Funcs

        public void refreshParams(string profilerVal)
        {
            try
            {
                // Invoke blocks the caller until the UI thread has appended the text. Any
                // exception, such as from a disposed form, is swallowed, so late calls are
                // silently lost.
                MethodInvoker del = delegate
                {
                    RefreshRichTextBox(profilerVal);
                };

                this.Invoke(del);
            }
            catch
            {
            }
        }

        #endregion

        #region  EventHandlers

        void Profiler_Load(object sender, EventArgs e)
        {
            _server.subscribeProfiler();
        }

        void Profiler_FormClosing(object sender, FormClosingEventArgs e)
        {
            _server.unsubscribeProfiler();
        }

        private void RefreshRichTextBox(string profilerVal)
        {
            if (!_pause)
            {
                _lastProfilerVal = profilerVal;
                _richTextBox.AppendText(profilerVal);
            }
        }

        private void _clearBtn_Click(object sender, EventArgs e)
        {
            // _lastProfilerVal is left untouched, so Copy still yields the chunk from before
            // clearing.
            _richTextBox.Text = string.Empty;
            _richTextBox.Focus();
            _richTextBox.ScrollToCaret();
        }

        private void _pauseButton_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                _pause = true;
                return;
            }

            _pause = false;
            _richTextBox.Focus();
            _richTextBox.ScrollToCaret();
        }

        private void _copyButton_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_lastProfilerVal))
            {
                Clipboard.SetText(_lastProfilerVal);
            }
            _richTextBox.Focus();
            _richTextBox.ScrollToCaret();
        }

        #endregion
    }
}
