/*
 * Runs as a scheduled task that moves today's scheduled recurring payments one day forward. It
 * takes the portal from the schedule settings, finds the module instance for the "EvvaRio"
 * definition, and reads the gateway name and credentials from its tab-module settings. For each
 * payment from ListTodayScheduledPayments it loads the invoice, its subscription and that
 * subscription's payment history, then sends the new start date to the gateway through ARBManager.
 * Only on success does it save the invoice and the subscription with a recomputed end date.
 */
using System;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway.ARB;
using Valvilio.DNN.Modules.BillingMgr;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Scheduling;

namespace Valvilio.DNN.Modules.Registration
{
public class RecurringStartDateUpdater : SchedulerClient
{
    public RecurringStartDateUpdater(ScheduleHistoryItem objScheduleHistoryItem)
    {
        // must implement for SchedulerClient contructor
        //
        this.ScheduleHistoryItem = objScheduleHistoryItem;
    }

    public override void DoWork()
    {
        try {

            this.Progressing(); // OPTIONAL

            // get portal ID for site running scheduler
            int myPortalId = Convert.ToInt32((this.ScheduleHistoryItem.GetSettings())["PortalID"]);

            // get module instance by definition (required to get to WebConfigStr )
            ModuleController MyModuleController = new ModuleController();
            // A null result skips all work but still records the run as successful.
            ModuleInfo MyModuleInfo = MyModuleController.GetModuleByDefinition(myPortalId, "EvvaRio");
            if ((MyModuleInfo != null)) {
                // Convert.ToString turns a missing setting into an empty string, so an absent
                // Gateway key takes the else branch instead of throwing.
                string sGateway = System.Convert.ToString(MyModuleInfo.TabModuleSettings["Gateway"]);
                if (sGateway.Length > 0) {
                    // Payment gateways exist

                    // Create objects
                    BillingInvoiceController objBillInv = new BillingInvoiceController();
                    RegistrationController objReg = new RegistrationController();

                    // Get Today Scheduled Payments
                    var _todaySchedPayments = RegistrationController.ListTodayScheduledPayments();

                    string merchantID = System.Convert.ToString(MyModuleInfo.TabModuleSettings["MerchantID"]);
                    string merchantKey = System.Convert.ToString(MyModuleInfo.TabModuleSettings["MerchantKey"]);
                    // A missing TestMode key converts to false; text that is not a boolean throws
                    // and fails the run.
                    bool bTestMode = System.Convert.ToBoolean(MyModuleInfo.TabModuleSettings["TestMode"]);

                    ARBManager objARBMgr = new ARBManager(merchantID, merchantKey, bTestMode);

                    // If any of the three lookups below returns null, the next member access
                    // throws, and the catch ends the run with the remaining payments untouched.
                    foreach (ScheduledPayment sp in _todaySchedPayments) {
                        BillMgrInvoiceInfo _billInv = objBillInv.BillMgrGetInvoice(sp.InvoiceID);
                        SubscriptionInfo _subInfo = RegistrationController.GetSubscriptionByInvoiceID(_billInv.InvoiceID);
                        PaymentHistoryInfo _payhistInfo = objReg.GetPaymentHistory(_subInfo.PayHistID);

                        // One date drives three fields: a payment date of 10 May gives 11 May as
                        // subscription start, invoice date and due date. These values stay in
                        // memory unless the gateway update succeeds.
                        _subInfo.SubStartDate = _billInv.InvoiceDate = _billInv.DueDate = sp.PaymentDate.AddDays(1);

                        // Update subscription in the gateway
                        ArbResult objARBResult = objARBMgr.UpdateSubscription(_subInfo.SubscriptionID, 
                        _payhistInfo.TransID, 
                        _payhistInfo.ProductName, 
                        null, 
                        null, 
                        null, 
                        null, 
                        null, 
                        sGateway, 
                        merchantID, 
                        merchantKey, 
                        bTestMode,
                        sp.PaymentAmount,
                        _subInfo.SubStartDate,
                        _payhistInfo.BillingName, 
                        _payhistInfo.BillingAddress, 
                        _payhistInfo.BillingCity, 
                        _payhistInfo.BillingState, 
                        _payhistInfo.BillingCountry, 
                        _payhistInfo.BillingZip,
                        sp.TotalOccurences);

                        // Nothing is saved on failure. On success the end date is derived from the
                        // invoice's RecurInterval, the payment's TotalOccurences and the new start
                        // date, and it is stored locally only.
                        if (objARBResult.Success) {
                            // Update BillingInvoice
                            objBillInv.BillMgrUpdateInvoice(_billInv);

                            // Update Registration Subscription
                            _subInfo.SubEndDate = ValvilioSubscription.CalcSubEndDate(_billInv.RecurInterval, sp.TotalOccurences, _subInfo.SubStartDate);
                            objReg.UpdateSubscription(_subInfo);
                        }

                    }

                    // Logged as success even if some gateway updates did not succeed, because
                    // those payments are skipped without a note.
                    this.ScheduleHistoryItem.AddLogNote("Updated Recurring Start Date Successfully");
                    this.ScheduleHistoryItem.Succeeded = true;
                    // REQUIRED
                } else {
                    this.ScheduleHistoryItem.AddLogNote("No Gateway settings ware found");
                    this.ScheduleHistoryItem.Succeeded = true;
                    // REQUIRED
                }
            } else {
                this.ScheduleHistoryItem.AddLogNote("No Gateway settings ware found");
                this.ScheduleHistoryItem.Succeeded = true;
                // REQUIRED
            }

        } catch (Exception exc) {

            // The failure is recorded in the history note, reported to the scheduler through
            // Errored, and written to the DNN exception log.
            this.ScheduleHistoryItem.AddLogNote("Exception = " + exc);
            this.ScheduleHistoryItem.Succeeded = false;
            // REQUIRED
            this.Errored(ref exc);
            // REQUIRED
            Exceptions.LogException(exc);
        }
    }
}
}
