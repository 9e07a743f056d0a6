// Stand-in for DotNetNuke (DotNetNuke.Entities.Modules.ModuleSettingsBase): the base of a module's settings control.
namespace DotNetNuke.Entities.Modules
{
    /// <summary>
    /// The host's module settings page shows the control and calls LoadSettings as it loads, and UpdateSettings when the
    /// administrator saves; the control reads Settings and writes through ModuleController.
    /// </summary>
    public class ModuleSettingsBase : PortalModuleBase
    {
        public virtual void LoadSettings()
        {
        }

        public virtual void UpdateSettings()
        {
        }
    }
}
