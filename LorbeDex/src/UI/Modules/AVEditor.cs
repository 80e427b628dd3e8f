using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using LorbeDex.Services;
using LorbeDex.Structure;
using LorbeDex.Shapes;

namespace LorbeDex.UI.Modules
{
    public class AVEditor
    {
        private const string PARAM_GUID = "project_guid"; //Codigo MsiGetComponentPath para el proyecto/setup de AVEditor
        private const string PARAM_COMPONENT_GUID = "component_guid"; //Codigo MsiGetComponentPath para el componente
        private const string PARAM_SERVER_PATH = "server_path"; //Ruta por defecto del ejecutable de AVEditor
        private Server _server;
        private Dictionary<string, int> _parameterIdIndex; //Indice para saber qué posición en el arreglo corresponde a qué parámetro.
        private Parameter[] _parameterList;
        private Dictionary<int, Param> _parameter_Param;

        // MSI function to find the installed path of a component
        [DllImport("MSI.DLL", CharSet = CharSet.Auto)]
        private static extern uint MsiGetComponentPath(String szProduct, String szComponent, StringBuilder lpPathBuf, ref int pcchBuf);

        /// <summary>
        /// Instancia un nuevo objeto de AVEditor pasándole la dirección de memoria del módulo que lo invoca.
        /// </summary>
        /// <param name="owner">ModuleShape que instancia AVEditor</param>
        public AVEditor(ModuleShape owner)
        {
            if (owner != null)
            {
                _server = owner.ClientModule.MainForm.Server;
                _parameterList = owner.ClientModule.ParameterList;
                _parameter_Param = new Dictionary<int, Param>();
                foreach (Param par in owner.ClientModule.Module.@params) //Obtengo la lista de la metadata del módulo que lo invocó
                {
                    for (int i = 0; i < _parameterList.Length; i++)
                    {
                        if (par.id.Equals(_parameterList[i].id))
                        {
                            _parameter_Param.Add(i, par);
                        }
                    }
                }
                LoadParametersIndex();
                LaunchAVEditor();
            }
            else
            {
                throw new ArgumentNullException("owner");
            }
        }

        private void LaunchAVEditor()
        {
            bool needDefaultPath = false;
            try
            {
                string productCode = _parameterList[_parameterIdIndex[PARAM_GUID]].value;
                string componentCode = _parameterList[_parameterIdIndex[PARAM_COMPONENT_GUID]].value;
                string serverPath = _parameterList[_parameterIdIndex[PARAM_SERVER_PATH]].value;
                if (Properties.Settings.Default.AVEditorUserPath != "")
                {
                    if (System.IO.File.Exists(Properties.Settings.Default.AVEditorUserPath))
                    {
                        System.Diagnostics.Process.Start(Properties.Settings.Default.AVEditorUserPath);
                        needDefaultPath = true;
                    }
                    else
                    {
                        MessageBox.Show("AVEditor local path is broken");
                        needDefaultPath = true;
                        AVEditorSettings frm = new AVEditorSettings();
                        frm.ShowDialog();
                    }
                }
                else
                {
                    int size = 1024;
                    StringBuilder sb = new StringBuilder(size);
                    // Without Windows Installer (no MSI.DLL) no component path is found.
                    try { MsiGetComponentPath(productCode, componentCode, sb, ref size); } catch (DllNotFoundException) { }
                    // The installer's component path, when found, is started.
                    if (sb.Length > 0)
                    {
                        System.Diagnostics.Process.Start(sb.ToString());
                        needDefaultPath = true;
                    }
                    //Lo busca en la ruta por defecto del instalador
                    else if (System.IO.File.Exists(serverPath))
                    {
                        System.Diagnostics.Process.Start(serverPath);
                        needDefaultPath = true;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (!needDefaultPath)
                {
                    MessageBox.Show("Could not launch AVEditor", Properties.Labels.LabMUStudio);
                }
            }
        }

        private void LoadParametersIndex()
        {
            _parameterIdIndex = new Dictionary<string, int>();
            for (int i = 0; i < _parameterList.Length; i++)
            {
                _parameterIdIndex.Add(_parameterList[i].id, i);
            }
        }
    }
}
