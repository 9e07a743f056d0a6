// Stand-in for DotNetNuke (DotNetNuke.Entities.Modules): module instances, their settings and the base of module controls.
using System;
using System.Collections;
using System.IO;
using System.Web.UI;
using DotNetNuke.Data;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Entities.Users;

namespace DotNetNuke.Entities.Modules
{
    /// <summary>One module on one page (a tab-module), with its module and tab-module settings.</summary>
    public class ModuleInfo
    {
        public int ModuleID { get; set; } = -1;

        public int TabModuleID { get; set; } = -1;

        public int TabID { get; set; } = -1;

        public int PortalID { get; set; }

        public int ModuleDefID { get; set; }

        public string ModuleTitle { get; set; }

        public string FriendlyName { get; set; }

        public string DesktopModuleFolder { get; set; }

        public bool IsDeleted { get; set; }

        /// <summary>The installed desktop module that this module is an instance of.</summary>
        public DesktopModuleInfo DesktopModule => HostData.Single<DesktopModuleInfo>(
            "SELECT dm.* FROM DesktopModules dm JOIN ModuleDefinitions md ON md.DesktopModuleID = dm.DesktopModuleID WHERE md.ModuleDefID = @0", ModuleDefID) ?? new DesktopModuleInfo();

        public Hashtable ModuleSettings => ToHashtable(HostData.Settings("ModuleSettings", "ModuleID", ModuleID));

        public Hashtable TabModuleSettings => ToHashtable(HostData.Settings("TabModuleSettings", "TabModuleID", TabModuleID));

        private static Hashtable ToHashtable(System.Collections.Generic.Dictionary<string, string> settings)
        {
            var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
            foreach (var setting in settings) table[setting.Key] = setting.Value;
            return table;
        }
    }

    public class ModuleController
    {
        internal const string ModuleQuery =
            "SELECT m.ModuleID, tm.TabModuleID, tm.TabID, m.PortalID, m.ModuleDefID, m.ModuleTitle, md.FriendlyName, dm.FolderName AS DesktopModuleFolder " +
            "FROM TabModules tm JOIN Modules m ON m.ModuleID = tm.ModuleID JOIN ModuleDefinitions md ON md.ModuleDefID = m.ModuleDefID " +
            "JOIN DesktopModules dm ON dm.DesktopModuleID = md.DesktopModuleID ";

        public static ModuleController Instance { get; } = new ModuleController();

        public ModuleInfo GetModule(int moduleId, int tabId)
        {
            return HostData.Single<ModuleInfo>(ModuleQuery + "WHERE m.ModuleID = @0 AND tm.TabID = @1", moduleId, tabId);
        }

        /// <summary>The module on its first page (by tab-module), or null.</summary>
        public ModuleInfo GetModule(int moduleId)
        {
            return HostData.Single<ModuleInfo>(ModuleQuery + "WHERE m.ModuleID = @0 ORDER BY tm.TabModuleID", moduleId);
        }

        /// <summary>The first module of the portal whose module definition has that friendly name, or null.</summary>
        public ModuleInfo GetModuleByDefinition(int portalId, string friendlyName)
        {
            return HostData.Single<ModuleInfo>(ModuleQuery + "WHERE m.PortalID = @0 AND md.FriendlyName = @1 ORDER BY tm.TabModuleID", portalId, friendlyName);
        }

        /// <summary>The modules on the page, by module ID.</summary>
        public System.Collections.Generic.Dictionary<int, ModuleInfo> GetTabModules(int tabId)
        {
            var modules = new System.Collections.Generic.Dictionary<int, ModuleInfo>();
            foreach (var module in HostData.Query<ModuleInfo>(ModuleQuery + "WHERE tm.TabID = @0 ORDER BY tm.TabModuleID", tabId)) modules[module.ModuleID] = module;
            return modules;
        }

        public void UpdateModuleSetting(int moduleId, string settingName, string settingValue)
        {
            HostData.Execute("REPLACE INTO ModuleSettings (ModuleID, SettingName, SettingValue) VALUES (@0, @1, @2)", moduleId, settingName, settingValue);
        }

