namespace PELDALIA.Common.UI {
	using System.Runtime.Serialization;
	using Properties;
	using System.Drawing;
	using Aurora.Diagramming.Elements;

	/// <summary>
	/// Un post it de PELDALIA
	/// </summary>
	[System.Serializable]
	public class PELDALIASticky : Sticky, ISerializable {
		/// <summary>
		/// Constructeur de l'objet
		/// </summary>
		public PELDALIASticky()
			: base(DiagramManager.Diagram) {
		}

		/// <summary>
		/// Constructeur de l'objet à partir de données sérialisées
		/// </summary>
		/// <param name="info">informations sur l'objet sérialisé</param>
		/// <param name="context">contexte de sérialisation</param>
		public PELDALIASticky(SerializationInfo info, StreamingContext context)
			: this() {

			// Each value is read in its own try, so a missing or unreadable entry keeps the
			// default from this() and the remaining values still load.
			try {
				this.Location = (Point)info.GetValue(Resources.UI_PELDALIASticky_Location, typeof(Point));
			}
			catch { }

			try {
				this.Size = (Size)info.GetValue(Resources.UI_PELDALIASticky_Size, typeof(Size));
			}
			catch { }

			try {
				this.RTF = info.GetString(Resources.UI_PELDALIASticky_Content);
			}
			catch { }
		}

		/// <summary>
		/// Permet de récupérer les informations sur l'objet à sérialiser
		/// </summary>
		/// <param name="info">informations sur l'objet sérialisé</param>
		/// <param name="context">contexte de sérialisation</param>
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			// These keys must stay identical to the ones read in the deserializing constructor, or
			// the value is silently skipped on load.
			info.AddValue(Resources.UI_PELDALIASticky_Location, this.Location);
			info.AddValue(Resources.UI_PELDALIASticky_Size, this.Size);
			info.AddValue(Resources.UI_PELDALIASticky_Content, this.RTF);
		}
	}
}
