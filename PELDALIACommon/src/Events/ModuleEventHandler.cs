namespace PELDALIA.Common.Events
{
	/// <summary>
	/// Metoda wywoływana przez zdarzenie związane z modułem
	/// </summary>
	/// <param name="sender">Obiekt, który wygenerował zdarzenie</param>
	/// <param name="e">Argument związany ze zdarzeniem</param>
	public delegate void ModuleEventHandler(object sender, ModuleEventArgs e);

	/// <summary>
	/// Metoda wywoływana przez zdarzenie związane z modułem
	/// </summary>
	/// <param name="sender">Obiekt, który wygenerował zdarzenie</param>
	/// <param name="e">Argument związany ze zdarzeniem</param>
	/// <param name="cancel">Określa, czy proces ma zostać anulowany</param>
	public delegate void ModuleCancellableEventHandler(object sender, ModuleEventArgs e, ref bool cancel);
}
