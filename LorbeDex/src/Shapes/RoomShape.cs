/*
 * Diagram shape for a room: it lays out input and output port positions from its ClientRoom's
 * inputs and outputs, draws a green marker per input on the left edge and a red one per output on
 * the right, and gives link routing one connectable point per module port in array order.
 * ModulePorts is grown, renamed and shrunk through array copies. Double-clicking the shape
 * activates the docked document whose title matches the room. The point layout methods and the
 * double-click handler read ClientRoom, so a room must be set before they run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.Runtime.Serialization;

using WeifenLuo.WinFormsUI.Docking;

using LorbeDex.Structure;

using Aurora;
using Aurora.Diagramming;

using Aurora.Utils;
using Aurora.Diagramming.Elements;
using Link = Aurora.Diagramming.Elements.Link;

namespace LorbeDex.Shapes
{
   public class RoomShape : ClientShape, ISerializable 
    {
        #region fields
        /// <summary>
        /// Searched by RoomFocus; it comes from the constructor argument or from the room's main
        /// form.
        /// </summary>
        private DockPanel _dockPanel;
        private ClientRoom _room;
        #endregion

        #region constructors
        /// <summary>
        /// Original constructor
        /// </summary>
        /// <param name="diagram"></param>
        public RoomShape(Diagram diagram, DockPanel mainDockPanel)
            : base(diagram)
        {
            // This constructor leaves the room unassigned; the ClientRoom property must be set
            // before the point layout methods or a double click use it.
            this.DoubleClick += new EventHandler(RoomShape_DoubleClick);
            this.Size = new Size(_MIN_WIDTH, _MIN_HEIGHT);
            this.InputPorts = new Dictionary<string, Point>();
            this.OutputPorts = new Dictionary<string, Point>();
            this.ModulePorts = new ModulePort[0];
            this.Image = LabMUStudio_Common.Utils.CommonFunctions.ModuleDiagramImage(LabMUStudio_Common.Utils.EngineNode.PROXIMA);
            
            this._dockPanel = mainDockPanel;
        }

        public RoomShape(Diagram diagram, ClientRoom room)
            : base(diagram)
        {
            // A null room throws before any setup, since the dock panel is read from it.
            if (room != null)
            {
                this.DoubleClick += new EventHandler(RoomShape_DoubleClick);
                this.Size = new Size(_MIN_WIDTH, _MIN_HEIGHT);
                this.InputPorts = new Dictionary<string, Point>();
                this.OutputPorts = new Dictionary<string, Point>();
                this.ModulePorts = new ModulePort[0];

                this._room = room;
                this._dockPanel = room.MainForm.MainDockPanel;
                this.Image = LabMUStudio_Common.Utils.CommonFunctions.ModuleDiagramImage(LabMUStudio_Common.Utils.EngineNode.PROXIMA);
            }
            else
            {
                throw new ArgumentNullException("room");
            }
        }
        #endregion



        #region property
        public ClientRoom ClientRoom
        {
            get
            {
                return this._room;
            }
            set
            {
                _room = value;
            }
        }
        #endregion


        #region private method
        void RoomShape_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                this.RoomFocus();
            }
        }

        void RoomShape_DoubleClick(object sender, EventArgs e)
        {
            this.RoomFocus();
        }
        #endregion

        #region public methods
        public override void Connect(Link link, LinkEndpointType this_endpoint_type)
        {
            base.Connect(link, this_endpoint_type);
        }

        /// <summary>
        /// Rebuilds input points from scratch, spaced on the left edge by Height / (count + 1). The
        /// division is done on integers before the double is stored, e.g. height 120 with 3 inputs
        /// gives 30 and points at y = 30, 60, 90. Dictionary.Add throws if two inputs share an id.
        /// </summary>
        public void AddNewInputPoint()
        {
            InputPorts = new Dictionary<string, Point>();

            double height = this.Size.Height / (this.ClientRoom.Room.inputs.Length + 1);

            for (int i = 0; i < this.ClientRoom.Room.inputs.Length; i++)
            {
                Point p = new Point(0, (i + 1) * Convert.ToInt32(height));
                this.InputPorts.Add(this.ClientRoom.Room.inputs[i].id, p);
            }
        }

        /// <summary>
        /// Same layout for the room's outputs, on the right edge at x = Width.
        /// </summary>
        public void AddNewOutputPoint()
        {
            this.OutputPorts = new Dictionary<string, Point>();

            double height = this.Size.Height / (this.ClientRoom.Room.outputs.Length + 1);

            for (int i = 0; i < this.ClientRoom.Room.outputs.Length; i++)
            {
                Point p = new Point(this.Size.Width, (i + 1) * Convert.ToInt32(height));
                this.OutputPorts.Add(this.ClientRoom.Room.outputs[i].id, p);
            }
        }

        /// <summary>
        /// Divides by the count itself rather than count + 1, so the last input lands on the bottom
        /// edge, e.g. height 120 with 2 inputs gives y = 60 and 120. With no inputs the height
        /// fallback avoids dividing by zero and the dictionary stays empty.
        /// </summary>
        public void RemoveInputPoint()
        {
            this.InputPorts = new Dictionary<string, Point>();

            double height;

            if (this.ClientRoom.Room.inputs.Length == 0)
            {
                height = this.Size.Height;
            }
            else
            {
                height = this.Size.Height / (this.ClientRoom.Room.inputs.Length);
            }

            for (int i = 0; i < this.ClientRoom.Room.inputs.Length; i++)
            {
                Point p = new Point(0, (i + 1) * Convert.ToInt32(height));
                this.InputPorts.Add(this.ClientRoom.Room.inputs[i].id, p);
            }
        }

        /// <summary>
        /// Output counterpart of RemoveInputPoint, placing points at x = Width.
        /// </summary>
        internal void RemoveOutputPoint()
        {
            this.OutputPorts = new Dictionary<string, Point>();

            double height;

            if (this.ClientRoom.Room.outputs.Length == 0)
            {
                height = this.Size.Height;
            }
            else
            {
                height = this.Size.Height / (this.ClientRoom.Room.outputs.Length);
            }

            for (int i = 0; i < this.ClientRoom.Room.outputs.Length; i++)
            {
                Point p = new Point(this.Size.Width, (i + 1) * Convert.ToInt32(height));
                this.OutputPorts.Add(this.ClientRoom.Room.outputs[i].id, p);
            }
        }

        /// <summary>
        /// Returns absolute diagram coordinates, one per ModulePort in array order, so a link's
        /// point index matches the port index set by ChoosePortToConnect. Spacing uses the
        /// InputPorts and OutputPorts counts rather than the number of ports of each kind, e.g.
        /// height 120 with 2 input entries puts inputs at Y + 40 and Y + 80.
        /// </summary>
        public override List<Point> GetAllConnectablePoints()
        {
            List<Point> list_point = new List<Point>();

            int in_counter = 1;
            int out_counter = 1;

            float height_widget_in = (float)this.Size.Height / (this.InputPorts.Count + 1);
            
            float height_widget_out =   (float)this.Size.Height / (this.OutputPorts.Count + 1);

            foreach (ModulePort mp in this.ModulePorts)
            {
                String key = mp.Id;
                if (mp.AmIinput)
                {
                    list_point.Add(new Point(this.Location.X, Convert.ToInt32(this.Location.Y + height_widget_in * in_counter)));
                    in_counter++;
                }
                else
                {
                    list_point.Add(new Point(this.Location.X + this.Size.Width, Convert.ToInt32(this.Location.Y + height_widget_out * out_counter)));
                    out_counter++;
                }
            }
            return list_point;
        }

        /// <summary>
        /// Markers are 8-pixel circles centred on each edge point, spaced the same way as
        /// GetAllConnectablePoints; only the dictionary counts matter, not the stored points.
        /// </summary>
        protected override void draw(Graphics g)
        {
            if (g != null)
            {
                base.draw(g);

                StringFormat format = new StringFormat(StringFormat.GenericDefault);
                format.LineAlignment = StringAlignment.Center;
                format.Alignment = StringAlignment.Far;

                int counter = 1;

                float height_widget_in = 0;
                if (this.InputPorts != null)
                {
                    height_widget_in = (float)this.Size.Height / (this.InputPorts.Count + 1);
                    foreach (KeyValuePair<String, Point> pp in this.InputPorts)
                    {
                        g.DrawEllipse(Pens.Green, new RectangleF(this.Location.X - 4, this.Location.Y + height_widget_in * counter - 4, 8, 8));
                        counter++;
                    }
                }
                
                format.Alignment = StringAlignment.Near;

                if (this.OutputPorts != null)
                {
                    float height_widget_out = 0;
                    height_widget_out = (float)this.Size.Height / (this.OutputPorts.Count + 1);

                    counter = 1;

                    foreach (KeyValuePair<String, Point> pp in this.OutputPorts)
                    {
                        g.DrawEllipse(Pens.Red, new RectangleF(this.Location.X + this.Size.Width - 4, this.Location.Y + height_widget_out * counter - 4, 8, 8));
                        counter++;
                    }
                }
            }
            else
            {
                throw new ArgumentNullException("graphics");
            }
        }

        /// <summary>
        /// Grows the array by one through a copy, e.g. 3 ports become 4 with the new one last, then
        /// assigns it through the ModulePorts setter.
        /// </summary>
        internal void AddNewModulePort(ModulePort modulePort)
        {
            //On crée un nouveau tableau de taille plus grande
            ModulePort[] tmp = new ModulePort[this.ModulePorts.Length + 1];

            int size = 0;
            size = this.ModulePorts.Length;
           

            Array.Copy(this.ModulePorts, tmp, size);

            tmp[size] = modulePort;

            this.ModulePorts = tmp;
        }

        /// <summary>
        /// Renames only the first port with a matching Id; setting i to the length ends the loop.
        /// An unknown Id changes nothing.
        /// </summary>
        internal void EditModulePort(String id, String name)
        {
            for (int i = 0; i < this.ModulePorts.Length; i++)
            {
                if (this.ModulePorts[i].Id.Equals(id))
                {
                    this.ModulePorts[i].Name = name;
                    i = this.ModulePorts.Length;
                }
            }
        }

        /// <summary>
        /// Expects the Id to be present exactly once: the new array has one slot fewer, so every
        /// kept port must fit. Returns the removed port's position in the old array, e.g. removing
        /// the second of three returns 1.
        /// </summary>
        internal int RemoveModulePort(String id)
        {
            ModulePort[] modulePorts = this.ModulePorts;
            ModulePort[] newTab;

            if (modulePorts.Length == 1)
            {
                newTab = new ModulePort[0];
            }
            else
            {
                newTab = new ModulePort[modulePorts.Length - 1];
            }

            int j = 0;
            int index = 0;
            
            for (int i = 0; i < modulePorts.Length; i++)
            {
                if (!id.Equals(modulePorts[i].Id))
                {
                    newTab[j] = modulePorts[i];
                    j++;
                }
                else
                {
                    index = i;
                }
            }

            this.ModulePorts = newTab;

            return index;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Scans docked contents from last to first and activates each one whose title is the room
        /// header name followed by the rooms label.
        /// </summary>
        private void RoomFocus()
        {
            //Recherche de l'indexe du document id
            string filename = _room.Room.header.name + LorbeDex.Properties.Labels.RoomsFullName;
            for (int i = _dockPanel.Contents.Count - 1; i >= 0; i--)
            {
                DockContent Frame = (DockContent)_dockPanel.Contents[i];

                if (Frame.Text.Equals(filename))
                {
                    _dockPanel.Contents[i].DockHandler.Activate();
                }
            }
        }
        #endregion
    }
}
