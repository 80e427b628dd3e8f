using PELDALIA.Common.Modules;

namespace PELDALIA.Common.Events
{
	/// <summary>
	/// Argument otrzymywany przez metody powiązane z modułem
	/// </summary>
	public class ModuleEventArgs
	{
		private IModule _module;
		private object _tag;

		/// <summary>
		/// Inicjalizuje argument
		/// </summary>
		/// <param name="module">Moduł, z którym związane jest wywołanie</param>
		/// <param name="tag">Element dodatkowy, zależny od typu wywołania</param>
		public ModuleEventArgs(IModule module, object tag)
		{ _module = module; _tag = tag; }

		/// <summary>
		/// Inicjalizuje argument
		/// </summary>
		/// <param name="module">Moduł, z którym związane jest wywołanie</param>
		public ModuleEventArgs(IModule module)
			: this(module, null)
		{ }

		/// <summary>
		/// Pobiera lub ustawia moduł związany z wywoływaniem metody
		/// </summary>
		public virtual IModule Module { get { return _module; } set { _module = value; } }

		/// <summary>
		/// Pobiera lub ustawia element dodatkowy, zależny od wywołania
		/// </summary>
		public object Tag { get { return _tag; } set { _tag = value; } }
	}
}
