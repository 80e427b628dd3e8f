using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PELDALIA.Common.Server;
using PELDALIA.Common.Properties;
using PELDALIA.Common.Drivers;
using Aurora.Diagramming.Elements;

namespace PELDALIA.Common.Modules
{
    /// <summary>
    /// A hub of modules, a Hub has input/outputs and it reorganizes that connections into virtual connections.
    /// A Hub's simplest forms is mixing any input to any output (any input -> any output).
    /// </summary>
    [Serializable]
    public class Hub : ConfigModuleShape
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="info">Information.</param>
        public Hub(ModuleShapeInfo info) : base(info)
        {

        }

        #endregion

        #region Virtuality

        /// <summary>
        /// Gets the virtual inputs from the hub (SIMPLE CASE IS ANY INPUT).
        /// </summary>
        /// <param name="output">Output requesting virtual mapping.</param>
        /// <returns>NULL if the output module is not connected to this hub, empty if no inputs exist or list with input modules in otherwise.</returns>
        public virtual List<IModule> GetVirtualInputsFor(IModule output)
        {
            // Returns the hub's own InputModules list, not a copy, so callers that modify it
            // change the hub's list.
            if (OutputModules.Contains(output))
            {
                // Default mapping: every hub input feeds every hub output.
                return InputModules; // Now, defaul case, just any input.
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the virtual outputs from the hub (SIMPLE CASE IS ANY OUTPUT).
        /// </summary>
        /// <param name="input">Input requesting virtual mapping.</param>
        /// <returns>NULL if the input module is not connected to this hub, empty if no outputs exist or list with output modules in otherwise.</returns>
        public virtual List<IModule> GetVirtualOutputsFor(IModule input)
        {
            // Same as above: returns the live OutputModules list, or null for a module that is not
            // an input of this hub.
            if (InputModules.Contains(input))
            {
                return OutputModules; // Now, defaul case, just any output.
            }
            else
            {
                return null;
            }
        }

        #endregion
    }
}
