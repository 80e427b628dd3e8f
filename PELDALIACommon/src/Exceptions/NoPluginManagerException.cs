namespace PELDALIA.Common.Exceptions
{
	/// <summary>
	/// Wyjątek otrzymywany, gdy element nie jest w stanie zinicjować/używać ustawień wtyczek.
	/// </summary>
	public class NoPluginManagerException : PluginException
	{
		/// <summary>
		/// Inicjalizuje wyjątek
		/// </summary>
		public NoPluginManagerException() { }
	}
}
