/*
 * Works as a DotNetNuke scheduled task that resets cards. DoWork logs around ResetCards, which
 * reads one portal's registration settings, walks the rows ListSerialNumbersToReset returns, and
 * recharges each through GavaAPI.RechargeAccount with its Visits and ExpirationDate. On a Status 0
 * reply the returned token is stored, and the serial number gets an OccurDate 31 days out and
 * NewMember false. Other replies change nothing.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using DotNetNuke.Entities.Host;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Services.Scheduling;
using DotNetNuke.Common.Utilities;
using Valvilio.DNN.Modules.Registration.gava;
using Valvilio.DNN.Modules.BillingMgr;
using DotNetNuke.Entities.Modules;
using Valvilio.Modules.Gateway.ARB;
using Valvilio.Modules.Common;
using System.Net.Mail;
using DotNetNuke.Services.Exceptions;
using Newtonsoft.Json;

namespace Valvilio.DNN.Modules.Registration
{
public class RecurringScheduler : SchedulerClient
{
    private PortalSettings PortalSettings = new PortalSettings();
    private RegistrationController rc = new RegistrationController();

    /// <summary>
    /// Called by the scheduler with the history item for this run, which later collects the log
    /// notes and the Succeeded flag.
    /// </summary>
    public RecurringScheduler(ScheduleHistoryItem objScheduleHistoryItem)
    {
        this.ScheduleHistoryItem = objScheduleHistoryItem;
    }

    public override void DoWork()
    {
        try {
            this.ScheduleHistoryItem.AddLogNote("EvvaRio ResetCards Scheduler started at " + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString());
            this.ResetCards();
            // Set even after a failed ResetCards, because ResetCards catches and logs its own
            // exceptions.
            this.ScheduleHistoryItem.Succeeded = true;
            this.ScheduleHistoryItem.AddLogNote("EvvaRio ResetCards Scheduler completed at " + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString());
        } catch (Exception exc) {
            this.ScheduleHistoryItem.Succeeded = false;
            this.ScheduleHistoryItem.AddLogNote("EvvaRio ResetCards Scheduler failed " + exc);
            this.Errored(ref exc);
        }
    }

    public void ResetCards()
    {
        try {
            int _PortalId = 0;
            // SCPortalID picks the portal. Absent, empty or unparsable values all leave _PortalId
            // at 0, so "12" gives portal 12 and "x" gives portal 0.
            if (ConfigurationManager.AppSettings["SCPortalID"] != "") {
                int.TryParse(ConfigurationManager.AppSettings["SCPortalID"], out _PortalId);
            }
            RegSettingsInfo _RegSettings = rc.GetRegSettingsScheduler(_PortalId);
            if (_RegSettings != null) {
                string SMTPServer = Host.SMTPServer;
                string SMTPUsername = Host.SMTPUsername;
                string SMTPPassword = Host.SMTPPassword;
                string SMTPAuth = Host.SMTPAuthentication;


                // Decides only which token RechargeAccount receives: the literal "1" in test mode,
                // otherwise the stored GavaToken.
                bool TestMode = true;
                if (_RegSettings.TestMode == true) {
                    TestMode = true;
                } else {
                    TestMode = false;
                }
                GavaAPI _Gava = new GavaAPI();
                gava.ServiceReply _Gs;
                SqlDataProvider oSqlDataProvider = new SqlDataProvider();

                // Rows are read by column name; a DBNull in Visits or ExpirationDate throws in
                // Convert and stops every remaining row.
                System.Data.IDataReader _RdrSerialNumbersToReset = oSqlDataProvider.ListSerialNumbersToReset(_PortalId);
                while (_RdrSerialNumbersToReset.Read()) {
                    if (TestMode) {
                        _Gs = _Gava.RechargeAccount("1", _RdrSerialNumbersToReset["SerialNumber"].ToString(), Convert.ToDecimal(_RdrSerialNumbersToReset["Visits"]), Convert.ToDateTime(_RdrSerialNumbersToReset["ExpirationDate"]));
                    } else {
                        _Gs = _Gava.RechargeAccount(_RegSettings.GavaToken, _RdrSerialNumbersToReset["SerialNumber"].ToString(), Convert.ToDecimal(_RdrSerialNumbersToReset["Visits"]), Convert.ToDateTime(_RdrSerialNumbersToReset["ExpirationDate"]));
                    }

                    // The token saved here is not copied back into _RegSettings, so the rest of
                    // this loop still sends the one loaded at the start.
                    if (_Gs.Status == 0) {
                        rc.UpdateRegSettingsGavaToken(_Gs.Token);
                        SerialNumberInfo objSerialNumber = new SerialNumberInfo();
                        objSerialNumber.SerialNumberID = Convert.ToInt32(_RdrSerialNumbersToReset["SerialNumberID"]);
                        // Run time plus 31 days, so a run at 09:00 on 1 March gives 09:00 on 1
                        // April.
                        objSerialNumber.OccurDate = System.DateTime.Now.AddDays(31);
                        objSerialNumber.NewMember = false;
                        rc.UpdateSerialNumberMonthEnd(objSerialNumber);
                    }
                }
            }
        } catch (Exception exc) {
            this.ScheduleHistoryItem.AddLogNote("EvvaRio Scheduler failed " + exc);
        }
    }
}
}
