/*
 * Base class for DNN modules. On init it adds the shared stylesheets and a date-time script to the
 * page head, and it offers helpers that derived modules call to add a sign-in dialog or to enforce
 * licensing. Derived classes override the virtual properties to set the login URLs, the container
 * that receives added controls and the flags they need licensed. UseLicense checks keys for the
 * request host through PrilaRen. UseNewLicense instead asks LicensingManager.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Entities.Modules;
using SelsaVan.Service.License.Components;

namespace Valvilio.Modules.Common
{
    public abstract class ValvilioModuleBase : PortalModuleBase
    {
        protected virtual string LoginUrl => FormsAuthentication.LoginUrl;

        protected virtual string RegisterUrl => FormsAuthentication.LoginUrl;

        /// <summary>
        /// Defaults to requiring sign-in for anonymous users. HttpContext.Current must be available
        /// when this is read.
        /// </summary>
        protected virtual bool RequireSignIn => !HttpContext.Current.User.Identity.IsAuthenticated;

        protected virtual Control ModuleContainer => this;

        protected virtual ValvilioModuleFlags ModuleFlags => ValvilioModuleFlags.None;

        protected override void OnInit(EventArgs e)
        {
            // Head elements are added before base.OnInit. Page.Header is null when the page has no
            // server-side head, and these calls would then throw.
            this.Page.Header.Controls.Add(new ValvilioStyleSheet("~/DesktopModules/PelnoRio/css/scCommon.css"));
            this.Page.Header.Controls.Add(new ValvilioStyleSheet("~/DesktopModules/PelnoRio/css/scDateTime.css"));
            this.Page.Header.Controls.Add(new LiteralControl("<script type='text/javascript' src='" + this.ResolveUrl("~/DesktopModules/PelnoRio/js/scDateTime.js") + "'></script>"));

            base.OnInit(e);
        }

        protected virtual void UseSignInDialog()
        {
            // The as-cast yields null if the loaded control is not a SignInDialog, and the next
            // line would then throw.
            var control = this.LoadControl("~/DesktopModules/PelnoRio/Controls/SignInDialog.ascx") as SignInDialog;
            control.Enabled = this.RequireSignIn;
            control.LoginUrl = this.LoginUrl;
            control.RegisterUrl = this.RegisterUrl;
            this.ModuleContainer.Controls.Add(control);
        }

        protected virtual void UseLicense(IEnumerable<string> keys)
        {
            this.UseLicense(keys, DateTime.Now);
        }

        protected virtual void UseLicense(IEnumerable<string> keys, DateTime date)
        {
            // The license is built from the request's host name and no server name.
            var license = new PrilaRen(this.Request.Url.Host, keys);
            var licensed = license.IsLicensed(this.ModuleFlags);
            // A trial label naming this module's flags is shown only when the host is neither
            // whitelisted nor licensed. Once IsExpired is true for date, the container is cleared
            // first, so only the label remains; otherwise the label goes below the existing
            // content.
            if (!license.IsWhitelisted && !licensed)
            {
                var label = UnlicensedLabel.Create(PrilaRen.GetModuleNames(this.ModuleFlags));
                if (label.IsExpired(date))
                {
                   this.ModuleContainer.Controls.Clear();
                }
                this.ModuleContainer.Controls.Add(label);
            }
        }

        protected virtual void UseNewLicense(string ProductName, string ProductVersion, string ModuleName)
        {
            // LicensingManager decides from the product, version and module name. When it refuses,
            // the container is cleared and a script is added. Once the DOM has loaded, that script
            // replaces this module ID's DNN content element with an expiry notice.
            var bHasLicense = LicensingManager.IsModuleLicenseAllowView(ProductName, ProductVersion, ModuleName, this.Page);
            if (!bHasLicense)
            {
                var script = "<script type=\"text/javascript\">(function(){document.addEventListener('DOMContentLoaded',function(){document.getElementById('dnn_ctr" + this.ModuleContext.ModuleId + "_ModuleContent').innerHTML='<div class=\"alert alert-danger\"><strong>" + ModuleName + "</strong> trial period has expired! To request a license key <a href=\"https://www.vendor.example/Support/License-Request-Form\" target=\"_blank\">click here</a>. To purchase " + ProductName + " online visit <a href=\"https://www.vendor.example/Buy-Now\" target=\"_blank\">www.vendor.example</a></div>';});})();</script>";
                this.ModuleContainer.Controls.Clear();
                this.ModuleContainer.Controls.Add(new LiteralControl(script));
            }
        }
    }
}
