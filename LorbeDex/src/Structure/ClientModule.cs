/*
 * Builds the client-side view of a remote module from its Module description. The constructor
 * first fills the parameter list through BuildParameters, where admin users also get the server's
 * current values. It then creates a fixed-size ModuleShape whose ports come from
 * extractInputsAndOutputs. A server failure while building parameters is shown in message boxes,
 * and construction still goes on to create the shape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LorbeDex.Services;
using LorbeDex.Shapes;
using Aurora.Diagramming;
using LabMUStudio_Common.Utils;

namespace LorbeDex.Structure
{
    /// <summary>
    /// Class for represent a remote module.
    /// </summary>
    public class ClientModule: AObjectStructure
    {
        #region Private Variables
        /// <summary>
        /// Shape size in pixels, applied to every module shape.
        /// </summary>
        private const int ModuleShapeWidth = 108;
        private const int ModuleShapeHeight = 86;
        private long _moduleId;
        private string _moduleName;
        private Module _module;
        private object _owner;
        private ModuleShape _moduleShape;
        private Parameter[] _parameterList;
        #endregion Private Variables

        /// <summary>
        /// Default ClientModule's constructor.
        /// </summary>
        /// <param name="module">Contain all module's information.</param>
        public ClientModule(long moduleId, Module module, string name, LorbeDex.MainForm mainForm, object owner)
        {
            _moduleId = moduleId;
            _module = module;
            this.MainForm = mainForm;
            _owner = owner;
            _moduleName = name;
            _parameterList = null;
            try
            {
                // Must run before the shape is built. A LabMUStudioException carries its messages
                // in Data, and each one is shown in its own message box.
                BuildParameters();
            }
            catch (LabMUStudioException ex)
            {
                foreach (System.Collections.DictionaryEntry item in ex.Data)
                {
                    MessageBox.Show((string)item.Value);
                }
            }

            EngineNode libraryName = CommonFunctions.ModuleLabelName(_module.header.id);

            // The owner is cast to Diagram, so an owner of another type throws
            // InvalidCastException here.
            _moduleShape = new ModuleShape((Diagram)owner, this, extractInputsAndOutputs(_module), this.MainForm.Server);
            _moduleShape.PanelInfo = libraryName;
            _moduleShape.Size = new Size(ModuleShapeWidth, ModuleShapeHeight);
            _moduleShape.BorderColor = Color.Blue;
            _moduleShape.Tag = "Shape";
            _moduleShape.Image = CommonFunctions.ModuleDiagramImage(libraryName);
            _moduleShape.Name=name;
            _moduleShape.TooltipText = _module.header.name;
            _moduleShape.ShowName = true;
            _moduleShape.CanConnect = true;
        }

        /// <summary>
        /// Build the module's parameter's list.
        /// </summary>
        internal void BuildParameters()
        {
            LorbeDex.Services.lms lms = MainForm.Server.LabMUStudioService;
           
            // One slot for each declared param. A module with no params element leaves @params
            // null, and is treated as declaring none.
            Param[] declaredParams = _module.@params ?? new Param[0];
            // One slot per declared param, with only id and type set. Only admins then query the
            // server for values; other users keep this list as built.
            _parameterList = new Parameter[declaredParams.Length];
           
            int counter = 0;
            Parameter param;
            foreach (Param item in declaredParams)
            {
                param = new Parameter();
                param.id = item.id;
                param.type = item.type;

                _parameterList[counter] = param;
                counter++;
            }
            if (MainForm.user.UserType.Equals(UserRoleType.Admin))
            {
             int count;
                try
                {
                    // Sends the list built above and replaces the field with the list the server
                    // returns.
                    count = lms.queryObjectParameters(MainForm.Server.SessionID, _moduleId, _parameterList, out _parameterList);
                }
                catch (System.Net.WebException)
                {
                    // A network failure becomes a SERVER_ERROR LabMUStudioException, which the
                    // constructor catches and shows.
                    throw new LabMUStudioException(LabMUStudioException.SERVER_ERROR);
                }
            }
        }

        /// <summary>
        /// Search in all modules's list all inputs and outputs ports.
        /// </summary>
        /// <param name="module">Module's list.</param>
        /// <returns>Return all ports (input and out put) encapsulated in a ModulePort's type arry.</returns>
        public ModulePort[] extractInputsAndOutputs(Module module)
        {
            // Inputs fill the first indices and outputs follow them. Example: two inputs and one
            // output give input ports at 0 and 1 and the output port at 2.
            ModulePort[] modulePorts = new ModulePort[module.inputs.Length + module.outputs.Length];

            int counter = 0;
            ModulePort port;

            foreach (Input input in module.inputs)
            {
                // Each port receives both lists of its type and is then added to that type's
                // PossibleInputs. So each call registers the module's ports again in the shared
                // PortTypeList.
                port = new ModulePort(input.id, input.type, input.name, (long)input.pos, true, MainForm.PortTypeList[input.type].PossibleInputs, MainForm.PortTypeList[input.type].PossibleOutputs);

                MainForm.PortTypeList[input.type].PossibleInputs.Add(port);

                modulePorts[counter] = port;
                counter++;
            }

            // Same array as modulePorts, so the outputs continue at the index after the last
            // input.
            ModulePort[] portsArray = modulePorts;
            ModulePort outPort;
            foreach (Output output in module.outputs)
            {
                
                outPort = new ModulePort(output.id, output.type, output.name, (long)output.pos, false, MainForm.PortTypeList[output.type].PossibleInputs, MainForm.PortTypeList[output.type].PossibleOutputs);

                // Output ports are added to their type's PossibleOutputs list.
                MainForm.PortTypeList[output.type].PossibleOutputs.Add(outPort);
                portsArray[counter] = outPort;
                counter++;
            }
            return portsArray;
        }

        #region Public Getters-Setters

        public long ModuleId
        {
            get { return _moduleId; }
            set { _moduleId = value; }
        }

        public string ModuleName
        {
            get { return _moduleName; }
        }

        /// <summary>
        /// For admins this holds the list returned by the server, not the one built from the
        /// description.
        /// </summary>
        public Parameter[] ParameterList
        {
            get { return _parameterList; }
        }

        public Module Module
        {
            get { return _module; }
        }

        public ModuleShape ModuleShape
        {
            get { return _moduleShape; }
        }
        #endregion Public Getters-Setters
    }
}
