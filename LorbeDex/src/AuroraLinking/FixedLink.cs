/*
 * Link variant that can never be selected in the diagram; it carries a deletion flag that starts
 * false.
 */
using Aurora;
using Aurora.Diagramming;
using Aurora.Diagramming.Elements;

namespace LorbeDex.AuroraLinking
{
    class FixedLink:Link
    { 
        /// <summary>
        /// Only read and written through CanDelete; nothing in this class acts on it.
        /// </summary>
        bool _can_delete;

        #region constructors
        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="diagram"></param>
        internal FixedLink(Diagram diagram)
            : base(diagram)
        {
            _can_delete = false;
        }
        #endregion

        #region properties
        internal bool CanDelete
        {
            get
            {
                return _can_delete;
            }
            set
            {
                _can_delete = value;
            }
        }

        /// <summary>
        /// Always false, whatever CanDelete holds.
        /// </summary>
        public override bool CanBeSelected
        {
            get
            {
                return false;
            }
        }
        #endregion
    }
}
