using System;

namespace PELDALIA.Common.Server
{
	/// <summary>
	/// Interfejs udostepniajacy metody do operowania serwerem, ktory komunikuje sie
	/// wylacznie z aplikacja PELDALIA
	/// </summary>
	public interface IServer
	{
		#region Events
		/// <summary>
		/// Zdarzenie informujące, że zostano wylogowany z serwera
		/// </summary>
		event EventHandler LoggedOut;
		#endregion
		#region Methods
		/// <summary>
		/// Wykonuje żądanie zwiazane z danym modułem i oczekuje odpowiedzi
		/// </summary>
		/// <param name="module_id">Identyfikator modulu</param>
		/// <param name="request">Wykonywane żądanie</param>
		/// <returns>Odpowiedź</returns>
		object Perform(long module_id, object request);
		/// <summary>
		/// Blokuje moduł i zwraca informację o blokadzie
		/// </summary>
		LockResult Lock(long module_id, LockType type);
		/// <summary>
		/// Zmienia stan modułu na operacyjny (czyli włacza go)
		/// </summary>
		/// <returns>
		/// <c>true</c> - gdy zakonczono pomyslnie
		/// <c>false</c> - gdy wystkapił błąd
		/// </returns>
		bool TurnOn(long module_id);
		/// <summary>
		/// Zmienia stan modułu na nieoperacyjny (czyli wyłącza go)
		/// </summary>
		/// <returns>
		/// <c>true</c> - gdy zakonczono pomyslnie
		/// <c>false</c> - gdy wystkapił błąd
		/// </returns>
		bool TurnOff(long module_id);
		#endregion
	}
	/// <summary>
	/// Wynik operacji blokowania
	/// </summary>
	public enum LockResult
	{
		/// <summary>
		/// Operacja zakończona sukcesem - modul zablokowany
		/// </summary>
		SUCCESS,
		/// <summary>
		/// Operacja zakończona niepowodzeniem - modul byl juz zablkowany
		/// </summary>
		LOCK_ALREADY_LOCKED,
		/// <summary>
		/// Operacja zakończona niepowodzeniem - modul nie byl zablokowany
		/// </summary>
		UNLOCK_NOT_LOCKED,
		/// <summary>
		/// Zwykły błąd
		/// </summary>
		FAILURE
	}
}
