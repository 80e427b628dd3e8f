using System;
using System.Collections.Generic;
using PELDALIA.Common.Events;
using PELDALIA.Common.Drivers;

namespace PELDALIA.Common.Modules
{
	/// <summary>
	/// Interfejs udostepniajacy metody do operowania modulami, ktore komunikuja sie wylacznie
	/// z aplikacja PELDALIA
	/// </summary>
	public interface IModule
	{
		#region Events
		/// <summary>
		/// Zdarzenie sygnalizujace, ze sekwencja laczenia tego modulu z przekaznikiem rozpoczela sie
		/// </summary>
		event CancellableConnectionEventHandler Connecting;
		/// <summary>
		/// Zdarzenie sygnalizujace, ze sekwencja rozlaczenia tego modulu z przekaznika rozpoczela sie
		/// </summary>
		event CancellableConnectionEventHandler Disconnecting;
		/// <summary>
		/// Zdarzenie sygnalizujace, ze modul zakonczyl przylaczanie do przekaznika
		/// </summary>
		event ConnectionEventHandler Connected;
		/// <summary>
		/// Zdarzenie sygnalizujace, ze modul zakonczyl rozlaczanie z przekaznika
		/// </summary>
		event ConnectionEventHandler Disconnected;
		#endregion
		#region Properties
		/// <summary>
		/// Identyfikator unikalny modulu
		/// </summary>
		long Id { get;}
		/// <summary>
		/// Identyfikator typu danego modulu
		/// </summary>
		string Type { get;}
		/// <summary>
		/// Nazwa modulu
		/// </summary>
		string Name { get;}
		/// <summary>
		/// Dodatkowe uwagi dotyczace
		/// tego modulu
		/// </summary>
		string Notes { get; set;}
		/// <summary>
		/// Kolekcja portów tego modułu (typed and untyped ports)
		/// </summary>
		ModulePort[] Ports { get; }
		/// <summary>
		/// Sterownik modulu
		/// </summary>
		ADriver Driver { get; }
		/// <summary>
		/// Lista modulow, ktore sa polaczone z wejsciowymi portami tego modulu
		/// </summary>
		List<IModule> InputModules { get; }
		/// <summary>
		/// Lista modulow, ktore sa polaczone z wyjsciowymi portami tego modulu
		/// </summary>
		List<IModule> OutputModules { get; }
		/// <summary>
		/// Lista modulow, ktore są polaczone z tym modulem
		/// </summary>
		List<IModule> ConnectedModules { get; }
		#endregion
	}
}
