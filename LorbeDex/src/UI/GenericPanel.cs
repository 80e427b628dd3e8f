using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Rectangle=System.Drawing.Rectangle;
using System.Web.Services.Protocols;
using WeifenLuo.WinFormsUI.Docking;
using LorbeDex.Shapes;
using LorbeDex.Services;
using System.Net;
using System.Collections.Generic;

namespace LorbeDex.UI
{
    /// <summary>
    /// Class for rendering a panel for a modulde that doesn't have a user interface.
    /// Extends ShapePanel.
    /// </summary>
    public partial class GenericPanel : ShapePanel
    {
        /// <summary>
        /// The LorbeDex Server connection used to get the parameters.
        /// </summary>
        private Server _server;
        /// <summary>
        /// Dictionary containing textboxes for all parameters
        /// </summary>
        private Dictionary<String, TextBox> _parameterTextBoxes;
        /// <summary>
        /// Dictionary containing all previous parameter values.
        /// </summary>
        private Dictionary<String, String> _previousValues;
        /// <summary>
        /// Constructor for the GenericPanel.
        /// </summary>
        /// <param name="owner">The owner of the panel.</param>
        /// <param name="_panel">The DockingPanel in which the panel is docked.</param>
        /// <param name="_pane">The pane of the GenericPanel.</param>
        public GenericPanel(ModuleShape owner, DockPanel _panel, DockPane _pane)
            : base(owner, _panel, _pane)
        {
            if (owner != null)
            {
                InitializeComponent();
                _parameterTextBoxes = new Dictionary<string, TextBox>();
                _previousValues = new Dictionary<string, string>();
                foreach (Parameter p in ParameterList)
                {
                    // Snapshot of the starting values; refreshAllParameters compares against it to
                    // detect server-side changes, so ids must be unique or Add throws.
                    _previousValues.Add(p.id, p.value);
                }
                this.Width = 500;
                _canvas.Height = this.Height-17;
                _canvas.Width = this.Width-2;

                _server = owner.ClientModule.MainForm.Server;
                _genericPanelTimer.Interval = 1000;
                _genericPanelBackgroundWorker.WorkerSupportsCancellation = true;
                // The worker's DoWork only calls Start on a Windows Forms timer, and the designer
                // already enabled it, so ticks are driven by the UI message loop rather than this
                // worker thread.
                _genericPanelBackgroundWorker.RunWorkerAsync(_genericPanelTimer);


                // The index must exist before Apply runs, and the text boxes must exist before
                // refreshAllParameters looks them up by id.
                loadParametersIndex();
                ConstructComponents();
                refreshAllParameters();
                AllowEndUserDocking = false;
            }
            else
            {
                // Without an owner there is no server connection or parameter list to show.
                throw new ArgumentNullException("owner");
            }
        }

        /// <summary>
        /// Method for adding controls and labels.
        /// According to the #of parameters.
        /// </summary>
        private void ConstructComponents()
        {

            // Labels start at x=5 and text boxes at x=125 on the same row; each row is 30 pixels
            // below the previous one.
            Int32 x = 5;
            Int32 y = 25;
            Int32 l = 125;
            Int32 k = 25;
            Int32 counter = 0;
            Label newLabel;
            TextBox newTextBox;
            foreach (Parameter pParameter in ParameterList)
            {
                newLabel = new System.Windows.Forms.Label();
                newTextBox = new System.Windows.Forms.TextBox();


                newLabel.Text = pParameter.id;
                newLabel.Visible = true;
                newLabel.Location = new System.Drawing.Point(x, y);

                newTextBox.Text = pParameter.value;
                newTextBox.Visible = true;
                newTextBox.Location = new System.Drawing.Point(l, k);
                newTextBox.Tag = pParameter.id;
                newTextBox.KeyUp += new KeyEventHandler(newTextBox_KeyUp);


                groupBox1.Controls.Add(newLabel);
                groupBox1.Controls.Add(newTextBox);
                _parameterTextBoxes.Add(pParameter.id, newTextBox);
                groupBox1.Visible = true;
                k = k + 30;
                y = y + 30;
                counter = counter + 1;

                // After 13 rows the layout starts a new column 225 pixels to the right, e.g. the
                // 14th parameter is placed at label x=230, box x=350, y=25.
                if (counter > 12)
                {
                    y = 25;
                    x = x + 225;
                    k = 25;
                    l = l + 225;
                    counter = 0;
                }

            }
            button1.Click += new EventHandler(newButton_Click);
            _canvas.Controls.Add(groupBox1);
            _canvas.Controls.Add(button1);
            _canvas.Controls.Add(button2);
        }

