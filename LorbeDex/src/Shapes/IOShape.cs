using System;
using System.Collections.Generic;
using System.Drawing;

using Aurora.Diagramming;

using LabMUStudio_Common.Utils;
using LorbeDex.Properties;
using LorbeDex.Structure;

namespace LorbeDex.Shapes
{
    /// <summary>
    /// Diagram box for a room input or output. It carries one port in ModulePorts[0]: a room
    /// input feeds the modules of the room, so its port is an output on the right edge; a room
    /// output is fed by them, so its port is an input on the left edge.
    /// </summary>
    [Serializable]
    public class IOShape : ClientShape
    {
        private string _id;
        private EngineNode _type;
        private string _portType;

        /// <summary>
        /// A new shape dragged from the palette; its port is set once the user names it.
        /// </summary>
        public IOShape(Diagram diagram, EngineNode type)
            : base(diagram)
        {
            this._type = type;
            this.Size = new Size(_MIN_WIDTH, _MIN_HEIGHT);
            this.InputPorts = new Dictionary<string, Point>();
            this.OutputPorts = new Dictionary<string, Point>();
            this.ModulePorts = new ModulePort[0];
            this.Image = CommonFunctions.ModuleDiagramImage(type);
        }

        /// <summary>
        /// A saved room input.
        /// </summary>
        public IOShape(Diagram diagram, EngineNode type, Input input)
            : this(diagram, type)
        {
            setPort(input.id, input.type, input.name, false);
        }

        /// <summary>
        /// A saved room output.
        /// </summary>
        public IOShape(Diagram diagram, EngineNode type, Output output)
            : this(diagram, type)
        {
            setPort(output.id, output.type, output.name, true);
        }

        private void setPort(string id, string portType, string name, bool imInput)
        {
            this._id = id;
            this._portType = portType;
            this.Name = name;
            this.ModulePorts = new ModulePort[] { new ModulePort(id, portType, name, 0, imInput, new List<ModulePort>(), new List<ModulePort>()) };
            // Same images and tooltips as a newly added IO: any type other than "video" is audio.
            bool video = "video".Equals(portType);
            if (imInput)
            {
                this.Image = CommonFunctions.ModuleDiagramImage(video ? EngineNode.VideoOutput : EngineNode.AudioOutput);
                this.TooltipText = video ? Labels.VideoOutput : Labels.AudioOutput;
            }
            else
            {
                this.Image = CommonFunctions.ModuleDiagramImage(video ? EngineNode.VideoInput : EngineNode.AudioInput);
                this.TooltipText = video ? Labels.VideoInput : Labels.AudioInput;
            }
        }

        /// <summary>
        /// The id of the room input or output.
        /// </summary>
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Room input or room output.
        /// </summary>
        public EngineNode Type
        {
            get { return _type; }
        }

        /// <summary>
        /// The port type name ("video", "audio", ...), the key of MainForm.PortTypeList.
        /// </summary>
        public string PortType
        {
            get { return _portType; }
        }

        /// <summary>
        /// One point per port, in ModulePorts order: inputs on the left edge, outputs on the
        /// right, at mid height.
        /// </summary>
        public override List<Point> GetAllConnectablePoints()
        {
            List<Point> points = new List<Point>();
            foreach (ModulePort mp in this.ModulePorts)
            {
                points.Add(new Point(mp.AmIinput ? this.Location.X : this.Location.X + this.Size.Width, this.Location.Y + this.Size.Height / 2));
            }
            return points;
        }

        protected override void draw(Graphics g)
        {
            if (g == null)
            {
                throw new ArgumentNullException("graphics");
            }
            base.draw(g);
            foreach (Point p in GetAllConnectablePoints())
            {
                g.DrawEllipse(p.X == this.Location.X ? Pens.Green : Pens.Red, new RectangleF(p.X - 4, p.Y - 4, 8, 8));
            }
        }
    }
}
