/*
 * Runs as a scheduled task that copies one day's recurring transactions from Authorize.Net into
 * the registration payment history. It finds the EvvaRio module for the portal named in the
 * schedule settings and proceeds only when its Gateway setting is exactly AUTHORIZE.NET. It
 * fetches transaction details for a Pacific-time day window and keeps those flagged IsRecurring.
 * For each one, it looks up history rows by subscription ID and adds a new row unless one already
 * ends its Notes with that transaction ID.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using Valvilio.Modules.Gateway.ARB;
using Valvilio.DNN.Modules.BillingMgr;
using System.Data;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Scheduling;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway.Reporting;
using System.Net.Mail;
using System.Collections.Generic;

namespace Valvilio.DNN.Modules.Registration
{
public class ValvilioARBTransHistory : SchedulerClient
{
    /// <summary>
    /// Used both for the duplicate lookup and for inserting new payment history rows.
    /// </summary>
    private RegistrationController rc = new RegistrationController();
    public ValvilioARBTransHistory(ScheduleHistoryItem objScheduleHistoryItem)
    {
        // must implement for SchedulerClient contructor
        //

        this.ScheduleHistoryItem = objScheduleHistoryItem;
    }

    public override void DoWork()
    {
        try {

            this.Progressing();
            // OPTIONAL

            // get portal ID for site running scheduler
            var myPortalId = Convert.ToInt32((this.ScheduleHistoryItem.GetSettings())["PortalID"]);

            // Opens a pre block so the multi-line notes keep their layout; both the normal end and
            // the catch add the closing tag.
            this.ScheduleHistoryItem.AddLogNote("<pre>");

            // get module instance by definition (required to get to WebConfigStr )
            ModuleController MyModuleController = new ModuleController();
            ModuleInfo MyModuleInfo = MyModuleController.GetModuleByDefinition(myPortalId, "EvvaRio");
            if ((MyModuleInfo != null)) {

                // Get Gateway Name
                string sGateway = System.Convert.ToString(MyModuleInfo.TabModuleSettings["Gateway"]);
                // The match is exact and case-sensitive; any other value, including an empty
                // setting, only logs that no setup applies.
                switch (sGateway) {
                    case "AUTHORIZE.NET":
                        if (sGateway.Length > 0) {
                            // Payment gateways exist

                            // Get Gateway Settings
                            string merchantAuthentication = System.Convert.ToString(MyModuleInfo.TabModuleSettings["MerchantID"]);
                            string merchantTransKey = System.Convert.ToString(MyModuleInfo.TabModuleSettings["MerchantKey"]);
                            bool bTestMode = System.Convert.ToBoolean(MyModuleInfo.TabModuleSettings["TestMode"]);

                            // Pacific Time
                            // Windows names the zone "Pacific Standard Time"; where that name is unknown (Mono), the IANA name.
                            TimeZoneInfo pstZone = TimeZoneInfo.GetSystemTimeZones().FirstOrDefault(z => z.Id == "Pacific Standard Time")
                                ?? TimeZoneInfo.FindSystemTimeZoneById("America/Los_Angeles");
                            // Holds the current Pacific wall-clock time, converted from the
                            // server's local time.
                            DateTime timeUtc = System.TimeZoneInfo.ConvertTime(System.DateTime.Now, pstZone);

                            // Get one day, the previous one before 3PM
                            DateTime dtBegin = timeUtc.Date;
                            // Before 3 PM Pacific the previous whole day is fetched, and from 3 PM
                            // on the current day is fetched: at 14:30 on the 10th the window is
                            // the 9th, at 16:00 it is the 10th.
                            if (timeUtc.Hour < 15)
                            {
                                dtBegin = dtBegin.AddDays(-1);
                            }
                            // One tick short of the next midnight, so the window is the 9th
                            // 00:00:00 to the 9th 23:59:59.9999999 without touching the next day.
                            DateTime dtEnd = dtBegin.AddDays(1).AddTicks(-1);

                            List<PayHistCommonInfo> authTransList = new GetTransactionDetails().Run(
                            merchantAuthentication,
                            merchantTransKey,
                            bTestMode,
                            dtBegin,
                            dtEnd);

                            // FindAll returns a new list, so the count check below sees only
                            // recurring transactions.
                            authTransList = authTransList.FindAll(x=>x.IsRecurring);

                            if (authTransList.Count < 1) {
                                this.ScheduleHistoryItem.AddLogNote("No ARB transactions found at Authorize.Net to sync at this moment");
                            } else {

                            foreach (var _at in authTransList) {

                                PaymentHistoryInfo ph = new PaymentHistoryInfo();
                                // The lookup uses the subscription ID because new rows below store
                                // the subscription ID in TransID.
                                DataSet ds = rc.ListPayHistByTransID(_at.SubscriptionID.ToString());

                                bool papmentExists = false;
                                // The gateway's masked account number is the fallback; a non-empty
                                // value from the first existing row replaces it below.
                                ph.MaskAcctNo = _at.MaskAcctNo;

                                if (ds != null && ds.Tables[0].Rows.Count > 0)
                                {
                                    // Single quotes are doubled to escape them inside the
                                    // DataTable.Select string literal, and a null TransID becomes
                                    // an empty string.
                                    string transIdFilter = (_at.TransID + string.Empty).Replace("'", "''");
                                    // Matches Notes that end with a space followed by the
                                    // transaction ID: TransID 555 matches "Payment 555" but not
                                    // "Payment 5550". A new row is found on later runs only if the
                                    // gateway's Notes end that way.
                                    papmentExists = ds.Tables[0].Select("Notes like '% " + transIdFilter + "'").Length != 0;

                                    object mask_acct_no = ds.Tables[0].Rows[0]["MaskAcctNo"];
                                    if (mask_acct_no  != DBNull.Value && !string.IsNullOrEmpty(mask_acct_no.ToString()))
                                    {
                                        ph.MaskAcctNo = mask_acct_no.ToString();
                                    }
                                }
                                if (!papmentExists)
                                {

                                    ph.Success = _at.Success;
                                    ph.Status = _at.Status;
                                    ph.Notes = _at.Notes;
                                    ph.AuthCode = _at.AuthCode;
                                    ph.BillingName = _at.BillingName;
                                    ph.BillingAddress = _at.BillingAddress;
                                    ph.BillingCity = _at.BillingCity;
                                    ph.BillingState = _at.BillingState;
                                    ph.BillingZip = _at.BillingZip;
                                    ph.BillingCountry = _at.BillingCountry;
                                    ph.PayType = _at.PayType;
                                    ph.TransType = _at.TransType;
                                    ph.Amount = _at.Amount;
                                    // TransID receives the subscription ID, and the gateway's
                                    // transaction ID is not copied to a separate field here.
                                    ph.TransID = _at.SubscriptionID.ToString();
                                    ph.CustomerID = _at.CustomerID;
                                    ph.AcctNo = _at.AcctNo;
                                    ph.ExpRoute = _at.ExpRoute;
                                    ph.InvoiceNo = _at.InvoiceNo;
                                    ph.PONumber = _at.PONumber;
                                    ph.PayDate = _at.PayDate;
                                    ph.ClearDate = _at.ClearDate;
                                    ph.AdminNotes = _at.AdminNotes;
                                    ph.IsAutoDraft = _at.IsRecurring;
                                    ph.PortalID = myPortalId;

                                    // The returned ID is kept so the log note can report it.
                                    ph.PayHistID = rc.AddPayHistAdmin(ph);
                                    this.ScheduleHistoryItem.AddLogNote(
                                    string.Format("ARB Transaction [SubId = {0}, TransId = {1}, InvoiceNo = {2}] was saved successfully [PayhistID = {3}]", 
                                    _at.SubscriptionID, 
                                    _at.TransID, 
                                    _at.InvoiceNo, 
                                    ph.PayHistID) + Environment.NewLine);
                                }
                                else
                                {
                                    this.ScheduleHistoryItem.AddLogNote(
                                    string.Format("ARB Transaction [SubId = {0}, TransId = {1}, InvoiceNo = {2}] already exists", 
                                    _at.SubscriptionID, 
                                    _at.TransID, 
                                    _at.InvoiceNo) + Environment.NewLine);
                                }
                            }
                            }
                        }
                        break;
                    default:
                        this.ScheduleHistoryItem.AddLogNote("No EvvaRio Pro Setup Applied");
                        break;
                }
            }
            else
            {
                this.ScheduleHistoryItem.AddLogNote("No EvvaRio Pro Setup Applied");
            }

            this.ScheduleHistoryItem.AddLogNote("</pre>");
            
            // Set true whenever no exception escapes, including when nothing was found or the
            // gateway was not Authorize.Net.
            this.ScheduleHistoryItem.Succeeded = true;

        } catch (Exception exc) {

            this.ScheduleHistoryItem.AddLogNote("Exception = " + exc);
            // Closes the pre block so the failure note renders like the other notes.
            this.ScheduleHistoryItem.AddLogNote("</pre>");

            this.ScheduleHistoryItem.Succeeded = false;
            // REQUIRED
            this.Errored(ref exc);
            // REQUIRED
            Exceptions.LogException(exc);
        }
    }
}
}
