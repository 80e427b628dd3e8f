using System;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace PELDALIA.Common.Macros
{
	/// <summary>
	/// Reprezentuje makro
	/// </summary>
	public interface IMacro : ISerializable
	{
		/// <summary>
		/// Zwraca lub ustawia nazwę makra
		/// </summary>
		string Name { get; set; }
		/// <summary>
		/// Zwraca lub ustawia nazwę pliku do którego makro jest zapisane
		/// </summary>
		string Filename { get; set; }
		/// <summary>
		/// Zwraca informację, czy makro jest odtwarzane
		/// </summary>
		bool IsPlaying { get; }
		/// <summary>
		/// Pobiera informacje o bieżącym elemencie
		/// </summary>
		IMacroItem Current { get; }
		/// <summary>
		/// Zaczyna odtwarzanie makra
		/// </summary>
		/// <returns>true jeśli się powodzi, w przeciwnym wypadku false</returns>
		bool Start();
		bool Pause();
		bool Resume();
		bool Stop();
		event EventHandler Started;
		event EventHandler Paused;
		event EventHandler Resumed;
		event ProgressChangedEventHandler ProgressChanged;
		event RunWorkerCompletedEventHandler Completed;
	}
}
