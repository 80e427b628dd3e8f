/*
 * Carries one diagram element as event data, stored without checks, so null is kept as given.
 */
using Aurora.Diagramming.Elements;

namespace Aurora.Diagramming.Events
{
    public class ElementEventArgs
    {
        private AElement _element;
        public ElementEventArgs(AElement element)
        {
            _element = element;
        }

        /// <summary>
        /// Virtual, so subclasses can change how the element is read or replaced.
        /// </summary>
        public virtual AElement Element
        {
            get { return _element; }
            set { _element = value; }
        }
    }
}
