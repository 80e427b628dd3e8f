/*
 * Fixes the size at 400 by 300 so renders have known bounds. Wraps the protected handlers in short
 * calls, so a test's Drag or Click replays the down, move and up order a real mouse produces.
 */
using System.Drawing;
using System.Windows.Forms;
using Aurora.Diagramming;
using Aurora.Diagramming.Elements;

namespace LorbeDex.Tests.Aurora
{
    /// <summary>
    /// A Diagram whose mouse, key, drop and paint entry points the tests drive directly.
    /// </summary>
    public class TestDiagram : Diagram
    {
        public TestDiagram(Settings settings = null) : base(settings ?? new Settings()) { Size = new Size(400, 300); }

        /// <summary>
        /// Left button, a single click and no wheel delta.
        /// </summary>
        static MouseEventArgs At(int x, int y) { return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0); }
        public void Down(int x, int y) { OnMouseDown(At(x, y)); }
        public void MoveTo(int x, int y) { OnMouseMove(At(x, y)); }
        public void Up(int x, int y) { OnMouseUp(At(x, y)); }
        /// <summary>
        /// Passes through the midpoint so the move handlers see an in-between position before the
        /// final one.
        /// </summary>
        public void Drag(int x0, int y0, int x1, int y1) { Down(x0, y0); MoveTo((x0 + x1) / 2, (y0 + y1) / 2); MoveTo(x1, y1); Up(x1, y1); }
        public void Click(int x, int y) { Down(x, y); Up(x, y); }
        public void Hold(Keys modifiers) { OnKeyDown(new KeyEventArgs(modifiers)); }
        public void Drop(object data, Point screen) { OnDragDrop(new DragEventArgs(new DataObject(data), 0, screen.X, screen.Y, DragDropEffects.All, DragDropEffects.Move)); }

        public Bitmap Render()
        {
            // The caller owns and disposes the bitmap. It is cleared to white first, so only
            // pixels that OnPaint draws differ from white.
            Bitmap b = new Bitmap(Width, Height);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                OnPaint(new PaintEventArgs(g, new Rectangle(Point.Empty, Size)));
            }
            return b;
        }

        public Shape AddShape(int x, int y)
        {
            Shape s = new Shape(this);
            s.Location = new Point(x, y);
            AddElement(s);
            return s;
        }
    }
}
