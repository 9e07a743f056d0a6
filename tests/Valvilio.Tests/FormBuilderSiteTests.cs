/*
 * Drives the running site over HTTP to check the Form Builder module. The tests check that its
 * page renders, that an administrator can save a template and read it back, and that a call with
 * no token, or from a plain user, is refused. Request builds every API call: it names the target
 * module with the TabId and ModuleId headers and, unless told not to, adds an anti-forgery token.
 * SiteClient supplies sign-in, the cookie jar and the module lookup.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Valvilio.Tests
{
	public class FormBuilderSiteTests
	{
		private const string Api = "/DesktopModules/TelneLio/API/FormBuilder/";

		private static HttpRequestMessage Request(HttpMethod method, string path, (int TabId, int ModuleId) module, SiteClient site, bool withToken = true)
		{
			var request = new HttpRequestMessage(method, path);
			request.Headers.Add("ModuleId", module.ModuleId.ToString());
			request.Headers.Add("TabId", module.TabId.ToString());
			if (withToken)
			{
				// The same fresh value goes into the cookie jar for the site's base address and
				// into the header, so each request carries a matching pair without first fetching
				// a token from the site.
				var token = Guid.NewGuid().ToString("N");
				site.Cookies.Add(new Uri(SiteClient.BaseUrl), new Cookie("__RequestVerificationToken", token));
				request.Headers.Add("RequestVerificationToken", token);
			}
			return request;
		}

		[Fact]
		public void PageShowsItsModule()
		{
			using (var site = new SiteClient())
			{
				var module = site.FindModule("Form Builder");

				Assert.Contains("<h2 class=\"Title\">Form Builder</h2>", site.Get("/Default.aspx?tabid=" + module.TabId));
			}
		}

		[Fact]
		public void AdministratorSavesThenGetsTheTemplate()
		{
			using (var site = new SiteClient().SignIn("admin", "Admin#2026"))
			{
				var module = site.FindModule("Form Builder");
				// An eight-hex-digit random suffix keeps the saved RegName distinct between runs.
				var name = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
				var body = new JObject
				{
					["ModuleType"] = "ValvilioRegPro",
					["AdminTemplate"] = "<label>lblName.Text</label>",
					["ClientTemplate"] = "<label>client</label>",
					["ModuleSettings"] = new JObject { ["RegName"] = name }.ToString(),
					["ArrayResources"] = new JObject { ["lblName.Text"] = "Name & title" }.ToString()
				};
				var save = Request(HttpMethod.Post, Api + "SaveFormBuilderTemplate", module, site);
				save.Content = new StringContent(body.ToString(), Encoding.UTF8, "application/json");
				Assert.Equal(HttpStatusCode.OK, site.Http.SendAsync(save).Result.StatusCode);

				// EditMode=2 is expected to return the admin template with each resource key
				// replaced by its value. Here lblName.Text becomes "Name & title", and the
				// ampersand is expected unescaped.
				var get = site.Http.SendAsync(Request(HttpMethod.Get, Api + "GetFormBuilderTemplate?ModuleType=ValvilioRegPro&EditMode=2", module, site)).Result;
				Assert.Equal("<label>Name & title</label>", (string)JObject.Parse(get.Content.ReadAsStringAsync().Result)["data"]);

				// EditMode=1 is expected to return a sample form with a FirstName field, not the
				// saved client template.
				var sample = site.Http.SendAsync(Request(HttpMethod.Get, Api + "GetFormBuilderTemplate?ModuleType=ValvilioRegPro&EditMode=1", module, site)).Result;
				Assert.Contains("name=\"FirstName\"", (string)JObject.Parse(sample.Content.ReadAsStringAsync().Result)["data"]);
			}
		}

		[Fact]
		public void RequestWithoutTokenOrByPlainUserIsRefused()
		{
			using (var admin = new SiteClient().SignIn("admin", "Admin#2026"))
			using (var user = new SiteClient().SignIn("user", "User#2026"))
			{
				var module = admin.FindModule("Form Builder");
				var path = Api + "GetFormBuilderTemplate?ModuleType=ValvilioRegPro&EditMode=1";

				// The first call is the administrator's but has no token, so only the missing
				// token can cause the 401. The second carries a token, so its refusal comes from
				// the plain user's rights.
				Assert.Equal(HttpStatusCode.Unauthorized, admin.Http.SendAsync(Request(HttpMethod.Get, path, module, admin, false)).Result.StatusCode);
				Assert.Equal(HttpStatusCode.Unauthorized, user.Http.SendAsync(Request(HttpMethod.Get, path, module, user)).Result.StatusCode);
			}
		}
	}
}
