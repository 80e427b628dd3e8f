using System;
using PELDALIA.Common.Attributes;
using PELDALIA.Common.Properties;

namespace PELDALIA.Common.Server
{
	/// <summary>
	/// Enumerator określający stan modułu
	/// </summary>
	public enum ModuleStatus
	{
		/// <summary>
		/// Modul pracuje poprawnie
		/// </summary>
		[LocalizedDisplayName("General_OK", typeof(LResources))]
		OK,
		/// <summary>
		/// Modul jest w trakci laczenia z przekaznikiem
		/// </summary>
		[LocalizedDisplayName("Server_Enums_ModuleStatus_CONNECTING", typeof(LResources))]
		CONNECTING,
		/// <summary>
		/// Modul jest w stanie alarmu z powodu bledu lub nieprawidlowej pracy
		/// </summary>
		[LocalizedDisplayName("General_Alarm", typeof(LResources))]
		ALARM,
		/// <summary>
		/// Modul jest w stanie ostrzezenia z powodu bledu lub nieprawidlowej pracy
		/// </summary>
		[LocalizedDisplayName("General_Warning", typeof(LResources))]
		WARNING,
		/// <summary>
		/// Modul jest wyłączony
		/// </summary>
		[LocalizedDisplayName("General_Off", typeof(LResources))]
		OFF,
		/// <summary>
		/// Nieznany status modułu
		/// </summary>
		[LocalizedDisplayName("General_Unknown", typeof(LResources))]
		UNKNOWN,
		/// <summary>
		/// Modul niedostepny dla serwera, niepoprawna konfiguracja polaczenia KSI
		/// </summary>
		[LocalizedDisplayName("Server_Enums_ModuleStatus_UNREACHABLE", typeof(LResources))]
		UNREACHABLE,
		/// <summary>
		/// Modul nie jest zablkowany przez zadna usluge i nie moze byc uzywany
		/// </summary>
		[LocalizedDisplayName("Server_Enums_ModuleStatus_NOT_LOCKED", typeof(LResources))]
		NOT_LOCKED,
	}
	/// <summary>
	/// Enumerator określający rodzaj blokady modułu
	/// </summary>
	[Serializable]
	public enum LockType
	{
		/// <summary>
		/// Brak blokady
		/// </summary>
		[LocalizedDisplayName("General_None", typeof(LResources))]
		NONE,
		/// <summary>
		/// Blokada odczytna
		/// </summary>
		[LocalizedDisplayName("Server_Enums_LockType_READ", typeof(LResources))]
		READ,
		/// <summary>
		/// Blokada zapisowa
		/// </summary>
		[LocalizedDisplayName("Server_Enums_LockType_WRITE", typeof(LResources))]
		WRITE,
		/// <summary>
		/// Blokada odczytno-zapisowa
		/// </summary>
		[LocalizedDisplayName("Server_Enums_LockType_RW", typeof(LResources))]
		RW
	}
}
