namespace PELDALIA.Common {
	using Plugins;
	using System.Collections.Generic;
	using Drivers;
	using Utils.RF;
	using Server;
	using System.ComponentModel;

	/// <summary>
	/// Gestionnaire global de PELDALIA
	/// </summary>
	public class PELDALIAManager {
		/// <summary>
		/// État de peldalia
		/// </summary>
		protected PELDALIAState _peldalia_status;

		/// <summary>
		/// Singleton du manager
		/// </summary>
		protected static PELDALIAManager _manager;

		/// <summary>
		/// Constructeur du Gestionnaire de peldalia
		/// </summary>
		/// <param name="server">serveur a utiliser</param>
		/// <param name="tp">paramètres de transmission par défaut</param>
		/// <param name="tps">paramètres de transmission prédéfinis</param>
		/// <param name="cp">plans de fréquences par défaut</param>
		/// <param name="cps">plans de fréquences prédéfinis</param>
		/// <param name="state">Objet d'état de peldalia</param>
		protected PELDALIAManager(IServer server, TransmissionParameters tp, List<TransmissionParameters> tps, ChannelPlan cp, List<ChannelPlan> cps, PELDALIAState state) {
			//Initialisation du gestionnaire de plugins et de drivers
			if(server != null)ServerManager.CreateManager(server);
			string plugs = PluginManager.PluginsFullPath;
			string drivs = DriverManager.DriversFullPath;

			//Initialisation des paramètres de peldalia
			SetDefaultTransmissionParameters(tp);
			SetTransmissionParametersPresets(tps);
			SetDefaultChannelPlan(cp);
			SetChannelPlanPresets(cps);

			//Enregistrement de l'état
			_peldalia_status = state;
		}

		/// <summary>
		/// Instancie le GSIGIT
		/// </summary>
		/// <param name="server">Serveur à utiliser</param>
		/// <param name="tp">paramètres de transmission par défaut</param>
		/// <param name="tps">paramètres de transmission prédéfinis</param>
		/// <param name="cp">plans de fréquences par défaut</param>
		/// <param name="cps">plans de fréquences prédéfinis</param>
		/// <param name="state">objet d'état de peldalia</param>
		/// <returns>un gestionnaire global créé par la fonction ou null si il en existe déjà un</returns>
		public static PELDALIAManager Instanciate(IServer server, TransmissionParameters tp, List<TransmissionParameters> tps, ChannelPlan cp, List<ChannelPlan> cps, PELDALIAState state) {
			// Only the first call builds the manager; later calls return null and ignore all their
			// arguments, including the server and presets.
			if(_manager == null) {
				_manager = new PELDALIAManager(server, tp, tps, cp, cps, state);
				return _manager;
			}
			return null;
		}

		/// <summary>
		/// Spécifie le serveur à utiliser
		/// </summary>
		/// <param name="server">serveur à utiliser</param>
		/// <returns>True si le serveur a été pris en compte</returns>
		public static bool SetServer(IServer server) {
			// Lets a server be supplied after Instanciate was given null; once HasServer is true,
			// any later server is refused and false is returned.
			if(!ServerManager.HasServer) {
				ServerManager.CreateManager(server);
				return true;
			} else
				return false;
		}

		/// <summary>
		/// Réupére l'état courant de peldalia
		/// </summary>
		public static PELDALIAState State {
			get {
				// Null until Instanciate has run, and also when Instanciate was given a null
				// state.
				return _manager == null ? null:_manager._peldalia_status;
			}
		}

