// Stand-in for DotNetNuke: maps the routes of every IServiceRouteMapper found in bin/ under /DesktopModules/{folder}/API/.
using System;
using System.Linq;
using System.Reflection;
using System.Web.Compilation;
using System.Web.Http;
using DotNetNuke.Web.Api;

namespace DotNetNuke.HostSite
{
    public class ServiceRouteMapper : IMapRoute
    {
        private readonly HttpConfiguration configuration;

        private ServiceRouteMapper(HttpConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public static void MapAll(HttpConfiguration configuration)
        {
            var mapper = new ServiceRouteMapper(configuration);
            foreach (var assembly in BuildManager.GetReferencedAssemblies().Cast<Assembly>())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types.Where(t => t != null).ToArray();
                }
                foreach (var type in types.Where(t => typeof(IServiceRouteMapper).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract))
                {
                    ((IServiceRouteMapper)Activator.CreateInstance(type)).RegisterRoutes(mapper);
                }
            }
        }

        public void MapHttpRoute(string moduleFolderName, string routeName, string url, string[] namespaces)
        {
            // The namespaces argument is ignored here, so controllers are found by name alone,
            // whereas DNN limits them to those namespaces.
            configuration.Routes.MapHttpRoute(moduleFolderName + "-" + routeName, "DesktopModules/" + moduleFolderName + "/API/" + url);
        }
    }
}
