/*
 * Serves as the abstract base for this module's controls on top of DotNetNuke's PortalModuleBase.
 * It supplies the URLs of the module's confirm, status and notification controls, all built with
 * EditUrl for this module. It also supplies the merchant and gateway values that the payment steps
 * read. Each of those reads the user's session first and falls back to a module setting. Its
 * setter stores the value in session, so an assigned value overrides the setting for the rest of
 * that session.
 */
namespace Valvilio.DNN.Modules.Registration
{
    using SelsaVan.Service.License;
    using DotNetNuke.Common.Utilities;
    using DotNetNuke.Entities.Modules;
    using DotNetNuke.Security;
    using DotNetNuke.Security.Roles;
    using DotNetNuke.Services.FileSystem;
    using DotNetNuke.Services.Localization;
    using DotNetNuke.Services.Mail;
    using DotNetNuke.Services.Exceptions;

    using Microsoft.ApplicationBlocks.Data;

    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI.WebControls;


    public abstract class RegistrationModuleBase : DotNetNuke.Entities.Modules.PortalModuleBase
    {

        protected virtual bool IsHostedGateway
        {
            // Request[] looks through the query string, form, cookies and server variables. Only
            // the exact string "1" counts, so "true" or "01" gives false.
            get { return Request["hosted"] == "1"; }
        }

        protected virtual string ConfirmUrl
        {
            get { return EditUrl("Confirm"); }
        }

        protected virtual string ConfirmHostedUrl
        {
            // Adds hosted=1 to the confirm URL, so that IsHostedGateway reads true on the confirm
            // page.
            get { return EditUrl("hosted", "1", "Confirm"); }
        }

        protected virtual string ConfirmStatusUrl
        {
            get { return EditUrl("ConfirmStatus"); }
        }

        protected virtual string NotificationUrl
        {
            get { return EditUrl("IPN"); }
        }

        protected virtual string MerchantId
        {
            // If either stored value is not a string, the "as" cast yields null. A null session
            // entry falls through to the MerchantID setting.
            get { return (Session["MerchantId"] ?? this.Settings["MerchantID"]) as string; }
            set { Session.Add("MerchantId", value); }
        }

        protected virtual string MerchantKey
        {
            get { return (Session["MerchantKey"] ?? this.Settings["RegKey"]) as string; }
            // Session.Add replaces any value already stored under the key, so the latest
            // assignment wins.
            set { Session.Add("MerchantKey", value); }
        }

        protected virtual string GatewayId
        {
            get { return (Session["GatewayId"] ?? this.Settings["AppID"]) as string; }
            set { Session.Add("GatewayId", value); }
        }

        protected virtual string GatewayKey
        {
            get { return (Session["GatewayKey"] ?? this.Settings["NMIGatewayURL"]) as string; }
            set { Session.Add("GatewayKey", value); }
        }

        protected virtual string GatewayCode
        {
            // Here only the session value is cast with "as", so a non-string session entry falls
            // back to the setting. A non-string Gateway setting throws InvalidCastException
            // instead of giving null.
            get { return (Session["GatewayCode"] as string) ?? ((string)this.Settings["Gateway"]); }
            set { Session.Add("GatewayCode", value); }
        }

    }

}
