using System;
using PELDALIA.Common.Events;

namespace PELDALIA.Common
{
	/// <summary>
	/// Stan konfiguracji PELDALIA
	/// </summary>
	public enum PELDALIAMode { NONE, OPERATION, CONFIGURATION }

	/// <summary>
	/// Informacje o stanie konfiguracji PELDALIA
	/// </summary>
	public interface PELDALIAState
	{
		/// <summary>
		/// Pobiera informację o tym, czy ma być używany stan rozbudowany
		/// </summary>
		bool Verbose { get; }

		/// <summary>
		/// Występuje, gdy zmieni się stan rozbudowania stanu
		/// </summary>
		event EventHandler<BAEventArgs<bool>> VerboseChanged;

		/// <summary>
		/// Pobiera informację o typie pracy PELDALIA
		/// </summary>
		PELDALIAMode Mode { get; }

		/// <summary>
		/// Występuje, gdy zmieni się stan konfiguracji PELDALIA
		/// </summary>
		event EventHandler<BAEventArgs<PELDALIAMode>> ModeChanged;
	}
}
