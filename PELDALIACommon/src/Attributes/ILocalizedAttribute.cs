using System.Resources;

namespace PELDALIA.Common.Attributes
{
	/// <summary>
	/// Informacje o zlokalizowanym atrybucie
	/// </summary>
	public interface ILocalizedAttribute
	{
		/// <summary>
		/// Zwraca, czy atrybut jest lokalizowany
		/// </summary>
		bool IsLocalized { get; }

		/// <summary>
		/// Klasa dostępu do zasobów lokalizacji
		/// </summary>
		ResourceManager Resources { get; set; }

		/// <summary>
		/// Pobiera wartość atrybutu
		/// </summary>
		string Value { get; }
	}
}
