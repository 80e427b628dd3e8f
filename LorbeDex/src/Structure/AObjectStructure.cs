using System;

namespace LorbeDex.Structure
{
    /// <summary>
    /// Base class for objects whose state is queried on the server.
    /// </summary>
    public abstract class AObjectStructure
    {
        #region Private Variables
        /// <summary>
        /// Must be set before any of the query methods run, because each one reaches the service
        /// and session id through it.
        /// </summary>
        private MainForm _mainForm;
        #endregion Private Variables

        public MainForm MainForm
        {
            get { return _mainForm; }
            set { _mainForm = value; }
        }

        /// <summary>
        /// Query the object's detail on the server.
        /// </summary>
        /// <param name="_object">Object's id.</param>
        /// <returns>Server's result code.</returns>
        protected long QueryObjectDetail(long _object)
        {
            string name = "";
            string description = "";
            // The name and description the server returns are dropped; callers only get the result
            // code.
            long result = _mainForm.Server.LabMUStudioService.queryObjectDetail(_mainForm.Server.SessionID, _object, out name, out description);
            return result;
        }

        /// <summary>
        /// Query the object's status on the server.
        /// </summary>
        /// <param name="_object">Object's id.</param>
        /// <returns>Server's result code.</returns>
        protected long QueryObjectStatus(long _object)
        {
            float progress = 0f;
            int state = 0;
            // Progress and state are dropped in the same way; only the server's result code is
            // returned.
            long result = _mainForm.Server.LabMUStudioService.queryObjectStatus(_mainForm.Server.SessionID, _object, out progress, out state);
            return result;
        }

        /// <summary>
        /// Get the object's configuration from the server.
        /// </summary>
        /// <param name="_object">Object's id.</param>
        /// <returns>Object's configuration.</returns>
        protected string ObjectConfiguration(long _object)
        {
            // The configuration string is passed through exactly as the server returns it.
            string configuration = _mainForm.Server.LabMUStudioService.getObjectConfiguration(_mainForm.Server.SessionID, _object);
            return configuration;
        }
    }
}
