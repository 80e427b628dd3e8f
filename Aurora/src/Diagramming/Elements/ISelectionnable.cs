using System;

namespace Aurora.Diagramming.Elements
{
    /// <summary>
    /// Represents an element that can be selected in a Diagram object.
    /// </summary>
    public interface ISelectionnable : IElement
    {
        /// <summary>
        /// Gets or sets whether the element can be selected or not.
        /// </summary>
        bool CanBeSelected { get; set; }

        /// <summary>
        /// Gets or sets whether the current element is selected or not.
        /// </summary>
        bool Selected { get; set; }

        /// <summary>
        /// Event fired when the selected property is changed in an element.
        /// </summary>
        event EventHandler SelectedChanged;
    }
}
