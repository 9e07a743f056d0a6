// Stand-in for DotNetNuke (DotNetNuke.Framework.Reflection): makes the provider object that a provider section of web.config names.
using System;
using System.Linq;
using DotNetNuke.Framework.Providers;

namespace DotNetNuke.Framework
{
    public class Reflection
    {
        /// <summary>
        /// A new object of the type "{objectNamespace}.{default provider's name}" of the provider section objectProviderType
        /// (e.g. "data" with defaultProvider "SqlDataProvider"), found in the assembly objectAssemblyName, else in the
        /// assembly named like the namespace, else in any loaded assembly.
        /// </summary>
        public static object CreateObject(string objectProviderType, string objectNamespace, string objectAssemblyName)
        {
            var config = ProviderConfiguration.GetProviderConfiguration(objectProviderType);
            if (config == null) throw new InvalidOperationException("web.config has no dotnetnuke/" + objectProviderType + " provider section.");
            var typeName = objectNamespace + "." + config.DefaultProvider;
            var assemblyName = string.IsNullOrEmpty(objectAssemblyName) ? objectNamespace : objectAssemblyName;
            var type = Type.GetType(typeName + ", " + assemblyName, false)
                ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName, false)).FirstOrDefault(t => t != null);
            if (type == null) throw new TypeLoadException("The provider type " + typeName + " is not found.");
            return Activator.CreateInstance(type);
        }
    }
}
