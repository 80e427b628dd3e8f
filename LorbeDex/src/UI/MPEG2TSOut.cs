/*
 * Starts an external VLC player that shows a module's UDP stream. The constructor copies the
 * server, caption, parameter list, app manager and puzzle flag from the owning ModuleShape. It
 * maps parameter indexes to their Param definitions and builds an id-to-index lookup, then starts
 * the player right away, so constructing the object is what launches it. launchVLC reads host and
 * port through that lookup, picks window options from the audio/video mode, and registers the
 * started process with the app manager.
 */
using System;
using System.Collections.Generic;
using LorbeDex.Shapes;
using LorbeDex.Services;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Aurora;
using LorbeDex.Structure;
using System.Windows.Controls;
using System.Windows.Shapes;


namespace LorbeDex.UI
{
    public class MPEG2TSOut
    {
        internal const String PARAM_PORT_NUMBER = "port_number";
        internal const String PARAM_HOST = "host";
        internal const String PARAM_HAS_AUDIO_VIDEO = "has_audio_video";

        private const string VLC_PATH = "\\VLC\\vlc.exe";

        private Server _server;
        private Dictionary<String, int> _parameterIdIndex;
        private Parameter[] _parameterList;
        private Dictionary<int, Param> _parameter_Param;
        private String _caption;
        private ExternalAppManager _externalAppDictionary;
        private bool _easterEgg;
        private string _hasAudioVideo;

        #region DllImport Functions
        /// <summary>
        /// Gets window attributes.
        /// </summary>
        [DllImport("USER32.DLL")]
        public static extern bool GetWindowRect(IntPtr hwnd, ref Rect rectangle);

        /// <summary>
        /// Редактирует размер и расположение окна
        /// </summary>
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern void MoveWindow(
            IntPtr hwnd,
            int X,
            int Y,
            int nWidth,
            int nHeight,
            bool bRepaint
        );
        #endregion
        /// <summary>
        /// Rectangle structure to desribe coordinates.
        /// </summary>
        public struct Rect
        {
            /// <summary>
            /// Declared in Win32 RECT order (left, top, right, bottom), the order in which
            /// GetWindowRect fills the struct.
            /// </summary>
            public int Left { get; set; }
            public int Top { get; set; }
            public int Right { get; set; }
            public int Bottom { get; set; }
        }

        /// <summary>
        /// A null owner throws ArgumentNullException. Every owner member read here must exist,
        /// because the method does no null checks.
        /// </summary>
        public MPEG2TSOut(ModuleShape owner, string hasAudioVideo)
        {
            if (owner != null)
            {
                _server = owner.ClientModule.MainForm.Server;
                _caption = owner.ClientModule.ModuleName;
                _parameterList = owner.ClientModule.ParameterList;
                _externalAppDictionary = owner.ClientModule.MainForm.AppManager;
                _easterEgg = owner.ClientModule.MainForm.ShowEasterEggPuzzle;

                _parameter_Param = new Dictionary<int, Param>();

                _hasAudioVideo = hasAudioVideo;

                //Fill Parameter_Param (for ranges)
                foreach (Param param in owner.ClientModule.Module.@params)
                {
                    // Links each Param to every list position with the same id. For example, a
                    // Param "host" that matches ParameterList[1] adds 1 → that Param. If two
                    // Params share an id, the second Add throws from the constructor.
                    for (int i = 0; i < _parameterList.Length; i++)
                    {
                        if (param.id.Equals(_parameterList[i].id))
                        {
                            _parameter_Param.Add(i, param);
                        }
                    }
                }
                //----------

                

                LoadParametersIndex();

                launchVLC();
            }
            else
                throw new ArgumentNullException("owner");
        }

