using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace Aurora.Diagramming.Actions
{
    /// <summary>
    /// Represents the several types of actions a Diagram can hold.
    /// </summary>
    public enum ActionType : int
    {
        /// <summary>
        /// Tells the control to select elements.
        /// </summary>
        [Description("Select")]
        SELECT = 0,

        /// <summary>
        /// Tells the control to connecto two elements togeher.
        /// </summary>
        [Description("Connect")]
        CONNECT = 1,

        /// <summary>
        /// Tells the control to neither move nor connect; clicks still select.
        /// </summary>
        [Description("None")]
        None = 2,

        // Names used by other callers for the same actions.
        Select = SELECT,
        Connect = CONNECT,
        Selection = SELECT,
        Connection = CONNECT
    }
}
