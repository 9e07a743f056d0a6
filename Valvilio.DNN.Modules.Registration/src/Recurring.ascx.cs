/*
 * Receives a payment-gateway post and acts on it. Page_Load first appends the request's headers,
 * form fields and query string to a log file. It then copies known x_ fields from the query
 * string, not the form, into objAuthorizeInfo and stores that record through objRegCon. If the
 * post carries a customer ID and a response code other than 1, the transaction is looked up at the
 * gateway. When the gateway's record agrees, RemoveUserRoles uses GetRoles to read the role IDs
 * configured on the customer's registration module and updates each one for the matching DNN user.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Net.Mail;

using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Users;
using DotNetNuke.Services.Log.EventLog;

namespace Valvilio.DNN.Modules.Registration
{
    /// <summary>
    /// PortalModuleBase supplies the module Settings and PortalId used below, and Request and
    /// Server come from the page the control runs in.
    /// </summary>
    public class Recurring : PortalModuleBase
    {
        DotNetNuke.Services.Log.EventLog.EventLogController objEventLog = new DotNetNuke.Services.Log.EventLog.EventLogController();
        DotNetNuke.Security.Roles.RoleController objRoleController = new DotNetNuke.Security.Roles.RoleController();

        /// <summary>
        /// Filled field by field in Page_Load and then saved, checked and read for the customer ID.
        /// A new control instance is built for each request, so values never carry over from one
        /// post to the next.
        /// </summary>
        AuthorizeNetLogInfo objAuthorizeInfo = new AuthorizeNetLogInfo();
        /// <summary>
        /// Used for three things: logging the post, looking up the customer and its module
        /// settings, and mapping a customer ID to a DNN login name.
        /// </summary>
        RegistrationController objRegCon = new RegistrationController();


        /// <summary>
        /// Runs on every request to this control, with no postback or method check. The order
        /// matters: raw logging, then parsing, then storing the record, then the gateway check and
        /// role change.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            // FileMode.Append creates the file if it does not exist. Because of FileShare.None,
            // another request that tries to open the file while it is held gets an IOException
            // here. Nothing here catches it, so that request stops before any parsing.
            using (FileStream LogFile = new FileStream(Request.PhysicalApplicationPath + "DesktopModules\\EvvaRio\\SilentPostUrl.log"
                , FileMode.Append, FileAccess.Write, FileShare.None)
                )
            {
                // Disposing the writer flushes it and closes the FileStream before parsing starts.
                using (StreamWriter logStreamWriter = new System.IO.StreamWriter(LogFile))
                {
                    logStreamWriter.WriteLine("Referrer:       " + Request.ServerVariables["HTTP_REFERER"]);
                    logStreamWriter.WriteLine("Remote Address: " + Request.ServerVariables["REMOTE_ADDR"]);
                    logStreamWriter.WriteLine("Content-Type:   " + Request.ServerVariables["CONTENT_TYPE"]);
                    logStreamWriter.WriteLine("User-Agent:     " + Request.ServerVariables["HTTP_USER_AGENT"]);
                    logStreamWriter.WriteLine();
                    logStreamWriter.WriteLine("All Server Variables:");
                    logStreamWriter.WriteLine(Request.ServerVariables["ALL_RAW"]);
                    logStreamWriter.WriteLine("RawURL");
                    // Only the raw URL is HTML-encoded. Every other value is written exactly as
                    // received.
                    logStreamWriter.WriteLine(Server.HtmlEncode(Request.RawUrl));
                    logStreamWriter.WriteLine("Raw Posted Data: " + Request.Form);
                    logStreamWriter.WriteLine();
                    logStreamWriter.WriteLine();
                    logStreamWriter.WriteLine("Posted Data");
                    // The index loop writes keys and values in the order the form collection holds
                    // them.
                    for (int i = 0; i < Request.Form.Count; i++)
                    {
                        logStreamWriter.WriteLine(Request.Form.Keys[i] + " = " + Request.Form[i]);
                    }
                    logStreamWriter.WriteLine();
                    logStreamWriter.WriteLine();
                    // The query string is logged a second time, here as one raw line, before the
                    // per-key listing.
                    logStreamWriter.WriteLine("Raw Query String: " + Request.QueryString);
                    logStreamWriter.WriteLine();
                    logStreamWriter.WriteLine();
                    logStreamWriter.WriteLine("URL Data");
                    for (int i = 0; i < Request.QueryString.Count; i++)
                    {
                        logStreamWriter.WriteLine(Request.QueryString.Keys[i] + "=" + Request.QueryString[i]);
                    }
                    logStreamWriter.WriteLine();
                    logStreamWriter.WriteLine();
                }
            }


            // Each query-string key is compared against every known field name. The match is exact
            // and case-sensitive, so "X_Amount" is ignored. Keys that are not listed here are
            // skipped, and fields that are missing keep whatever value AuthorizeNetLogInfo starts
            // with.
            for (int i = 0; i < Request.QueryString.Count; i++)
            {
                if (Request.QueryString.Keys[i].ToString() == "x_response_code")
                {
                    // Convert.ToInt32 throws FormatException for an empty or non-numeric value
                    // such as "abc". That ends the request before AddAuthorizeNetLog runs.
                    objAuthorizeInfo.x_response_code = Convert.ToInt32(Request.QueryString[i].ToString());
                }
                if (Request.QueryString.Keys[i].ToString() == "x_response_subcode")
                {
                    objAuthorizeInfo.x_response_subcode = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_response_reason_code")
                {
                    objAuthorizeInfo.x_response_reason_code = Convert.ToInt32(Request.QueryString[i].ToString());
                }
                if (Request.QueryString.Keys[i].ToString() == "x_response_reason_text")
                {
                    objAuthorizeInfo.x_response_reason_text = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_auth_code")
                {
                    objAuthorizeInfo.x_auth_code = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_avs_code")
                {
                    objAuthorizeInfo.x_avs_code = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_trans_id")
                {
                    objAuthorizeInfo.x_trans_id = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_invoice_num")
                {
                    objAuthorizeInfo.x_invoice_num = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_description")
                {
                    objAuthorizeInfo.x_description = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_amount")
                {
                    // Convert.ToDecimal parses with the server's current culture, so the decimal
                    // separator it accepts depends on that culture.
                    objAuthorizeInfo.x_amount = Convert.ToDecimal(Request.QueryString[i].ToString());
                }
                if (Request.QueryString.Keys[i].ToString() == "x_method")
                {
                    objAuthorizeInfo.x_method = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_type")
                {
                    objAuthorizeInfo.x_type = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_cust_id")
                {
                    objAuthorizeInfo.x_cust_id = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_first_name")
                {
                    objAuthorizeInfo.x_first_name = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_last_name")
                {
                    objAuthorizeInfo.x_last_name = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_company")
                {
                    objAuthorizeInfo.x_company = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_address")
                {
                    objAuthorizeInfo.x_address = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_city")
                {
                    objAuthorizeInfo.x_city = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_state")
                {
                    objAuthorizeInfo.x_state = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_zip")
                {
                    objAuthorizeInfo.x_zip = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_country")
                {
                    objAuthorizeInfo.x_country = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_phone")
                {
                    objAuthorizeInfo.x_phone = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_fax")
                {
                    objAuthorizeInfo.x_fax = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_email")
                {
                    objAuthorizeInfo.x_email = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_ship_to_first_name")
                {
                    objAuthorizeInfo.x_ship_to_first_name = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_ship_to_last_name")
                {
                    objAuthorizeInfo.x_ship_to_last_name = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_ship_to_company")
                {
                    objAuthorizeInfo.x_ship_to_company = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_ship_to_address")
                {
                    objAuthorizeInfo.x_ship_to_address = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_ship_to_city")
                {
                    objAuthorizeInfo.x_ship_to_city = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_ship_to_state")
                {
                    objAuthorizeInfo.x_ship_to_state = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_ship_to_zip")
                {
                    objAuthorizeInfo.x_ship_to_zip = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_ship_to_country")
                {
                    objAuthorizeInfo.x_ship_to_country = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_tax")
                {
                    // The tax, duty and freight parses below throw on non-numeric input, just as
                    // x_amount does.
                    objAuthorizeInfo.x_tax = Convert.ToDecimal(Request.QueryString[i].ToString());
                }
                if (Request.QueryString.Keys[i].ToString() == "x_duty")
                {
                    objAuthorizeInfo.x_duty = Convert.ToDecimal(Request.QueryString[i].ToString());
                }
                if (Request.QueryString.Keys[i].ToString() == "x_freight")
                {
                    objAuthorizeInfo.x_freight = Convert.ToDecimal(Request.QueryString[i].ToString());
                }
                if (Request.QueryString.Keys[i].ToString() == "x_tax_exempt")
                {
                    objAuthorizeInfo.x_tax_exempt = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_po_num")
                {
                    objAuthorizeInfo.x_po_num = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_MD5_Hash")
                {
                    objAuthorizeInfo.x_MD5_Hash = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_cvv2_resp_code")
                {
                    objAuthorizeInfo.x_cvv2_resp_code = Request.QueryString[i].ToString();
                }
                if (Request.QueryString.Keys[i].ToString() == "x_cavv_response")
                {
                    objAuthorizeInfo.x_cavv_response = Request.QueryString[i].ToString();
                }

            }
            // Every parsed post is stored, whether it succeeded, failed or carried no codes at
            // all, before any role decision is made.
            objRegCon.AddAuthorizeNetLog(objAuthorizeInfo);

            // Example: x_cust_id=42 with x_response_code=2 goes on to the gateway check. A code of
            // 1 stops here, and so does a post with no x_response_code, which the check against
            // Null.NullInteger treats as having no code.
            if (objAuthorizeInfo.x_cust_id != null &&
                objAuthorizeInfo.x_cust_id != string.Empty &&
                objAuthorizeInfo.x_response_code != 1 &&
                objAuthorizeInfo.x_response_code != DotNetNuke.Common.Utilities.Null.NullInteger )
            {
                // The post counts only as the gateway records the transaction: the same response code, for the same customer.
                bool testMode;
                // A missing setting converts to an empty string, so TryParse fails and testMode
                // stays false. Only "true" in any letter case makes it true.
                bool.TryParse(Convert.ToString(Settings["TestMode"]), out testMode);
                // The merchant ID and key come from this module instance's own settings. The
                // transaction is looked up by the x_trans_id from the query string.
                var recorded = new Valvilio.Modules.Gateway.Reporting.GetTransactionDetails().GetTranDetailList(Convert.ToString(Settings["MerchantID"]), Convert.ToString(Settings["RegKey"]), testMode, objAuthorizeInfo.x_trans_id);
                // A missing record or a record without a customer ends the request with no role
                // change. The response code and the customer ID must both match.
                if (recorded != null && recorded.responseCode == objAuthorizeInfo.x_response_code && recorded.customer != null && recorded.customer.id == objAuthorizeInfo.x_cust_id)
                {
                    RemoveUserRoles(objAuthorizeInfo.x_cust_id);
                }
            }


        }

        /// <summary>
        /// Returns the "Roles" setting of the tab module the customer registered through, not of
        /// this module. An empty or null ID returns an empty string without a lookup.
        /// </summary>
        private string GetRoles(string customerId)
        {
            String RolesString = String.Empty;
            RegCustomerInfo customerInfo = null;



            if (!string.IsNullOrEmpty(customerId))
            {
                // Convert.ToInt32 throws FormatException for a non-numeric ID such as "abc".
                customerInfo = objRegCon.GetCustomerByID(Convert.ToInt32(customerId));
                RolesString = objRegCon.GetSetting(customerInfo.TabModuleId, "Roles");

            }




            return RolesString;
        }

        /// <summary>
        /// The customer ID arrives as a string, so it is converted to an integer both in GetRoles
        /// and again for the login lookup.
        /// </summary>
        protected void RemoveUserRoles(string CustomerID)
        {
            //remove any roles in admin/step3 setting
            string s = GetRoles(CustomerID);
            // Drops the last character, on the basis that the setting ends with a separator.
            // Example: "3,7," becomes "3,7". An empty setting is left as it is.
            if (s.Length > 0)
            {
                s = s.Remove(s.Length - 1, 1);
            }
            string[] stringRole = new string[100];
            // RemoveEmptyEntries drops blank entries, so ",3,,7" gives {"3","7"}, and an empty
            // string gives a zero-length array, which means no updates.
            stringRole = s.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            string DNNName = "";

            // "Default.aspx" is never treated as a customer ID, so no login lookup is made for it.
            if (CustomerID != null && CustomerID != string.Empty && CustomerID != "Default.aspx")
            {
                DNNName = objRegCon.GetDNNLogin(Convert.ToInt32(CustomerID));
            }

            // When no login lookup ran, DNNName is still "" rather than null, so this check alone
            // does not stop the user lookup.
            if (DNNName != null && CustomerID != string.Empty && CustomerID != "Default.aspx")
            {
                // Looks up the user by login name in the current portal, not in the portal the
                // customer registered on.
                UserInfo userInfo = UserController.GetUserByName(PortalId, DNNName);

                DotNetNuke.Security.Roles.RoleProvider roleProvider = new DotNetNuke.Security.Roles.DNNRoleProvider();
                if (stringRole.Length != 0)
                {
                    // Each role ID is converted with Convert.ToInt32. A non-numeric entry throws
                    // and ends the loop, leaving the earlier roles already updated.
                    for (int i = 0; i < stringRole.Length; i++)
                    {
                        // Each role is set to Approved, with the last two flags passed as false
                        // and true. The user's ID comes from the portal lookup above.
                        objRoleController.UpdateUserRole(PortalId, userInfo.UserID, Convert.ToInt32(stringRole[i]), DotNetNuke.Security.Roles.RoleStatus.Approved, false, true);
                    }
                }
            }

        }
    }
}
