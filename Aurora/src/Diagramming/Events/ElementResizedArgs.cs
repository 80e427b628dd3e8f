using System.Drawing;

using Aurora.Diagramming.Elements;

namespace Aurora.Diagramming.Events
{
    /// <summary>
    /// Represents data sent when an element is resized
    /// </summary>
    public class ElementResizedArgs : ElementEventArgs
    {
        private Size _last_size;
        private Size _new_size;


        /// <summary>
        /// Creates a new ElementResizedArgs object which contains the element, it's
        /// last and new size
        /// </summary>
        /// <param name="element">The element that has been resized</param>
        /// <param name="last_size">The element's last size</param>
        /// <param name="new_size">The elemeng's new size</param>
        public ElementResizedArgs(AElement element, Size last_size, Size new_size)
            : base(element)
        {
            _last_size = last_size;
            _new_size = new_size;
        }


        /// <summary>
        /// Gets or sets the element's last size
        /// </summary>
        public virtual Size LastSize
        {
            get { return _last_size; }
            set { _last_size = value; }
        }


        /// <summary>
        /// Gets or sets the element's new size
        /// </summary>
        public virtual Size NewSize
        {
            get { return _new_size; }
            set { _new_size = value; }
        }
    }
}
