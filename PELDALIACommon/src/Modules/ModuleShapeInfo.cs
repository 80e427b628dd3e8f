/*
 * Holds a module's fixed description, set once by the constructor, along with status and lock
 * fields that the server side refreshes. Perform converts a request between two formats: it writes
 * the request with the driver's formatter, reads it back with the server's, sends it through
 * ServerManager, and converts the reply the opposite way. SetStatus and SetStatusFrom overwrite
 * the status fields directly, while assigning Lock asks the server first.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using PELDALIA.Common.Drivers;
using PELDALIA.Common.Server;
using PELDALIA.Common.Utils;

namespace PELDALIA.Common.Modules
{
	public class ModuleShapeInfo
	{
		private ADriver _driver;
		private long _id;
		private string _type;
		private string _name;
		private string _notes;
		private ModulePort[] _ports;
		private bool _can_turn_on;
		private bool _can_turn_off;
		private System.Drawing.Bitmap _image;

		private LockType _lock;
		private bool _foreign_read;
		private bool _foreign_write;
		private ModuleStatus _status;
		private object _specific_status;

		public ModuleShapeInfo(ADriver driver, long id, string type, string name, string notes, ModulePort[] ports, bool can_turn_on, bool can_turn_off, System.Drawing.Bitmap image)
		{
			_driver = driver;
			_id = id;
			_type = type;
			_name = name;
			_notes = notes;
			_ports = ports;
			_can_turn_on = can_turn_on;
			_can_turn_off = can_turn_off;
			_image = image;
		}

		public ADriver Driver { get { return _driver; } }
		public long Id { get { return _id; } }
		public string Type { get { return _type; } }
		public ModulePort[] Ports { get { return _ports; } }
		public string Name { get { return _name; } }
		public string Notes { get { return _notes; } }
		public bool CanTurnOn { get { return _can_turn_on; } }
		public bool CanTurnOff { get { return _can_turn_off; } }
		public System.Drawing.Bitmap Image { get { return _image; } }

		public ModuleStatus Status { get { return _status; } }
		public object SpecificStatus { get { return _specific_status; } }
		public LockType Lock
		{
			get
			{
				return _lock;
			}
			set
			{
				// Skips the server call when the lock is unchanged; if ServerManager.Lock returns
				// anything but SUCCESS, the field quietly keeps its old value.
				if (_lock != value && ServerManager.Lock(_id, value) == LockResult.SUCCESS)
				{
					_lock = value;
				}
			}
		}
		public bool ForeignRead { get { return _foreign_read; } }
		public bool ForeignWrite { get { return _foreign_write; } }

		public object Perform(object request)
		{
			// Takes a read lock when none is held; the setter reports no result, so the request
			// below is sent either way.
			if (Lock == LockType.NONE)
			{
				Lock = LockType.READ;
			}

			IFormatter server_formatter = ServerManager.Formatter;
			IFormatter driver_formatter = _driver.Meta.Formatter;

			MemoryStream temp_stream = new MemoryStream();
			temp_stream.Position = 0;
			// Writing with one formatter and reading with the other turns the driver-side object
			// into the server formatter's form.
			driver_formatter.Serialize(temp_stream, request);
			temp_stream.Position = 0;
			object server_request = server_formatter.Deserialize(temp_stream);

			object server_response = ServerManager.Perform(_id, server_request, true, false);

			// The reply takes the reverse path, from the server formatter to the driver formatter.
			temp_stream = new MemoryStream();
			server_formatter.Serialize(temp_stream, server_response);
			temp_stream.Position = 0;
			object driver_response = driver_formatter.Deserialize(temp_stream);

			return driver_response;
		}

		public void SetStatus(ModuleStatus status, object specific_status, LockType lock_type, bool foreign_read, bool foreign_write)
		{
			_status = status;
			// Only the specific status is converted to the driver's format; the lock is stored as
			// given, without calling the server.
			_specific_status = serverToDriver(specific_status);
			_lock = lock_type;
			_foreign_read = foreign_read;
			_foreign_write = foreign_write;
		}
		public void SetStatusFrom(OperationModuleShape reference)
		{
			_status = reference.Status;
			// The reference's values are copied as they are, with no formatter conversion.
			_specific_status = reference.SpecificStatus;
			_lock = reference.Lock;
			_foreign_read = reference.ForeignRead;
			_foreign_write = reference.ForeignWrite;
		}

		/// <summary>
		/// Transform object from Server Formatter to Driver Formatter
		/// </summary>
		private object serverToDriver(object server_object)
		{
			return Serialization.ChangeFormatter(server_object, ServerManager.Formatter, _driver.Meta.Formatter);
		}
	}
}
