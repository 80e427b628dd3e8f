using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using LabMUStudio_Common.Utils;
using LorbeDex.Shapes;
using LorbeDex.Structure;

namespace LorbeDex.Services
{
    /// <summary>
    /// Login state of a server session.
    /// </summary>
    public class ServerStatus
    {
        public Status LoginStatus { get; set; } = Status.LOGGED_OUT;
    }

    /// <summary>
    /// One user's session with the server: the lms client, the session's data, and the TCP
    /// notifications of parameter changes.
    /// </summary>
    public class Server : IDisposable
    {
        private readonly lms _lms = new lms();
        private TCP _tcp;

        public lms LabMUStudioService { get { return _lms; } }

        public lms LorbeDexService { get { return _lms; } }

        public long SessionID { get; set; }

        public string UserID { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// The server's address. Notifications come from the same host, on this port plus one.
        /// </summary>
        public string ServerURL
        {
            get { return _lms.Url; }
            set { _lms.Url = value; }
        }

        public UserProfile GetUserProfile { get; private set; }

        public bool HDLicense { get; set; }

        public long SelectedInstance { get; set; }

        public ServerStatus ServerStatus { get; } = new ServerStatus();

        /// <summary>
        /// Logs UserID in with Password and keeps the session id and profile.
        /// </summary>
        public LoginResultType identifyUser()
        {
            LoginResultType result;
            UserProfile profile;
            try
            {
                SessionID = _lms.identifyUser(UserID, Password, out result, out profile);
            }
            catch (WebException)
            {
                throw new LabMUStudioException(LabMUStudioException.NOT_FOUND);
            }
            if (result == LoginResultType.OK)
            {
                GetUserProfile = profile;
                ServerStatus.LoginStatus = Status.LOGGED_IN;
            }
            return result;
        }

        /// <summary>
        /// Id of the running server instance, 0 when none runs.
        /// </summary>
        public long activeConfigKey()
        {
            try
            {
                long[] instances = _lms.listServerInstances(0);
                return instances.Length > 0 ? instances[0] : 0;
            }
            catch (WebException)
            {
                throw new LabMUStudioException(LabMUStudioException.SERVER_ERROR);
            }
        }

        /// <summary>
        /// Enters SelectedInstance: 0 when entered, -1 when it cannot be entered.
        /// </summary>
        public int EnterInstance()
        {
            try
            {
                return _lms.enterInstance(SessionID, SelectedInstance) == 0 ? 0 : -1;
            }
            catch (WebException)
            {
                return -1;
            }
        }

        /// <summary>
        /// Leaves the instance, ends the session and stops the notifications.
        /// </summary>
        public void Logout()
        {
            bool loggedIn = ServerStatus.LoginStatus == Status.LOGGED_IN;
            StopNotifications();
            ServerStatus.LoginStatus = Status.LOGGED_OUT;
            if (!loggedIn)
                return;
            try
            {
                _lms.leaveInstance(SessionID);
                _lms.sessionEnd(SessionID);
            }
            catch (WebException)
            {
                throw new LabMUStudioException(LabMUStudioException.SERVER_ERROR);
            }
        }

        /// <summary>
        /// Sends the changes of the object's parameters to the panel.
        /// </summary>
        public void subscribe(long moduleId, ShapePanel shapePanel)
        {
            Notifications.subscribe(moduleId, shapePanel);
            _lms.subscribeObjectChanges(SessionID, moduleId);
        }

        public void unSubscribe(long moduleId)
        {
            if (_tcp != null)
                _tcp.unSubscribe(moduleId);
            _lms.unSubscribeObjectChanges(SessionID, moduleId);
        }

        public void subscribeProfiler()
        {
            Notifications.subscribeProfiler();
            _lms.subscribeObjectChanges(SessionID, 0);
        }

        public void unsubscribeProfiler()
        {
            if (_tcp != null)
                _tcp.unsubscribeProfiler();
            _lms.unSubscribeObjectChanges(SessionID, 0);
        }

        /// <summary>
        /// The TCP client of the notifications. It starts at the first subscription, which comes
        /// from a panel or the profiler of the main window.
        /// </summary>
        private TCP Notifications
        {
            get
            {
                if (_tcp == null)
                {
                    Uri url = new Uri(ServerURL);
                    _tcp = new TCP(url.Host, url.Port + 1, SessionID, Application.OpenForms.OfType<MainForm>().FirstOrDefault());
                }
                return _tcp;
            }
        }

        private void StopNotifications()
        {
            if (_tcp != null)
            {
                _tcp.Close();
                _tcp = null;
            }
        }

        public void Dispose()
        {
            StopNotifications();
            _lms.Dispose();
        }
    }
}
