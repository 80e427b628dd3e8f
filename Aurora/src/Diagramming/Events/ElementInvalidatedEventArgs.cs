/*
 * Carries an element with the Region to redraw for it; the Rectangle constructor wraps the
 * rectangle in a new Region, while the Region constructor keeps the caller's object, which the
 * property can later replace.
 */
using System.Windows.Forms;
using System.Drawing;

using Aurora;
using Aurora.Diagramming.Elements;
#pragma warning disable 1591

namespace Aurora.Diagramming.Events
{
    public class ElementInvalidatedEventArgs : ElementEventArgs
    {
        private Region _invalidated_region;

        public ElementInvalidatedEventArgs(AElement element, Rectangle invalidated_rectangle) : base(element) { _invalidated_region = new Region(invalidated_rectangle); }
        public ElementInvalidatedEventArgs(AElement element, Region invalidated_region) : base(element) { _invalidated_region = invalidated_region; }

        public virtual Region InvalidatedRegion { get { return _invalidated_region; } set { _invalidated_region = value; } }
    }
}
