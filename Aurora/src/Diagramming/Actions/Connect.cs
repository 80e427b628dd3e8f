using System;

using System.Drawing;
using System.Reflection;

using Aurora.Diagramming.Elements;
using Aurora.Diagramming.Events;
using Aurora.Diagramming.Routing;

namespace Aurora.Diagramming.Actions {
    /// <summary>
    /// This class perform a link connection between two elements. It handles
    /// drawing of a preview of the link.
    /// 
    /// For the user, the logic is the following one: the Start() method is invoked
    /// in order to start registering the user movement, the Perform() method is invoked
    /// in order to perform the action and show the result as a preview and the Stop() 
    /// method is invoked in order to stop the movement registration and perform the
    /// action definitively.
    /// </summary>
    public class Connect : IAction {
        /// <summary>
        /// Concrete link class instantiated by Start through its (Diagram) constructor; the
        /// LinkType setter only accepts Link subclasses that have one, so the reflective call in
        /// Start cannot find a null constructor.
        /// </summary>
        private static Type _LINK_TYPE;

        private Diagram _diagram;
        private IConnectable _origin;  // Origin of the link
        private Link _link;            // The new link to create

        /// <summary>
        /// Kept so Stop can connect to whatever element lies under the last position passed to
        /// Perform.
        /// </summary>
        private Point _mouse;          // The latest mouse position (before the stop of the action)
        private bool _has_performed;

        public event InvalidateDiagramEventHandler Invalidated = null;
        protected void onInvalidated(Region invalidated_region) {
            if (Invalidated != null) Invalidated(this, new InvalidateDiagramEventArgs(invalidated_region));
        }

        public event EventHandler Started = null;
        protected void onStarted() {
            if (Started != null) Started(this, null);
        }

        public event EventHandler Finished = null;
        protected void onFinished() {
            if (Finished != null) Finished(this, null);
        }

        /// <summary>
        /// Initialize the class.
        /// </summary>
        static Connect() {
            _LINK_TYPE = typeof(Link);
        }

        public Connect(Diagram diagram) {
            _diagram = diagram;            
            _origin = null;
        }

        /// <summary>
        /// Start registering the mouse movement that will create the link.
        /// </summary>
        /// <param name="origin">Source element of the connection</param>
        public void Start(IConnectable origin) {
            _origin = origin;
            // Reflection lets LinkType swap in a Link subclass without changing this action; a new
            // link per Start means a preview never carries over from an earlier drag.
            _link = (Link)_LINK_TYPE.GetConstructor(new Type[] {typeof(Diagram)}).Invoke(new object[] {_diagram});
            _has_performed = false;
            onStarted();
        }

        /// <summary>
        /// Return true is the action is currently performing.
        /// </summary>
        public bool IsPerforming { get { return _link != null; } }

        /// <summary>
        /// Perform the connection action by moving the mouse to the specified location.
        /// The action will trigger the creation of a preview showing how would look 
        /// the resulted link.
        /// </summary>
        /// <param name="mouse">Location of the user mouse</param>
        public void Perform(Point mouse) {
            _mouse = mouse;

            // The old preview region is captured before rerouting so that both the old and the new
            // link areas get repainted; otherwise traces of the previous preview would remain.
            Region invalidated = _link.GetDrawingRegion();
            
            _link.CreateRoute(_origin.GetConnectablePoint(_mouse), _mouse);
            invalidated.Union(_link.GetDrawingRegion());

            onInvalidated(invalidated);

            _has_performed = true;
        }

        /// <summary>
        /// Stops registering the mouse movement and perform the action definitively
        /// by connecting the link to the element located at the latest mouse position.
        /// </summary>
        public void Stop() {
            // Region is read before the link is dropped, because afterwards there is nothing left
            // to ask for the preview area.
            Region invalidated = _link.GetDrawingRegion();

            // Without a single Perform, _mouse holds no position from this drag, so no connection
            // is made. GetElementAt may return nothing or a non-connectable element, in which case
            // the cast passes null as the destination.
            if (_has_performed) _link.Connect(_origin, _diagram.GetElementAt(_mouse) as IConnectable);
            
            // Clearing the link ends IsPerforming and stops Draw from painting the preview.
            _link = null;
            _origin = null;

            onInvalidated(invalidated);
            onFinished();            
        }

        /// <summary>
        /// Returns true if the current performing action has already been performed
        /// at least one time.
        /// </summary>
        public bool HasPerformed { get { return _has_performed; } }

        /// <summary>
        /// Return the drawing rectangle of the preview produced by the action. Return
        /// the empty rectangle if no action is currently in progress.
        /// </summary>
        public Rectangle DrawingRectangle { get { return _link == null ? Rectangle.Empty : _link.DrawingRectangle; } }

        /// <summary>
        /// Draws the preview of the drawn model derived from the action.
        /// </summary>
        /// <param name="g">Graphics to draw in</param>
        public void Draw(Graphics g) {
            if (_link != null) _link.Draw(g);
        }

        public static Type LinkType {
            get { return Connect._LINK_TYPE; }
            set {
                // Invalid types are silently ignored, so the previous link type stays in force.
                if (value != null && value.IsSubclassOf(typeof(Link)) && value.GetConstructor(new Type[] {typeof(Diagram)}) != null) Connect._LINK_TYPE = value;
            }
        }
    }
}
