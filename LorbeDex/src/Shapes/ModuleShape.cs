/*
 * Puts one room module on the diagram as a 150×120 box, with input ports on its left edge and
 * output ports on its right, spaced evenly down its height. Green circles are drawn on the input
 * ports and red circles on the output ports. For users whose UserType is ADMIN, a left
 * double-click runs OpenModule, which calls OperateModule. OperateModule finds the module in the
 * current room's alias list and checks the user's access. It then has CreateObjectById pick the
 * settings panel class from the module id, subscribes that panel to the server and shows it. The
 * panel is kept in CurrentPanel, so a later double-click focuses it instead of opening another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aurora.Diagramming.Elements;
using Aurora.Diagramming;
using LorbeDex.Structure;
using System.Drawing;
using LorbeDex.UI;
using LorbeDex.UI.Modules;
using LorbeDex.Services;
using WeifenLuo.WinFormsUI.Docking;
using LabMUStudio_Common.Utils;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using LabMUStudio_Common;
using LorbeDex.Properties;
using Link = Aurora.Diagramming.Elements.Link;

namespace LorbeDex.Shapes
{
    /// <summary>
    /// Represents a Module
    /// </summary>
    [Serializable]
    public class ModuleShape : ClientShape
    {
        /// <summary>
        /// The id of the module in the room
        /// </summary>
        private long _id;

        /// <summary>
        /// The main form's dock panel. Every settings panel this shape opens is docked into it.
        /// </summary>
        private DockPanel _dockPanel;

        #region Properties
        /// <summary>
        /// The id of the Module in the Room
        /// </summary>
        public long ID
        {
            get { return _id; }
            set { _id = value; }
        }


        /// <summary>
        /// Set by both constructors. The copy constructor shares the source shape's ClientModule
        /// reference rather than copying it.
        /// </summary>
        private ClientModule _module;

        public ClientModule ClientModule
        {
            get { return _module; }
        }

        /// <summary>
        /// The opened settings panel is subscribed to this server for the module's changes.
        /// </summary>
        private Server _server;
        #endregion

        #region Constructors
        /// <summary>
        /// Only users whose UserType is ADMIN get the double-click handler, so for other users the
        /// shape never opens a panel from the mouse. Port ids become dictionary keys, so two inputs
        /// or two outputs with the same id make Dictionary.Add throw an ArgumentException.
        /// </summary>
        public ModuleShape(Diagram diagram, ClientModule module, ModulePort[] ports, Server server)
            : base(diagram)
        {
            if (module == null)
            {
                throw new System.ArgumentNullException("module");
            }
            else
            {
                if (module.MainForm.user.UserType == UserRoleType.ADMIN)
                {
                    this.MouseDown += ModuleShape_MouseDown;
                }
                this._module = module;
                this._dockPanel = this._module.MainForm.MainDockPanel;
                this.ModulePorts = ports;
                this._server = server;

                // This must come before the port loops, because their spacing is worked out from
                // Size.Height.
                this.Size = new System.Drawing.Size(150, 120);

                //InputPorts
                InputPorts = new Dictionary<string, Point>();
                float separationHeightIn;
                // Both operands are ints, so the division truncates before the result is stored in
                // the float. With 3 inputs the spacing is 120/4 = 30, giving y = 30, 60, 90. With
                // 6 inputs it is 120/7 = 17, giving y = 17, 34, …, 102. With no inputs the loop
                // does not run and the dictionary stays empty.
                separationHeightIn = this.Size.Height / (module.Module.inputs.Length + 1);
                for (int i = 0; i < module.Module.inputs.Length; i++)
                {
                    // Port points are relative to the shape: x = 0 is the left edge. The float
                    // already holds a whole number, so the conversion loses nothing.
                    Point p = new System.Drawing.Point(0, (i + 1) * Convert.ToInt32(separationHeightIn));
                    InputPorts.Add(module.Module.inputs[i].id, p);
                }

                //OutputPorts
                OutputPorts = new Dictionary<string, Point>();
                float separationHeightOut;
                separationHeightOut = this.Size.Height / (module.Module.outputs.Length + 1);
                for (int i = 0; i < module.Module.outputs.Length; i++)
                {
                    // Output ports sit at x = Size.Width (150), which is the right edge.
                    Point p = new System.Drawing.Point(this.Size.Width, (i + 1) * Convert.ToInt32(separationHeightOut));
                    OutputPorts.Add(module.Module.outputs[i].id, p);
                }
            }
        }

        //This constructor copies the moduleShape to this moduleShape
        public ModuleShape(Diagram diagram, ModuleShape moduleShape, Server server, MainForm mainForm)
            : base(diagram)
        {
            // A null source shape is rejected in the else branch with an ArgumentNullException.
            if (moduleShape != null)
            {
                // The handler is hooked according to the source module's user type, the same rule
                // the first constructor applies.
                if (moduleShape._module.MainForm.user.UserType == UserRoleType.ADMIN)
                {
                    this.MouseDown += ModuleShape_MouseDown;
                }
                this._module = moduleShape.ClientModule;
                this._dockPanel = this._module.MainForm.MainDockPanel;
                // Only the port array is deep-cloned. The clone's ports then get their
                // PossibleInputs and PossibleOutputs from the main form's PortTypeList.
                this.ModulePorts = ObjectCopier.Clone(moduleShape.ModulePorts);
                //Set PossibleInputs and PossibleOutputs for all the ports of the module
                //owed to the serialization/deserialization
                foreach (var port in this.ModulePorts)
                {
                    // Only these five type strings are matched. A port of any other type keeps
                    // whatever PossibleInputs and PossibleOutputs came out of the clone.
                    if (port.Type == "video")
                    {
                        port.PossibleInputs = mainForm.PortTypeList["video"].PossibleInputs;
                        port.PossibleOutputs = mainForm.PortTypeList["video"].PossibleOutputs;
                    }
                    else if (port.Type == "audio")
                    {
                        port.PossibleInputs = mainForm.PortTypeList["audio"].PossibleInputs;
                        port.PossibleOutputs = mainForm.PortTypeList["audio"].PossibleOutputs;
                    }
                    else if (port.Type == "hdmi")
                    {
                        port.PossibleInputs = mainForm.PortTypeList["hdmi"].PossibleInputs;
                        port.PossibleOutputs = mainForm.PortTypeList["hdmi"].PossibleOutputs;
                    }
                    else if (port.Type == "analogVideo")
                    {
                        port.PossibleInputs = mainForm.PortTypeList["analogVideo"].PossibleInputs;
                        port.PossibleOutputs = mainForm.PortTypeList["analogVideo"].PossibleOutputs;
                    }
                    else if (port.Type == "analogAudio")
                    {
                        port.PossibleInputs = mainForm.PortTypeList["analogAudio"].PossibleInputs;
                        port.PossibleOutputs = mainForm.PortTypeList["analogAudio"].PossibleOutputs;
                    }

                }
                this._server = server;
                // These assign references, so the copy and the source share the same port-position
                // dictionaries, and a change made through one shows in the other.
                this.InputPorts = moduleShape.InputPorts;
                this.OutputPorts = moduleShape.OutputPorts;

                // Here Size is set after the ports because the port positions are taken from the
                // source rather than computed.
                this.Size = new System.Drawing.Size(150, 120);
            }
            else
            {
                throw new System.ArgumentNullException("module shape");
            }
        }
        #endregion

        /// <summary>
        /// Does a linear search for the first entry whose username equals userName; any later
        /// entries with the same name are ignored. The result is true only when such an entry
        /// exists and its operation flag is set. An empty list gives false.
        /// </summary>
        private bool canOperate(Access[] accessList, string userName)
        {
            int i = 0;
            bool found = false;
            Access access = null;
            while (i < accessList.Length && !found)
            {
                if (accessList[i].username == userName)
                {
                    found = true;
                    access = accessList[i];
                }

                i++;
            }
            // The && short-circuits, so access is only read when a match set it.
            return found && access.operation;
        }

        /// <summary>
        /// Opens the module
        /// </summary>
        public void OperateModule()
        {
            // Errors other than LabMUStudioException are shown as a message box here.
            // LabMUStudioException is rethrown so that OpenModule can show its Data messages.
            try
            {
                // A live panel is reused. A panel that was closed and disposed counts as absent,
                // so a new one is built.
                if (CurrentPanel == null || CurrentPanel.IsDisposed)
                {
                    // With no current room the method does nothing at all and shows no message.
                    if (_module.MainForm.CurrentClientRoom != null)
                    {
                        Alias[] al = _module.MainForm.CurrentClientRoom.Room.modules;

                        Access[] accessList = null;
                        int i = 0;
                        bool mod_found = false;
                        // Matches the room's aliases by module name and stops at the first match.
                        // Because i is incremented after the match, it ends one past the matching
                        // index.
                        while (i < al.Length && !mod_found)
                        {
                            if (al[i].name.Equals(_module.ModuleName))
                            {
                                accessList = al[i].accessList;
                                mod_found = true;
                            }
                            i++;
                        }
                        if (!mod_found)
                        {
                            // This is thrown inside the try and is caught below, where its message
                            // is shown to the user.
                            throw new Exception("Error finding module in access list");
                        }

                        bool allowed = false;

                        // A user whose HighestUserProfile is ADMIN skips the access list entirely.
                        // This is a separate check from the UserType test that decides whether the
                        // double-click handler is hooked.
                        if (_module.MainForm.user.HighestUserProfile == UserProfile.ADMIN)
                        {
                            allowed = true;
                        }
                        else if (accessList != null)
                        {
                            // The user's UserID is compared against the usernames in the access
                            // list.
                            if (canOperate(accessList, _module.MainForm.user.UserID))
                            {
                                allowed = true;
                            }
                            else
                            {
                                MessageBox.Show(Messages.OperationDenied);
                            }
                        }
                        else
                        {
                            // Reached for a non-admin user when the alias was found but carries no
                            // access list.
                            MessageBox.Show(Messages.PermissionsNotSet);
                        }
                        if (allowed)
                        {
                            // i - 1 is the matching alias. For example, a match at index 2 stops
                            // the loop with i = 3, and al[2] is read.
                            string moduleID = al[i-1].id;
                            DockContent dockContent = null;
                            DockPane dockPane = null;
                            // Modules for which getsDockPane is false get no DockContent or DockPane,
                            // so dockPane stays null. CreateObjectById receives that null for
                            // them.
                            if (getsDockPane(moduleID))
                            {
                                dockContent = new DockContent();
                                dockContent.Show(_dockPanel);
                                // Creates the pane around the just-shown DockContent with an empty
                                // rectangle. The rectangle's size is left for the dock panel to
                                // settle.
                                dockPane = _dockPanel.Theme.Extender.DockPaneFactory.CreateDockPane(dockContent, new Rectangle(0, 0, 0, 0), true);
                            }
                            // A null result means no panel was opened. In that case the shape is
                            // not subscribed, its title is not set, and CurrentPanel stays null so
                            // the next double-click retries.
                            // The panel starts from the module's values as the server holds them now.
                            _module.BuildParameters();
                            CurrentPanel = CreateObjectById(_module.Module.header.id, this, _dockPanel, dockPane);
                            if (CurrentPanel != null)
                            {
                                // Loads the panel's controls from its own parameter list straight
                                // after construction.
                                CurrentPanel.refreshParams(CurrentPanel.ParameterList);
                                // The title has the form "ModuleName - RoomName : ModuleTypeName",
                                // built from the alias name, the room header and the module
                                // header.
                                CurrentPanel.Text = _module.ModuleName + " - " + _module.MainForm.CurrentClientRoom.Room.header.name + " : " + _module.Module.header.name;
                                // Subscribes the panel before it is shown, so it receives the
                                // module's change notifications from the first moment it is
                                // visible.
                                _server.subscribe(_module.ModuleId, CurrentPanel);
                                CurrentPanel.Show();
                                CurrentPanel.Focus();
                            }
                            else if (dockPane != null)
                            {
                                // A pane created for a module that got no panel is disposed.
                                // AV_EDITOR reaches this point, because getsDockPane gives it a
                                // pane but CreateObjectById returns null for it.
                                dockPane.Dispose();
                            }
                        }
                    }
                }
                else
                {
                    // An open panel is only focused again; the access check is not repeated.
                    CurrentPanel.Focus();
                }
            }
            catch (LabMUStudioException)
            {
                // Rethrown with its original stack trace for the caller to report.
                throw;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns false exactly for the ids that CreateObjectById answers without building a
        /// panel: the MPEG2TS outputs, the UNICABLE2 nodes, the SDI patterns and detector, and
        /// AUDIO_OUT 1 to 6. Every other id gets a dock pane.
        /// </summary>
        private bool getsDockPane(String moduleID)
        {
            // Which of a member's and its aliases' names ToString() gives is the runtime's choice.
            moduleID = CommonFunctions.ModuleLabelName(moduleID).ToString();
            // The comparison uses the names as strings rather than comparing the values directly,
            // so both sides go through the same ToString.
            if (moduleID.Equals(EngineNode.MPEG2TS_EHTMENET_AV.ToString())
                || moduleID.Equals(EngineNode.MPEG2TS_EHTMENET_A.ToString())
                || moduleID.Equals(EngineNode.UNICABLE2_COMMON_1400_314.ToString())
                || moduleID.Equals(EngineNode.UNICABLE2_COMMON_1400_614.ToString())
                || moduleID.Equals(EngineNode.UNICABLE2_COMMON_1400_318.ToString())
                || moduleID.Equals(EngineNode.UNICABLE2_COMMON_1400_81418.ToString())
                || moduleID.Equals(EngineNode.SDI_VIDEO_PATTERN_4.ToString())
                || moduleID.Equals(EngineNode.SDI_VIDEO_PATTERN_2.ToString())
                || moduleID.Equals(EngineNode.SDI_VIDEO_PATTERN_1080.ToString())
                || moduleID.Equals(EngineNode.SDI_VIDEO_PATTERN_5.ToString())
                || moduleID.Equals(EngineNode.SDI_VIDEO_DET.ToString())
                || moduleID.Equals(EngineNode.AUDIO_OUT.ToString())
                || moduleID.Equals(EngineNode.AUDIO_OUT_2.ToString())
                || moduleID.Equals(EngineNode.AUDIO_OUT_3.ToString())
                || moduleID.Equals(EngineNode.AUDIO_OUT_4.ToString())
                || moduleID.Equals(EngineNode.AUDIO_OUT_5.ToString())
                || moduleID.Equals(EngineNode.AUDIO_OUT_6.ToString()))
            {
                return false;
            }
            return true;
            
        }

        private void ModuleShape_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only a left-button double-click opens the module; single clicks and other buttons
            // are ignored.
            if (e.Button == System.Windows.Forms.MouseButtons.Left && e.Clicks == 2)
            {
                // Going through OpenModule, rather than calling OperateModule directly, is what
                // lets a LabMUStudioException be reported instead of escaping the mouse handler.
                OpenModule();
            }
        }

        /// <summary>
        /// Opens the module as OperateModule does and shows the messages of a LabMUStudioException
        /// it raises, for the double-click and for the module menu's Open item.
        /// </summary>
        internal void OpenModule()
        {
            try
            {
                OperateModule();
            }
            catch (LabMUStudioException ex)
            {
                // Every entry in the exception's Data gets its own message box. Each value is cast
                // to string, so the values have to be strings.
                foreach (System.Collections.DictionaryEntry item in ex.Data)
                {
                    MessageBox.Show((string)item.Value);
                }

            }
        }

        /// <summary>
        /// Creates a panel that hosts WPF controls. Mono cannot load such a panel's type, and a
        /// method that names one fails whole there; each is named only inside its own lambda, so
        /// CreateObjectById still opens the other panels under Mono. Where WPF can't load, there is
        /// no panel (null).
        /// </summary>
        private static ShapePanel CreateWpfPanel(Func<ShapePanel> create)
        {
            try
            {
                return create();
            }
            catch (TypeLoadException)
            {
                // Only TypeLoadException is turned into null here. Any other failure in the
                // panel's constructor propagates to OperateModule's general catch and is shown
                // there.
                return null;
            }
        }

        /// <summary>
        /// Maps the module's header id, through ModuleLabelName, to a panel class. It returns null
        /// for the no-settings nodes, AV_EDITOR, the MPEG2TS outputs, and WPF panels that cannot
        /// load. Every id not listed falls through to GenericPanel.
        /// </summary>
        internal ShapePanel CreateObjectById(string id, ModuleShape modShape, DockPanel dockPanel, DockPane dockPane)
        {
            ShapePanel mod = null;

            switch (CommonFunctions.ModuleLabelName(id))
            {
                case EngineNode.UNICABLE2_COMMON_1400_314:
                case EngineNode.UNICABLE2_COMMON_1400_614:
                case EngineNode.UNICABLE2_COMMON_1400_318:
                case EngineNode.UNICABLE2_COMMON_1400_81418:
                    {
                        // Shows an information box instead of a panel. mod stays null, so nothing
                        // is registered.
                        MessageBox.Show(Messages.NoSettings, Labels.LabMUStudio, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    }

                case EngineNode.FOUR_IN_ONE:
                case EngineNode.FOUR_IN_FIVE:
                case EngineNode.FOUR_SD:
                case EngineNode.FOUR_QUAD:
                case EngineNode.FOUR_HD_75:
                case EngineNode.FOUR_HD_50:
                    {
                        // All of these groups share the Intensity panel and differ only in the
                        // integer passed: 2 for FOUR_*, 3 for THREE_*, 0 for VIDEO_SYNC, 1 for
                        // VIDEO_SYNC_418, 4 for HD_SDI and 5 for IP_DELAY.
                        mod = new Intensity(modShape, dockPanel, dockPane, 2);
                        break;
                    }
                case EngineNode.THREE_ONE:
                case EngineNode.THREE_FIVE:
                case EngineNode.THREE_SD:
                case EngineNode.THREE_QUAD:
                case EngineNode.THREE_HD_75:
                case EngineNode.THREE_HD_50:
                    {
                        mod = new Intensity(modShape, dockPanel, dockPane, 3);
                        break;
                    }
                case EngineNode.VIDEO_SYNC:
                case EngineNode.VIDEO_SYNC_4:
                    {
                        mod = new Intensity(modShape, dockPanel, dockPane, 0);
                        break;
                    }
                case EngineNode.VIDEO_SYNC_418:
                case EngineNode.VIDEO_SYNC_4_18:
                    {
                        mod = new Intensity(modShape, dockPanel, dockPane, 1);
                        break;
                    }
                case EngineNode.HD_SDI:
                case EngineNode.HD_SDI_16:
                    {
                        mod = new Intensity(modShape, dockPanel, dockPane, 4);
                        break;
                    }
                case EngineNode.IP_DELAY:
                case EngineNode.IP_DELAY_4:
                    {
                        mod = new Intensity(modShape, dockPanel, dockPane, 5);
                        break;
                    }
                case EngineNode.HD_SDI_IN:
                case EngineNode.HD_SDI_IN_4:
                case EngineNode.HD_SDI_IN_16:
                case EngineNode.HD_SDI_IN_DEC:
                    {
                        mod = new HDMIIn(modShape, dockPanel, dockPane);
                        break;
                    }
                case EngineNode.AV_EDITOR:
                    {
                        // The editor is constructed but not assigned, so the method returns null.
                        // OperateModule then leaves CurrentPanel null and disposes the pane it
                        // created.
                        new AVEditor(modShape);
                        break;
                    }
                case EngineNode.VIDEO_MIXER:
                    {
                        mod = new VideoMixer(modShape, dockPanel, dockPane);
                        break;
                    }
                case EngineNode.AUDIO_MIXER:
                    {
                        mod = CreateWpfPanel(() => new AudioMixer(modShape, dockPanel, dockPane));
                        break;
                    }
                case EngineNode.AV_MATRIX_4:
                case EngineNode.AV_MATRIX_16:
                case EngineNode.AV_MATRIX:
                    {
                        // One class serves all three matrix sizes. It gets the raw id as well,
                        // unlike the other panels.
                        mod = CreateWpfPanel(() => new AVMatrix(modShape, dockPanel, dockPane, id));
                        break;
                    }
                case EngineNode.MPEG2TS_EHTMENET_AV:
                    {
                       // Constructed with a mode string, "av" here and "a" below, and not kept.
                       // The method returns null, and getsDockPane already skipped the pane for
                       // these ids.
                       new MPEG2TSOut(modShape, "av");
                        break;
                    }
                case EngineNode.MPEG2TS_EHTMENET_A:
                    {
                        new MPEG2TSOut(modShape, "a");
                        break;
                    }
                case EngineNode.VIDEO_SERVER:
                    {
                        mod = new AVServer(modShape, dockPanel, dockPane);
                        break;
                    }
                case EngineNode.AV_CAPTURE:
                    {
                        mod = CreateWpfPanel(() => new AVCapture(modShape, dockPanel, dockPane));
                        break;
                    }
                case EngineNode.CHAR_GEN:
                    {
                        mod = CreateWpfPanel(() => new CharGenerator(modShape, dockPanel, dockPane));
                        break;
                    }
                case EngineNode.PLAYOUT:
                    {
                        mod = new Playout(modShape, dockPanel, dockPane);
                        break;
                    }
                case EngineNode.FORMAT_CONV:
                    {
                        mod = new LorbeDex.UI.Modules.FormatConverter(modShape, dockPanel, dockPane);
                        break;
                    }
                case EngineNode.UTC_CLOCK:
                    {
                        mod = new Clock(modShape, dockPanel, dockPane);
                        break;
                    }
                case EngineNode.AUDIO_TONE:
                    {
                        mod = CreateWpfPanel(() => new AudioTone(modShape, dockPanel, dockPane));
                        break;
                    }
                case EngineNode.SDI_VIDEO_PATTERN_1080:
                case EngineNode.SDI_VIDEO_PATTERN_2:
                case EngineNode.SDI_VIDEO_PATTERN_4:
                case EngineNode.SDI_VIDEO_PATTERN_5:
                case EngineNode.SDI_VIDEO_DET:
                    {
                        MessageBox.Show(Messages.NoSettings, Labels.LabMUStudio, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    }
                case EngineNode.AUDIO_IN:
                case EngineNode.AUDIO_IN_2:
                case EngineNode.AUDIO_IN_3:
                case EngineNode.AUDIO_IN_4:
                case EngineNode.AUDIO_IN_5:
                case EngineNode.AUDIO_IN_6:
                case EngineNode.AUDIO_IN_7:
                case EngineNode.AUDIO_IN_8:
                case EngineNode.AUDIO_IN_9:
                case EngineNode.AUDIO_IN_10:
                case EngineNode.AUDIO_IN_11:
                case EngineNode.AUDIO_IN_12:
                case EngineNode.AUDIO_IN_13:
                case EngineNode.AUDIO_IN_14:
                case EngineNode.AUDIO_IN_15:
                case EngineNode.AUDIO_IN_16:
                case EngineNode.AUDIO_IN_17:
                case EngineNode.AUDIO_IN_18:
                case EngineNode.AUDIO_IN_19:
                case EngineNode.AUDIO_IN_20:
                case EngineNode.AUDIO_IN_CPU:
                    {
                        mod = CreateWpfPanel(() => new ALSAAudioIn(modShape, dockPanel, dockPane));
                        break;
                    }
                case EngineNode.AUDIO_OUT:
                case EngineNode.AUDIO_OUT_2:
                case EngineNode.AUDIO_OUT_3:
                case EngineNode.AUDIO_OUT_4:
                case EngineNode.AUDIO_OUT_5:
                case EngineNode.AUDIO_OUT_6:
                    {
                        MessageBox.Show(Messages.NoSettings, Labels.LabMUStudio, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    }
                case EngineNode.MULTI_VIEWER:
                    {
                        mod = CreateWpfPanel(() => new Multiviewer(modShape, dockPanel, dockPane));
                        break;
                    }
                case EngineNode.AUDIO_EQUALIZER:
                    {
                        mod = new Equalizer(modShape, dockPanel, dockPane);
                        break;
                    }
                case EngineNode.STREAM_TOOLS:
                    {
                        mod = new Stream(modShape, dockPanel, dockPane);
                        break;
                    }
                case EngineNode.AUDIO_SPECTRUM_ANALIZER:
                    {
                        mod = new AudioSpectrumAnalyzer(modShape, dockPanel, dockPane);
                        break;
                    }
                case EngineNode.VTG:
                    {
                        mod = CreateWpfPanel(() => new VTG(modShape, dockPanel, dockPane));
                        break;
                    }
                case EngineNode.VIDEO_QUALITY_ANALYZER:
                    {
                        mod = new VideoQualityAnalyzer(modShape, dockPanel, dockPane);
                        break;
                    }
                case EngineNode.GRAPHICS_INSERTER:
                    {
                        mod = CreateWpfPanel(() => new GraphicsInserter(modShape, dockPanel, dockPane));
                        break;
                    }
                default:
                    {
                        // Any id without a case of its own gets the generic panel, so an unknown
                        // module still opens something.
                        mod = new GenericPanel(modShape, dockPanel, dockPane);
                        break;
                    }
            }
            if (mod != null)
            {
                // The key is the collection's count at the moment of adding. Starting from empty
                // with only adds, the panels get keys 0, 1, 2 in creation order. The registry is
                // reached through this shape's module, not through modShape's.
                this._module.MainForm.ShapePanelsCreated.Add(this._module.MainForm.ShapePanelsCreated.Count, mod);
            }

            return mod;
        }

        #region Serialization/Deserialization
        public override void Connect(Link link, LinkEndpointType this_endpoint_type)
        {
            // Adds nothing to the base behaviour; link attachment is handled entirely by
            // ClientShape.
            base.Connect(link, this_endpoint_type);
        }

        //This constructor is being used in the Deserialization Process!
        public ModuleShape(SerializationInfo info, StreamingContext context)
            : base((Diagram)null)
        {
        }

        protected virtual void deserializeFieldNotFound(Object target, System.Reflection.FieldInfo fieldInfo, Exception exception, SerializationInfo info, StreamingContext context)
        {
        }
        #endregion

        #region Painting
        /// <summary>
        /// Returns absolute diagram points: all input points first, then all output points, each
        /// group in the dictionary's enumeration order. The positions are recomputed from Location
        /// and Size rather than read from the stored port points.
        /// </summary>
        public override List<Point> GetAllConnectablePoints()
        {
            List<Point> points = new List<Point>();
            int i = 1;
            // The integer division truncates here too. At Location (10, 20) with 3 inputs the
            // spacing is 30, giving (10, 50), (10, 80), (10, 110). With no ports the divisor is 1
            // and no points are added.
            float separationHeight = this.Size.Height / (InputPorts.Count + 1);
            foreach (KeyValuePair<string, Point> pair in InputPorts)
            {
                points.Add(new Point(this.Location.X, (int)(this.Location.Y + separationHeight * i)));

                i++;
            }

            i = 1;
            separationHeight = this.Size.Height / (OutputPorts.Count + 1);
            foreach (KeyValuePair<string, Point> pair in OutputPorts)
            {
                // Output points lie at Location.X + Width, so the example shape gives x = 160.
                points.Add(new Point(this.Location.X + this.Size.Width, (int)(this.Location.Y + separationHeight * i)));
                i++;
            }
            return points;
        }

        /// <summary>
        /// Draws the base shape first, then an 8-pixel circle centred on each port: green on the
        /// left edge and red on the right. A null port dictionary is skipped, but a null Graphics
        /// throws.
        /// </summary>
        protected override void draw(Graphics g)
        {
            if (g != null)
            {
                base.draw(g);
                StringFormat stringFormat = new StringFormat(StringFormat.GenericDefault);
                stringFormat.LineAlignment = StringAlignment.Center;
                stringFormat.Alignment = StringAlignment.Far;
                int i = 1;
                float separationHeight = 0;
                //PRINT INPUT PORTS
                if (InputPorts != null)
                {
                    separationHeight = this.Size.Height / (InputPorts.Count + 1);
                    foreach (KeyValuePair<string, Point> pair in InputPorts)
                    {
                        // The −4 offsets centre the 8×8 circle on the port point. One input at
                        // Location (10, 20) has spacing 60, so its circle's box starts at (6, 76).
                        g.DrawEllipse(Pens.Green, new RectangleF(
                            this.Location.X - 4,
                            (int)(this.Location.Y + separationHeight * i) - 4,
                            8,
                            8));
                        i++;
                    }
                }

                //PRINT OUTPUT PORTS
                stringFormat.Alignment = StringAlignment.Near;
                if (OutputPorts != null)
                {
                    // i is reset so the output circles count from the first slot again,
                    // independently of how many inputs were drawn.
                    separationHeight = this.Size.Height / (OutputPorts.Count + 1);
                    i = 1;
                    foreach (KeyValuePair<string, Point> pair in OutputPorts)
                    {
                        g.DrawEllipse(Pens.Red, new RectangleF(
                            this.Location.X + this.Size.Width - 4,
                            (int)(this.Location.Y + separationHeight * i) - 4,
                            8,
                            8));
                        i++;
                    }
                }
            }
            else
            {
                // Thrown before anything is drawn, including the base shape.
                throw new System.ArgumentNullException("graphics");
            }
        }
        #endregion
    }
}
