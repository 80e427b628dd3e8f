/*
 * Keeps the client-side picture of a module on the server: its status, a driver-specific status
 * object, the lock held by this client and flags for locks held by others. SetStatus is where
 * server updates arrive. It and TurnOn/TurnOff raise StatusChanged and, when CanPerform flips,
 * CanPerformChanged. Lock changes and requests go through ServerManager, with request and response
 * objects re-encoded between the driver's formatter and the server's. The same state drives the
 * status icons painted over the shape and the lock and power entries of its context menu.
 */
using System;
using PELDALIA.Common.Server;
using System.Runtime.Serialization;
using PELDALIA.Common.Drivers;
using PELDALIA.Common.Exceptions;
using PELDALIA.Common.UI;
using System.Windows.Forms;
using System.Drawing;
using PELDALIA.Common.Macros;
using PELDALIA.Common.Attributes;
using System.ComponentModel;
using PELDALIA.Common.Properties;
using PELDALIA.Common.Events;
using PELDALIA.Common.Utils;
using Size = System.Drawing.Size;

namespace PELDALIA.Common.Modules
{
    /// <summary>
    /// A module shape with operationals capabilities, it provides statuses and perform methods.
    /// </summary>
    [Serializable]
    public class OperationModuleShape : ModuleShape, IOperationModule
    {
        #region Members

        /// <summary>
        /// Last status received; CanPerform is derived from it.
        /// </summary>
        private ModuleStatus _status;
        private object _specific_status;
        /// <summary>
        /// Lock held by this client, changed only after the server accepts a request, or by
        /// SetStatus.
        /// </summary>
        private LockType _lock;

        /// <summary>
        /// Set when another client holds a read or write lock; shown as an extra icon.
        /// </summary>
        private bool _foreign_read;
        private bool _foreign_write;

