/*
 * Pairs an element, passed to the ElementEventArgs base, with the Windows Forms MouseEventArgs
 * that reached it, which MouseArgs returns and lets handlers replace.
 */
using System.Windows.Forms;

using Aurora;
using Aurora.Diagramming.Elements;
#pragma warning disable 1591

namespace Aurora.Diagramming.Events
{
    public class ElementMouseEventArgs : ElementEventArgs
    {
        private MouseEventArgs _mouse_event_args;

        public ElementMouseEventArgs(AElement element, MouseEventArgs mouse_event_args) : base(element) { _mouse_event_args = mouse_event_args; }

        public virtual MouseEventArgs MouseArgs { get { return _mouse_event_args; } set { _mouse_event_args = value; } }
    }
}