        /// <summary>
        /// Creates a dictionary with Key=id (String) and value=i (Int) 
        /// corresponding to the position in the array of parameterlist
        /// </summary>
        private void LoadParametersIndex()
        {
            _parameterIdIndex = new Dictionary<String, int>();

            // Add throws if ParameterList repeats an id; this runs outside launchVLC's catch, so
            // the constructor fails.
            for (int i = 0; i < _parameterList.Length; i++)
            {
                _parameterIdIndex.Add(_parameterList[i].id, i);
            }
        }

        /// <summary>
        /// Removes characters that would break out of a quoted command-line argument.
        /// </summary>
        private static string StripQuotes(string value)
        {
            // A trailing backslash would escape the closing quote on a Windows command line, so
            // backslashes at the end are trimmed as well as quotes.
            return value == null ? "" : value.Replace("\"", "").TrimEnd('\\');
        }

        /// <summary>
        /// Launch the VLC Player
        /// </summary>
        private void launchVLC()
        {
            // The catch-all turns a missing "host" or "port_number" entry (KeyNotFoundException)
            // or a failed start into the ErrorVLC warning instead of an exception.
            try
            {
                //Iniciar proceso
                System.Diagnostics.Process vlc;

                //Agregar parametros
                string ip = StripQuotes(this._parameterList[_parameterIdIndex[PARAM_HOST]].value);
                string port = StripQuotes(this._parameterList[_parameterIdIndex[PARAM_PORT_NUMBER]].value);
                

                string vlcCommandHasAudioVideo = _hasAudioVideo;
                string vlcCommandSize = "";

                // Null or any unlisted mode matches no case, so VLC starts with no size options.
                switch (vlcCommandHasAudioVideo)
                {
                    case "av":
                        vlcCommandSize += " --height 288";
                        break;
                    // Audio-only gets a small, cropped window that starts minimized.
                    case "a":
                        vlcCommandSize += " --width 240 --height 156 --crop 4:3";
                        vlcCommandSize += " --qt-start-minimized --video-filter croppadd --croppadd-croptop 50 --croppadd-cropright 30 --croppadd-cropleft 30";
                        break;
                    case "v":
                        vlcCommandSize += " --height 288";
                        break;
                    // An empty mode means no input source: the user is warned and no process is
                    // started.
                    case "":
                        MessageBox.Show(Properties.Messages.NoInputSource, Properties.Labels.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                }

                string vlcPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                // Keeps the assembly's directory, so the player is expected next to the executable
                // in a VLC subfolder; example: "C:\App\LorbeDex.exe" gives "C:\App\VLC\vlc.exe".
                vlcPath = System.IO.Path.GetDirectoryName(vlcPath) + VLC_PATH.Replace('\\', System.IO.Path.DirectorySeparatorChar);

                // The opening quote is in the udp argument, so the quoted span runs from the URL
                // through the caption. This is why caption, host and port go through StripQuotes.
                string vlcCommandSuffix = "/    " + StripQuotes(_caption) + "\"";
                string vlcCommandOptions = " --ignore-config --network-caching=300 --deinterlace 1 --deinterlace-mode blend" +
                                           vlcCommandSize +
                                           " --video-on-top --qt-minimal-view"; /* Hide controls */
                string playbackAcceleration = " --no-directx-hw-yuv"; // Prevents hw acceleration, very very fast CPU or Core is required.
                vlcCommandOptions += playbackAcceleration;

                // The puzzle flag is copied from MainForm once, in the constructor; later changes
                // to it don't reach this player.
                if (_easterEgg)
                {
                    vlcCommandOptions += " --video-filter puzzle";
                }



                vlc = System.Diagnostics.Process.Start(vlcPath,
                    "\"udp://@" + ip + ":" + port +
                     vlcCommandSuffix +
                     vlcCommandOptions);

                vlc.Exited += new EventHandler(vlc_Exited);

                //Register
                _externalAppDictionary.ProcessList.Add(vlc.Id, vlc);
            }
            catch
            {
                //Mostrar mensaje de error
                MessageBox.Show(Properties.Messages.ErrorVLC, Properties.Labels.Warning,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void vlc_Exited(object sender, EventArgs e)
        {
        }
    }
}
