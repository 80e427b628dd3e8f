using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Aurora.Diagramming.Actions;
using Aurora.Diagramming.Routing;

namespace Aurora.Diagramming
{
	public class DiagramContainer : UserControl
	{
		private bool _maximized = false;
		
		private System.ComponentModel.IContainer components;

		private Diagram _diagram;

		#region Constructors
		public DiagramContainer()
		{
			InitializeComponent();

			this.AutoScroll = true;
		}

		public DiagramContainer(Diagram diagram) : this()
		{
			Diagram = diagram;
		}
		#endregion

		#region Properties
		public Diagram Diagram
		{
			get
			{
				return _diagram;
			}
			set
			{
				int i = -1;

				if (_diagram != null)
				{
					i = Controls.GetChildIndex(_diagram);

					_diagram.Move -= new EventHandler(_diagram_Move);
					_diagram.Resize -= new EventHandler(_diagram_Resize);

                    Controls.Remove(_diagram);
				}

                _diagram = value;

                if (_diagram != null)
                {
	                Controls.Add(_diagram);

	                if (i >= 0)
	                {
		                Controls.SetChildIndex(_diagram, i);
	                }

	                AutoScrollMinSize = _diagram.Size;

                    _diagram.Move += new EventHandler(_diagram_Move);
                    _diagram.Resize += new EventHandler(_diagram_Resize);
	                positionDiagram();
                }
			}
		}
		#endregion

		#region PositionDiagram
		private void DiagramContainer_Load(object sender, EventArgs e)
		{
			ParentForm.Resize += new EventHandler(ParentForm_Resize);
			
			ParentForm_Resize(this, null);
		}
		
		private void ParentForm_Resize(object sender, EventArgs e)
		{
			if (_maximized && _diagram != null)
			{
				Size size = Size;
				Size = _diagram.Size;
				Size = size;
				_maximized = false;
			}
			else if(ParentForm.WindowState == FormWindowState.Maximized)
			{
				_maximized = true;
			}
		}
		
		private void DiagramContainer_Resize(object sender, EventArgs e)
		{
			positionDiagram();
		}

		private void _diagram_Resize(object sender, EventArgs e)
		{
			positionDiagram();
		}

		private void _diagram_Move(object sender, EventArgs e)
		{
			positionDiagram();
		}

		private void positionDiagram()
		{
			if (_diagram == null)
			{
				return;
			}

			int w = Width - (VScroll ? SystemInformation.VerticalScrollBarWidth : 0);
			int dw = w - _diagram.Width <= 0 ? (_diagram.Location.X <= 0 ? _diagram.Location.X : 0) : (w - _diagram.Width) / 2;

			int h = Height - (HScroll ? SystemInformation.HorizontalScrollBarHeight : 0);
			int dh = h - _diagram.Height <= 0 ? (_diagram.Location.Y <= 0 ? _diagram.Location.Y : 0) : (h - _diagram.Height) / 2;

			_diagram.Location = new Point(dw, dh);
			AutoScrollMinSize = _diagram.Size;
		}
		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) 
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._diagram = new Aurora.Diagramming.Diagram();
			this.SuspendLayout();
			// 
			// _diagram
			// 
			this._diagram.Action = ActionType.SELECT;
			this._diagram.AllowDrop = true;
			this._diagram.AutoScroll = true;
			this._diagram.BackColor = System.Drawing.SystemColors.Window;
			this._diagram.ComposingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
			this._diagram.Dirty = true;
			this._diagram.GridColor = System.Drawing.Color.Gray;
			this._diagram.GridDashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			this._diagram.GridStep = 20u;
			this._diagram.Location = new System.Drawing.Point(0, 0);
			this._diagram.Multiselect = true;
			this._diagram.Name = "_diagram";
			this._diagram.OptimizedRouter = new Basic();
			this._diagram.OptimizedRouterType = Routers.BASIC;
			this._diagram.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
			this._diagram.PrintShowGrid = false;
			this._diagram.PrintShowWatermark = false;
			this._diagram.PrintTitle = "";
			this._diagram.PrintTitleFont = new System.Drawing.Font("Microsoft Sans Serif", 16.5F, System.Drawing.FontStyle.Bold);
			this._diagram.ResizeOptimized = true;
			this._diagram.RouterType = Routers.ASTAR;
			this._diagram.Size = new System.Drawing.Size(640, 480);
			this._diagram.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			this._diagram.SnapToGrid = true;
			this._diagram.TabIndex = 0;
			this._diagram.Wallpaper = null;
			this._diagram.WheelZoomKey = System.Windows.Forms.Keys.Control;
			this._diagram.WheelZoomStep = 0.1F;
			this._diagram.Zoom = 1F;
			// 
			// DiagramContainer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._diagram);
			this.Name = "DiagramContainer";
			this.Size = new System.Drawing.Size(640, 480);
			this.Load += new EventHandler(DiagramContainer_Load);
			this.Resize += new EventHandler(DiagramContainer_Resize);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
