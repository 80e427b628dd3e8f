using System.Drawing;

using Aurora.Diagramming.Elements;

namespace Aurora.Diagramming.Events
{
    /// <summary>
    /// Data sent when an element moves, with its previous and new locations. Both values can be
    /// changed by handlers.
    /// </summary>
    public class ElementMovedArgs : ElementEventArgs
    {
        private Point _last_location;
        private Point _new_location;


        /// <summary>
        ///  Creates a new ElementMovedArgs object which contains the element,
        ///  and last/new location
        /// </summary>
        /// <param name="element">The element that has moved</param>
        /// <param name="last_location">The element's last location</param>
        /// <param name="new_location">The element's new location</param>
        public ElementMovedArgs(AElement element, Point last_location, Point new_location)
            : base(element)
        {
            _last_location = last_location;
            _new_location = new_location;
        }


        /// <summary>
        ///  Gets or sets the element's last location
        /// </summary>
        public virtual Point LastLocation
        {
            get { return _last_location; }
            set { _last_location = value; }
        }


        /// <summary>
        ///  Gets or sets the element's new location
        /// </summary>
        public virtual Point NewLocation
        {
            get { return _new_location; }
            set { _new_location = value; }
        }
    }
}
