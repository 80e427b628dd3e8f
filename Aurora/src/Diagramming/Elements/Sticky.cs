using System;
using System.Drawing;
using System.Windows.Forms;

namespace Aurora.Diagramming.Elements
{
    /// <summary>
    /// A sticky note: a yellow rectangle that shows the text of its rich-text (RTF) content.
    /// </summary>
    [Serializable]
    public class Sticky : AElement
    {
        private string _rtf;
        private string _text;

        public Sticky(Diagram diagram)
            : base(diagram)
        {
            _rtf = string.Empty;
            _text = string.Empty;
            FillBrush = Brushes.LightYellow;
        }

        /// <summary>
        /// The content as RTF. A value that isn't RTF is kept and shown as plain text.
        /// </summary>
        public string RTF
        {
            get { return _rtf; }
            set
            {
                _rtf = value ?? string.Empty;
                try
                {
                    using (RichTextBox box = new RichTextBox())
                    {
                        box.Rtf = _rtf;
                        _text = box.Text;
                    }
                }
                catch (ArgumentException)
                {
                    _text = _rtf;
                }
                onInvalidated();
            }
        }

        /// <summary>
        /// The plain text of the content.
        /// </summary>
        public string Text { get { return _text; } }

        protected override void draw(Graphics g)
        {
            Rectangle bounds = new Rectangle(Location, Size);
            if (FillBrush != null) g.FillRectangle(FillBrush, bounds);
            if (BorderPen != null && BorderWidth > 0) g.DrawRectangle(BorderPen, bounds);
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
                g.DrawString(_text, font, Brushes.Black, bounds);
            if (Selected) g.DrawRectangle(SelectionBorderPen, bounds);
        }
    }
}
