/*
 * Runs as a DNN scheduled task that charges today's scheduled recurring payments through a payment
 * gateway, portal by portal. For each portal it first builds a fake HttpContext and installs it as
 * current, because portal-dependent code needs one outside a web request. The context holds a
 * request, a response, an empty session, the portal's PortalSettings and, when reflection finds
 * the types, a dependency-injection service scope. It then reads gateway settings from a module of
 * the "EvvaRio" definition. Only when gateway-side recurring is switched off does it charge each
 * scheduled payment, save a new pay history record and mark fully paid invoices as Paid. Notes go
 * to the schedule history between pre tags, and Succeeded is reassigned for each portal, so its
 * final value comes from the last portal handled.
 */
namespace Valvilio.DNN.Modules.Registration
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Reflection;

  using DotNetNuke.Common;
  using DotNetNuke.Entities.Modules;
  using DotNetNuke.Entities.Portals;
  using DotNetNuke.Framework;
  using DotNetNuke.Services.Exceptions;
  using DotNetNuke.Services.Scheduling;

  using Valvilio.DNN.Modules.BillingMgr;
  using Valvilio.Modules.Common;
  using Valvilio.Modules.Gateway;

  /// <summary>
  /// System.Web.HttpContext can not be resolved in scheduler's event.
  /// So, we need to mock HttpContext manually.
  /// </summary>
  public class ValvilioARBApplication : SchedulerClient
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ValvilioARBApplication" /> class.
    /// </summary>
    /// <param name="objScheduleHistoryItem">The schedule history item.</param>
    public ValvilioARBApplication(ScheduleHistoryItem objScheduleHistoryItem)
    {
      // The base scheduler and DoWork both use this item: DoWork writes log notes to it and sets
      // Succeeded on it.
      this.ScheduleHistoryItem = objScheduleHistoryItem;
    }

    /// <summary>
    /// Mock PortalHttpContext in order to overcome HttpContext null error in scheduler.
    /// </summary>
    /// <param name="portalId">The portal id.</param>
    public static void MockPortalHttpContext(int portalId)
    {
      // An unknown portal id leaves HttpContext.Current untouched.
      var portal = PortalController.Instance.GetPortal(portalId);
      if (portal != null)
      {
        MockPortalHttpContext(portal);
      }
    }

    /// <summary>
    /// Mock PortalHttpContext in order to overcome HttpContext null error in scheduler.
    /// </summary>
    /// <param name="portal">The portal.</param>
    public static void MockPortalHttpContext(PortalInfo portal)
    {
      string requestUrl = null;

      PortalSettings portalSettings;

      // mock httpcontext portalsettings
      var portalAlias = PortalAliasController.Instance.GetPortalAliasesByPortalId(portal.PortalID)
              .OrderByDescending(pa => pa.IsPrimary)
              .ThenBy(pa => pa.PortalAliasID).FirstOrDefault();

      // Aliases are sorted so a primary alias comes first (true sorts before false when
      // descending), then by lowest ID. For example, with id 2 not primary and id 5 primary, id 5
      // wins. With no alias, or one with a blank HTTPAlias, the settings are built from the portal
      // and the URL from the machine name plus the application path.
      if (portalAlias != null && !string.IsNullOrWhiteSpace(portalAlias.HTTPAlias))
      {
        portalSettings = new PortalSettings(portal.HomeTabId, portalAlias);
        // AddHTTP puts a scheme in front of the bare host name so the URL can be parsed.
        requestUrl = Globals.AddHTTP(portalAlias.HTTPAlias);
      }
      else
      {
        portalSettings = new PortalSettings(portal.HomeTabId, portal);
        requestUrl = Globals.AddHTTP(Environment.MachineName + Globals.ApplicationPath);
      }

      // The request points at the physical Default.aspx path with the chosen URL and no query
      // string; the response has no output writer.
      var request = new System.Web.HttpRequest(System.IO.Path.Combine(Globals.ApplicationMapPath, "Default.aspx"), requestUrl, null);
      var response = new System.Web.HttpResponse(null);

      var context = new System.Web.HttpContext(request, response);
      // Portal-aware code reads the current portal's settings from this item.
      context.Items["PortalSettings"] = portalSettings;
      // The cart's totals (SelsaVan) are read from the session, so the mocked request has an empty one.
      System.Web.SessionState.SessionStateUtility.AddHttpSessionStateToContext(context, new System.Web.SessionState.HttpSessionStateContainer("scheduler",
        new System.Web.SessionState.SessionStateItemCollection(), new System.Web.HttpStaticObjectsCollection(), 20, true, System.Web.HttpCookieMode.UseCookies,
        System.Web.SessionState.SessionStateMode.InProc, false));

      // mock httpcontext scope
      try
      {
        // These types are found by name at run time, so there is no compile-time reference to
        // them. If any needed type is missing, no scope is stored, but the context is still
        // installed.
        Type dotNetNukeWebStartup = null;
        Type lazyServiceProvider = null;
        Type iserviceScope = null;
        Type serviceProviderServiceExtensions = null;
        Type dependencyInject = null;
        foreach (Assembly ass in System.AppDomain.CurrentDomain.GetAssemblies())
        {
          var assName = ass.GetName().Name;
          if (assName.Equals("DotNetNuke.Web", StringComparison.OrdinalIgnoreCase))
          {
            // DotNetNuke.Web
            dotNetNukeWebStartup = ass.GetType("DotNetNuke.Web.Startup");
            lazyServiceProvider = ass.GetType("DotNetNuke.Web.Common.LazyServiceProvider");
            dependencyInject = ass.GetType("DotNetNuke.Web.DependencyInjectionInitialize");
          }
          else if (assName.Equals("Microsoft.Extensions.DependencyInjection.Abstractions", StringComparison.OrdinalIgnoreCase))
          {   // Microsoft.Extensions.DependencyInjection.Abstractions
            iserviceScope = ass.GetType("Microsoft.Extensions.DependencyInjection.IServiceScope");
            serviceProviderServiceExtensions = ass.GetType("Microsoft.Extensions.DependencyInjection.ServiceProviderServiceExtensions");
          }
        }

        // Both branches need Startup, IServiceScope and the extension class. The second branch
        // also needs LazyServiceProvider and DependencyInjectionInitialize.
        if (dotNetNukeWebStartup != null && iserviceScope != null && serviceProviderServiceExtensions != null)
        {
          object dotNetNukeWebStartupInstance = Activator.CreateInstance(dotNetNukeWebStartup);
          PropertyInfo dependencyProviderProp = dotNetNukeWebStartup.GetProperty("DependencyProvider");
          if (dependencyProviderProp != null)
          {
            // dnn >= 9.3
            var dependencyProvider = dependencyProviderProp.GetValue(dotNetNukeWebStartupInstance);
            var serviceProviderCreateScope = serviceProviderServiceExtensions.GetMethod("CreateScope", new Type[] { dependencyProvider.GetType() });
            // The scope is stored under the IServiceScope Type object itself, so code that looks
            // the scope up by that type finds it. CreateScope is static, so the target passed to
            // Invoke is ignored.
            context.Items[iserviceScope] = serviceProviderCreateScope.Invoke(dependencyProvider, new object[] { dependencyProvider });
          }
          else if (lazyServiceProvider != null && dependencyInject != null)
          {
            // dnn >= 9.3.2
            var dotNetNukeLazyServiceProvider = Activator.CreateInstance(lazyServiceProvider); // dependencyprovider
            var serviceProviderCreateScope = serviceProviderServiceExtensions.GetMethod("CreateScope", new Type[] { dotNetNukeLazyServiceProvider.GetType() });
            // The scope is built from the provider this static call returns. The lazy provider
            // instance only supplies the parameter type used to look up CreateScope.
            var serviceProvider = dependencyInject.GetMethod("BuildServiceProvider").Invoke(null, null);
            context.Items[iserviceScope] = serviceProviderCreateScope.Invoke(dotNetNukeLazyServiceProvider, new object[] { serviceProvider });
          }
        }
      }
      catch (Exception exc)
      {
        // Reflection failures are logged and swallowed, so a missing scope never stops the payment
        // run.
        Exceptions.LogException(exc);
      }

      // The context is published only once it is complete. It stays current until the next portal
      // replaces it.
      System.Web.HttpContext.Current = context;
    }

    /// <summary>
    /// Valvilio ARB Payments Application.
    /// </summary>
    public override void DoWork()
    {
      try
      {
        // Marks the history item as in progress before any portal is touched.
        this.Progressing();

        // The matching closing tag is written after the loop, or in the catch block if something
        // throws.
        this.ScheduleHistoryItem.AddLogNote("<pre>");

        foreach (var portal in PortalController.Instance.GetPortals())
        {
          // This must run before any portal-dependent call below, including the cart that reads
          // totals from the session.
          MockPortalHttpContext(portal);

          var idpt = portal.PortalID;

          // Get Recurring Billing Module Tab Settings
          var objModController = new ModuleController();
          // A null result, meaning no module of that definition exists in the portal, drops
          // through to the "No EvvaRio Pro Setup Applied" note.
          var tc = objModController.GetModuleByDefinition(idpt, "EvvaRio");
          string merchantType = string.Empty;

          if (tc != null)
          {
            // The Gateway setting is assigned inside the test, and it selects the gateway type. An
            // empty value skips charging for this portal.
            if ((merchantType = Convert.ToString(tc.TabModuleSettings["Gateway"])).Length > 0)
            {
              // A missing setting defaults to true, meaning the gateway handles recurring billing
              // itself and nothing is charged here. Only a setting that converts to false leads to
              // local charging.
              if (!Convert.ToBoolean(tc.TabModuleSettings["UseGatewayRecurring"] ?? true))
              {
                var rArr = RegistrationController.ListTodayScheduledPayments();

                // iterate transactions
                if (rArr.Count > 0)
                {
                  var hlp = new BillingMgr.GatewayHelper();
                  var rc = new RegistrationController();

                  // setup gateway object
                  var sg = ValvilioDirectGateway.Create(merchantType);

                  sg.HostedReturnUrl = Convert.ToString(tc.TabModuleSettings["Gateway"]);
                  sg.NotificationUrl = Convert.ToString(tc.TabModuleSettings["NotificationUrl"]);

                  sg.MerchantId = Convert.ToString(tc.TabModuleSettings["MerchantID"]);
                  sg.MerchantKey = Convert.ToString(tc.TabModuleSettings["MerchantKey"]);
                  sg.GatewayId = Convert.ToString(tc.TabModuleSettings["GatewayId"]);
                  sg.GatewayKey = Convert.ToString(tc.TabModuleSettings["GatewayKey"]);
                  // Convert.ToBoolean of a null setting gives false, so a missing TestMode or
                  // AuthOnly setting means off.
                  sg.TestMode = Convert.ToBoolean(tc.TabModuleSettings["TestMode"]);
                  sg.AuthorizeOnly = Convert.ToBoolean(tc.TabModuleSettings["AuthOnly"]);

                  sg.StoreName = Convert.ToString(tc.TabModuleSettings["StoreName"]);
                  sg.StoreNumber = Convert.ToString(tc.TabModuleSettings["StoreNumber"]);
                  sg.StoreCulture = Convert.ToString(tc.TabModuleSettings["StoreCurrency"]);
                  sg.CustomText = Convert.ToString(tc.TabModuleSettings["ReceiptLinkText"]);
                  sg.CustomUrl = Convert.ToString(tc.TabModuleSettings["PPLogoURL"]);

                  // Counts declined payments for this portal; any decline makes the portal count
                  // as failed.
                  int x = 0;
                  foreach (var o in rArr)
                  {
                    // Create Customer object
                    ICustomer regCustomer = new RegCustomer(rc.GetCustomerByID(o.CustomerID));

                    // Create PaymentHistory Record
                    // Create BillingAccount object
                    // Create RecCart object (based on IShoppingCart) containing IProduct object
                    var payhist = RegistrationController.GetFirstPayHistByInvoiceID(o.InvoiceID);
                    // The copied record has its ID cleared so it is not tied to the original row.
                    // The ID returned on save is assigned back afterwards.
                    payhist.PayHistID = 0;
                    payhist.IsAutoDraft = true;
                    payhist.PayDate = DateTime.Now;
                    payhist.Amount = o.PaymentAmount;
                    payhist.Quantity = 1;
                    // These preset values are overwritten by the gateway result before the record
                    // is saved.
                    payhist.Status = "APPROVED";
                    payhist.TransType = "Sale";
                    payhist.ClearDate = new DateTime(1900, 1, 1);
                    payhist.IPAddress = "::1";

                    var appAcc = new RegBillingAccountInfo();
                    appAcc.Amount = o.PaymentAmount.ToString();
                    appAcc.NameOnAccount = payhist.BillingName;
                    appAcc.CardHolderAddress = payhist.BillingAddress;
                    appAcc.CardHolderCity = payhist.BillingCity;
                    appAcc.CardHolderCountry = payhist.BillingCountry;
                    appAcc.CardHolderState = payhist.BillingState;
                    appAcc.CardHolderZip = payhist.BillingZip;
                    // The stored account number is encrypted and is decrypted only into this
                    // in-memory account object for the gateway call.
                    appAcc.AccountNumber = hlp.DecryptMyData(payhist.AcctNo);

                    appAcc.ExpireDate = payhist.ExpRoute;
                    appAcc.PaymentType = payhist.PayType;
                    // For checking and savings accounts, ExpRoute holds the routing number, the
                    // same field that holds the card expiry date, so it is copied to both
                    // properties.
                    if (appAcc.PaymentType == "Checking" || appAcc.PaymentType == "Savings")
                    {
                      appAcc.ACHRoutingNumber = payhist.ExpRoute;
                      appAcc.ACHDescriptionDate = DateTime.Now.ToShortDateString();
                    }

                    IAccount billingAccount = new RegAccount(appAcc);
                    billingAccount.InvoiceNo = o.InvoiceNo;

                    // Configure products and shopping cart
                    var prodArr = new List<IProduct>();
                    var recCart = new RegProductsInfo();
                    recCart.Description = payhist.ProductName;
                    recCart.Price = o.PaymentAmount;
                    recCart.ProductName = payhist.ProductName;
                    recCart.Quantity = 1;
                    prodArr.Add(new RegProduct(recCart));
                    // The gateway object is shared across payments, so the cart is rebuilt every
                    // time with a single product priced at this payment's amount.
                    sg.ShoppingCart = new SelsaVan(prodArr);

                    // Call ValvilioGateway
                    var pstatus = sg.Process(regCustomer, billingAccount);
                    payhist.TransID = pstatus.TransID;
                    payhist.Notes = pstatus.Notes;
                    payhist.Status = pstatus.Status;
                    payhist.AuthCode = pstatus.AuthCode;
                    payhist.Success = pstatus.Success;

                    // The record is saved whether or not the charge succeeded, so declined
                    // attempts are kept in the history too.
                    payhist.PayHistID = rc.AddPayHistAdmin(payhist);

                    if (pstatus.Success)
                    {
                      // update paystatus in InvoiceMgr if bool rc = true;
                      if (!o.IsOngoing && o.InvoiceBalance == o.PaymentAmount)
                      {
                        var objBillMgrInvoiceController = new BillingInvoiceController();
                        BillMgrInvoiceInfo invInfo = objBillMgrInvoiceController.BillMgrGetInvoice(o.InvoiceID);
                        invInfo.PayStatus = "Paid";
                        objBillMgrInvoiceController.BillMgrUpdateInvoice(invInfo);
                        objBillMgrInvoiceController.BillMgrUpdateInvoiceDetailPayStatus(o.InvoiceID, true);
                      }
                    }
                    else
                    {
                      // The log note carries the new pay history ID, which was assigned when the
                      // record was saved.
                      this.ScheduleHistoryItem.AddLogNote("[InvoiceNo: " + payhist.InvoiceNo + ", PayHistID: " + payhist.PayHistID + "] --> failed payment of amount " + o.PaymentAmount.ToString("F") + " (Notes: " + pstatus.Notes + ")." + Environment.NewLine);
                      x = x + 1;
                    }
                  }

                  // With zero declines the portal counts as successful; either way, continue moves
                  // on to the next portal.
                  if (x < 1)
                  {
                    this.ScheduleHistoryItem.Succeeded = true;
                    continue;
                  }

                  this.ScheduleHistoryItem.Succeeded = false;
                  continue;
                }

                this.ScheduleHistoryItem.AddLogNote("No Scheduled Recurring Billing Transactions for Today");
                this.ScheduleHistoryItem.Succeeded = true;
                continue;
              }
              }
            }

          // This note is reached when the module is missing, the Gateway setting is empty, or
          // gateway recurring is on; every other path continues past it.
          this.ScheduleHistoryItem.AddLogNote("No EvvaRio Pro Setup Applied");
          this.ScheduleHistoryItem.Succeeded = true;
        }

        this.ScheduleHistoryItem.AddLogNote("</pre>");
      }
      catch (Exception exc)
      {
        // An exception anywhere stops the run for all remaining portals and marks the history item
        // as failed.
        this.ScheduleHistoryItem.AddLogNote("Exception = " + exc);
        this.ScheduleHistoryItem.AddLogNote("</pre>");
        this.ScheduleHistoryItem.Succeeded = false;
        this.Errored(ref exc);
        Exceptions.LogException(exc);
      }
    }
  }
}
