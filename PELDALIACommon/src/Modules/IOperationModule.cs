using System.Drawing;
using PELDALIA.Common.Events;
using PELDALIA.Common.Server;
using PELDALIA.Common.Drivers;

namespace PELDALIA.Common.Modules
{
	/// <summary>
	/// Modul PELDALIA -> dodane metody, zdarzenia i parametry umozliwiajace proste operowanie
	/// wspomnianymi modulami
	/// </summary>
	public interface IOperationModule: IModule
	{
		#region Events
		/// <summary>
		/// Zmianie ulega poziom blokady tego modulu
		/// </summary>
		event ModuleCancellableEventHandler LockChanging;
		/// <summary>
		/// Zmienia sie sposób postrzegania tego modulu
		/// </summary>
		event ModuleEventHandler StatusChanged;
		/// <summary>
		/// Zmienia sie poziom uprawnien
		/// </summary>
		event ModuleEventHandler CanPerformChanged;
		#endregion
		#region Properties
		/// <summary>
		/// Poziom blokady
		/// </summary>
		LockType Lock { get; set;}
		/// <summary>
		/// Status tego modulu
		/// </summary>
		ModuleStatus Status { get;}
		/// <summary>
		/// Status specyficzny dla typu modułu
		/// </summary>
		object SpecificStatus { get; set;}
		/// <summary>
		/// Wskazuje czy usluga moze czytac stan tego modulu mimo jego
		/// blokady
		/// </summary>
		/// <remarks>
		/// Ustawiane przez serwer
		/// </remarks>
		bool ForeignRead { get;}
		/// <summary>
		/// Wskazuje czy usluga moze zmieniac stan tego modulu mimo jego
		/// blokady
		/// </summary>
		/// <remarks>
		/// Ustawiane przez serwer
		/// </remarks>
		bool ForeignWrite { get;}
		/// <summary>
		/// Wskazuje, czy dany modul moze zostac uzyty przez usluge czy
		/// ma ograniczony dostep w zwiazku z poziomem uprawnien
		/// </summary>
		bool CanPerform { get;}
		#endregion
		#region Methods
		/// <summary>
		/// Ustawia status, status specyficzny oraz poziom blokady modulu
		/// </summary>
		void SetStatus(ModuleStatus status, object specific_status, LockType lock_type, bool foreign_read, bool foreign_write);
		/// <summary>
		/// Wyswietla kontrolke w stanie w jakim ten modul jest obecnie
		/// </summary>
		void PaintStatus(Graphics g);
		/// <summary>
		/// Wykonuje żądanie zwiazane z tym modułem i zwraca odpowiedź
		/// </summary>
		/// <param name="request">Wykonywane żądanie</param>
		/// <returns>Odpowiedź</returns>
		object Perform(object request);
		#endregion
	}
}
