using System;
using System.Drawing;

namespace Aurora.Diagramming.Actions
{
    /// <summary>
    /// Base interface that describes an action. 
    /// </summary>
    public interface IAction
    {
        /// <summary>
        /// Informs whether the object is currently performing.
        /// </summary>
        bool IsPerforming { get; }

        /// <summary>
        /// Performs the action.
        /// </summary>
        /// <param name="mouse">The mouse position.</param>
        void Perform(Point mouse);

        /// <summary>
        /// Stops to perform the action.
        /// </summary>
        void Stop();

        /// <summary>
        /// Event that fired when the action has started.
        /// </summary>
        event EventHandler Started;

        /// <summary>
        /// Event that fired when the action has finished.
        /// </summary>
        event EventHandler Finished;
    }
}
