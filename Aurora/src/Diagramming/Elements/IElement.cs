using System;
using System.Drawing;
using System.Windows.Forms;
using Aurora.Diagramming.Elements;

namespace Aurora.Diagramming.Elements
{
    /// <summary>
    /// Represents a Diagram element base.
    /// </summary>
    public interface IElement
    {
        /// <summary>
        /// Gets or sets the element location position.
        /// </summary>
        Point Location { get; set; }

        /// <summary>
        /// Gets or sets the element size.
        /// </summary>
        Size Size { get; set; }

        /// <summary>
        /// Gets or sets whether the element is visible or not.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Gets the diagram that contains the element.
        /// </summary>
        Diagram Diagram { get; }

        /// <summary>
        /// Invalidates the Diagram that contains the current element.
        /// </summary>
        void Invalidate();

        /// <summary>
        /// Event fired when there is a double click on the element.
        /// </summary>
        event EventHandler DoubleClick;

        /// <summary>
        /// Event fired when there is a click on the element.
        /// </summary>
        event MouseEventHandler Click;

        /// <summary>
        /// Event fired when there is a mouse down.
        /// </summary>
        event MouseEventHandler MouseDown;

        /// <summary>
        /// Event fired when there is a mouse up.
        /// </summary>
        event MouseEventHandler MouseUp;

        /// <summary>
        /// Event fired when there is a mouse enter.
        /// </summary>
        event MouseEventHandler MouseEnter;

        /// <summary>
        /// Event fired when there is a mouse move.
        /// </summary>
        event EventHandler MouseMove;

        /// <summary>
        /// Event fired when there is a mouse leave.
        /// </summary>
        event EventHandler MouseLeave;

        /// <summary>
        /// Event fired when there is a key press.
        /// </summary>
        event KeyEventHandler KeyPressed;
    }
}
