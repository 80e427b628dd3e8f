using System.Collections.Generic;
using System.Drawing;

using Aurora.Diagramming.Elements;

namespace Aurora.Diagramming.Events
{
    /// <summary>
    /// Data for a rubber-band selection. Origin and end are the drag points, so origin is not
    /// always the top-left corner.
    /// </summary>
    public class ElementsSelectionEventArgs
    {
        private Point _origin;
        private Point _end;
        private List<AElement> _elements;


        /// <summary>
        /// Creates a new ElementsSelectionEventArgs object which contains the origin
        /// and end of the rectangle where the elements have been selected, and the 
        /// selected elements
        /// </summary>
        /// <param name="origin">The rectangle's point of origin</param>
        /// <param name="end">The rectangle's end point</param>
        /// <param name="elements">The selected elements</param>
        public ElementsSelectionEventArgs(Point origin, Point end, List<AElement> elements)
        {
            _origin = origin;
            _end = end;
            // The list is stored as given, not copied.
            _elements = elements;
        }


        /// <summary>
        /// Gets or sets the rectangle's point of origin
        /// </summary>
        public virtual Point SelectionOrigin
        {
            get { return _origin; }
            set { _origin = value; }
        }


        /// <summary>
        /// Gets or sets the rectangle's end point
        /// </summary>
        public virtual Point SelectionEnd
        {
            get { return _end; }
            set { _end = value; }
        }


        /// <summary>
        /// Gets or sets the selected elements
        /// </summary>
        public virtual List<AElement> SelectedElements
        {
            get { return _elements; }
            set { _elements = value; }
        }
    }
}