        /// <summary>
        /// Event handler for key up event.
        /// </summary>
        /// <param name="sender">Sending object.</param>
        /// <param name="e">Key up event handler.</param>
        private void newTextBox_KeyUp(Object sender, KeyEventArgs e)
        {
            // Return applies every field, not only the one that received the key.
            if (e.KeyCode == Keys.Return)
            {
                Apply();

            }
        }

        /// <summary>
        /// Event handler for click of Apply button.
        /// </summary>
        /// <param name="sender">Sending object.</param>
        /// <param name="e">Event arguement.</param>
        private void newButton_Click(Object sender, EventArgs e)
        {
            Apply();
        }

        /// <summary>
        /// Method for applying changes made to textboxes.
        /// </summary>
        private void Apply()
        {
            foreach (Control i in groupBox1.Controls)
            {
                if (i is TextBox)
                {
                    // Each text box's Tag holds its parameter id, which is mapped through
                    // _parameterIdIndex to the position in ParameterList. Labels in the group box
                    // are skipped by the type test.
                    ParameterList[_parameterIdIndex[(String)((TextBox)i).Tag]].value = ((i).Text);
                }
            }
            // The whole list is sent, including values the user did not edit.
            _server.LorbeDexService.alterObjectParameters(_server.SessionID, ModuleShape.ClientModule.ModuleId, ParameterList);
        }

        /// <summary>
        /// Event handler for the form closing event.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The FormClosedEventArgs.</param>
        private void GenericPanel_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The timer is stopped after Dispose, so the stop call must still be valid on a
            // disposed form.
            this.Dispose();
            ModuleShape.ClientModule.MainForm.Focus();
            killKeepAlive();
        }

        /// <summary>
        /// Event handler for the DoWork event of the _genericPanelBackgroundWorker.
        /// Starts the refresh timer.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">Thw DoWork event handler.</param>
        private void _genericPanelBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _genericPanelTimer.Start();
        }

        /// <summary>
        /// Event handler for the Tick of the _genericPanelTimer.
        /// Tick refresh's all the parameters of the generic panel.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The Tick Event Handler.</param>
        private void _genericPanelTimer_Tick(object sender, EventArgs e)
        {
            refreshAllParameters();
        }

        /// <summary>
        /// Method for stopping the timer and _genericPanelBackgroundWorker.
        /// </summary>
        private void killKeepAlive()
        {
            _genericPanelTimer.Stop();
            _genericPanelBackgroundWorker.CancelAsync();
        }

        /// <summary>
        /// Method for refreshing all the parameters.
        /// </summary>
        private void refreshAllParameters()
        {
            try
            {
                Parameter[] newParams;
                int result = _server.LorbeDexService.queryObjectParameters(_server.SessionID, ModuleShape.ClientModule.ModuleId, ParameterList, out newParams);

                // The list is replaced before the result is checked, so on -1 it still holds
                // whatever came back through the out parameter.
                ParameterList = newParams;
              
                // A result of -1 ends the periodic refresh for good; nothing in this class
                // restarts the timer.
                if (result == -1)
                {
                    killKeepAlive();
                }
                else
                {
                    foreach(Parameter newPair in ParameterList)
                    {
                        // Only values the server changed since the last refresh are written back,
                        // so text typed into other boxes is kept until the next server change to
                        // that parameter.
                        if (newPair.value != _previousValues[newPair.id])
                        {
                            _parameterTextBoxes[newPair.id].Text = newPair.value;
                            _previousValues[newPair.id] = newPair.value;
                        }
                    }
                }
                
            }
            catch (WebException)
            {
                // A failed connection stops refreshing instead of retrying every second.
                killKeepAlive();
            }

        }

        /// <summary>
        /// Event handler for the Click event of the button2.
        /// Closes the window.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The Event Arguements.</param>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
