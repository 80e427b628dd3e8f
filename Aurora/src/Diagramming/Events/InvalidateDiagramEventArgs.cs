using System;
using System.Drawing;

namespace Aurora.Diagramming.Events
{
    /// <summary>
    /// The area of the diagram an action asks to repaint.
    /// </summary>
    public class InvalidateDiagramEventArgs : EventArgs
    {
        private Region _invalidate_region;

        public InvalidateDiagramEventArgs(Region invalidate_region) { _invalidate_region = invalidate_region; }

        public Region InvalidateRegion { get { return _invalidate_region; } }
    }
}
