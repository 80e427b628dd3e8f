using System.Collections.Generic;
using System.Drawing;
using PELDALIA.Common.Attributes;
using PELDALIA.Common.Properties;
using System.ComponentModel;
using System.Drawing.Design;

namespace PELDALIA.Common.UI
{
	/// <summary>
	/// Kolory predefiniowane dla stanów widzetów
	/// </summary>
	[LocalizedCategory("Category_UI", typeof(Properties.LResources)), Settings,
	LocalizedDisplayName("UI_Colors_Name", typeof(Properties.LResources)), LocalizedDescription("UI_Colors_Description", typeof(Properties.LResources))]
	public static class Colors
	{
		private static Dictionary<Status, Color> _association;

		#region Pola publiczne
		/// <summary>
		/// Czerwony jako informacja o błędzie
		/// </summary>
		[LocalizedCategory("Category_Appearance", typeof(Properties.LResources)), LocalizedDisplayName("General_Error", typeof(Properties.LResources)), LocalizedDescription("UI_Colors_ERROR_Description", typeof(Properties.LResources)), Settings, DefaultValue(typeof(Color), "Color.Red")]
		public static Color ERROR = Color.Red;

		/// <summary>
		/// Zielony jako informacja o poprawości procesu lub wyniku
		/// </summary>
		[LocalizedCategory("Category_Appearance", typeof(Properties.LResources)), LocalizedDisplayName("General_OK", typeof(Properties.LResources)), LocalizedDescription("UI_Colors_OK_Description", typeof(Properties.LResources)), Settings, DefaultValue(typeof(Color), "Color.Green")]
		public static Color OK = Color.Green;

		/// <summary>
		/// Żółty jako informacja o ostrzeżeniu lub niepewnym wyniku
		/// </summary>
		[LocalizedCategory("Category_Appearance", typeof(Properties.LResources)), LocalizedDisplayName("General_Warning", typeof(Properties.LResources)), LocalizedDescription("UI_Colors_WARNING_Description", typeof(Properties.LResources)), Settings, DefaultValue(typeof(Color), "Color.Yellow")]
		public static Color WARNING = Color.Yellow;

		/// <summary>
		/// Czarny jako kolor domyślny
		/// </summary>
		[LocalizedCategory("Category_Appearance", typeof(Properties.LResources)), LocalizedDisplayName("General_Default", typeof(Properties.LResources)), LocalizedDescription("UI_Colors_DEFAULT_Description", typeof(Properties.LResources)), Settings, DefaultValue(typeof(Color), "Color.Black")]
		public static Color DEFAULT = Color.Black;
		#endregion

		/// <summary>
		/// The map takes a copy of the public colour fields once, so assigning to ERROR or another
		/// field later does not change Get; use Set.
		/// </summary>
		static Colors()
		{
			_association = new Dictionary<Status, Color>();
			_association.Add(Status.ERROR, ERROR);
			_association.Add(Status.NONE, DEFAULT);
			_association.Add(Status.OK, OK);
			_association.Add(Status.WARNING, WARNING);
		}

		#region Metody stastyczne
		/// <summary>
		/// Przypisuje nowy kolor stanowi
		/// </summary>
		/// <param name="status">Stan</param>
		/// <param name="color">Kolor</param>
		public static void Set(Status status, Color color)
		{
			// Set adds a status that has no entry and overwrites one that has.
			if (_association.ContainsKey(status))
				_association[status] = color;
			else _association.Add(status, color);
		}

		/// <summary>
		/// Pobiera kolor związany ze stanem
		/// </summary>
		/// <param name="status">Stan</param>
		/// <returns>Kolor związany ze stanem</returns>
		public static Color Get(Status status)
		{
			if (_association.ContainsKey(status))
				return _association[status];
			else return DEFAULT;
		}

		/// <summary>
		/// Pobiera pierwszy stan związany z kolorem. 
		/// Stan może wyrażać inny kolor!
		/// </summary>
		/// <param name="color">Kolor</param>
		/// <returns>Pierwszy stan związany z kolorem</returns>
		public static Status Get(Color color)
		{
			List<Status> statuses = GetAll(color);
			// When no status has the colour, this returns default(Status), not an error.
			return statuses.Count > 0 ? statuses[0] : new Status();
		}

		/// <summary>
		/// Pobiera wszystkie stany związane z kolorem
		/// </summary>
		/// <param name="color">Kolor</param>
		/// <returns>Stany związane z kolorem</returns>
		public static List<Status> GetAll(Color color)
		{
			List<Status> statuses = new List<Status>();
			foreach (KeyValuePair<Status, Color> pair in _association)
				if (pair.Value.ToArgb() == color.ToArgb()) statuses.Add(pair.Key);
			return statuses;
		}
		#endregion
	}
}
