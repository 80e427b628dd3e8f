using Aurora.Diagramming.Events;

namespace Aurora.Diagramming.Elements
{
    /// <summary>
    /// Represents an element that can be resized.
    /// </summary>
    public interface IResizable : IElement
    {
        /// <summary>
        /// Gets or sets wheter an element can be resized or not.
        /// </summary>
        bool CanResize { get; set; }

        /// <summary>
        /// Event fired when the element is resized.
        /// </summary>
        event ElementResizedHandler Resized;
    }
}
