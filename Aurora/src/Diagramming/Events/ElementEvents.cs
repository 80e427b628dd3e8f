using Aurora.Diagramming.Elements;

namespace Aurora.Diagramming.Events
{
    /// <summary>
    /// Represents a common event that provides more information about the invoked handlers.
    /// </summary>
    public delegate void ElementEventHandler(object sender, ElementEventArgs e);

    /// <summary>
    /// Represents a common cancellable event that provides more information about the invoked handlers.
    /// </summary>
    public delegate void ElementCancellableEventHandler(object sender, ElementEventArgs e, ref bool cancel);

    /// <summary>
    /// Represents an event that is triggered when an element is moved.
    /// </summary>
    public delegate void ElementMovedHandler(object sender, ElementMovedArgs e);

    /// <summary>
    /// Represents an event that is triggered when an element is resized.
    /// </summary>
    public delegate void ElementResizedHandler(object sender, ElementResizedArgs e);

    /// <summary>
    /// Represents an event that is triggered when an element is selected.
    /// </summary>
    public delegate void ElementsSelectionEventHandler(object sender, ElementsSelectionEventArgs e);

    /// <summary>
    /// Represents an event that is triggered when an element is connected
    /// </summary>
    public delegate void ElementsConnectionEventHandler(object sender, ElementsConnectionEventArgs e);

    /// <summary>
    /// Represents an event that is triggered when a element is invalidated. (View Document type)
    /// </summary>
    public delegate void ElementInvalidatedEventHandler(object sender, ElementInvalidatedEventArgs e);

    /// <summary>
    /// Represents an event that is triggered when a element triggers the key up - for the most of the keys
    /// </summary>
    public delegate void ElementKeyEventHandler(object sender, ElementKeyEventArgs e);

    /// <summary>
    /// Represents an event that is triggered when a element triggets one mouse's event.
    /// </summary>
    public delegate void ElementMouseEventHandler(object sender, ElementMouseEventArgs e);

    /// <summary>
    /// Represents an event that is triggered when a region of the diagram must be redrawn.
    /// </summary>
    public delegate void InvalidateDiagramEventHandler(object sender, InvalidateDiagramEventArgs e);
}
