using System;

namespace PELDALIA.Common.Attributes
{
	/// <summary>
	/// Oznacza, że wydarzenie jest przeznaczone do zarządzania uprawnieniami przez menadżery uprawnień
	/// </summary>
	[AttributeUsage(AttributeTargets.Event)]
	public class ManagableEventAttribute : Attribute
	{
		/// <summary>
		/// Inicjalizuje atrybut
		/// </summary>
		public ManagableEventAttribute()
			: base()
		{	}
	}
}