        public void UpdateTabModuleSetting(int tabModuleId, string settingName, string settingValue)
        {
            HostData.Execute("REPLACE INTO TabModuleSettings (TabModuleID, SettingName, SettingValue) VALUES (@0, @1, @2)", tabModuleId, settingName, settingValue);
        }
    }

    /// <summary>What a module control knows of the module instance it shows.</summary>
    public class ModuleInstanceContext
    {
        public ModuleInfo Configuration { get; set; } = new ModuleInfo();

        public int ModuleId => Configuration.ModuleID;

        public int TabModuleId => Configuration.TabModuleID;

        public int TabId => Configuration.TabID;

        public int PortalId => Configuration.PortalID;

        public Hashtable Settings
        {
            get
            {
                var settings = Configuration.ModuleSettings;
                foreach (DictionaryEntry setting in Configuration.TabModuleSettings) settings[setting.Key] = setting.Value;
                return settings;
            }
        }
    }

    /// <summary>The base of every module control: the host sets ModuleConfiguration when it loads the control.</summary>
    public class PortalModuleBase : UserControl
    {
        private string localResourceFile;
        private Hashtable settings;

        public ModuleInstanceContext ModuleContext { get; } = new ModuleInstanceContext();

        public ModuleInfo ModuleConfiguration
        {
            get => ModuleContext.Configuration;
            set
            {
                ModuleContext.Configuration = value;
                settings = null;
            }
        }

        public int ModuleId => ModuleContext.ModuleId;

        public int TabModuleId => ModuleContext.TabModuleId;

        public int TabId => ModuleContext.TabId;

        public int PortalId => ModuleContext.PortalId;

        public Hashtable Settings => settings ?? (settings = ModuleContext.Settings);

        public PortalSettings PortalSettings => PortalSettings.Current;

        public UserInfo UserInfo => UserController.Instance.GetCurrentUserInfo();

        public int UserId => UserInfo.UserID;

        public string ControlPath => TemplateSourceDirectory + "/";

        public string LocalResourceFile
        {
            get => localResourceFile ?? ControlPath + "App_LocalResources/" + Path.GetFileName(AppRelativeVirtualPath);
            set => localResourceFile = value;
        }

        /// <summary>The URL that loads the module's control of that key on the current page (Default.aspx?tabid=..&amp;ctl=..&amp;mid=..).</summary>
        public string EditUrl(string controlKey)
        {
            return Common.Globals.NavigateURL(TabId, controlKey, "mid=" + ModuleId);
        }

        /// <summary>As EditUrl(controlKey), with keyName=keyValue and further "name=value" parameters in the query.</summary>
        public string EditUrl(string keyName, string keyValue, string controlKey, params string[] additionalParameters)
        {
            var parameters = new System.Collections.Generic.List<string> { "mid=" + ModuleId };
            if (!string.IsNullOrEmpty(keyName)) parameters.Add(keyName + "=" + System.Web.HttpUtility.UrlEncode(keyValue));
            parameters.AddRange(additionalParameters ?? new string[0]);
            return Common.Globals.NavigateURL(TabId, controlKey, parameters.ToArray());
        }

        private int nextActionId;

        /// <summary>A new ID for each action the control adds to its menu.</summary>
        public int GetNextActionID()
        {
            return ++nextActionId;
        }
    }

    public class DesktopModuleInfo
    {
        public int DesktopModuleID { get; set; }

        public string ModuleName { get; set; }

        public string FolderName { get; set; }

        public DateTime CreatedOnDate { get; set; }
    }

    public class DesktopModuleController
    {
        /// <summary>The installed desktop module of that name; its CreatedOnDate is when the host first installed it.</summary>
        public static DesktopModuleInfo GetDesktopModuleByModuleName(string moduleName, int portalId)
        {
            return HostData.Single<DesktopModuleInfo>("SELECT * FROM DesktopModules WHERE ModuleName = @0", moduleName);
        }
    }
}
