using System.Drawing;
using System.Windows.Forms;

namespace LorbeDex.UI.Modules
{
    /// <summary>
    /// Round saturation LED: lit in Color while On is 1, dark otherwise.
    /// </summary>
    public class LedControl : UserControl
    {
        private Color _color = Color.Red;
        private int _on;

        public LedControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        public Color Color
        {
            get { return _color; }
            set { _color = value; Invalidate(); }
        }

        public int On
        {
            get { return _on; }
            set
            {
                if (_on == value)
                    return;
                _on = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Color fill = _on != 0 ? _color : ControlPaint.Dark(_color, 0.5f);
            using (SolidBrush brush = new SolidBrush(fill))
                e.Graphics.FillEllipse(brush, 1, 1, Width - 3, Height - 3);
            e.Graphics.DrawEllipse(Pens.Gray, 1, 1, Width - 3, Height - 3);
        }
    }
}