		/// <summary>
		/// Renvoie le chemin complet vers le répertoire d'utilisateur de PELDALIA
		/// </summary>
		public static string UserDir {
			get {
				// Path under the user's Personal (Documents) folder; it is only computed here, and
				// the directory is not created.
				return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), Properties.Resources.PELDALIAUserDir);
			}
		}

		/// <summary>
		/// Lance tous les plugins
		/// </summary>
		public void StartPlugins() {
			PluginManager.StartPlugins();
		}

		/// <summary>
		/// Arrête tous les plugins
		/// </summary>
		public void StopPlugins() {
			PluginManager.StopPlugins();
		}

		/// <summary>
		/// Correspond à la spécification de la disponibilité du plugin
		/// </summary>
		/// <param name="plugin_name">nom de type du plugin</param>
		/// <param name="available">true si on veut le rendre accessible, false sinon</param>
		/// <returns>true si le plugin a été trouvé, false sinon</returns>
		public bool SetPluginAvailability(string plugin_name, bool available) {
			// Matches the type's full name exactly and case-sensitively, not the short class name;
			// only the first matching plugin is changed.
			foreach(APlugin p in Plugins) {
				if(p.GetType().FullName == plugin_name) {
					p.Meta.SetAvalability(available);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Renvoie la liste des plugins trouvés (types chargés)
		/// </summary>
		[Browsable(false)]
		public List<APlugin> Plugins {
			get {
				return PluginManager.Plugins;
			}
		}

		/// <summary>
		/// Renvoie la liste des plugins disponbiles (types chargés) -> filtré
		/// </summary>
		[Browsable(false)]
		public List<APlugin> AvailablePlugins {
			get {
				return PluginManager.AvailablePlugins;
			}
		}

		/// <summary>
		/// Active ou pas un driver
		/// </summary>
		/// <param name="driver_name">Nom de type du driver</param>
		/// <param name="available">True si on veut le rendre disponible, false sinon</param>
		/// <returns>true si le driver a été trouvé, false sinon</returns>
		public bool SetDriverAvailability(string driver_name, bool available) {
			// Same full-name lookup as for plugins; false means no loaded driver has that type
			// name.
			foreach(ADriver p in Drivers) {
				if(p.GetType().FullName == driver_name) {
					p.Meta.SetAvalability(available);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Renvoie le driver préféré pour ce type de document
		/// </summary>
		/// <param name="type">le type de document</param>
		/// <returns>le driver utilisé</returns>
		public ADriver GetPreferedDriverFor(string type) {
			return DriverManager.GetPreferedDriverFor(type);
		}

		/// <summary>
		/// Spécifie le driver préféré pour ce type de document
		/// </summary>
		/// <param name="type">le type du document</param>
		/// <param name="driver">le driver à utiliser</param>
		public bool SetPreferedDriverFor(string type, ADriver driver) {
			return DriverManager.SetPreferedDriverFor(type, driver);
		}

		/// <summary>
		/// Renvoie la liste des drivers trouvés (types chargés)
		/// </summary>
		[Browsable(false)]
		public List<ADriver> Drivers {
			get {
				return DriverManager.Drivers;
			}
		}

		/// <summary>
		/// Renvoie la liste des drivers disponglbes (types chargés) -> filtré
		/// </summary>
		[Browsable(false)]
		public List<ADriver> AvailableDrivers {
			get {
				return DriverManager.AvailableDrivers;
			}
		}


		/// <summary>
		/// Spécifie le plan de fréquences par défaut
		/// </summary>
		/// <param name="cp">plan de fréquences par défaut</param>
		public void SetDefaultChannelPlan(ChannelPlan cp) {
			// These setters write static properties of ChannelPlan and TransmissionParameters, so
			// a change is seen by all code using those types, not just this manager.
			ChannelPlan.Default = cp;
		}

		/// <summary>
		/// Spécifie les plans de fréquences prédéfinis
		/// </summary>
		/// <param name="cps">liste des plans de fréquences prédéfinis</param>
		public void SetChannelPlanPresets(List<ChannelPlan> cps) {
			ChannelPlan.Presets = cps;
		}

		/// <summary>
		/// Spécifie les paramètres de transmission par défaut
		/// </summary>
		/// <param name="tp">paramètres de transmission par défaut</param>
		public void SetDefaultTransmissionParameters(TransmissionParameters tp) {
			TransmissionParameters.Default = tp;
		}

		/// <summary>
		/// Spécifie les paramètres de transmission prédéfinis
		/// </summary>
		/// <param name="tps">liste de paramètres de transmission à appliquer</param>
		public void SetTransmissionParametersPresets(List<TransmissionParameters> tps) {
			TransmissionParameters.Presets = tps;
		}
	}
}
