/*
 * Keeps one shared diagram and palette of module shape infos behind static accessors, so other
 * code can look up modules by id without holding a manager. Instanciate must run first; until then
 * every static accessor returns null. The caller then supplies data through SetDiagram, SetPalette
 * or SetDiagramAndPalette. Selecting a diagram element that implements IModule makes it the macro
 * recorder's current module.
 */
using System.Collections.Generic;
using Aurora.Diagramming;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using Aurora.Diagramming.Elements;
using PELDALIA.Common.Modules;
using Aurora.Diagramming.Events;

namespace PELDALIA.Common.UI
{
    public class DiagramManager
    {
        protected static DiagramManager _manager;
        private Diagram _diagram;
        private List<ModuleShapeInfo> _palette;

        protected DiagramManager()
        {

        }

        /// <summary>
        /// Creates the shared instance only on the first call; every later call returns null, so
        /// only the first caller gets the instance needed to set the diagram and palette.
        /// </summary>
        public static DiagramManager Instanciate()
        {
            if(_manager == null)
            {
                _manager = new DiagramManager();
                return _manager;
            }
            else
            {
                return null;
            }
        }

        [Browsable(false)]
        public static Diagram Diagram
        {
            get
            {
                return (_manager == null) ? null : _manager._diagram;
            }
        }

        [Browsable(false)]
        internal static List<ModuleShapeInfo> Palette
        {
            get
            {
                return (_manager == null) ? null : _manager._palette;
            }
        }

        /// <summary>
        /// Builds a new list on each read by keeping the diagram's elements that are ModuleShape,
        /// so editing the result leaves the diagram unchanged; with no diagram set the list is
        /// empty.
        /// </summary>
        public static List<ModuleShape> Modules
        {
            get
            {
                if (_manager != null)
                {
                    var ret = new List<ModuleShape>();
                    if(_manager._diagram != null)
                    {
                        ModuleShape ms;
                        foreach(AElement e in _manager._diagram.Elements)
                        {
                            ms = e as ModuleShape;
                            if (ms != null) ret.Add(ms);
                        }
                    }
                    return ret;
                }
                else
                {
                    return null;
                }
            }
        }

        public void SetDiagram (Diagram diagram)
        {
            if(_diagram != null)
            {
                // Detaches the handler from the old diagram first, so a replaced diagram no longer
                // updates the recorder; passing null only detaches.
                _diagram.ElementSelected -= _diagram_ElementSelected;
            }
            _diagram = diagram;
            if(_diagram != null)
            {
                _diagram.ElementSelected += _diagram_ElementSelected;
            }
        }
        public void SetPalette(List<ModuleShapeInfo> palette)
        {
            _palette = palette;
        }
        public void SetDiagramAndPalette(Diagram diagram, List<ModuleShapeInfo> palette)
        {
            SetDiagram(diagram); 
            SetPalette(palette);
        }

        /// <summary>
        /// Scans a freshly built Modules list and returns the first shape whose id matches, or
        /// null.
        /// </summary>
        public static ModuleShape FindModule(long id)
        {
            if (_manager != null)
            { 
                foreach(var ms in Modules)
                {
                    if(ms.Id == id) return ms;
                }
            }
            return null;
        }

        public static ModuleShapeInfo FindModuleInfo(long id)
        {
            if (_manager != null && _manager._palette != null)
            {
                foreach (var ms in _manager._palette)
                {
                    if (ms.Id == id) return ms;
                }
            }
            return null;
        }

        /// <summary>
        /// Selections that are not IModule are ignored, so the recorder's current module stays as
        /// it was.
        /// </summary>
        private static void _diagram_ElementSelected(object sender, ElementEventArgs e)
        {
            var im = e.Element as PELDALIA.Common.Modules.IModule;
            if (im != null) PELDALIA.Common.Macros.Recorder.CurrentModule = im;
        }
    }
}
