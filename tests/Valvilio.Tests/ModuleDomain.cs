using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Xml;
using MySqlConnector;
using Valvilio.DNN.Modules.BillingMgr;

namespace Valvilio.Tests
{
	/// <summary>
	/// The database the test command starts (127.0.0.1, port VALVILIO_DB_PORT), and an app domain set up as the site sets
	/// up a module: web.config's SiteSqlServer connection string and "data" provider section, a request with a session.
	/// </summary>
	public static class ModuleDomain
	{
		public static string ConnectionString =>
			"Server=127.0.0.1;Port=" + (Environment.GetEnvironmentVariable("VALVILIO_DB_PORT") ?? "3307") +
			";Database=valvilio;User ID=valvilio;Password=valvilio;Allow User Variables=true;Convert Zero Datetime=true";

		public static int Execute(string sql, params object[] values)
		{
			using (var connection = new MySqlConnection(ConnectionString))
			using (var command = new MySqlCommand(sql, connection))
			{
				for (var i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@" + i, values[i]);
				connection.Open();
				return Convert.ToInt32(command.ExecuteScalar() ?? 0);
			}
		}

		/// <summary>A new app domain whose configuration is the test assembly's plus the site's data settings; T is made in it.</summary>
		public static T Create<T>(out AppDomain domain) where T : MarshalByRefObject
		{
			var config = new XmlDocument();
			var ownConfig = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
			if (File.Exists(ownConfig)) config.Load(ownConfig);
			else config.LoadXml("<configuration />");
			var root = config.DocumentElement;
			var site = new XmlDocument();
			site.LoadXml(
				"<configuration><configSections><sectionGroup name=\"dotnetnuke\"><section name=\"data\" type=\"DotNetNuke.Framework.Providers.ProviderConfigurationHandler, DotNetNuke\" /></sectionGroup></configSections>" +
				"<connectionStrings><add name=\"SiteSqlServer\" connectionString=\"" + ConnectionString + "\" /></connectionStrings>" +
				"<dotnetnuke><data defaultProvider=\"SqlDataProvider\"><providers><clear /><add name=\"SqlDataProvider\" type=\"DotNetNuke.Data.DataContext, DotNetNuke\" connectionStringName=\"SiteSqlServer\" providerPath=\"\" objectQualifier=\"\" databaseOwner=\"\" /></providers></data></dotnetnuke></configuration>");
			foreach (var name in new[] { "connectionStrings", "dotnetnuke" })
			{
				var existing = root.SelectSingleNode(name);
				if (existing != null) root.RemoveChild(existing);
				root.PrependChild(config.ImportNode(site.DocumentElement.SelectSingleNode(name), true));
			}
			var sections = root.SelectSingleNode("configSections") ?? root.PrependChild(config.CreateElement("configSections"));
			root.PrependChild(sections);
			sections.AppendChild(config.ImportNode(site.DocumentElement.SelectSingleNode("configSections/sectionGroup"), true));
			var file = Path.Combine(Path.GetTempPath(), "valvilio-tests-" + Guid.NewGuid().ToString("N") + ".config");
			config.Save(file);
			domain = AppDomain.CreateDomain("module-" + typeof(T).Name, null, new AppDomainSetup
			{
				ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
				ConfigurationFile = file
			});
			return (T)domain.CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName);
		}

		/// <summary>
		/// Gives the calling domain a current request for the site's home page, with a session. Once a request is current,
		/// Mono reads configuration through the web's configuration system, which needs a hosted site: what the code reads
		/// from configuration (the data provider, the trace settings) is read before.
		/// </summary>
		public static void StartRequest()
		{
			DataProvider.Instance();
			System.Diagnostics.Trace.IndentSize = System.Diagnostics.Trace.IndentSize;
			var context = new HttpContext(new HttpRequest("Default.aspx", "http://localhost/Default.aspx", ""), new HttpResponse(TextWriter.Null));
			SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test", new SessionStateItemCollection(),
				new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
			HttpContext.Current = context;
		}
	}
}
