/*
 * Builds and sends the confirmation emails for a registration order. SendMail reads the confirmed
 * cart and other order data from the session and request, and marks or creates a billing invoice
 * when billing is integrated. It then loads the user and admin templates for the module, replaces
 * the bracketed tokens in both bodies, and sends them through the DNN Mail API using the host SMTP
 * settings. The subjects and bodies are instance fields that each call overwrites. Any exception
 * is logged as an admin alert and is not rethrown, so callers never see a failure.
 */
using DotNetNuke.Entities.Host;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Entities.Users;
using DotNetNuke.Framework;
using DotNetNuke.Security;
using DotNetNuke.Services.Log.EventLog;
using DotNetNuke.Services.Mail;
using DotNetNuke.Security.Roles;
using Valvilio.DNN.Modules.BillingMgr;
using Valvilio.Modules.Common;
using System;
using System.Collections.Generic;
using System.Web;
namespace Valvilio.DNN.Modules.Registration
{
    /// <summary>
    /// Holds the working subject and body text for one send, along with helpers for template
    /// lookup, currency formatting and upload folders.
    /// </summary>
    [Serializable()]
    public sealed class RegMail
    {
        /// <summary>
        /// Start empty and take their text from the named templates. When a template is missing,
        /// they keep whatever an earlier call on this instance left in them.
        /// </summary>
        private string emailValvilioUserSubject = "";
        private string emailValvilioUserBody = "";
        private string emailValvilioAdminSubject = "";
        private string emailValvilioAdminBody = "";
        /// <summary>
        /// Looks up a template by its name together with the module ID.
        /// </summary>
        private EmailTemplateController objEmailCon = new EmailTemplateController();
        private MyRegToolBox scToolBox = new MyRegToolBox();
        /// <summary>
        /// Only GetTargetFolder is called on this instance; the upload links are built from the
        /// uploads argument instead.
        /// </summary>
        private RegFileUploads fileUploads = new RegFileUploads();

        public RegMail()
        {
        }

