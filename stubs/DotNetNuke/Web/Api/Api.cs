// Stand-in for DotNetNuke (DotNetNuke.Web.Api): the base of the modules' Web API controllers, their filters and route mapping.
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Entities.Users;
using DotNetNuke.Framework;

namespace DotNetNuke.Web.Api
{
    /// <summary>A Web API controller that knows its portal, its user and the module instance named by the ModuleId and TabId headers.</summary>
    public abstract class DnnApiController : ApiController
    {
        private ModuleInfo activeModule;

        public ModuleInfo ActiveModule => activeModule ?? (activeModule = FindModule(Request) ?? new ModuleInfo());

        public PortalSettings PortalSettings => PortalSettings.Current;

        public UserInfo UserInfo => UserController.Instance.GetCurrentUserInfo();

        internal static ModuleInfo FindModule(HttpRequestMessage request)
        {
            int.TryParse(Header(request, "ModuleId"), out var moduleId);
            int.TryParse(Header(request, "TabId"), out var tabId);
            return ModuleController.Instance.GetModule(moduleId, tabId);
        }

        internal static string Header(HttpRequestMessage request, string name)
        {
            return request.Headers.TryGetValues(name, out var values) ? values.FirstOrDefault() : null;
        }
    }

    /// <summary>Lets in a signed-in user who holds one of the static roles (or is a super user).</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public class DnnAuthorizeAttribute : AuthorizationFilterAttribute
    {
        public string StaticRoles { get; set; }

        public override void OnAuthorization(HttpActionContext actionContext)
        {
            var user = UserController.Instance.GetCurrentUserInfo();
            var roles = (StaticRoles ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(r => r.Trim());
            if (user.UserID < 0 || (!string.IsNullOrEmpty(StaticRoles) && !roles.Any(user.IsInRole)))
            {
                actionContext.Response = actionContext.Request.CreateResponse(HttpStatusCode.Unauthorized);
            }
        }
    }

    /// <summary>Refuses a request whose RequestVerificationToken header does not match the visitor's anti-forgery cookie.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class ValidateAntiForgeryTokenAttribute : AuthorizationFilterAttribute
    {
        public override void OnAuthorization(HttpActionContext actionContext)
        {
            var cookie = HttpContext.Current?.Request.Cookies[ServicesFramework.AntiForgeryName]?.Value;
            var header = DnnApiController.Header(actionContext.Request, "RequestVerificationToken");
            if (string.IsNullOrEmpty(cookie) || header != cookie)
            {
                actionContext.Response = actionContext.Request.CreateErrorResponse(HttpStatusCode.Unauthorized, "The anti-forgery token is missing or wrong.");
            }
        }
    }

    public interface IMapRoute
    {
        void MapHttpRoute(string moduleFolderName, string routeName, string url, string[] namespaces);
    }

    /// <summary>Implemented by a module to map its routes under /DesktopModules/{folder}/API/.</summary>
    public interface IServiceRouteMapper
    {
        void RegisterRoutes(IMapRoute mapRouteManager);
    }
}
