/*
 * Holds the single server connection used by every module and wraps its calls. Perform, Lock,
 * TurnOn and TurnOff each check for a server and report problems in message boxes. When the macro
 * recorder's current module matches the target id, each also adds a replayable action to the
 * recorder. CreateManager installs a server and its formatter, and the server's LoggedOut event
 * clears it again so a later CreateManager can install another.
 */
using System;
using PELDALIA.Common.Modules;
using System.Reflection;
using PELDALIA.Common.Drivers;
using PELDALIA.Common.Utils;
using System.Runtime.Remoting;
using System.Runtime.Serialization;
using PELDALIA.Common.UI;
using PELDALIA.Common.Exceptions;
using System.Threading;
using PELDALIA.Common.Properties;
using PELDALIA.Common.Macros;

namespace PELDALIA.Common.Server
{
    public static class ServerManager
    {
        #region Members

        private static IServer _server;
        /// <summary>
        /// Formatter taken from the server's assembly; modules use it to convert requests and
        /// responses.
        /// </summary>
        private static IFormatter _formatter;

        #endregion

        /// <summary>
        /// True if it we have defined any manager, false otherwise.
        /// </summary>
        public static bool HasServer
        {
            get { return _server != null; }
        }

        internal static IFormatter Formatter
        {
            get { return _formatter; }
        }

        internal static void CreateManager(IServer server)
        {
            // A second call while a server is set is ignored. After logout the field is null again
            // and a new server is accepted.
            if (_server == null)
            {
                _server = server;
                server.LoggedOut += new EventHandler(server_LoggedOut);
                _formatter = Serialization.GetFormatter(server.GetType().Assembly, true);
            }
        }

        public static object Perform(long module_id, object request, bool show_exception, bool record)
        {
            if (checkServer())
            {
                // Make OUTSIDE action operation.
                object result = null;
                try
                {
                    result = Server.Perform(module_id, request);
                }
                catch (Exception ex)
                {
                    // With show_exception the error is shown and the result stays null. Without it
                    // the exception is rethrown to the caller and nothing is recorded.
                    if (show_exception)
                    {
                        MessageBoxs.ShowError(LResources.Server_ServerManager_ErrorTitle, ex.Message);
                    }
                    else
                    {
                        throw ex;
                    }
                }

                // If we are also recording, record action in case that we can.
                if (record && Recorder.CurrentModule != null && Recorder.CurrentModule.Id == module_id && request != null && request.GetType().IsSerializable && result != null)
                {
                    // Recording needs the target to be the recorder's current module, a
                    // serializable request and a non-null result, so failed calls are not
                    // recorded.
                    Recorder.AddAction(
                        Recorder.CurrentModule,
                        String.Format(LResources.Macros_MacroAction_Perform, request.GetType().ToString(), Recorder.CurrentModule.Type, Recorder.CurrentModule.Name),
                        new ObjectArgsMethod(delegate(object[] args)
                        {
                            // On replay the request is args[0] and the target is whichever module
                            // is current in the recorder at that time. The call goes through
                            // Server, which throws when no server is set.
                            return Server.Perform(Recorder.CurrentModule.Id, args[0]);
                        }),
                        request
                        );
                }

                return result;
            }
            else
            {
                // Action couldn't be performed (no server manager innit).
                return null;
            }
        }

        public static LockResult Lock(long module_id, LockType type)
        {
            // An undefined LockType value fails without touching the recorder or the server.
            if (Enum.IsDefined(typeof(LockType), type))
            {
                // If we are also recording, record action in case that we can.
                if (Recorder.CurrentModule != null && Recorder.CurrentModule.Id == module_id)
                {
                    // The lock is recorded before the server call, so it is recorded even if the
                    // call fails or no server is set.
                    Recorder.AddAction(
                        Recorder.CurrentModule,
                        String.Format(LResources.Macros_MacroAction_Lock, type.ToString(), Recorder.CurrentModule.Name),
                        new VoidArgsMethod(delegate(object[] args)
                        {
                            Server.Lock(Recorder.CurrentModule.Id, (LockType)args[0]);
                        }),
                        type
                        );
                }

                try
                {
                    if (checkServer())
                    {
                        return Server.Lock(module_id, type);
                    }
                    else
                    {
                        // Lock couldn't be performed (no server manager innit).
                        return LockResult.FAILURE;
                    }
                }
                catch (Exception ex)
                {
                    // Server exceptions are shown through ShowNonModalError and reported as
                    // FAILURE instead of propagating.
                    MessageBoxs.ShowNonModalError(LResources.General_Error, ex.Message);
                    return LockResult.FAILURE;
                }
            }
            else
            {
                return LockResult.FAILURE;
            }
        }

        public static LockResult UnLock(long module_id)
        {
            // Unlocking is a lock request with NONE, so it is recorded and checked the same way.
            return Lock(module_id, LockType.NONE);
        }

        public static bool TurnOn(long module_id)
        {
            // If we are also recording, record action in case that we can.
            if (Recorder.CurrentModule != null && Recorder.CurrentModule.Id == module_id)
            {
                // As with Lock, the action is recorded before checking whether a server exists.
                Recorder.AddAction(
                    Recorder.CurrentModule,
                    String.Format(LResources.Macros_MacroAction_TurnOn, "on", Recorder.CurrentModule.Name),
                    new ThreadStart(delegate
                    {
                        Server.TurnOn(Recorder.CurrentModule.Id);
                    })
                    );
            }

            if (checkServer())
            {
                return Server.TurnOn(module_id);
            }
            else
            {
                // TurnOn couldn't be performed (no server manager innit).
                return false;
            }
        }

        public static bool TurnOff(long module_id)
        {
            // If we are also recording, record action in case that we can.
            if (Recorder.CurrentModule != null && Recorder.CurrentModule.Id == module_id)
            {
                // Recorded before the server check, as in TurnOn.
                Recorder.AddAction(
                    Recorder.CurrentModule,
                    String.Format(LResources.Macros_MacroAction_TurnOff, "off", Recorder.CurrentModule.Name),
                    new ThreadStart(delegate
                    {
                        Server.TurnOff(Recorder.CurrentModule.Id);
                    })
                    );
            }

            if (checkServer())
            {
                return Server.TurnOff(module_id);
            }
            else
            {
                // TurnOff couldn't be performed (no manager innit).
                return false;
            }
        }

        internal static IServer Server
        {
            get
            {
                // Throws instead of returning null, so code reading Server without checkServer
                // fails with NoServerException.
                if( _server == null )
                    throw new NoServerException();

                return _server;
            }
        }

        private static void server_LoggedOut(object sender, EventArgs e)
        {
            // Only the server is cleared; the formatter stays until the next CreateManager
            // replaces it.
            _server = null;
        }

        /// <summary>
        /// Checks if server manager is setted up, returns false and performs a show (non modal) error in otherwise.
        /// </summary>
        /// <returns>True if succeded or False in otherwise.</returns>
        private static bool checkServer()
        {
            if (_server != null)
            {
                return true;
            }
            else
            {
                // Shown through ShowNonModalError, after which the caller gets false.
                MessageBoxs.ShowNonModalError(LResources.General_Error, LResources.Server_ServerManager_NotLogged);
                return false;
            }
        }
    }
}
