/*
 * Holds a loadable component's metadata, either given directly or read from the owner's assembly
 * through AssemblyHelper, plus an availability flag. Only the constructors set the metadata.
 * Availability is the one value that changes afterwards, through SetAvalability, which notifies
 * AvailabilityChanged listeners only when the flag flips.
 */
using System;
using System.Drawing;

namespace PELDALIA.Common.Utils
{
    /// <summary>
    /// Metadata of a loadable component (plugin or driver) and its availability.
    /// </summary>
    public class ConfigComponent
    {
        private object _owner;
        private string _name, _description, _author, _copyright, _version;
        private Image _icon;
        private AConfigControl _control;
        /// <summary>
        /// Starts false, so a new component is unavailable until SetAvalability(true) is called.
        /// </summary>
        private bool _available;

        public event EventHandler AvailabilityChanged;

        public ConfigComponent(object owner, string name, Image icon, AConfigControl control, string description, string author, string copyright, string version)
        {
            _owner = owner;
            _name = name;
            _icon = icon;
            _control = control;
            _description = description;
            _author = author;
            _copyright = copyright;
            _version = version;
        }

        /// <summary>
        /// The name, author, copyright and version come from the owner's assembly.
        /// </summary>
        public ConfigComponent(object owner, Image icon, AConfigControl control, string description)
            : this(owner, null, icon, control, description, null, null, null)
        {
            AssemblyHelper helper = new AssemblyHelper(owner.GetType().Assembly);
            _name = helper.Title;
            _author = helper.Company;
            _copyright = helper.Copyright;
            _version = helper.Version;
        }

        public object Owner { get { return _owner; } }
        public string Name { get { return _name; } }
        public Image Icon { get { return _icon; } }
        public AConfigControl Control { get { return _control; } }
        public string Description { get { return _description; } }
        public string Author { get { return _author; } }
        public string Copyright { get { return _copyright; } }
        public string Version { get { return _version; } }
        public bool Available { get { return _available; } }

        /// <summary>
        /// Raises AvailabilityChanged only on a real change.
        /// </summary>
        public void SetAvalability(bool available)
        {
            // Calling with true twice raises the event only on the first call. With no
            // subscribers, the flag still changes silently.
            if (_available != available)
            {
                _available = available;
                if (AvailabilityChanged != null)
                    AvailabilityChanged(this, EventArgs.Empty);
            }
        }
    }
}
