/*
 * Holds one port type name together with the module ports that can act as inputs and as outputs of
 * that type. Constructing it registers the name with ModulePort's input and output type sets.
 * ClientModule.extractInputsAndOutputs appends each new port to the matching list through
 * MainForm.PortTypeList.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LabMUStudio_Common.Utils;
using System.Drawing.Drawing2D;
using Aurora.Diagramming;
using Aurora.Diagramming.Elements;

namespace LorbeDex.Shapes
{
    public class PortType
    {
        private string _typeName;
        private List<ModulePort>  _possibleInputs;
        private List<ModulePort> _possibleOutputs;
        public PortType(string typeName)
        {
            _typeName = typeName;
            _possibleInputs = new List<ModulePort>(); 
            _possibleOutputs = new List<ModulePort>();
            ModulePort.AddInPortType(typeName);
            ModulePort.AddOutPortType(typeName);
        }
        public string TypeName
        {
            get { return _typeName; }
        }
        public List<ModulePort> PossibleInputs
        {
            get { return _possibleInputs; }
            set { _possibleInputs = value; }
        }
        public List<ModulePort> PossibleOutputs
        {
            get { return _possibleOutputs; }
            set { _possibleOutputs = value; }
        }

    }
}
