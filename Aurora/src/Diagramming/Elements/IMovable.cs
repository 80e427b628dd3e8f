using Aurora.Diagramming.Events;

namespace Aurora.Diagramming.Elements
{
    /// <summary>
    /// Represents a movable element in a Diagram object.
    /// </summary>
    public interface IMovable : IElement
    {
        /// <summary>
        /// Gets or sets whether an element can be moved or not.
        /// </summary>
        bool CanMove { get; set; }

        /// <summary>
        /// Event fired when the element is moved.
        /// </summary>
        event ElementMovedHandler Moved;
    }
}
