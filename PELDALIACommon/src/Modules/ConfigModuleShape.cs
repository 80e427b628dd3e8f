/*
 * Lets a diagram module tell its neighbours apart by what sits between them. Inputs and outputs
 * that are Hub instances are expanded into the modules the hub routes to this one (virtual), and
 * every other neighbour is reported as direct. Each list is rebuilt from InputModules or
 * OutputModules on every read. The context menu uses the virtual lists to select those modules on
 * the diagram before the base items are added.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using PELDALIA.Common.Server;
using PELDALIA.Common.Properties;
using PELDALIA.Common.Drivers;
using Aurora.Diagramming.Elements;

namespace PELDALIA.Common.Modules
{
    /// <summary>
    /// A module shape with configurational capabilities, it provides links routes and ports, etc.
    /// </summary>
    [Serializable]
    public class ConfigModuleShape : ModuleShape, IConfigModule
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public ConfigModuleShape(ADriver driver, long id, String type, String name,
            String notes, ModulePort[] ports, bool can_turn_on, bool can_turn_off, Bitmap icon) :
            base(driver, id, type, name, notes, ports, can_turn_on, can_turn_off, icon)
        {

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ConfigModuleShape(ADriver driver, long id, String type, String name,
            String notes, ModulePort[] ports, bool can_turn_on, bool can_turn_off) :
            this(driver, id, type, name, notes, ports, can_turn_on, can_turn_off, Resources.unknown)
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="info">Information.</param>
        public ConfigModuleShape(ModuleShapeInfo info)
            : this(info.Driver, info.Id, info.Type, info.Name, info.Notes, info.Ports, info.CanTurnOn, info.CanTurnOff, info.Image)
        {

        }

        #endregion

        #region Overrides

        public override void GetContextMenu(ref ContextMenuStrip menu)
        {
            // The handler reads VirtualInputs when clicked, not when the menu is built, so it
            // selects whatever the hubs route at that moment. The item's Name is set to the same
            // resource text so the entry can be found by name.
            menu.Items.Add(LResources.Modules_ModuleShape_SelectVirtualInputs, null, delegate
                {
                    foreach (IModule input in VirtualInputs)
                    {
                        _diagram.Select(input as AElement);
                    }
                }
            ).Name = LResources.Modules_ModuleShape_SelectVirtualInputs;

            menu.Items.Add(LResources.Modules_ModuleShape_SelectVirtualOutputs, null, delegate
                {
                    foreach (IModule output in VirtualOutputs)
                    {
                        _diagram.Select(output as AElement);
                    }
                }
            ).Name = LResources.Modules_ModuleShape_SelectVirtualOutputs;

            // Base entries are appended after the two selection items.
            base.GetContextMenu(ref menu);
        }

        #endregion

        #region IConfigModule Members

        /// <summary>
        /// Only hub inputs contribute, and with Hub's default mapping each hub returns all of its
        /// own inputs. Example: A and B feed hub H, and H feeds this module, so VirtualInputs is
        /// [A, B]. A hub among H's inputs is returned as is and is not expanded further.
        /// </summary>
        public List<IModule> VirtualInputs
        {
            get
            {
                List<IModule> veins = new List<IModule>();

                foreach (IModule input in InputModules)
                {
                    if (input is Hub)
                    {
                        veins.AddRange(((Hub)input).GetVirtualInputsFor(this));
                    }
                }

                return veins;
            }
        }

        /// <summary>
        /// Gives the complement of VirtualInputs: every input that is not a Hub, in InputModules
        /// order.
        /// </summary>
        public List<IModule> DirectInputs
        {
            get
            {
                List<IModule> arterias = new List<IModule>();

                foreach (IModule input in InputModules)
                {
                    if (!(input is Hub))
                    {
                        arterias.Add(input);
                    }
                }

                return arterias;
            }
        }

        /// <summary>
        /// Applies the same expansion as VirtualInputs on the output side, using each hub's
        /// GetVirtualOutputsFor with this module as the requesting input.
        /// </summary>
        public List<IModule> VirtualOutputs
        {
            get
            {
                List<IModule> veins = new List<IModule>();

                foreach (IModule output in OutputModules)
                {
                    if (output is Hub)
                    {
                        veins.AddRange(((Hub)output).GetVirtualOutputsFor(this));
                    }
                }

                return veins;
            }
        }

        /// <summary>
        /// Gives every output that is not a Hub, in OutputModules order.
        /// </summary>
        public List<IModule> DirectOutputs
        {
            get
            {
                List<IModule> arterias = new List<IModule>();

                foreach (IModule outputs in OutputModules)
                {
                    if (!(outputs is Hub))
                    {
                        arterias.Add(outputs);
                    }
                }

                return arterias;
            }
        }

        #endregion

        #region IModule Members

        string IModule.Name
        {
            get { return base.Name; }
        }

        #endregion
    }
}
