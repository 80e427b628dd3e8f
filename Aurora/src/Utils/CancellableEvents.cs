namespace Aurora.Utils
{
    /// <summary>
    /// Represents a cancellable event which can be handled by an event triggerer.
    /// </summary>
    /// <typeparam name="T">The type of object that represents the sender.</typeparam>
    /// <param name="sender">The event sender instance.</param>
    /// <param name="e">The event arguments.</param>
    public delegate void CancellableEventHandler<T>(object sender, CancellableEventArgs<T> e);
}
