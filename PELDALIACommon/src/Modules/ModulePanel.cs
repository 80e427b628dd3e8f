using System;
using System.Windows.Forms;
using PELDALIA.Common.UI;
using PELDALIA.Common.Properties;
using SMcMaster;

namespace PELDALIA.Common.Modules
{
    /// <summary>
    /// Base tool window for a module. The internal constructor builds only the bottom button strip;
    /// the public constructor also fills the caption and the information from the owner.
    /// </summary>
    public class ModulePanel : Form
    {
        #region Components

        /// <summary>
        /// Panel that exposes the common buttons (Close, topmost, ...)
        /// </summary>
        protected Panel _common_buttons_panel;
        /// <summary>
        /// Button that controls the "topmost" state of the panel.
        /// </summary>
        protected TopMostButton _topmost_button;
        /// <summary>
        /// Close button.
        /// </summary>
        protected Button _close_button;
        
        #endregion

        #region Fields

        /// <summary>
        /// Owner of this instance.
        /// </summary>
        protected ModuleShape _owner;
        /// <summary>
        /// Holds the information of the panel.
        /// </summary>
        protected object _information;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes the panel.
        /// </summary>
        internal ModulePanel()
        {
            initializeComponent();
        }

        /// <summary>
        /// Initializes the panel.
        /// </summary>
        /// <param name="owner">Owner of the panel.</param>
        public ModulePanel(ModuleShape owner)
            : this()
        {
            // A null owner is accepted: the panel then has an empty caption and no information, so
            // derived panels must not assume an owner.
            _owner = owner;
            if (_owner != null)
            {
                _information = _owner.PanelInformation;
                // The caption comes from a localized format; if the format expects more than two
                // arguments, this throws a FormatException.
                Text = String.Format(Resources.Modules_ModulePanel_Text, _owner.Driver.GetReadableType(_owner.Type), _owner.Name);
            }
            else
                Text = String.Empty;
            // The top-most button stays hidden by default and derived panels opt in, which matches
            // the DefaultValue(false) on the property.
            TopMostButtonVisible = false;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Handles the Load event of ModulePanel instances.
        /// Sets the Down-first tab order scheme.
        /// </summary>
        /// <param name="sender">Event owner.</param>
        /// <param name="e">Event properties.</param>
        private void ModulePanel_Load(object sender, EventArgs e)
        {
            // Tab order is assigned on Load rather than in the constructor so that controls added
            // by derived panels after construction are included.
            TabOrderManager tom = new TabOrderManager(this);
            tom.SetTabOrder(TabOrderManager.TabScheme.DownFirst);
        }
        /// <summary>
        /// Handles the Click event of the close button.
        /// </summary>
        /// <param name="sender">Event owner.</param>
        /// <param name="e">Event properties.</param>
        private void _close_button_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Initializes the components of the panel.
        /// </summary>
        private void initializeComponent()
        {
            // Both buttons dock right, and the one added later sits further left, so Close ends up
            // left of the top-most button.
            _topmost_button = new TopMostButton();
            _topmost_button.Dock = DockStyle.Right;

            _close_button = new Button();
            _close_button.Text = LResources.General_Close;
            _close_button.Dock = DockStyle.Right;
            _close_button.Click += _close_button_Click;

            _common_buttons_panel = new Panel();
            _common_buttons_panel.Dock = DockStyle.Bottom;
            // Fixed height of the bottom strip; the buttons fill it vertically because they are
            // docked.
            _common_buttons_panel.Height = 24;
            _common_buttons_panel.Controls.Add(_topmost_button);
            _common_buttons_panel.Controls.Add(_close_button);
            // The strip is added before any control a derived class adds, so with docking it keeps
            // the bottom edge.
            this.Controls.Add(_common_buttons_panel);

            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Load += ModulePanel_Load;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Information of the panel.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual object Information
        {
            get { return _information; }
        }
        /// <summary>
        /// Shows or hides the "Top-most" button.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Determines if the top-most button is visible or not.")]
        public virtual bool TopMostButtonVisible
        {
            get { return _topmost_button.Visible; }
            set { _topmost_button.Visible = value; }
        }
        
        #endregion
    }
}