        public void SendMail(RegCustomerInfo customer, RegBillingAccountInfo account, string sendToCustomerEmail, UserInfo ui, int myModuleID, string invoiceNo, bool billMgrIntegrated, string moderateType, string regTypeSetup, string mailFrom, string mailTo, RegFileUploads uploads)
        {
            // Falls back to the user's portal when there is no current portal, for example outside
            // a page request.
            PortalSettings ps = PortalSettings.Current ?? new PortalSettings(ui.PortalID);

            try
            {

                // Host-level SMTP settings, passed to every direct Mail.SendMail call below.
                string DNNSmtpServer = Host.SMTPServer;
                string DNNSmtpUserName = Host.SMTPUsername;
                string DNNSmtpPassword = Host.SMTPPassword;
                string DNNSmtpAuth = Host.SMTPAuthentication;

                // If the cart is missing from the session, regCart is null and the next line
                // throws. The catch block logs this, and no email is sent.
                RegProductsInfo regCart = (RegProductsInfo)HttpContext.Current.Session["RegCartConfirm"];

                // Formats the price with the currency format returned by GetMyCurrency, and the
                // same string fills [ORDERTOTAL] in both emails.
                string price = regCart.Price.ToString("C", scToolBox.GetMyCurrency());

                // An invoice number already in the session means an invoice exists, so only its
                // pay status is set to Paid. Otherwise AddInvoice creates the invoice for this
                // account and cart.
                if (billMgrIntegrated)
                {
                    if (HttpContext.Current.Session["InvoiceNo"] != null && HttpContext.Current.Session["InvoiceNo"].ToString().Length > 0)
                    {
                        BillingInvoiceController bc = new BillingInvoiceController();
                        bc.BillMgrUpdateInvoicePayStatus(invoiceNo, "Paid");
                    }
                    else
                    {
                        customer.AddInvoice(account, regCart, invoiceNo, moderateType, ps.PortalId);
                    }
                }

                // A missing template only raises an admin alert, and sending still goes ahead with
                // the current field values.
                EmailTemplateInfo template = objEmailCon.GetEmailTemplateByName("User Email Template", myModuleID);
                if (template != null)
                {
                    emailValvilioUserSubject = template.Subject;
                    emailValvilioUserBody = template.Template;
                }
                else
                {
                    ServiceLocator<IEventLogController, EventLogController>.Instance.AddLog("EvvaRio Error", "User Email Template not available", EventLogController.EventLogType.ADMIN_ALERT);
                }

                template = objEmailCon.GetEmailTemplateByName("Admin Email Template", myModuleID);
                if (template != null)
                {
                    emailValvilioAdminSubject = template.Subject;
                    emailValvilioAdminBody = template.Template;
                }
                else
                {
                    ServiceLocator<IEventLogController, EventLogController>.Instance.AddLog("EvvaRio Error", "Admin Email Template not available", EventLogController.EventLogType.ADMIN_ALERT);
                }

                //End User Email
                emailValvilioUserBody = emailValvilioUserBody.Replace("[PRODUCTNAME]", regCart.ProductName);
                // Replace is literal and case-sensitive, so a token the template lacks is simply
                // left alone.
                emailValvilioUserBody = emailValvilioUserBody.Replace("[QUANTITY]", regCart.Quantity.ToString());
                emailValvilioUserBody = emailValvilioUserBody.Replace("[ORDERTOTAL]", price);
                emailValvilioUserBody = emailValvilioUserBody.Replace("[INVOICENO]", invoiceNo);
                // The token is filled only when an account number exists and the payment type is
                // not one of the two excluded types; otherwise the token stays in the text. For
                // example, account "123456789" gives "*-6789".
                if (!string.IsNullOrEmpty(account.AccountNumber) && account.PaymentType != "PAYPALSTD" && account.PaymentType != "AUTHNETHOSTED")
                {
                    emailValvilioUserBody = emailValvilioUserBody.Replace("[CREDITCARDLAST4DIGITS]", "*-" + account.AccountNumber.Substring(account.AccountNumber.Length - 4));
                }
                emailValvilioUserBody = emailValvilioUserBody.Replace("[PAYTYPE]", account.PaymentType);
                emailValvilioUserBody = emailValvilioUserBody.Replace("[PAYDATE]", account.ProcessDate);
                // Replace consumes the [ID] token. If both a payment history ID and a matching
                // subscription exist, the payment history ID is the one that appears.
                if (HttpContext.Current.Session["PayHistID"] != null)
                {
                    emailValvilioUserBody = emailValvilioUserBody.Replace("[ID]", HttpContext.Current.Session["PAYHISTID"].ToString());
                    emailValvilioAdminBody = emailValvilioAdminBody.Replace("[ID]", HttpContext.Current.Session["PAYHISTID"].ToString());
                }
                // The subscription list lives in per-request Items, and the entry whose ProductID
                // matches the cart product supplies TransID.
                if (HttpContext.Current.Items["SubStatusList"] != null)
                {
                    List<ISubscription> isubs = HttpContext.Current.Items["SubStatusList"] as List<ISubscription>;
                    if (isubs != null && isubs.Find(item => item.ProductID == regCart.ProductID) != null)
                    {
                        ISubscription isub = isubs.Find(item => item.ProductID == regCart.ProductID);
                        emailValvilioUserBody = emailValvilioUserBody.Replace("[ID]", isub.TransID);
                        emailValvilioAdminBody = emailValvilioAdminBody.Replace("[ID]", isub.TransID);
                    }
                }

                //Admin Email
                emailValvilioAdminBody = emailValvilioAdminBody.Replace("[PRODUCTNAME]", regCart.ProductName);
                emailValvilioAdminBody = emailValvilioAdminBody.Replace("[QUANTITY]", regCart.Quantity.ToString());
                emailValvilioAdminBody = emailValvilioAdminBody.Replace("[ORDERTOTAL]", price);
                emailValvilioAdminBody = emailValvilioAdminBody.Replace("[INVOICENO]", invoiceNo);
                if (!string.IsNullOrEmpty(account.AccountNumber) && account.PaymentType != "PAYPALSTD" && account.PaymentType != "AUTHNETHOSTED")
                {
                    emailValvilioAdminBody = emailValvilioAdminBody.Replace("[CREDITCARDLAST4DIGITS]", "*-" + account.AccountNumber.Substring(account.AccountNumber.Length - 4));
                }
                emailValvilioAdminBody = emailValvilioAdminBody.Replace("[PAYTYPE]", account.PaymentType);
                emailValvilioAdminBody = emailValvilioAdminBody.Replace("[PAYDATE]", account.ProcessDate);


                UserInfo userInfo = (UserInfo)HttpContext.Current.Session["UserInfo"];
                string password = "";
                if (userInfo != null)
                {
                    password = userInfo.Membership.Password;
                }
                else if (HttpContext.Current.User.Identity.IsAuthenticated)
                {
                    password = ui.Membership.Password;
                }

                // Joins the address parts, for example "1 Main St", "Apt 2", "Town", "ST", "12345"
                // gives "1 Main St Apt 2, Town, ST 12345". An empty Address2 adds no extra space.
                string address = customer.Address1 + (string.IsNullOrEmpty(customer.Address2) ? "" : " " + customer.Address2) + ", " + customer.City + ", " + customer.State + " " + customer.Zip;

                emailValvilioUserBody = emailValvilioUserBody.Replace("[COMPANYNAME]", customer.CompanyName ?? string.Empty);
                emailValvilioUserBody = emailValvilioUserBody.Replace("[FIRSTNAME]", customer.FirstName ?? string.Empty);
                emailValvilioUserBody = emailValvilioUserBody.Replace("[LASTNAME]", customer.LastName ?? string.Empty);
                emailValvilioUserBody = emailValvilioUserBody.Replace("[MAILINGADDRESS]", address);
                emailValvilioUserBody = emailValvilioUserBody.Replace("[WEBSITE]", customer.Website ?? string.Empty);
                emailValvilioUserBody = emailValvilioUserBody.Replace("[WORKPHONE]", customer.WorkPhone ?? string.Empty);
                emailValvilioUserBody = emailValvilioUserBody.Replace("[CELLPHONE]", customer.CellPhone ?? string.Empty);
                emailValvilioUserBody = emailValvilioUserBody.Replace("[HOMEPHONE]", customer.HomePhone ?? string.Empty);
                emailValvilioUserBody = emailValvilioUserBody.Replace("[EMAIL]", customer.Email ?? string.Empty);
                emailValvilioUserBody = emailValvilioUserBody.Replace("[USERNAME]", customer.DNNLogin);
                // [PASSWORD] is always replaced with empty text in both emails.
                emailValvilioUserBody = emailValvilioUserBody.Replace("[PASSWORD]", string.Empty);

                emailValvilioAdminBody = emailValvilioAdminBody.Replace("[COMPANYNAME]", customer.CompanyName ?? string.Empty);
                emailValvilioAdminBody = emailValvilioAdminBody.Replace("[FIRSTNAME]", customer.FirstName ?? string.Empty);
                emailValvilioAdminBody = emailValvilioAdminBody.Replace("[LASTNAME]", customer.LastName ?? string.Empty);
                emailValvilioAdminBody = emailValvilioAdminBody.Replace("[MAILINGADDRESS]", address);
                emailValvilioAdminBody = emailValvilioAdminBody.Replace("[WEBSITE]", customer.Website ?? string.Empty);
                emailValvilioAdminBody = emailValvilioAdminBody.Replace("[WORKPHONE]", customer.WorkPhone ?? string.Empty);
                emailValvilioAdminBody = emailValvilioAdminBody.Replace("[CELLPHONE]", customer.CellPhone ?? string.Empty);
                emailValvilioAdminBody = emailValvilioAdminBody.Replace("[HOMEPHONE]", customer.HomePhone ?? string.Empty);
                emailValvilioAdminBody = emailValvilioAdminBody.Replace("[EMAIL]", customer.Email ?? string.Empty);
                emailValvilioAdminBody = emailValvilioAdminBody.Replace("[USERNAME]", customer.DNNLogin);
                emailValvilioAdminBody = emailValvilioAdminBody.Replace("[PASSWORD]", string.Empty);

                //Replace Custom Fields on Emails
                List<RegCustomerAttributeInfo> regCustomersAttributeInfo;
                // Custom registration fields come from the session, and an empty list is used when
                // none are stored.
                if (HttpContext.Current.Session["RegCustomerAttributesInfo"] != null)
                {
                    regCustomersAttributeInfo = (List<RegCustomerAttributeInfo>)HttpContext.Current.Session["RegCustomerAttributesInfo"];
                }
                else
                {
                    regCustomersAttributeInfo = new List<RegCustomerAttributeInfo>();
                }

                string cleanName = "";
                foreach (RegCustomerAttributeInfo rcai in regCustomersAttributeInfo)
                {
                    // Colons are stripped to form the token, so a field named "Shirt Size:" fills
                    // [Shirt Size].
                    cleanName = rcai.Name.Replace(":", "");
                    emailValvilioUserBody = emailValvilioUserBody.Replace("[" + cleanName + "]", rcai.Value);
                    emailValvilioAdminBody = emailValvilioAdminBody.Replace("[" + cleanName + "]", rcai.Value);
                }


                fileUploads.GetTargetFolder();
                string fileUploadsLink = "";

                Uri myUri = new Uri(HttpContext.Current.Request.Url.AbsoluteUri);
                var query = myUri.PathAndQuery;
                var hostName = myUri.ToString().Replace(query, "");
                foreach (RegFileUploadsInfo fui in uploads)
                {
                    // Each link is prefixed with "<br />" and points into the user's upload folder
                    // under the portal, with the file name URL-path-encoded.
                    fileUploadsLink = fileUploadsLink + "<br />" + hostName + "/" + "Portals/" + ps.PortalId + "/" + "ValvilioRegPro/Uploads/" + fui.UserName + "/" + HttpContext.Current.Server.UrlPathEncode(fui.FileName);
                }

                emailValvilioUserBody = emailValvilioUserBody.Replace("[FILEUPLOADS]", fileUploadsLink);
                emailValvilioAdminBody = emailValvilioAdminBody.Replace("[FILEUPLOADS]", fileUploadsLink);

                // Defaults to Public when no setup value is given, and any authenticated user is
                // always treated as Public.
                string regTypeSet = "Public";
                if (!string.IsNullOrEmpty(regTypeSetup))
                {
                    regTypeSet = regTypeSetup;
                }
                if (HttpContext.Current.User.Identity.IsAuthenticated)
                {
                    regTypeSet = "Public";
                }
                // Public sends only the template email. Verified sends the DNN
                // verified-registration message and then the template email. Private sends only
                // the DNN private-registration message. Any other value sends no customer email.
                switch (regTypeSet)
                {
                    case "Public":
                        Mail.SendMail(mailFrom, sendToCustomerEmail, "", emailValvilioUserSubject, emailValvilioUserBody, "", "html", DNNSmtpServer, DNNSmtpAuth, DNNSmtpUserName, DNNSmtpPassword);
                        break;
                    case "Verified":
                        Mail.SendMail(userInfo, MessageType.UserRegistrationVerified, ps);
                        Mail.SendMail(mailFrom, sendToCustomerEmail, "", emailValvilioUserSubject, emailValvilioUserBody, "", "html", DNNSmtpServer, DNNSmtpAuth, DNNSmtpUserName, DNNSmtpPassword);
                        break;
                    case "Private":
                        Mail.SendMail(userInfo, MessageType.UserRegistrationPrivate, ps);
                        break;
                }
                //Send Admin Email
                if (!string.IsNullOrEmpty(mailTo))
                {
                    // The admin copy is sent whenever mailTo is set, whichever customer branch
                    // ran.
                    Mail.SendMail(mailFrom, mailTo, "", emailValvilioAdminSubject, emailValvilioAdminBody, "", "html", DNNSmtpServer, DNNSmtpAuth, DNNSmtpUserName, DNNSmtpPassword);
                }
            }
            catch (Exception ex)
            {
                // The message and the stack trace are logged as two separate admin alerts. Emails
                // sent before the failure stay sent.
                ServiceLocator<IEventLogController, EventLogController>.Instance.AddLog("Error ", ex.Message, EventLogController.EventLogType.ADMIN_ALERT);
                ServiceLocator<IEventLogController, EventLogController>.Instance.AddLog("StackTrace ", ex.StackTrace, EventLogController.EventLogType.ADMIN_ALERT);
            }
        }

    }
}
