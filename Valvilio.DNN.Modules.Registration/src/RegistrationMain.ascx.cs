/*
 * Hosts one checkout step control, chosen from the "ctlname" query value, inside a placeholder,
 * then runs the licensing check. Page_Load checks the requested name against four known steps and
 * chooses the control file. LoadControlType loads that file and attaches it to this module's
 * configuration. UseNewLicense reads product details from assembly metadata and passes them to the
 * base class overload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Linq;
using DotNetNuke.Common;
using System.Reflection;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Modules.Actions;
using Valvilio.Modules.Common;

namespace Valvilio.DNN.Modules.Registration
{
    public partial class RegistrationMain : ValvilioModuleBase, IActionable
    {
        #region Class Variables
        protected string controlToLoad_1 = string.Empty;
        #endregion

        #region Overriden Properties
        protected override System.Web.UI.Control ModuleContainer { get { return this.plhControl; } }
        /// <summary>
        /// Adds the BusinessControl flag to the flags the base class already sets.
        /// </summary>
        protected override ValvilioModuleFlags ModuleFlags { get { return ValvilioModuleFlags.BusinessControl | base.ModuleFlags; } }
        #endregion

        #region IActionable Methods
        public ModuleActionCollection ModuleActions
        {
            get
            {
                ModuleActionCollection Actions = new ModuleActionCollection();
                // Both menu actions need Edit access and link to module controls through EditUrl.
                Actions.Add(GetNextActionID(), "Manage License", ModuleActionType.AddContent, string.Empty, string.Empty, EditUrl("ManageLicense"), false, DotNetNuke.Security.SecurityAccessLevel.Edit, true, true);
                Actions.Add(GetNextActionID(), "Manage Products", ModuleActionType.AddContent, string.Empty, string.Empty, EditUrl("ManageProducts"), false, DotNetNuke.Security.SecurityAccessLevel.Edit, true, true);
                return Actions;
            }
        }
        #endregion

        #region Page Events
        protected void Page_Load(object sender, EventArgs e)
        {
            string controltype = Request.QueryString["ctlname"];
            // Only these four names are accepted, ignoring case, and anything else becomes
            // "Step1". The name from the array is used, so "step2" becomes "Step2" and loads
            // "Step2.ascx".
            controltype = new[] { "Step1", "Step2", "Confirm", "ConfirmStatus" }
                .FirstOrDefault(c => c.Equals(controltype, StringComparison.OrdinalIgnoreCase)) ?? "Step1";

            if (controltype.Equals("Step2", StringComparison.OrdinalIgnoreCase))
            {
                bool singlePageCheckout = false;
                // Convert.ToString turns a missing setting into an empty string, which fails to
                // parse and leaves single-page checkout off.
                if (bool.TryParse(Convert.ToString(Settings["SinglePageCheckout"]), out singlePageCheckout) && singlePageCheckout)
                {
                    // With single-page checkout on, Step2 is skipped by redirecting back to Step1.
                    // The one-argument Response.Redirect ends the request, so the control is not
                    // loaded.
                    Response.Redirect(Globals.NavigateURL(string.Empty, "ctlname=Step1"));
                }
            }
            controlToLoad_1 = controltype + ".ascx";

            LoadControlType();
            UseNewLicense();
        }
        #endregion

        #region Methods
        void LoadControlType()
        {
            var child_control = (DotNetNuke.Entities.Modules.PortalModuleBase)LoadControl(controlToLoad_1);
            // The ID is the file name without ".ascx", for example "Confirm".
            child_control.ID = Path.GetFileNameWithoutExtension(controlToLoad_1);
            // Gives the child control this module's configuration, so it reads the same settings.
            child_control.ModuleConfiguration = ModuleConfiguration;
            // The placeholder is cleared first, so only one step control is ever hosted.
            plhControl.Controls.Clear();
            plhControl.Controls.Add(child_control);
        }

        private void UseLicense()
        {
            string host = Request.Url.Host;
            DateTime install = RegistrationController.GetInstallDate();

            // Licenses are looked up by request host and portal, and then passed with the install
            // date to the overload.
            IEnumerable<string> recLicense = RegistrationController.ListLicense(host, PortalId);

            UseLicense(recLicense, install);

        }

        private void UseNewLicense()
        {
            string product = FileVersionInfo.GetVersionInfo(Assembly.GetCallingAssembly().Location).ProductName;
            // Passing the version through Version normalises it. For example, "01.2.0" becomes
            // "1.2.0". A version string that does not parse throws.
            string version = new Version(FileVersionInfo.GetVersionInfo(Assembly.GetCallingAssembly().Location).ProductVersion).ToString();
            string internalname = ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute), false)).Title;

            UseNewLicense(product, version, internalname);

        }

        #endregion
    }
}
