using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace Valvilio.Tests
{
	/// <summary>A visitor of the running site (scripts/test.sh starts it and names it in VALVILIO_SITE).</summary>
	public sealed class SiteClient : IDisposable
	{
		public static readonly string BaseUrl = (Environment.GetEnvironmentVariable("VALVILIO_SITE") ?? "http://127.0.0.1:8080").TrimEnd('/');

		private readonly HttpClient client;

		public SiteClient()
		{
			Cookies = new CookieContainer();
			client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = true }) { BaseAddress = new Uri(BaseUrl) };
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
			var page = Get(path);
			var form = new Dictionary<string, string>(fields);
			foreach (Match hidden in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
			{
				if (!form.ContainsKey(hidden.Groups[1].Value)) form[hidden.Groups[1].Value] = WebUtility.HtmlDecode(hidden.Groups[2].Value);
			}
			return client.PostAsync(path, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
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
