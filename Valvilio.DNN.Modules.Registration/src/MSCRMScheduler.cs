/*
 * Runs as a DotNetNuke scheduled task. DoWork writes start and finish log notes around SendToCRM.
 * SendToCRM loads the registration settings for one portal, reads the serial numbers the data
 * layer lists for reset, and calls GavaAPI.RechargeAccount for each one. For each reply with
 * Status 0 it saves the token and moves that serial number's OccurDate 31 days ahead, with
 * NewMember cleared.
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
using DotNetNuke.Entities.Users;
using DotNetNuke.Services.Exceptions;
using System.Security.Authentication;
using System.Net.Cache;
using Newtonsoft.Json;

namespace Valvilio.DNN.Modules.Registration
{
public class MSCRMScheduler : SchedulerClient
{
    private PortalSettings PortalSettings = new PortalSettings();
    private RegistrationController rc = new RegistrationController();

    /// <summary>
    /// The scheduler builds the client through this constructor; the history item it passes
    /// receives every log note and the run's success flag.
    /// </summary>
    public MSCRMScheduler(ScheduleHistoryItem objScheduleHistoryItem)
    {
        this.ScheduleHistoryItem = objScheduleHistoryItem;
    }

    public override void DoWork()
    {
        try {
            this.ScheduleHistoryItem.AddLogNote("EvvaRio Scheduler started at " + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString());
            this.SendToCRM();
            // Reached even when SendToCRM failed, because SendToCRM logs and swallows its own
            // exceptions; the catch below sees only errors thrown outside it.
            this.ScheduleHistoryItem.Succeeded = true;
            this.ScheduleHistoryItem.AddLogNote("EvvaRio Scheduler completed at " + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString());
        } catch (Exception exc) {
            this.ScheduleHistoryItem.Succeeded = false;
            this.ScheduleHistoryItem.AddLogNote("EvvaRio Scheduler failed " + exc);
            this.Errored(ref exc);
        }
    }

    public void SendToCRM()
    {
        try {
            int _PortalId = 0;
            // A missing key gives null, which passes this test, and TryParse then yields 0. Empty
            // or non-numeric text also ends at portal 0: "3" selects portal 3 and "abc" selects
            // portal 0.
            if (ConfigurationManager.AppSettings["SCPortalID"] != "") {
                int.TryParse(ConfigurationManager.AppSettings["SCPortalID"], out _PortalId);
            }
            RegSettingsInfo _RegSettings = rc.GetRegSettingsScheduler(_PortalId);
            if (_RegSettings != null) {
                string SMTPServer = Host.SMTPServer;
                string SMTPUsername = Host.SMTPUsername;
                string SMTPPassword = Host.SMTPPassword;
                string SMTPAuth = Host.SMTPAuthentication;


                // TestMode only picks the token sent to RechargeAccount: the fixed "1" in test
                // mode, otherwise the stored GavaToken.
                bool TestMode = true;
                if (_RegSettings.TestMode == true) {
                    TestMode = true;
                } else {
                    TestMode = false;
                }
                GavaAPI _Gava = new GavaAPI();
                gava.ServiceReply _Gs;
                SqlDataProvider oSqlDataProvider = new SqlDataProvider();

                // A DBNull in Visits or ExpirationDate makes Convert throw, which ends the whole
                // loop through the catch at the bottom.
                System.Data.IDataReader _RdrSerialNumbersToReset = oSqlDataProvider.ListSerialNumbersToReset(_PortalId);
                while (_RdrSerialNumbersToReset.Read()) {
                    if (TestMode) {
                        _Gs = _Gava.RechargeAccount("1", _RdrSerialNumbersToReset["SerialNumber"].ToString(), Convert.ToDecimal(_RdrSerialNumbersToReset["Visits"]), Convert.ToDateTime(_RdrSerialNumbersToReset["ExpirationDate"]));
                    } else {
                        _Gs = _Gava.RechargeAccount(_RegSettings.GavaToken, _RdrSerialNumbersToReset["SerialNumber"].ToString(), Convert.ToDecimal(_RdrSerialNumbersToReset["Visits"]), Convert.ToDateTime(_RdrSerialNumbersToReset["ExpirationDate"]));
                    }

                    // Only a zero Status writes anything. _RegSettings is not reloaded, so later
                    // rows still send the token read before the loop.
                    if (_Gs.Status == 0) {
                        rc.UpdateRegSettingsGavaToken(_Gs.Token);
                        SerialNumberInfo objSerialNumber = new SerialNumberInfo();
                        objSerialNumber.SerialNumberID = Convert.ToInt32(_RdrSerialNumbersToReset["SerialNumberID"]);
                        // Keeps the run's time of day, so a run on 1 March sets 1 April.
                        objSerialNumber.OccurDate = System.DateTime.Now.AddDays(31);
                        objSerialNumber.NewMember = false;
                        rc.UpdateSerialNumberMonthEnd(objSerialNumber);
                    }
                }
            }
        } catch (Exception exc) {
            this.ScheduleHistoryItem.AddLogNote("EvvaRio SendToCRM Scheduler failed " + exc);
        }
    }

}

}