        /// <summary>
        /// True until the first can perform change has been handled,
        /// false in otherwise.
        /// </summary>
        private bool _first_can_perform_changed = true;
        /// <summary>
        /// Indicates if we must alert user of can perform status or not.
        /// </summary>
        private bool _alert_can_perform_changed;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public OperationModuleShape(ADriver driver, long id, String type, String name,
            String notes, ModulePort[] ports, bool can_turn_on, bool can_turn_off, Bitmap icon) :
            base(driver, id, type, name, notes, ports, can_turn_on, can_turn_off, icon)
        {
            // Starting as UNREACHABLE keeps CanPerform false, so Lock and Perform do nothing until
            // a status arrives.
            _status = ModuleStatus.UNREACHABLE;
            _specific_status = null;
            _lock = LockType.NONE;

            _foreign_read = false;
            _foreign_write = false;

            _alert_can_perform_changed = true;

            // Runs after the base constructor so the notes controls already exist.
            init();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OperationModuleShape(ADriver driver, long id, String type, String name,
            String notes, ModulePort[] ports, bool can_turn_on, bool can_turn_off) :
            this(driver, id, type, name, notes, ports, can_turn_on, can_turn_off, Resources.unknown)
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="info">Information.</param>
        public OperationModuleShape(ModuleShapeInfo info) : this(info.Driver, info.Id, info.Type, info.Name, info.Notes, info.Ports, info.CanTurnOn, info.CanTurnOff, info.Image)
        {
            // These run after the chained constructor, overwriting its defaults without raising
            // StatusChanged or CanPerformChanged.
            _status = info.Status;
            _specific_status = info.SpecificStatus;
            _lock = info.Lock;

            _foreign_read = info.ForeignRead;
            _foreign_write = info.ForeignWrite;
        }

        #endregion

        #region Private - Methods

        /// <summary>
        /// Contructor code.
        /// </summary>
        private void init()
        {
            // Text boxes hosted in the notes strip become read-only with an arrow cursor, so notes
            // are shown but not edited on operational modules.
            foreach (ToolStripItem item in _notes.Items)
            {
                ToolStripControlHost host = item as ToolStripControlHost;

                if (host != null)
                {
                    TextBoxBase text = host.Control as TextBoxBase;

                    if (text != null)
                    {
                        text.ReadOnly = true;
                        text.Cursor = Cursors.Arrow;
                    }
                }
            }
        }

        #endregion

        #region IOperationModule Members

        public event ModuleCancellableEventHandler LockChanging;

        /// <summary>
        /// Listeners may set cancel through the ref parameter. The result is true when no listener
        /// cancelled, including when there are no listeners.
        /// </summary>
        public bool onLockChanging(LockType type)
        {
            bool cancel = false;

            if (LockChanging != null)
                LockChanging(this, new ModuleEventArgs(this, type), ref cancel);

            return !cancel;
        }

        public event ModuleEventHandler StatusChanged;

        protected void onStatusChanged()
        {
            if (StatusChanged != null)
                StatusChanged(this, new ModuleEventArgs(this));

            // Invalidation follows the event so a repaint shows the new status icons.
            base.onInvalidated();
        }

        public event ModuleEventHandler CanPerformChanged;

        protected void onCanPerformChanged()
        {
            // The first flip of CanPerform never shows a popup. Later flips show a warning naming
            // the new status when CanPerformAlert is on. Example: UNREACHABLE to OK is silent,
            // then OK to OFF warns.
            if (!_first_can_perform_changed)
            {
                // Show a popup only if flag is true. In all cases run the event.
                if (_alert_can_perform_changed)
                {
                    MessageBoxs.ShowWarning(
                        String.Format(LResources.Modules_ModuleShape_ModuleStatusTitle, Name),
                        CanPerform ? LResources.Modules_ModuleShape_CanPerform :
                        String.Format(LResources.Modules_ModuleShape_CantPerform, LocalizedDisplayNameAttribute.GetValue(_status))
                        );
                }
            }
            else
            {
                _first_can_perform_changed = false;
            }

            // Raised on every flip, whether or not a popup was shown.
            if (CanPerformChanged != null)
                CanPerformChanged(this, new ModuleEventArgs(this));
        }

        public LockType Lock
        {
            get { return _lock; }
            set
            {
                // Setting the current value, or any value while CanPerform is false, is ignored
                // without a message.
                if (value != _lock && CanPerform)
                {
                    if (onLockChanging(value))
                    {
                        // The display name only feeds the error messages; without the attribute
                        // the enum name is used.
                        DisplayNameAttribute display_name = (DisplayNameAttribute)Attributes.Attributes.GetAttribute(typeof(LockType), value.ToString(), typeof(DisplayNameAttribute));
                        String display_name_str = display_name == null ? value.ToString() : display_name.DisplayName;

                        switch (ServerManager.Lock(_id, value))
                        {
                            // Only success stores the new lock and raises StatusChanged. On every
                            // other result _lock keeps its old value and an error box is shown.
                            case LockResult.SUCCESS:
                                _lock = value;
                                onStatusChanged();
                                break;
                            case LockResult.LOCK_ALREADY_LOCKED:
                                MessageBoxs.ShowError(LResources.Server_ServerManager_ErrorTitle, String.Format(LResources.Server_ServerManager_ErrorLockAlreadyLockedMessage, display_name_str, Name));
                                break;
                            case LockResult.UNLOCK_NOT_LOCKED:
                                MessageBoxs.ShowError(LResources.Server_ServerManager_ErrorTitle, String.Format(LResources.Server_ServerManager_ErrorLockNotLockedMessage, Name));
                                break;
                            default:
                                MessageBoxs.ShowError(LResources.Server_ServerManager_ErrorTitle, String.Format(LResources.Server_ServerManager_ErrorLockMessage, display_name_str, Name));
                                break;
                        }
                    }
                }
            }
        }

        public ModuleStatus Status
        {
            get { return _status; }
        }

        public object SpecificStatus
        {
            get { return _specific_status; }
            set
            {
                // The != here compares object references, so a new object equal to the old one
                // still raises StatusChanged.
                if (_specific_status != value)
                {
                    _specific_status = value;
                    onStatusChanged();
                }
            }
        }

        public bool ForeignRead { get { return _foreign_read; } }

        public bool ForeignWrite { get { return _foreign_write; } }

        public bool CanPerformAlert
        {
            get { return _alert_can_perform_changed; }
            set { _alert_can_perform_changed = value; }
        }

        /// <summary>
        /// Every status other than CONNECTING, OFF and UNREACHABLE allows work, including ALARM,
        /// WARNING, NOT_LOCKED and UNKNOWN.
        /// </summary>
        public bool CanPerform
        {
            get
            {
                return (
                    _status != ModuleStatus.CONNECTING &&
                    _status != ModuleStatus.OFF &&
                    _status != ModuleStatus.UNREACHABLE
                    );
            }
        }

        public void SetStatus(ModuleStatus status, object specific_status, LockType lock_type, bool foreign_read, bool foreign_write)
        {
            // Taken before the fields change so a flip of CanPerform can be detected afterwards.
            bool prev_can_perform = CanPerform;

            // Any difference in status, lock, foreign flags or specific status counts. The null
            // checks keep Equals from being called on a null stored value.
            bool status_changed = _status != status || _lock != lock_type || _foreign_read != foreign_read || _foreign_write != foreign_write || _specific_status == null && specific_status != null || _specific_status != null && !_specific_status.Equals(specific_status);

            _status = status;
            _lock = lock_type;

            _foreign_read = foreign_read;
            _foreign_write = foreign_write;
            try
            {
                // If conversion to the driver's format throws, the previous specific status is
                // kept and the rest of the update still applies.
                _specific_status = serverToDriver(specific_status);
            }
            catch { }

            // StatusChanged is raised before CanPerformChanged.
            if (status_changed)
                onStatusChanged();

            if (CanPerform != prev_can_perform)
                onCanPerformChanged();
        }

        /// <summary>
        /// Paints the status of the module (lock type, status, status type ...).
        /// </summary>
        /// <param name="g">Graphics.</param>
        public virtual void PaintStatus(Graphics g)
        {
            // Each icon is a third of the shape in each direction, so a shape under 3 pixels on a
            // side draws none. Example: a 90 by 60 shape gives 30 by 20 icons, with the lock at
            // (60, 40), the foreign lock at (0, 40) and the status at (60, 10), in shape-local
            // coordinates.
            Size icon_size = new Size(Size.Width / 3, Size.Height / 3);

            if (icon_size.Width > 0 && icon_size.Height > 0)
            {
                #region Lock Icon

                Image lock_icon = null;

                switch (_lock)
                {
                    case LockType.NONE:
                        lock_icon = Resources.lock_open;
                        break;
                    case LockType.READ:
                        lock_icon = Resources.lock_read;
                        break;
                    case LockType.WRITE:
                    // WRITE and RW share one icon.
                    case LockType.RW:
                        lock_icon = Resources.lock_rw;
                        break;
                }

                if (lock_icon != null)
                {
                    g.DrawImage(lock_icon, (Size.Width + icon_size.Width) / 2, (Size.Height + icon_size.Height) / 2, icon_size.Width, icon_size.Height);
                }

                #endregion

                #region Foreign Lock Icon

                Image foreign_lock_icon = null;

                if (_foreign_read) foreign_lock_icon = Resources.lock_other_read;

                // When both foreign flags are set, the write icon wins.
                if (_foreign_write) foreign_lock_icon = Resources.lock_other_write;

                if (foreign_lock_icon != null)
                {
                    g.DrawImage(foreign_lock_icon, 0, (Size.Height + icon_size.Height) / 2, icon_size.Width, icon_size.Height);
                }

                #endregion

                #region Status Icon

                Image status_icon = null;

                switch (_status)
                {
                    case ModuleStatus.ALARM:
                        status_icon = Resources.alarm;
                        break;
                    case ModuleStatus.CONNECTING:
                        status_icon = Resources.hourglass;
                        break;
                    case ModuleStatus.NOT_LOCKED:
                        status_icon = Resources.unknown;
                        break;
                    case ModuleStatus.OFF:
                        status_icon = Resources.turn_off;
                        break;
                    // A normal status draws no icon.
                    case ModuleStatus.OK:
                        status_icon = null;
                        break;
                    case ModuleStatus.UNKNOWN:
                        status_icon = Resources.unknown;
                        break;
                    case ModuleStatus.UNREACHABLE:
                        status_icon = Resources.unreachable;
                        break;
                    case ModuleStatus.WARNING:
                        status_icon = Resources.warning;
                        break;

                }

                if (status_icon != null)
                {
                    g.DrawImage(status_icon, (Size.Width + icon_size.Width) / 2, icon_size.Height / 2, icon_size.Width, icon_size.Height);
                }

                #endregion
            }
        }

        /// <summary>
        /// When no lock is held, a READ lock is requested first through the Lock setter. The
        /// request is then converted to the server's format, sent with the given flags, and the
        /// response converted back for the driver.
        /// </summary>
        public object Perform(object request, bool show_exception, bool record)
        {
            if (CanPerform)
            {
                if (Lock == LockType.NONE)
                {
                    Lock = LockType.READ;
                }

                object serv_request = driverToServer(request);
                object serv_response = ServerManager.Perform(_id, serv_request, show_exception, record);
                object response = serverToDriver(serv_response);

                return response;
            }
            else
            {
                // When the module cannot work, null is returned and the error is shown only if
                // show_exception is set.
                if (show_exception)
                {
                    MessageBoxs.ShowError(String.Format(LResources.Modules_ModuleShape_ModulePerformTitle, Name), String.Format(LResources.Modules_ModuleShape_CantPerform, LocalizedDisplayNameAttribute.GetValue(_status)));
                }

                return null;
            }
        }

        /// <summary>
        /// Shows errors and records the action.
        /// </summary>
        public object Perform(object request)
        {
            return Perform(request, true, true);
        }

        public object PerformWrite(object request, bool show_exception, bool record)
        {
            // Asks for RW through the Lock setter, which a server refusal, a LockChanging listener
            // or a false CanPerform can leave unchanged.
            if (Lock != LockType.RW)
            {
                Lock = LockType.RW;
            }

            // Re-read so the request is only sent when RW was actually obtained; otherwise null is
            // returned with no further message.
            if (Lock == LockType.RW)
            {
                return Perform(request, show_exception, record);
            }
            else
            {
                return null;
            }
        }

        public object PerformWrite(object request)
        {
            return PerformWrite(request, true, true);
        }

        #endregion

        #region Overrides

        protected override void draw(Graphics g)
        {
            base.draw(g);
            // PaintStatus works in shape-local coordinates, so the origin is moved to the shape's
            // location and moved back afterwards for later drawing.
            g.TranslateTransform(Location.X, Location.Y);
            PaintStatus(g);
            g.TranslateTransform(-Location.X, -Location.Y);
        }

        public override void GetContextMenu(ref ContextMenuStrip menu)
        {
            if (menu != null)
            {
                // Only lock states other than the current one are offered, and WRITE has no entry
                // of its own.
                if (_lock != LockType.NONE)
                {
                    menu.Items.Add(String.Format(LResources.Modules_ModuleShape_Unlock, Name), Resources.lock_open, delegate { Lock = LockType.NONE; }).Name = LResources.Modules_ModuleShape_Unlock;
                }
                if (_lock != LockType.READ)
                {
                    menu.Items.Add(LResources.Modules_ModuleShape_LockRead, Resources.lock_read, delegate { Lock = LockType.READ; }).Name = LResources.Modules_ModuleShape_LockRead;
                }
                if (_lock != LockType.RW)
                {
                    menu.Items.Add(LResources.Modules_ModuleShape_LockRW, Resources.lock_rw, delegate { Lock = LockType.RW; }).Name = LResources.Modules_ModuleShape_LockRW;
                }

                // Turn on is offered only while OFF and turn off in any other status, each only if
                // the module supports it.
                if (_can_turn_on && _status == ModuleStatus.OFF)
                {
                    menu.Items.Add(String.Format(LResources.Modules_ModuleShape_TurnOn, Name), Resources.turn_on, delegate { TurnOn(); }).Name = LResources.Modules_ModuleShape_TurnOn;
                }
                if (_can_turn_off && _status != ModuleStatus.OFF)
                {
                    menu.Items.Add(String.Format(LResources.Modules_ModuleShape_TurnOff, Name), Resources.turn_off, delegate { TurnOff(); }).Name = LResources.Modules_ModuleShape_TurnOff;
                }

                base.GetContextMenu(ref menu);
            }
        }

        protected override void onRemoved()
        {
            // A held lock is released before removal while a server is present. Errors are
            // swallowed so removal always continues.
            if (ServerManager.HasServer) // If we are logged.
            {
                try
                {
                    if (Lock != LockType.NONE) Lock = LockType.NONE; // Unlock module.
                }
                catch { }
            }

            // Continue.
            base.onRemoved();
        }


        #endregion

        #region Power Methods

        public bool TurnOn()
        {
            if (_can_turn_on) // This module must have turn on/off capabilities.
            {
                // This calls ServerManager.Lock directly, not the Lock setter, so _lock is not
                // updated and LockChanging is not raised.
                if (Lock == LockType.RW || ServerManager.Lock(_id, LockType.RW) == LockResult.SUCCESS) // Module must be locked to do operations. Try to lock it.
                {
                    if (ServerManager.TurnOn(_id))
                    {
                        // Sets the status directly and raises the matching events. UNKNOWN lets
                        // CanPerform become true until the next SetStatus.
                        bool prev_can_perform = CanPerform;
                        bool status_changed = _status != ModuleStatus.UNKNOWN;
                        // Example: from OFF, status becomes UNKNOWN and CanPerform goes from false
                        // to true, so both events are raised.
                        _status = ModuleStatus.UNKNOWN;
                        if (status_changed)
                            onStatusChanged();
                        if (CanPerform != prev_can_perform)
                            onCanPerformChanged();

                        return true;
                    }
                }
            }

            return false;
        }

        public bool TurnOff()
        {
            if (_can_turn_off) // This module must have turn on/off capabilities.
            {
                if (Lock == LockType.RW || ServerManager.Lock(_id, LockType.RW) == LockResult.SUCCESS) // Module must be locked to do operations. Try to lock it.
                {
                    if (ServerManager.TurnOff(_id))
                    {
                        // Also sets OFF directly, raising StatusChanged and CanPerformChanged
                        // when they apply.
                        bool prev_can_perform = CanPerform;
                        bool status_changed = _status != ModuleStatus.OFF;
                        // Example: from OK, status becomes OFF and CanPerform goes from true to
                        // false, raising both events.
                        _status = ModuleStatus.OFF;
                        if (status_changed)
                            onStatusChanged();
                        if (CanPerform != prev_can_perform)
                            onCanPerformChanged();

                        return true;
                    }
                }
            }

            return false;
        }

        #endregion

        #region Private - Methods

        private object serverToDriver(object server_object)
        {
            // Serialization.ChangeFormatter re-encodes the object from the server formatter to
            // this module's driver formatter; driverToServer does the reverse.
            return Serialization.ChangeFormatter(server_object, ServerManager.Formatter, _driver.Meta.Formatter);
        }

        private object driverToServer(object driver_object)
        {
            return Serialization.ChangeFormatter(driver_object, _driver.Meta.Formatter, ServerManager.Formatter);
        }

        #endregion

        #region Serialization

        public OperationModuleShape(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
            // The stored lock is reset to NONE and reapplied through the setter, so a restored
            // shape asks the server for its lock again. If the setter's checks fail or the server
            // refuses, the lock stays NONE.
            LockType t = _lock;
            _lock = LockType.NONE;
            if (_driver != null)
            {
                Lock = t;
            }

            // init is called here because this constructor does not chain to the one that calls
            // it.
            init();
        }

        #endregion

        #region IModule Members

        string IModule.Name
        {
            get { return base.Name; }
        }

        #endregion
    }
}
