using Aurora.Diagramming.Elements;

namespace Aurora.Diagramming.Events
{
    /// <summary>
    /// Data sent when two elements are connected by a link.
    /// </summary>
    public class ElementsConnectionEventArgs
    {
        private Link _link;

        /// <summary>
        ///  Creates a new ElementsConnectionEventArgs object which contains the link object
        /// </summary>
        /// <param name="link">The link object containing both elements connected</param>
        public ElementsConnectionEventArgs(Link link)
        {
            _link = link;
        }


        /// <summary>
        ///  Gets the link object containing both elements connected
        /// </summary>
        public virtual Link Link
        {
            get { return _link; }
        }
    }
}
