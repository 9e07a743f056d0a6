// Stand-in for DotNetNuke: installs the modules' .dnn manifests (desktop modules, definitions, control keys and sources)
// into the host's tables, and gives each module definition a page with one instance of it the first time.
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DotNetNuke.Data;

namespace DotNetNuke.HostSite
{
    public static class ManifestInstaller
    {
        public static void InstallAll(string desktopModulesPath)
        {
            if (!Directory.Exists(desktopModulesPath)) return;
            foreach (var manifest in Directory.GetFiles(desktopModulesPath, "*.dnn", SearchOption.AllDirectories).OrderBy(f => f))
            {
                Install(XDocument.Load(manifest));
            }
        }

        public static void Install(XDocument manifest)
        {
            // Only the desktopModule parts of the manifest are read, whereas DNN's installer also
            // runs the package's SQL scripts and installs its files and assemblies.
            foreach (var desktopModule in manifest.Descendants("desktopModule"))
            {
                var moduleName = (string)desktopModule.Element("moduleName");
                var folderName = (string)desktopModule.Element("foldername");
                var friendlyName = (string)desktopModule.Parent?.Parent?.Parent?.Element("friendlyName") ?? moduleName;
                HostData.Execute(
                    "INSERT INTO DesktopModules (ModuleName, FriendlyName, FolderName, BusinessControllerClass) VALUES (@0, @1, @2, @3) " +
                    "ON DUPLICATE KEY UPDATE FriendlyName = @1, FolderName = @2, BusinessControllerClass = @3",
                    moduleName, friendlyName, folderName, (string)desktopModule.Element("businessControllerClass"));
                var desktopModuleId = HostData.Single<int>("SELECT DesktopModuleID FROM DesktopModules WHERE ModuleName = @0", moduleName);

                foreach (var definition in desktopModule.Descendants("moduleDefinition"))
                {
                    var definitionName = (string)definition.Element("definitionName") ?? (string)definition.Element("friendlyName");
                    HostData.Execute(
                        "INSERT INTO ModuleDefinitions (DesktopModuleID, FriendlyName, DefinitionName) VALUES (@0, @1, @2) ON DUPLICATE KEY UPDATE FriendlyName = @1",
                        desktopModuleId, (string)definition.Element("friendlyName"), definitionName);
                    var moduleDefId = HostData.Single<int>("SELECT ModuleDefID FROM ModuleDefinitions WHERE DesktopModuleID = @0 AND DefinitionName = @1", desktopModuleId, definitionName);

                    foreach (var control in definition.Descendants("moduleControl"))
                    {
                        HostData.Execute(
                            "INSERT INTO ModuleControls (ModuleDefID, ControlKey, ControlSrc, ControlTitle, ControlType) VALUES (@0, @1, @2, @3, @4) " +
                            "ON DUPLICATE KEY UPDATE ControlSrc = @2, ControlTitle = @3, ControlType = @4",
                            moduleDefId, (string)control.Element("controlKey") ?? "", (string)control.Element("controlSrc"),
                            (string)control.Element("controlTitle"), (string)control.Element("controlType") ?? "View");
                    }

                    // Unlike DNN's installer, which only registers the module, this stub also
                    // places each new definition on a page of its own, titled with the
                    // definition's friendly name.
                    PlaceOnOwnPage(moduleDefId, (string)definition.Element("friendlyName"));
                }
            }
        }

        private static void PlaceOnOwnPage(int moduleDefId, string title)
        {
            if (HostData.Single<int>("SELECT COUNT(*) FROM Modules WHERE ModuleDefID = @0", moduleDefId) > 0) return;
            HostData.Execute("INSERT IGNORE INTO Tabs (PortalID, TabName, Title, TabOrder) SELECT 0, @0, @0, COALESCE(MAX(TabOrder), 0) + 1 FROM Tabs", title);
            var tabId = HostData.Single<int>("SELECT TabID FROM Tabs WHERE PortalID = 0 AND TabName = @0", title);
            HostData.Execute("INSERT INTO Modules (PortalID, ModuleDefID, ModuleTitle) VALUES (0, @0, @1)", moduleDefId, title);
            var moduleId = HostData.Single<int>("SELECT MAX(ModuleID) FROM Modules WHERE ModuleDefID = @0", moduleDefId);
            HostData.Execute("INSERT INTO TabModules (TabID, ModuleID) VALUES (@0, @1)", tabId, moduleId);
        }
    }
}
