namespace PELDALIA.Common.Utils {
	using System.Reflection;

	/// <summary>
	/// Helper des attributs de l'assembly
	/// </summary>
	public class AssemblyHelper {
		/// <summary>
		/// Every property reads this assembly on each access, with nothing cached, so a null
		/// assembly makes every property throw.
		/// </summary>
		private Assembly _assembly;

		/// <summary>
		/// Constructeur de l'assemblyhelper
		/// </summary>
		/// <param name="assembly">assembly dont on veut l'helper</param>
		public AssemblyHelper(Assembly assembly) {
			_assembly = assembly;
		}

		/// <summary>
		/// Renvoie le Title de l'assembly
		/// </summary>
		public string Title {
			get {
				return GetAssemblyTitle(_assembly);
			}
		}

		/// <summary>
		/// Renvoie le nom complet de l'assembly
		/// </summary>
		public string FullName {
			get {
				return GetAssemblyFullName(_assembly);
			}
		}

		/// <summary>
		/// Renvoie la Description de l'assembly
		/// </summary>
		public string Description {
			get {
				return GetAssemblyDescription(_assembly);
			}
		}

		/// <summary>
		/// Renvoie le ProductName de l'assembly
		/// </summary>
		public string ProductName {
			get {
				return GetProductName(_assembly);
			}
		}

		/// <summary>
		/// Renvoie la TradeMark de l'assembly
		/// </summary>
		public string TradeMark {
			get {
				return GetTradeMark(_assembly);
			}
		}

		/// <summary>
		/// Renvoie la Copyright de l'assembly
		/// </summary>
		public string Copyright {
			get {
				return GetCopyright(_assembly);
			}
		}

		/// <summary>
		/// Renvoie la Version de l'assembly
		/// </summary>
		public string Version {
			// Always the full four-part form; the static overload with a field count gives a
			// shorter one.
			get {
				return GetAssemblyVersion(_assembly);
			}
		}

		/// <summary>
		/// Renvoie la Company de l'assembly
		/// </summary>
		public string Company {
			get {
				return GetAssemblyCompany(_assembly);
			}
		}

		/// <summary>
		/// Renvoie le attribut AssemblyTitle de l'assembly
		/// </summary>
		/// <param name="assembly">assembly</param>
		/// <returns>Title de l'assembly</returns>
		public static string GetAssemblyTitle(Assembly assembly) {
			// Stays empty when the attribute is absent, so callers get an empty string rather than
			// null; the other attribute readers follow the same pattern.
			string title = string.Empty;

			// IsDefined guards the read below, because GetCustomAttribute returns null for a
			// missing attribute and the result would then be dereferenced.
			if(System.Attribute.IsDefined(assembly, typeof(AssemblyTitleAttribute))) {
				AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)System.Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute));
				title = titleAttribute.Title;
			}

			return title;
		}

		/// <summary>
		/// Renvoie le nom complet de l'assembly
		/// </summary>
		/// <param name="assembly">assembly</param>
		/// <returns>nom complet de l'assembly</returns>
		public static string GetAssemblyFullName(Assembly assembly) {
			string name = string.Empty;

			name = assembly.FullName;

			return name;
		}

		/// <summary>
		/// Renvoie le attribut AssemblyDescription de l'assembly
		/// </summary>
		/// <param name="assembly">assembly</param>
		/// <returns>Description de l'assembly</returns>
		public static string GetAssemblyDescription(Assembly assembly) {
			string description = string.Empty;

			if(System.Attribute.IsDefined(assembly, typeof(AssemblyDescriptionAttribute))) {
				AssemblyDescriptionAttribute descriptionAttribute = (AssemblyDescriptionAttribute)System.Attribute.GetCustomAttribute(assembly, typeof(AssemblyDescriptionAttribute));
				description = descriptionAttribute.Description;
			}

			return description;
		}

		/// <summary>
		/// Renvoie le attribut ProductName de l'assembly
		/// </summary>
		/// <param name="assembly">assembly</param>
		/// <returns>ProductName de l'assembly</returns>
		public static string GetProductName(Assembly assembly) {
			string product = string.Empty;

			if(System.Attribute.IsDefined(assembly, typeof(AssemblyProductAttribute))) {
				AssemblyProductAttribute productAttribute = (AssemblyProductAttribute)System.Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
				product = productAttribute.Product;
			}

			return product;
		}

		/// <summary>
		/// Renvoie le attribut TradeMark de l'assembly
		/// </summary>
		/// <param name="assembly">assembly</param>
		/// <returns>TradeMark de l'assembly</returns>
		public static string GetTradeMark(Assembly assembly) {
			string trademark = string.Empty;

			if(System.Attribute.IsDefined(assembly, typeof(AssemblyTrademarkAttribute))) {
				AssemblyTrademarkAttribute productAttribute = (AssemblyTrademarkAttribute)System.Attribute.GetCustomAttribute(assembly, typeof(AssemblyTrademarkAttribute));
				trademark = productAttribute.Trademark;
			}

			return trademark;
		}

		/// <summary>
		/// Renvoie le attribut Copyright de l'assembly
		/// </summary>
		/// <param name="assembly">assembly</param>
		/// <returns>Copyright de l'assembly</returns>
		public static string GetCopyright(Assembly assembly) {
			string copyright = string.Empty;

			if(System.Attribute.IsDefined(assembly, typeof(AssemblyCopyrightAttribute))) {
				AssemblyCopyrightAttribute productAttribute = (AssemblyCopyrightAttribute)System.Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));
				copyright = productAttribute.Copyright;
			}

			return copyright;
		}

		/// <summary>
		/// Renvoie la version courante de l'assembly
		/// </summary>
		/// <param name="assembly">assembly</param>
		/// <returns>version courante de l'assembly</returns>
		public static string GetAssemblyVersion(Assembly assembly) {
			return assembly.GetName().Version.ToString();
		}

		/// <summary>
		/// Renvoie la version courante de l'assembly formattée
		/// </summary>
		/// <param name="assembly">assembly</param>
		/// <param name="fields">nb de capmps</param>
		/// <returns>version courante de l'assembly</returns>
		public static string GetAssemblyVersion(Assembly assembly, int fields) {
			return assembly.GetName().Version.ToString(fields);
		}

		/// <summary>
		/// Renvoie le attribut AssemblyCompany de l'assembly
		/// </summary>
		/// <param name="assembly">assembly</param>
		/// <returns>AssemblyCompany de l'assembly</returns>
		public static string GetAssemblyCompany(Assembly assembly) {
			string company = string.Empty;

			if(System.Attribute.IsDefined(assembly, typeof(AssemblyCompanyAttribute))) {
				AssemblyCompanyAttribute companyAttribute = (AssemblyCompanyAttribute)System.Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute));
				company = companyAttribute.Company;
			}

			return company;
		}
	}
}
