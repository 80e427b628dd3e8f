namespace PELDALIA.Common.Modules
{
	/// <summary>
	/// Metoda obsługująca zdarzenie połączenia
	/// </summary>
	/// <param name="sender">Źródło zdarzenia</param>
	/// <param name="port">Drugi element połączenia</param>
	/// <param name="type">Rodzaj połączenia</param>
	public delegate void ConnectionEventHandler(IModule sender, IModule port, ConnectionType type);

	/// <summary>
	/// Metoda obsługująca zdarzenie połączenia
	/// </summary>
	/// <param name="sender">Źródło zdarzenia</param>
	/// <param name="module">Drugi element połączenia</param>
	/// <param name="type">Rodzaj połączenia</param>
	/// <param name="cancel">Przerywa połączenie jeżeli wartość to true</param>
	public delegate void CancellableConnectionEventHandler(IModule sender, IModule module, ConnectionType type, ref bool cancel);

	/// <summary>
	/// Metoda obsługująca zdarzenie połączenia
	/// </summary>
	/// <param name="sender">Źródło zdarzenia</param>
	/// <param name="port">Drugi element połączenia</param>
	/// <param name="this_endpoint">Rodzaj połączenia</param>
	public delegate void ConnectionPortEventHandler(ModulePort sender, ModulePort port, ConnectionType this_endpoint);

	/// <summary>
	/// Metoda obsługująca zdarzenie połączenia
	/// </summary>
	/// <param name="sender">Źródło zdarzenia</param>
	/// <param name="port">Drugi element połączenia</param>
	/// <param name="this_endpoint">Rodzaj połączenia</param>
	/// <param name="cancel">Przerywa połączenie jeżeli wartość to true</param>
	public delegate void CancellableConnectionPortEventHandler(ModulePort sender, ModulePort port, ConnectionType this_endpoint, ref bool cancel);

	/// <summary>
	/// Rodzaj połączenia na danym końcu połączenia
	/// </summary>
	public enum ConnectionType
	{
		/// <summary>
		/// Wejście
		/// </summary>
		INPUT,
		/// <summary>
		/// Wyjście
		/// </summary>
		OUTPUT
	}
}
