/*
 * Registers the module's Web API route under the TelneLio name, mapping {controller}/{action} to
 * controllers in the Services namespace.
 */
using DotNetNuke.Web.Api;

namespace Valvilio.DNN.Modules.FormBuilder.Services
{
    public class RouterMapper : IServiceRouteMapper
    {
        public void RegisterRoutes(IMapRoute mapRouteManager)
        {
            mapRouteManager.MapHttpRoute("TelneLio", "default", "{controller}/{action}", new[] { "Valvilio.DNN.Modules.FormBuilder.Services" });
        }
    }
}
