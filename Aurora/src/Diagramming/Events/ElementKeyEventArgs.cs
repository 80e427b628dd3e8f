/*
 * Pairs an element, passed to the ElementEventArgs base, with the Windows Forms KeyEventArgs that
 * reached it, which KeyArgs returns and lets handlers replace.
 */
using System.Windows.Forms;

using Aurora;
using Aurora.Diagramming.Elements;
#pragma warning disable 1591

namespace Aurora.Diagramming.Events
{
    public class ElementKeyEventArgs : ElementEventArgs
    {
        private KeyEventArgs _key_event_args;

        public ElementKeyEventArgs(AElement element, KeyEventArgs key_event_args) : base(element) { _key_event_args = key_event_args; }

        public virtual KeyEventArgs KeyArgs { get { return _key_event_args; } set { _key_event_args = value; } }
    }
}
