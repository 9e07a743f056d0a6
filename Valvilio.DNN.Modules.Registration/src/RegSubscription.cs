/*
 * Changes or cancels a customer's recurring subscription on the card gateway set up for a
 * registration tab, and keeps the local subscription, payment history and DNN role records in
 * step. ChangeSubscription loads the current subscription, the payment that bought it, and the old
 * and new products, then hands them to UpdateRecurringSubscription. That method picks a path by
 * gateway. For Authorize.Net it either updates the payment profile in place or creates a new
 * gateway subscription and cancels the old one, then rewrites the records and role dates. For
 * PayPal it parks a prepared hosted gateway in session and redirects. For any other gateway it
 * only renames the product. OldCancelSubscription cancels at the gateway and marks the local
 * subscription cancelled when the result is approved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Web;
using System.Net;
using System.Collections;
using Valvilio.DNN.Modules.BillingMgr;
using Valvilio.Modules.Gateway;
using Valvilio.Modules.Gateway.Auth;
using Valvilio.Modules.Common;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Security.Roles;

namespace Valvilio.DNN.Modules.Registration
{
    [Serializable]
    public class RegSubscription
    {
        /// <summary>
        /// Collaborators created with each instance; the methods below share them rather than
        /// creating their own.
        /// </summary>
        RoleController roleCon = new RoleController();
        RegistrationController regCon = new RegistrationController();
        ProductsController pc = new ProductsController();
        MyRegToolBox regToolBox = new MyRegToolBox();
        DotNetNuke.Services.Log.EventLog.EventLogController objEventLog = new DotNetNuke.Services.Log.EventLog.EventLogController();
        /// <summary>
        /// Captured from the current request when the instance is built, so an instance needs an
        /// HTTP context; its PortalId scopes every role lookup and grant below.
        /// </summary>
        DotNetNuke.Entities.Portals.PortalSettings
            PortalSettings = DotNetNuke.Entities.Portals.PortalSettings.Current;
        /// <summary>
        /// Upgrade a customers subscription of a customer by an admin.
        /// </summary>
        /// <param name="newProductID">New product id</param>
        /// <param name="oldSubID">Old subscription id</param>
        /// <param name="myUser">DNN User</param>
        public PaymentStatus ChangeSubscription(string newProductID, int oldSubID, DotNetNuke.Entities.Users.UserInfo myUser, string authPayID, string myRegTabID)
        {
            regCon.GetCustomer(myUser.Username);
            // Convert.ToInt32 throws on a non-numeric product id, before anything is read or
            // changed.
            RegProductsInfo newProdInfo = pc.GetRegProducts(Convert.ToInt32(newProductID));
            // An unparsable tab id leaves regTabID at 0, and every gateway setting is then looked
            // up for tab 0.
            int regTabID = 0; int.TryParse(myRegTabID, out regTabID);
            SubscriptionInfo currSubInfo = regCon.GetSubscription(oldSubID);
            PaymentHistoryInfo currPayment = regCon.GetPaymentHistory(currSubInfo.PayHistID);
            // The old product comes from the payment that bought the subscription, not from the
            // subscription record itself.
            RegProductsInfo oldProdInfo = pc.GetRegProducts(currPayment.ProductID);

            // The updated subscription and payment objects are passed by reference, so the
            // callee's changes to them are the ones saved.
            PaymentStatus paymentStatus = UpdateRecurringSubscription(regTabID, myUser, oldProdInfo, newProdInfo, currSubInfo, currPayment, authPayID);
            return paymentStatus;

        }


        /// <summary>
        /// Upgrade customer subscription (new product switch)
        /// </summary>
        /// <param name="regTabID"> Registration Module tab id</param>
        /// <param name="myUser"> DNN User</param>
        /// <param name="oldProdInfo"> Old Product info object</param>
        /// <param name="newProdInfo"> New Product info object</param>
        /// <param name="subInfo">current subscription info</param>
        /// <param name="payment">current payment</param>
        /// <returns>a payment status object</returns>
        public PaymentStatus UpdateRecurringSubscription(int regTabID, DotNetNuke.Entities.Users.UserInfo myUser, RegProductsInfo oldProdInfo, RegProductsInfo newProdInfo, SubscriptionInfo subInfo, PaymentHistoryInfo payment, string authPayID)
        {
            // A same-product call is only meaningful when a new payment profile id is supplied;
            // the check below returns early otherwise.
            bool ProductSwitch = (oldProdInfo.ProductID != newProdInfo.ProductID);
            if (!ProductSwitch && string.IsNullOrWhiteSpace(authPayID))
            {
                // Only Notes is set here; nothing at the gateway or in the database has been
                // touched.
                return new PaymentStatus { Notes = "No changes were made!" };
            }

            // ASSUMED: if not ProductSwtich, AuthPayId has changed by the caller

            int moduleID = regToolBox.GetModuleID(regTabID);
            // Every gateway credential and store option is read from the registration settings of
            // the given tab.
            string gateway = regToolBox.GetRegSettingString(regTabID, "Gateway");
            string storeName = regToolBox.GetRegSettingString(regTabID, "StoreName");
            string selCountry = regToolBox.GetRegSettingString(regTabID, "DefaultCountry");
            string storeCulture = regToolBox.GetRegSettingString(regTabID, "StoreCurrency");
            string merchantID = regToolBox.GetRegSettingString(regTabID, "MerchantID");
            string regKey = regToolBox.GetRegSettingString(regTabID, "MerchantKey");
            bool testMode = regToolBox.GetRegSettingBool(regTabID, "TestMode");
            bool authOnly = regToolBox.GetRegSettingBool(regTabID, "AuthOnly");
            string paypalUserID = regToolBox.GetRegSettingString(regTabID, "PxPayUserId");
            string paypalPassword = regToolBox.GetRegSettingString(regTabID, "PxPayKey");
            string nmiGatewayURL = regToolBox.GetRegSettingString(regTabID, "NMIGatewayURL");
            // A subscription first paid through PayPal standard stays on that path even if the tab
            // now uses another gateway, and the merchant id becomes the PayPal merchant email
            // setting.
            if (payment.PayType.ToUpper() == "PAYPALSTD" && gateway.ToUpper() != "PAYPALSTD")
            {
                gateway = "PAYPALSTD";
                merchantID = regToolBox.GetRegSettingString(regTabID, "PPMerchantEmail");
            }

            // Fallback used when no successful payment is found for this transaction.
            DateTime nextPayDate = subInfo.SubStartDate.Date;
            // Only successful payments count; the latest one plus one interval of the old product
            // gives the next charge. Example: a Weekly product last paid 40 days ago gives a date
            // 33 days ago, which the check below raises to today.
            DataSet ds = regCon.ListPayHistByTransID(subInfo.TransID);
            if (ds != null)
            {
                // Field<DateTime> and Field<bool> throw if PayDate or Success holds a database
                // null.
                var lastPayment = ds.Tables[0].AsEnumerable().Select(dataRow => new PaymentHistoryInfo
                {
                    PayDate = dataRow.Field<DateTime>("PayDate"),
                    Success = dataRow.Field<bool>("Success")
                }).Where(p => p.Success).OrderByDescending(p => p.PayDate).FirstOrDefault();
                if (lastPayment != null)
                {
                    nextPayDate = ValvilioRegExtensions.GetNextRecurDate(lastPayment.PayDate, oldProdInfo.SubscriptionInterval);
                }

            }
            //if next pay date is not updated because the trasnaction is older than the interval then
            // set nextPaydate to today

            if (nextPayDate < DateTime.Today)
            {
                // nextPayDate is only read again by the PayPal path, which stores it in session.
                nextPayDate = DateTime.Today;
            }

            switch (gateway.ToUpper()) // This code looks funny but it allows for new "Styles" of connecting to credit card gateway providers.
            {
                // A style is a collection of gateways that share a similar interface
                case "AUTHORIZE.NET":
                case "AUTHNETHOSTED":
                    // Reads the live recurring subscription by the stored transaction id; its
                    // profile ids and next pay date are reused for the rest of this path.
                    AuthCIMResponse getSub = Valvilio.Modules.Gateway.AuthARB.GetSubscription.Run(merchantID, regKey, testMode, subInfo.TransID, true);
                    if (getSub.Success)
                    {
                        if (String.IsNullOrWhiteSpace(authPayID))
                        {
                            // With no new profile given, the customer's current card profile
                            // carries over to the new subscription.
                            authPayID = getSub.Subscription.CustomerPayProfileID;
                        }
                        AuthCIMResponse aLog;
                        // With the same product, only the payment profile is swapped on the
                        // existing subscription; if that call fails, control falls through and a
                        // new subscription is created as in a product switch.
                        if (!ProductSwitch)
                        {
                            AuthCIMResponse noProdSwitchSub = Valvilio.Modules.Gateway.AuthARB.UpdateSubscription.Run(merchantID, regKey, testMode, subInfo.TransID, getSub.Subscription.CustomerProfileID, authPayID, getSub.Subscription.CustomerAddressID);
                            if (noProdSwitchSub.Success)
                            {
                                return new PaymentStatus { Success = true, Notes = noProdSwitchSub.SuccessMessage };
                            }
                        }

                        // The new subscription uses the new product's name, interval, occurrence
                        // count and price, bills the same customer profile and address, and starts
                        // on the old subscription's next pay date, so the billing date does not
                        // shift.
                        aLog = Valvilio.Modules.Gateway.AuthARB.CreateSubscription.CIM(merchantID, regKey, testMode, newProdInfo.ProductName,
                                                    payment.InvoiceNo, "", newProdInfo.SubscriptionInterval, getSub.Subscription.NextPayDate,
                                                    Convert.ToInt16(newProdInfo.RecurringOccurances), 0,
                                                    newProdInfo.Price, 0, getSub.Subscription.CustomerProfileID, authPayID,
                                                    getSub.Subscription.CustomerAddressID);

                        if (aLog.Success)
                        {

                            // Starts as a success, so a subscription that is not active at the
                            // gateway needs no cancel call.
                            var aSubCancel = new AuthCIMResponse { Success = true };
                            if (String.Equals(getSub.Subscription.Status, "active", StringComparison.OrdinalIgnoreCase))
                            {
                                aSubCancel = Valvilio.Modules.Gateway.AuthARB.CancelSubscription.Run(merchantID, regKey, testMode, subInfo.TransID);
                            }

                            // Local records move to the new subscription id only after the old one
                            // has been cancelled at the gateway.
                            if (aSubCancel.Success)
                            {

                                // No fail handling for the case where the PaymentHistory or the 
                                // subscription record fails to update, leaving an incorrect recurring cc link
                                // behind

                                subInfo.ProductName = newProdInfo.ProductName;
                                // Both the subscription and its payment history now point at the
                                // new gateway subscription id, which later lookups by transaction
                                // id depend on.
                                subInfo.TransID = aLog.SubscriptionID;
                                regCon.UpdateSubscription(subInfo);

                                payment.ProductID = newProdInfo.ProductID;
                                payment.TransID = aLog.SubscriptionID;
                                payment.AuthCode = String.Format("Auth Code{0} , Subscription Id {1}", aLog.AuthCode, aLog.SubscriptionID);
                                regCon.UpdatePaymentHistory(payment, false);


                                // Add user role args seem all wrong: should be start / end date, not arbitrary numbers
                                // Role expiry shortfall: can record payment and extend nextPayDate, but cannot change group expire date
                                // for all currently cancelled recurring because there is no record for what would have been granted.

                                if (!string.IsNullOrEmpty(oldProdInfo.AddDNNRole))
                                {
                                    // The role list is expected to end with one separator
                                    // character, which is dropped before splitting; for example
                                    // "3,7," becomes the ids 3 and 7.
                                    var roleIDs = oldProdInfo.AddDNNRole.Remove(oldProdInfo.AddDNNRole.Length - 1, 1).Split(',');

                                    for (int i = 0; i < roleIDs.Length; i++)
                                    {

                                        int roleID = 0;
                                        // An id that does not parse becomes 0 and goes to the role
                                        // lookup below.
                                        int.TryParse(roleIDs[i], out roleID);

                                        DotNetNuke.Entities.Users.UserRoleInfo roleInfo = roleCon.GetUserRole(PortalSettings.PortalId, myUser.UserID, roleID);
                                        // Roles the user does not hold are skipped, and roles that
                                        // have already expired are left unchanged.
                                        if (roleInfo == null) continue;
                                        // A role with no end date or a future end date keeps its
                                        // start and is given the old subscription's next pay date
                                        // as its end.
                                        if (roleInfo.ExpiryDate == Null.NullDate || roleInfo.ExpiryDate > DateTime.Now)
                                        {
                                            // Update the role end date regardless if it is set or not.
                                            roleCon.AddUserRole(PortalSettings.PortalId, myUser.UserID,
                                                roleID, RoleStatus.Approved, false,
                                                roleInfo.EffectiveDate, getSub.Subscription.NextPayDate);

                                        }
                                    }
                                }

                                if (!string.IsNullOrEmpty(newProdInfo.AddDNNRole))
                                {
                                    string roleIDString = newProdInfo.AddDNNRole;
                                    // Same trailing-character trim as for the old product's role
                                    // list.
                                    var roleIDs = roleIDString.Remove(roleIDString.Length - 1, 1).Split(',');

                                    string roleExpireDaysString = "";
                                    if (!string.IsNullOrEmpty(newProdInfo.RoleExpireDays)) roleExpireDaysString = newProdInfo.RoleExpireDays;
                                    // The expire-days and effective-days settings are comma lists
                                    // read in parallel with the role ids.
                                    var roleExpireDays = roleExpireDaysString.Split(',');


                                    string roleEffectiveDaysString = "";
                                    if (!string.IsNullOrEmpty(newProdInfo.RoleEffectiveDays)) roleEffectiveDaysString = newProdInfo.RoleEffectiveDays;
                                    var roleEffectiveDays = roleEffectiveDaysString.Split(',');

                                    // index advances with i, so entry i of each day list belongs
                                    // to role i.
                                    int index = 0;

                                    for (int i = 0; i < roleIDs.Length; i++)
                                    {
                                        int expiryNumber = 0;
                                        int effectiveDaysNumber = 0;
                                        int roleID = 0;

                                        // The expire and effective day lists are read by position;
                                        // a missing entry counts as 0. An empty setting
                                        // splits to one empty entry, which parses to 0.
                                        int.TryParse(index < roleExpireDays.Length ? roleExpireDays[index] : "", out expiryNumber);
                                        int.TryParse(index < roleEffectiveDays.Length ? roleEffectiveDays[index] : "", out effectiveDaysNumber);
                                        int.TryParse(roleIDs[i], out roleID);

                                        // Expire days take priority over effective days; a role
                                        // with neither is granted from the next pay date with no
                                        // end.
                                        if (expiryNumber > 0 && roleID > 0)
                                        {
                                            DateTime expiration;
                                            DotNetNuke.Entities.Users.UserRoleInfo roleInfo = roleCon.GetUserRole(PortalSettings.PortalId, myUser.UserID, roleID);
                                            DateTime effective = getSub.Subscription.NextPayDate;
                                            // A role the user still holds keeps its start date and
                                            // is extended from its current end. Example: a role
                                            // ending in 10 days with 30 expire days now ends in 40
                                            // days. Otherwise it runs from the next pay date for
                                            // the given number of days.
                                            if (roleInfo != null && roleInfo.ExpiryDate > DateTime.Now)
                                            {
                                                effective = roleInfo.EffectiveDate;
                                                nextPayDate = roleInfo.ExpiryDate;
                                                expiration = nextPayDate.AddDays(expiryNumber);

                                            }
                                            else expiration = effective.AddDays(expiryNumber);

                                            roleCon.AddUserRole(PortalSettings.PortalId, myUser.UserID, roleID,
                                                            RoleStatus.Approved, false, effective, expiration);
                                        }
                                        else if (effectiveDaysNumber > 0 && roleID > 0)
                                        {
                                            // The role starts this many days after the gateway's
                                            // next pay date; for example, 5 effective days gives a
                                            // start 5 days after that date.
                                            nextPayDate = getSub.Subscription.NextPayDate;
                                            DotNetNuke.Entities.Users.UserRoleInfo roleInfo = roleCon.GetUserRole(PortalSettings.PortalId, myUser.UserID, roleID);
                                            // NOTE: no next recur is easy to define
                                            DateTime effectiveDay = nextPayDate.AddDays(effectiveDaysNumber);
                                            DateTime effective;
                                            // A role still held keeps whichever start is earlier,
                                            // and a role with no start date keeps none.
                                            if (roleInfo != null && roleInfo.ExpiryDate > DateTime.Now)
                                            {
                                                if (roleInfo.EffectiveDate == Null.NullDate)
                                                {
                                                    effective = Null.NullDate;
                                                }
                                                else
                                                {
                                                    effective = (roleInfo.EffectiveDate < effectiveDay)
                                                        ? roleInfo.EffectiveDate : effectiveDay;
                                                }
                                            }
                                            else
                                            {
                                                effective = effectiveDay;
                                            }

                                            // Roles granted by effective days have no end date.
                                            roleCon.AddUserRole(PortalSettings.PortalId, myUser.UserID, roleID,
                                                            RoleStatus.Approved, false,
                                                            effective, Null.NullDate);
                                        }
                                        else if (roleID > 0)
                                        {
                                            roleCon.AddUserRole(PortalSettings.PortalId, myUser.UserID, roleID,
                                                        RoleStatus.Approved, false, getSub.Subscription.NextPayDate, Null.NullDate);
                                        }
                                        index++;


                                    }
                                }

                                // Clears the DNN data cache so the changed role and subscription
                                // data are read fresh.
                                DataCache.ClearCache();
                                return new PaymentStatus { Success = true, Notes = aLog.SuccessMessage };
                            }
                            else
                            {
                                // The new subscription is cancelled when the old one could not be,
                                // so the customer is not billed twice; the error returned is the
                                // one from the failed cancel.
                                Valvilio.Modules.Gateway.AuthARB.CancelSubscription.Run(merchantID, regKey, testMode, aLog.SubscriptionID);
                                return new PaymentStatus { Notes = aSubCancel.ErrorMessage };
                            }
                        }
                        else return new PaymentStatus { Notes = aLog.ErrorMessage };

                    }
                    else return new PaymentStatus { Notes = getSub.ErrorMessage };

                    // Assume the member is paying through paypal account, so can do likewise.
                case ("PAYPALSTD"):
                case ("PAYPALEXPRESS"):
                    // Both PayPal cases use the Express gateway object.
                    ValvilioHostedGateway myGateway = ValvilioHostedGateway.Create("PAYPALEXPRESS");

                    // Reloads the new product so that setting Quantity to 1 for the cart does not
                    // alter the caller's object.
                    RegProductsInfo updatedProduct = pc.GetRegProducts(newProdInfo.ProductID);
                    updatedProduct.Quantity = 1;
                    IProduct product = new RegProduct(updatedProduct);
                    myGateway.ShoppingCart = new BillingMgr.SelsaVan { product };
                    // The cart's order id is the existing payment history id.
                    myGateway.ShoppingCart.OrderID = payment.PayHistID;
                    HttpContext.Current.Session["SubTotal"] = myGateway.ShoppingCart.Total; ;
                    myGateway.TestMode = testMode;
                    myGateway.AuthorizeOnly = authOnly;
                    myGateway.MerchantId = merchantID;
                    myGateway.UserId = paypalUserID;
                    myGateway.Password = paypalPassword;
                    myGateway.GatewayKey = nmiGatewayURL;
                    myGateway.StoreCulture = storeCulture;
                    myGateway.DefaultCountry = selCountry;
                    // The hosted gateway returns to the current page and sends notifications to
                    // the registration tab's IPN control for this module.
                    myGateway.HostedReturnUrl = DotNetNuke.Common.Globals.NavigateURL(DotNetNuke.Entities.Portals.PortalSettings.Current.ActiveTab.TabID);
                    myGateway.NotificationUrl = DotNetNuke.Common.Globals.NavigateURL(regTabID, "IPN", "mid=" + moduleID);
                    RegCustomerInfo customer = regCon.GetCustomerByID(payment.CustomerID);
                    // The session keys hold the gateway, next pay date and both products for the
                    // code that finishes the switch after the customer comes back from PayPal;
                    // nothing is saved here.
                    HttpContext.Current.Session["MyAccountHostedGateway"] = myGateway;
                    HttpContext.Current.Session["MyAccountNextPayDate"] = nextPayDate;
                    HttpContext.Current.Session["MyAccountOldProductInfo"] = oldProdInfo;
                    HttpContext.Current.Session["MyAccountNewProductInfo"] = newProdInfo;
                    myGateway.HostedRedirect(new RegCustomer(customer));
                    // An empty status is returned because the outcome is only known after the
                    // redirect.
                    return new PaymentStatus();
                default:
                    // For null and no paypal preauth we don't really need to check expiry dates!
                    subInfo.ProductName = newProdInfo.ProductName;
                    // Only the product name changes; no gateway call is made and payment history
                    // and roles are left as they are.
                    regCon.UpdateSubscription(subInfo);

                    return new PaymentStatus { Success = true };
            }

        }
        /// <summary>
        /// Cancel a subscription on the customer site.  Cancels the subscription in the database during the process
        /// assuming the change was sucessfull
        /// </summary>
        /// <param name="SubID"> Subscription ID in the database</param>
        /// <param name="TransID">Credit card service ID</param>
        /// <param name="gateway">Credit card gateway service being used</param>
        /// <param name="merchantID">Login name for credit card gateway service</param>
        /// <param name="regKey">Password of login name for credit card gateway service</param>
        /// <param name="testMode">If in test mode to test against developer credit card gateway</param>
        /// <param name="signature">API signature of the login name (PayPal)</param>
        /// <returns>Application"s payment status object</returns>
        public PaymentStatusInfo OldCancelSubscription(int SubID, string TransID, string gateway, string merchantID, string regKey, bool testMode, string signature)
        {
            PaymentStatusInfo pStatus = new PaymentStatusInfo();

            switch (gateway.ToUpper())
            {
                case ("AUTHORIZE.NET"):
                case ("AUTHNETHOSTED"):
                    // Authorize.Net cancellation is handled by RegARBManager, whose returned
                    // status decides the local update below.
                    RegARBManager arbMgr = new RegARBManager(merchantID, regKey, testMode);
                    pStatus = arbMgr.CancelAuthNetSub(SubID, TransID);
                    break;
                case ("PAYPALSTD"):
                    // testMode chooses between the sandbox and live NVP endpoints.
                    string payFlowURL = "https://api-3t.paypal.com/nvp";
                    if (testMode)
                    {
                        payFlowURL = "https://api-3t.sandbox.paypal.com/nvp";
                    }


                    // The request is a name-value body that asks PayPal to cancel the recurring
                    // profile named by TransID.
                    string cancelProfile = "METHOD=ManageRecurringPaymentsProfileStatus"
                                   + "&VERSION=109.0"
                                   + "&PWD=" + regKey
                                   + "&USER=" + merchantID
                                   + "&SIGNATURE=" + signature
                                   + "&PROFILEID=" + TransID
                                   + "&ACTION=Cancel"
                                   + "&NOTE=Subscription cancelled via online store";

                    try
                    {
                        //Post request to the NVP server
                        System.Net.HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(payFlowURL);
                        httpWebRequest.Method = "POST";
                        StreamWriter requestWriter = new StreamWriter(httpWebRequest.GetRequestStream());
                        requestWriter.Write(cancelProfile);
                        requestWriter.Close();

                        //Receive the responses
                        HttpWebResponse httpWerbResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                        StreamReader responseReader = new StreamReader(httpWebRequest.GetResponse().GetResponseStream());
                        String responseMsg = responseReader.ReadToEnd();
                        responseReader.Close();

                        //process the responses
                        string[] parsedResMsg = HttpContext.Current.Server.UrlDecode(responseMsg).Split('&');
                        Hashtable hashTableRes = new Hashtable();

                        foreach (string params_ in parsedResMsg)
                        {
                            string[] parsedParams = params_.Split('=');
                            hashTableRes.Add(parsedParams[0], parsedParams[1]);
                        }

                        //Check the responses for Error check
                        string ack = hashTableRes["ACK"].ToString();
                        // Success and SuccessWithWarning both count as approved; TRANSACTIONID
                        // fills both the transaction id and the auth code.
                        if (ack == "Success" || ack == "SuccessWithWarning")
                        {
                            pStatus.Status = "Approved";
                            pStatus.TransID = hashTableRes["TRANSACTIONID"].ToString();
                            pStatus.AuthCode = hashTableRes["TRANSACTIONID"].ToString();
                            pStatus.Notes = "Your transaction has been approved";

                        }
                        else
                        {
                            pStatus.Status = "Declined";
                            pStatus.TransID = "";
                            // Only the first error code and its long message are reported.
                            pStatus.Notes = "Error: " + hashTableRes["L_ERRORCODE0"] + ": " + hashTableRes["L_LONGMESSAGE0"];
                        }

                    }
                    catch (Exception e)
                    {
                        //Exception handling implemented to log it.
                        DotNetNuke.Services.Log.EventLog.EventLogController.Instance.AddLog("Paypal Cancel Subscription Error", e.Message, DotNetNuke.Services.Log.EventLog.EventLogController.EventLogType.ADMIN_ALERT);
                        DotNetNuke.Services.Log.EventLog.EventLogController.Instance.AddLog("Paypal Cancel Subscription Error", e.StackTrace, DotNetNuke.Services.Log.EventLog.EventLogController.EventLogType.ADMIN_ALERT);
                    }

                    break;
                // Gateways without a remote subscription are treated as approved, so only the
                // local record is cancelled.
                default:
                    pStatus.Status = "Approved";
                    break;
            }

            // CancelDate is stamped only on an approved status; a decline or a logged exception
            // leaves the subscription active.
            if (pStatus.Status.ToUpper() == "APPROVED")
            {
                SubscriptionInfo subInfo = new SubscriptionInfo();
                subInfo = regCon.GetSubscription(SubID);
                subInfo.CancelDate = DateTime.Now;
                regCon.UpdateSubscription(subInfo);
            }

            return pStatus;
        }
    }
}
