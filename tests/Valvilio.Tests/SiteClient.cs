using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace Valvilio.Tests
{
	/// <summary>A visitor of the running site (scripts/test.sh starts it and names it in VALVILIO_SITE).</summary>
	public sealed class SiteClient : IDisposable
	{
		public static readonly string BaseUrl = (Environment.GetEnvironmentVariable("VALVILIO_SITE") ?? "http://127.0.0.1:8080").TrimEnd('/');

		/// <summary>The repository's folder; scripts/start.sh serves the site from its .site folder.</summary>
		public static string Root
		{
			get
			{
				var root = AppDomain.CurrentDomain.BaseDirectory;
				while (!File.Exists(Path.Combine(root, "Valvilio.sln"))) root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
				return root;
			}
		}

		private readonly HttpClient client;

		/// <summary>A visitor whose browser follows redirects; with followRedirects false, a redirect's page names its address.</summary>
		public SiteClient(bool followRedirects = true)
		{
			Cookies = new CookieContainer();
			client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = followRedirects }) { BaseAddress = new Uri(BaseUrl) };
		}

		public CookieContainer Cookies { get; }

		public HttpClient Http => client;

		public string Get(string path)
		{
			return client.GetStringAsync(path).Result;
		}

		/// <summary>Posts a page's form back (a postback) with the given fields.</summary>
		public string PostBack(string path, IDictionary<string, string> fields)
		{
			var form = HiddenFields(Get(path));
			foreach (var field in fields) form[field.Key] = field.Value;
			return client.PostAsync(path, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
		}

		/// <summary>The page's hidden fields (view state, event validation), by name.</summary>
		public static Dictionary<string, string> HiddenFields(string page)
		{
			var form = new Dictionary<string, string>();
			foreach (Match hidden in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
			{
				form[hidden.Groups[1].Value] = WebUtility.HtmlDecode(hidden.Groups[2].Value);
			}
			return form;
		}

		/// <summary>The page's form as a browser posts it: its inputs (checked boxes only, no buttons or files), the chosen
		/// option of each list (else the first) and its text areas, by name.</summary>
		public static Dictionary<string, string> FormFields(string page)
		{
			var form = new Dictionary<string, string>();
			foreach (Match input in Regex.Matches(page, "<input ([^>]*)>"))
			{
				string Attr(string name) => Regex.Match(input.Groups[1].Value, "\\b" + name + "=\"([^\"]*)\"") is var m && m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
				var type = Attr("type") ?? "text";
				if (string.IsNullOrEmpty(Attr("name")) || type == "submit" || type == "image" || type == "file" || ((type == "checkbox" || type == "radio") && Attr("checked") == null)) continue;
				form[Attr("name")] = string.IsNullOrEmpty(Attr("value")) && type == "checkbox" ? "on" : Attr("value") ?? "";
			}
			foreach (Match select in Regex.Matches(page, "<select[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
			{
				var option = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
				if (!option.Success) option = Regex.Match(select.Groups[2].Value, "<option value=\"([^\"]*)\"");
				if (option.Success) form[select.Groups[1].Value] = WebUtility.HtmlDecode(option.Groups[1].Value);
			}
			foreach (Match area in Regex.Matches(page, "<textarea[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
			{
				form[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\r', '\n'));
			}
			return form;
		}

		public SiteClient SignIn(string username, string password)
		{
			PostBack("/Login.aspx", new Dictionary<string, string> { ["Username"] = username, ["Password"] = password, ["LoginButton"] = "Login" });
			return this;
		}

		/// <summary>The tab and module ids of the page that the menu names.</summary>
		public (int TabId, int ModuleId) FindModule(string pageName)
		{
			var tabId = int.Parse(Regex.Match(Get("/Default.aspx"), "tabid=(\\d+)\">" + Regex.Escape(pageName) + "<").Groups[1].Value);
			var moduleId = int.Parse(Regex.Match(Get("/Default.aspx?tabid=" + tabId), "id=\"dnn_ctr(\\d+)_ModuleContent\"").Groups[1].Value);
			return (tabId, moduleId);
		}

		public void Dispose()
		{
			client.Dispose();
		}
	}
}
