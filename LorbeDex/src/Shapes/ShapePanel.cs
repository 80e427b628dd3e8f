using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LorbeDex.Structure;
using LorbeDex.Services;
using WeifenLuo.WinFormsUI.Docking;

namespace LorbeDex.Shapes
{
    /// <summary>
    /// Base floating window for a module's controls; subclasses override InitilizeLabels and
    /// refreshParams and call loadParametersIndex when they need id lookups.
    /// </summary>
    public class ShapePanel : WeifenLuo.WinFormsUI.Docking.FloatWindow
    {
        #region Variables
        private ModuleShape _owner;
        private LorbeDex.Services.Parameter[] _parameterList;
        private Dictionary<Int32, Param> _parameter_Param;

        protected Dictionary<String, Int32> _parameterIdIndex;
        protected Dictionary<String, String> _parameterIdValue;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The panel that holds a module's controls; subclasses size it to the window.
        /// </summary>
        protected Panel _canvas;
        #endregion

        /// <summary>
        /// NO LO QUITEN
        /// </summary>
        public ShapePanel()
            : base(new DockPanel { Theme = new LorbeDex.DockTheme.PlainDockTheme() }, null)
        {
        }

        /// <summary>
        /// owner must not be null; ParameterList is captured from the client module before
        /// InitializeComponent runs.
        /// </summary>
        protected internal ShapePanel(ModuleShape owner, DockPanel _panel, DockPane _pane)
            :base(_panel, _pane)
        {
            if (owner != null)
            {
                this._owner = owner;
                this._parameterList = owner.ClientModule.ParameterList;

                this.InitializeComponent();

                _parameter_Param = new Dictionary<Int32, Param>();
                //Fill Parameter_Param (for ranges)
                foreach (Param param in owner.ClientModule.Module.@params)
                {
                    for (int i = 0; i < _parameterList.Length; i++)
                    {
                        if (param.id.Equals(_parameterList[i].id))
                        {
                            // Keys are positions in ParameterList, so the map is stale if
                            // ParameterList is later replaced through its setter.
                            _parameter_Param.Add(i, param);
                        }
                    }
                }
                //----------
            }
            else
                throw new ArgumentNullException("owner");
        }

        #region Methods

        public virtual void InitilizeLabels() { }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool RemoveMenu(IntPtr hMenu, uint uPosition, uint uFlags);

        /// <summary>
        /// Takes Maximize out of the window menu (Windows only; elsewhere the window has none).
        /// </summary>
        protected void RemoveMaximizeFromTools()
        {
            const uint SC_MAXIMIZE = 0xF030, MF_BYCOMMAND = 0;
            MaximizeBox = false;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                RemoveMenu(GetSystemMenu(Handle, false), SC_MAXIMIZE, MF_BYCOMMAND);
            }
        }

        /// <summary>
        /// Change parameter'd id and value and create a Parameter array to send
        /// </summary>
        /// <param name="paramId">Parameter id to change</param>
        /// <param name="paramValue">New Parameter value</param>
        /// <returns>Parameter array to send to server</returns>
        protected Parameter[] paramsChangeMethod(String paramId, String paramValue)
        {
            Parameter param = new Parameter();
            param.id = paramId;
            param.value = paramValue;

            // Wraps a single change in an array, the form the server send path takes.
            Parameter[] paramsArray = { param };
            return paramsArray;
        }

        /// <summary>
        /// Change parameter'd id and value and create a Parameter to send
        /// </summary>
        /// <param name="paramId">Parameter id to change</param>
        /// <param name="paramValue">New Parameter value</param>
        /// <returns>Parameter to send to server</returns>
        protected Parameter paramsCreateMethod(String paramId, String paramValue)
        {
            return new Parameter() { id = paramId, value = paramValue };
        }

        /// <summary>
        /// Creates a dictionary with Key=id (String) and value=i (Int) 
        /// corresponding to the position in the array of parameterlist
        /// </summary>
        protected void loadParametersIndex()
        {
            // Both maps are rebuilt from scratch, so calling this again after ParameterList
            // changes resets them.
            _parameterIdIndex = new Dictionary<String, Int32>();
            _parameterIdValue = new Dictionary<String, String>();

            for (int i = 0; i < ParameterList.Length; i++)
            {
                // Add throws on a duplicate id; an id must appear only once in ParameterList.
                _parameterIdIndex.Add(ParameterList[i].id, i);
                // Values are a snapshot at call time and do not follow later edits to the
                // Parameter objects.
                _parameterIdValue.Add(ParameterList[i].id, ParameterList[i].value);
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Get the actual instance of ModuleShape
        /// </summary>
        public ModuleShape ModuleShape
        {
            get
            {
                return this._owner;
            }
            set
            {
                this._owner = value;
            }
        }

        /// <summary>
        /// A dictionary that maps a parameter's index to its Param
        /// </summary>
        public Dictionary<Int32, Param> ParameterParam
        {
            get { return this._parameter_Param; }
            set { this._parameter_Param = value; }
        }

        /// <summary>
        /// Get the array of parameters
        /// </summary>
        public Parameter[] ParameterList
        {
            get
            {
                return this._parameterList;
            }
            set
            {
                this._parameterList = value;
            }
        }

        /// <summary>
        /// Refresh module parameters.
        /// </summary>
        public virtual void refreshParams(Parameter[] parameterList)
        { }
        #endregion

        /// <summary>
        /// On WM_CLOSE the float window closes only the contents of its panes; once they are gone
        /// the panel itself closes, so that FormClosed unsubscribes and disposes it.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_CLOSE = 0x0010;
            base.WndProc(ref m);
            if (m.Msg == WM_CLOSE && !IsDisposed && NestedPanes.Count == 0)
                base.WndProc(ref m);
        }

        private void ShapePanel_FormClosed(object sender, FormClosedEventArgs e)
        {
            /// The window is going to be closed, then...
            /// We unsuscribes the module
            _owner.ClientModule.MainForm.Server.unSubscribe(_owner.ClientModule.ModuleId);

            // Disposes the form straight after closing, so it cannot be shown again.
            base.Dispose();
        }

        #region Designer-generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._canvas = new Panel();
            this.SuspendLayout();
            this._canvas.Location = new System.Drawing.Point(0, 0);
            this._canvas.Name = "_canvas";
            this.Controls.Add(this._canvas);
            // 
            // ShapePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(263, 262);
            this.Name = "ShapePanel";
            this.Text = "ShapePanel";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ShapePanel_FormClosed);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
