/*
 * Receives payment gateway notifications when the page loads and records them against
 * registrations. The gateway code comes from the query string or, failing that, the module
 * setting, and it picks the handler. Authorize.Net silent posts become a new payment history row
 * built straight from the form fields. The other hosted gateways go through a gateway provider
 * that parses the notification. Its status then updates or appends payment history, updates the
 * subscription, and either grants the product's roles or cuts their expiry back to the paid
 * period. The three controller fields are shared by every handler during one request.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Users;
using DotNetNuke.Security.Roles;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Localization;
using Valvilio.Modules.Gateway;
using Valvilio.Modules.Common;
using DotNetNuke.Services.Log.EventLog;

namespace Valvilio.DNN.Modules.Registration
{
	public class IPN : PortalModuleBase
	{
		private bool TestMode
		{
			// Convert.ToBoolean turns a missing (null) setting into false.
			get { return Convert.ToBoolean(Settings["TestMode"]); }
		}

		private bool PayPalCheckout
		{
			get
			{
				var gateway = Request.QueryString["Gateway"];
				// True only when the query string asks for PAYPALSTD and the module's configured
				// gateway is something else, meaning PayPal is offered beside the main gateway.
				return !string.IsNullOrWhiteSpace(gateway) && gateway == "PAYPALSTD" && gateway != Convert.ToString(Settings["Gateway"]);
			}
		}

		private string GatewayCode
		{
			// The query string wins over the module setting; the ?? falls back only when the
			// parameter is absent, not when it is empty.
			get { return Convert.ToString(Request.QueryString["Gateway"] ?? Settings["Gateway"]); }
		}

		/// <summary>
		/// A session value wins. Otherwise, for example, with Gateway=PAYPALSTD in the query and
		/// AUTHORIZE.NET configured, PayPalCheckout is true and PPMerchantEmail is used; in every
		/// other case MerchantID is used.
		/// </summary>
		protected string MerchantId => Convert.ToString(Session["MerchantId"] ?? (PayPalCheckout ? Settings["PPMerchantEmail"] : Settings["MerchantID"]));

		/// <summary>
		/// The as cast yields null when the chosen object is not a string.
		/// </summary>
		protected string MerchantKey => (Session["MerchantKey"] ?? Settings["RegKey"]) as string;

		protected string GoogleMerchantId => Settings["GoogleMerchantId"] as string;

		protected string GoogleMerchantKey => Settings["GoogleMerchantKey"] as string;


		/// <summary>
		/// Created once per control instance and used by all the handler methods below.
		/// </summary>
		RegistrationController rc = new RegistrationController();
		ProductsController pc = new ProductsController();
		RoleController roleCon = new RoleController();

		protected void Page_Load(Object sender, EventArgs e)
		{
			try
			{
				// A gateway code that matches no case is ignored, and the request does nothing.
				switch(GatewayCode)							
				{
						// Handle Hosted Page Updates (coming as Silent POST)
					case "AUTHORIZE.NET":
						ProcessAuthNetSilentPost();
						break;
						// Handle PayPal IPN
					case "PAYPALSTD":
					case "PAYPALEXPRESS":
					case "WORLDPAYCARDSAVEHOSTED":
						ProcessPayPalIPN();
						break;
				}
			}
			catch(Exception exc)
			{
				// Any failure in a handler, including a parse exception from a badly formed role
				// list, ends here and does not propagate out of Page_Load.
				Exceptions.ProcessModuleLoadException(this,exc);
			}
		}

		private void ProcessAuthNetSilentPost()
		{
			DotNetNuke.Framework.ServiceLocator<IEventLogController, EventLogController>.Instance.AddLog("Top of ProcessAuthNetSilentPost() function", "", EventLogController.EventLogType.ADMIN_ALERT);

			// Only posts for recurring subscriptions are recorded; a post without
			// x_subscription_id is logged and dropped.
			if (Request.Form["x_subscription_id"] == null)
			{
				DotNetNuke.Framework.ServiceLocator<IEventLogController, EventLogController>.Instance.AddLog("SelsaVan AuthNet IPN - x_subscription_id = NULL.  Return", "", EventLogController.EventLogType.ADMIN_ALERT);
				return;
			}

			var payhist = new PaymentHistoryInfo();

			//get values from NotifyUrl
			if (Request.Form["x_response_code"] == "1")
			{
				// Only x_response_code "1" counts as approved; any other value, including a
				// missing field, takes the declined branch.
				payhist.Success = true;
				payhist.Status = "Approved";
				payhist.Notes = "Approved. TransactionID: " + Request.Form["x_trans_id"];
			}
			else
			{
				payhist.Success = false;
				payhist.Status = "Declined";
				payhist.Notes = "Declined. TransactionID: " + Request.Form["x_trans_id"];
			}

			// TransID holds the subscription id, while the per-payment x_trans_id goes only into
			// Notes, so every payment of one subscription shares the same TransID.
			payhist.TransID = Request.Form["x_subscription_id"];
			payhist.AuthCode = Request.Form["x_auth_code"];

			DotNetNuke.Framework.ServiceLocator<IEventLogController, EventLogController>.Instance.AddLog("Auth.Net IPN Status: ", payhist.Status + "-" + payhist.Notes, EventLogController.EventLogType.ADMIN_ALERT);
			payhist.InvoiceNo = Request.Form["x_invoice_num"];
			int tmpCustomerID;
			// A missing or non-numeric customer id leaves 0; the amount below is handled the same
			// way.
			int.TryParse(Request.Form["x_cust_id"], out tmpCustomerID);
			payhist.CustomerID = tmpCustomerID;
			payhist.BillingName = Request.Form["x_first_name"] + " " + Request.Form["x_last_name"];
			payhist.BillingAddress = Request.Form["x_address"];
			payhist.BillingCity = Request.Form["x_city"];
			payhist.BillingState = Request.Form["x_state"];
			payhist.BillingZip = Request.Form["x_zip"];
			payhist.BillingCountry = Request.Form["x_country"];

			var paymentType = Request.Form["x_method"];
			// ECHECK with account type SAVINGS maps to Savings, ECHECK with any other account type
			// maps to Checking, and every other method, including none, maps to CreditCard.
			switch (paymentType)
			{
				case "ECHECK":
					paymentType = Request.Form["x_bank_acct_type"];
					switch (paymentType)
					{
						case "SAVINGS":
							payhist.PayType = "Savings";
							break;
						default:
							payhist.PayType = "Checking";
							break;
					}
					break;
				default:
					payhist.PayType = "CreditCard";
					break;
			} //ENDIF Credit Card check

			payhist.TransType = "Sale";
			// Every silent post is recorded as an automatic-draft sale, with the card and account
			// fields left blank.
			payhist.IsAutoDraft = true;
			payhist.AcctNo = "";
			payhist.MaskAcctNo = "";
			payhist.ExpRoute = "";
			decimal tmpAmount = 0;
			decimal.TryParse(Request.Form["x_amount"], out tmpAmount);
			payhist.Amount = tmpAmount;
			payhist.PONumber = Request.Form["x_po_num"];
			// Both dates use the server's local time of receipt, not a time sent by the gateway.
			payhist.PayDate = System.DateTime.Now;
			payhist.ClearDate = System.DateTime.Now;
			payhist.AdminNotes = "";
			payhist.IPAddress = Request.UserHostAddress;
			payhist.PortalID = PortalId;

			DotNetNuke.Framework.ServiceLocator<IEventLogController, EventLogController>.Instance.AddLog("Subscription found for transID ", payhist.TransID, EventLogController.EventLogType.ADMIN_ALERT);

			// Each post adds a new row, and the returned id is stored back. Nothing here looks for
			// an earlier row, so a repeated post adds another one.
			payhist.PayHistID = rc.AddPayHistAdmin(payhist);
		}


		void ProcessPayPalIPN()
		{
			// This local shadows the TestMode property; both read the same setting.
			var TestMode = Convert.ToBoolean(Settings["TestMode"]);

            // Create picks the provider by gateway code. Its credentials and mode are set before
            // HandleNotification, which reads the current request and returns the parsed status.
            ValvilioHostedIPNGateway provider = ValvilioHostedIPNGateway.Create(GatewayCode);
            provider.TestMode = TestMode;
            provider.MerchantId = MerchantId;
            provider.MerchantKey = MerchantKey;
            provider.GatewayKey = Convert.ToString(Settings["NMIGatewayURL"]);

            PaymentStatus payStatus = provider.HandleNotification();

			// OrderID is used as the payment history id; zero or less means the notification could
			// not be tied to a payment.
			if (payStatus.OrderID > 0)
			{
				var payhist = rc.GetPaymentHistory(payStatus.OrderID);
				var sub = rc.GetSubscriptionByPayHistID(payhist.PayHistID);
                var regCart = pc.GetRegProducts(payhist.ProductID);
                var manageRoles = false;
                var expireRoles = false;
                // The flags come back through out parameters. The returned object is ignored
                // because payhist is changed in place.
                UpdatePaymentHistory(payhist, sub, payStatus, out manageRoles, out expireRoles);
				
				// Roles change only when both the customer and a DNN user with the customer's
				// login exist in this portal. The payment record has already been updated either
				// way.
				var customer = rc.GetCustomerByID(payhist.CustomerID);
				if (customer != null)
				{
					UserInfo objUser = UserController.GetUserByName(PortalSettings.PortalId, customer.DNNLogin);
					if (objUser != null)
					{
						// Approved payments grant roles. Declines, cancellations and expirations
						// take the expire branch; the two flags are never both true.
						if (manageRoles)
						{
							ManageRoles(objUser, regCart);
						}
						else if (expireRoles)
						{
							DotNetNuke.Framework.ServiceLocator<IEventLogController, EventLogController>.Instance.AddLog("Starting Expire User Role. OrderID = ", payStatus.OrderID.ToString(), EventLogController.EventLogType.ADMIN_ALERT);
							if (!(string.IsNullOrEmpty(regCart.AddDNNRole)))
							{
								// AddDNNRole is expected to end with a separator, so the last
								// character is dropped before splitting; "12,15," gives
								// ["12","15"].
								var strArrayRoles = regCart.AddDNNRole.Remove(regCart.AddDNNRole.Length - 1, 1).Split(',');
								for (var i = 0; i < strArrayRoles.Length; i++)
								{
									int roleID;
									// A non-numeric entry leaves roleID at 0, which GetUserRole is
									// then asked about.
									int.TryParse(strArrayRoles[i], out roleID);
									UserRoleInfo userRole = roleCon.GetUserRole(PortalSettings.PortalId, objUser.UserID, roleID);
									if (userRole != null)
									{
										// Only roles with no expiry or a future expiry are cut
										// back; roles that have already expired are left as they
										// are.
										if (userRole.ExpiryDate == Null.NullDate || userRole.ExpiryDate > DateTime.Now)
										{
											// The subscription start date is the fallback expiry
											// when no successful payment is found.
											var roleExpDate = sub.SubStartDate.Date;
											var pmtData = rc.ListPayHistByTransID(sub.TransID);
											if (pmtData != null)
											{
												// Finds the most recent successful payment among all
												// rows sharing the subscription's TransID.
												var pmt = pmtData.Tables[0].AsEnumerable()
												  .Select(dr => new PaymentHistoryInfo
												  {
													  PayDate = dr.Field<DateTime>("PayDate"),
													  Success = dr.Field<bool>("Success")
												  })
												  .Where(p => p.Success == true)
													.OrderByDescending(p => p.PayDate).FirstOrDefault();

												if (pmt != null)
												{
                                                    // Expiry moves to the next recurrence after that
                                                    // payment, so the user keeps the period already paid
                                                    // for.
                                                    roleExpDate = pmt.PayDate.GetNextRecurDate(regCart.SubscriptionInterval);
												}
											}
											// Never set in the past; at worst the role expires
											// today.
											if (roleExpDate < DateTime.Today)
												roleExpDate = DateTime.Today;

											// The role is saved again as approved, with its
											// original effective date and the new expiry.
											roleCon.AddUserRole(PortalSettings.PortalId, objUser.UserID, roleID, RoleStatus.Approved, false, userRole.EffectiveDate, roleExpDate);
										}
									}
								}
							}
						}
					}
				}

			}
			else
			{
				DotNetNuke.Framework.ServiceLocator<IEventLogController, EventLogController>.Instance.AddLog("No OrderID Exists!", "", EventLogController.EventLogType.ADMIN_ALERT);
			}
		}//ProcessPayPalIPN


		/// <summary>
		/// Copies the gateway result onto payhist, then acts on the status text and reports through
		/// the flags whether roles should be granted or expired. With a null payhist both flags
		/// stay false and null is returned.
		/// </summary>
		private PaymentHistoryInfo UpdatePaymentHistory(PaymentHistoryInfo payhist, SubscriptionInfo sub, PaymentStatus payStatus, out bool assignRoles, out bool expireRoles)
		{
			assignRoles = false;
			expireRoles = false;
			// updateExisting is computed before TransID is overwritten because it tests the old
			// TransID. For example, a row with TransID "ABC" paid 30 hours ago gives false and a
			// new row, while one paid 2 hours ago is updated in place.
			if (payhist != null)
			{
				//if there is no transID yet or it has been less than 24 hours from initial payment we update the initial payment instead of creating a new payment
				bool updateExisting = (string.IsNullOrWhiteSpace(payhist.TransID) || (DateTime.Now.Subtract(payhist.PayDate).TotalHours < 24)) ? true : false;

				//Set Approved/Declined values
				payhist.TransID = payStatus.TransID;
				payhist.Success = payStatus.Success;
				payhist.Status = (payStatus.Success == true) ? "APPROVED" : "DECLINED";
				payhist.Notes = payStatus.Notes;
				payhist.AuthCode = payStatus.AuthCode;

				// The comparison ignores case. A null or unknown status matches no case, so the
				// in-memory changes above are never saved.
				switch (payStatus.Status?.ToUpper())
				{
					case "SUBSCRIPTION UPDATED":
						//If we get an update, we don't care.  do nothing
						break;
					// The gateway's TransID is stored on the subscription so later payments can be
					// found by it; no role change happens here.
					case "SUBSCRIPTION CREATED":
						if (sub != null)
						{
							sub.TransID = payStatus.TransID;
							rc.UpdateSubscription(sub);
						}
						//we don't want to assign roles here because the PAYMENT approval isn't here, just the creation of the subscription.  not worth updating
						break;
					case "APPROVED":
					case "DECLINED":
						// The gateway's success flag, not the status text, decides between
						// granting and expiring.
						assignRoles = (payhist.Success) ? true : false;
						expireRoles = (!payhist.Success) ? true : false;
						if (updateExisting)
						{
							// A first payment, or a notification within 24 hours of it, overwrites
							// the existing row.
							rc.UpdatePaymentHistory(payhist, false);
						}
						else
						{
							// A later renewal gets its own row dated now. PayHistID is replaced,
							// so the caller's object now refers to the new row.
							payhist.PayDate = System.DateTime.Now;
							payhist.PayHistID = rc.AddPayHistAdmin(payhist);
						}
						break;
					case "SUBSCRIPTION CANCELED":
						// Roles are expired even when no subscription record is found.
						expireRoles = true;
						if (sub != null)
						{
							sub.CancelDate = System.DateTime.Now;
							payhist.IsAutoDraft = true;
							rc.UpdateSubscription(sub);
						}
						break;
					case "SUBSCRIPTION EXPIRED":
						expireRoles = true;
						break;
				}
			}
			return payhist;
		}//UpdatePaymentHistory


		/// <summary>
		/// Grants the product's roles with lifetimes from its day lists, adds the session's club
		/// role, removes the roles listed for removal, and then applies the conditional role rules.
		/// </summary>
		private void ManageRoles(UserInfo objUserInfo, RegProductsInfo regCart)
		{
			int roleID = 0;
			string[] strArrayRoles = null;
			string[] strArrayRemoveRoles = null;
			string[] strArrayRoleExp = null;
			string[] strArrayRoleEffDays = null;
			RoleInfo role = new RoleInfo();

            if (objUserInfo != null)
            {
                if (!(string.IsNullOrEmpty(regCart.AddDNNRole)))
                {
                    var assignedRoles = regCart.AddDNNRole;
                    // The same trailing-separator rule applies as in expiry handling. The day
                    // lists are not trimmed and are matched by position: AddDNNRole "5,7," with
                    // RoleExpireDays "30,0" gives role 5 thirty days and sends role 7 to the later
                    // branches.
                    strArrayRoles = assignedRoles.Remove(assignedRoles.Length - 1, 1).Split(',');
                    var roleExpiry = "";
                    if (!string.IsNullOrEmpty(regCart.RoleExpireDays))
                        roleExpiry = regCart.RoleExpireDays;
                    strArrayRoleExp = roleExpiry.Split(',');
                    var roleEffDays = "";
                    if (!string.IsNullOrEmpty(regCart.RoleEffectiveDays))
                        roleEffDays = regCart.RoleEffectiveDays;
                    strArrayRoleEffDays = roleEffDays.Split(',');

                    int x = 0;
                    for (int i = 0; i < strArrayRoles.Length; i++)
                    {
                        int expDays = 0;
                        int effDays = 0;
                        roleID = 0;

                        int.TryParse(strArrayRoleExp[x], out expDays);
                        int.TryParse(strArrayRoleEffDays[x], out effDays);
                        int.TryParse(strArrayRoles[i], out roleID);
                        // Expiry days win over effective days when both are positive.
                        if (expDays > 0 && roleID > 0)
                        {
                            DateTime roleExp;

                            var userRole = roleCon.GetUserRole(PortalId, objUserInfo.UserID, roleID);

                            // Days stack on an active role: one that expires in 5 days, plus 30,
                            // ends up expiring in 35 days. A missing or lapsed role counts from
                            // today.
                            if (userRole != null && userRole.ExpiryDate > DateTime.Now)
                            {
                                roleExp = userRole.ExpiryDate.AddDays(expDays);
                            }
                            else
                                roleExp = DateTime.Today.AddDays(expDays);

                            roleCon.AddUserRole(PortalId, objUserInfo.UserID, roleID, roleExp);
                        }
                        else if (effDays > 0 && roleID > 0)
                        {
                            DateTime userRoleExp;
                            var userRole = roleCon.GetUserRole(PortalId, objUserInfo.UserID, roleID);

                            if (userRole != null && userRole.EffectiveDate > DateTime.Now)
                            {
                                userRoleExp = userRole.EffectiveDate.AddDays(effDays);
                            }
                            else
                                userRoleExp = DateTime.Today.AddDays(effDays);

                            roleCon.AddUserRole(PortalId, objUserInfo.UserID, roleID, userRoleExp, Null.NullDate);
                        }
                        else if (roleID > 0)
                        {
                            // With no day counts the role is granted without an expiry.
                            roleCon.AddUserRole(PortalId, objUserInfo.UserID, roleID, Null.NullDate);
                        }
                        x++;
                    }

                    //Add User Role to User that Specifies what club they bought this item from
                    if (Session["ClubCode"] != null)
                    {
                        // The club code comes from the session, so it applies only when the
                        // shopper's session is the one handling this request.
                        RegClubInfo club = rc.GetClubByClubCode(Session["ClubCode"].ToString());
                        roleCon.AddUserRole(PortalId, objUserInfo.UserID, club.RoleID, Null.NullDate);
                    }

                    string strMessage = string.Empty;

                    // Role names are collected only to decide whether any assigned role exists
                    // before the caches are cleared.
                    for (int i = 0; i < strArrayRoles.Length; i++)
                    {
                        if (((strArrayRoles[i] != ",") || (strArrayRoles[i] != "")))
                        {
                            int.TryParse(strArrayRoles[i], out roleID);
                            role = roleCon.GetRole(roleID, PortalId);
                            if (!string.IsNullOrEmpty(role.RoleName))
                            {
                                strMessage = strMessage + role.RoleName + ";";
                            }

                        }
                    }
                    if (strMessage.Length > 0)
                    {
                        // Clears the whole data cache and the current user's cache so the new
                        // roles take effect, then copies the roles onto the request's user.
                        DataCache.ClearCache();
                        DataCache.ClearUserCache(PortalId, UserInfo.Username);

                        // update current Users Assigned Roles
                        UserInfo.Roles = objUserInfo.Roles;
                    }
                }

                if (!(string.IsNullOrEmpty(regCart.RemoveDNNRole)))
                {
                    // This list is not trimmed, so a trailing comma yields an empty entry that
                    // parses to roleID 0. The final true argument asks the role controller to
                    // cancel the role.
                    strArrayRemoveRoles = regCart.RemoveDNNRole.Split(',');
                    for (int i = 0; i < strArrayRemoveRoles.Length; i++)
                    {
                        if ((strArrayRemoveRoles[i] != ",") || (strArrayRemoveRoles[i] != ""))
                        {
                            int.TryParse(strArrayRemoveRoles[i], out roleID);
                            roleCon.UpdateUserRole(PortalId, objUserInfo.UserID, roleID, RoleStatus.Approved, false, true);
                        }
                    }
                }

                // Process Conditional Roles
                if (!string.IsNullOrEmpty(regCart.ConditionalDNNRole))
                {
                    // # breaks down to => (list of role ids to check, check condition, role action, list of role ids to assign)
                    // list of role ids is in the form of r1~r2~r3...etc.
                    //
                    // CHECK CONDITIONS:	
                    //  0 = must have ALL roles
                    //	1 = must have AT LEAST ONE of the roles						
                    //
                    // ACTIONS:
                    //	0 = assign roles
                    //	1 = remove roles
                    var conditionals = regCart.ConditionalDNNRole.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var set in conditionals)
                    {
                        // Each set has four dash-separated parts: for example "3~4-0-0-9" assigns
                        // role 9 when the user has both roles 3 and 4. Sets with any other number
                        // of parts are skipped.
                        var keys = set.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                        if (keys.Length == 4)
                        {
                            // get the roles we need to check
                            var checkRoles = keys[0].Split(new[] { '~' }, StringSplitOptions.RemoveEmptyEntries).Select(x => Convert.ToInt32(x)).ToArray();
                            var checkCondition = Convert.ToInt16(keys[1]);
                            var checkAction = Convert.ToInt16(keys[2]);

                            // get the roles we need to operate on
                            var condRoles = keys[3].Split(new[] { '~' }, StringSplitOptions.RemoveEmptyEntries).Select(x => Convert.ToInt32(x)).ToArray();

                            // process conditions
                            int checkCount = 0;
                            bool runCheck = false;
                            // first, determine how many roles user has
                            foreach (var id in checkRoles)
                            {
                                if (roleCon.GetUserRole(PortalId, objUserInfo.UserID, id) != null)
                                    checkCount++;
                            }
                            switch (checkCondition)
                            {
                                // Requires every listed role. The checkCount > 0 test means an
                                // empty check list never triggers the action.
                                case 0: runCheck = (checkCount > 0 && checkCount == checkRoles.Length);
                                    break;
                                case 1: runCheck = (checkCount > 0);
                                    break;
                                // An unknown condition code never triggers the action.
                                default:
                                    break;
                            }
                            if (runCheck)
                            {
                                // Role ids that do not resolve to a role in this portal are
                                // skipped.
                                foreach (var condRole in condRoles)
                                {
                                    var role2 = roleCon.GetRole(condRole, PortalId);
                                    if (role2 != null)
                                    {
                                        switch (checkAction)
                                        {
                                            case 0: // assign
                                                // Assigned with no effective date and no expiry.
                                                roleCon.AddUserRole(PortalId, objUserInfo.UserID, role2.RoleID, DotNetNuke.Common.Utilities.Null.NullDate,
                                                    DotNetNuke.Common.Utilities.Null.NullDate);
                                                break;
                                            case 1: // remove
                                                RoleController.DeleteUserRole(objUserInfo, role2, PortalSettings, false);
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }
		}//ManageRoles


	}//Class
}//Namespace
