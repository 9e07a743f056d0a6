/*
 * Runs as a DNN scheduled task that emails reminders for invoices due in 15 and 30 days. DoWork
 * logs a start note, calls SendEmailReminder, then sets Succeeded and logs completion.
 * SendEmailReminder takes the sender address and template folder from the merchant rows of the
 * current portal. It then lists invoices by each due date, fills an HTML template for each invoice
 * and sends it through the host SMTP settings. Because SendEmailReminder catches and logs its own
 * exceptions, DoWork's catch block runs only for failures outside that method.
 */
using System;
using DotNetNuke.Services.Scheduling;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using DotNetNuke.Entities.Portals;
using Newtonsoft.Json;
using DotNetNuke.Services.Mail;
using DotNetNuke.Entities.Host;

namespace Valvilio.DNN.Modules.BillingMgr
{
	/// <summary>
	/// The RecurringScheduler class is used to perform scheduled updates
	/// </summary>
	public class RecurringScheduler : DotNetNuke.Services.Scheduling.SchedulerClient
	{
        PortalSettings oPortalSettings;
        #region Protected Members
        /// <summary>
        /// Its PortalId selects which merchant rows are read for the sender address and template
        /// folder.
        /// </summary>
        PortalSettings PortalSettings = new PortalSettings();
        /// <summary>
        /// This controller supplies the invoices listed by invoice date.
        /// </summary>
        BillingInvoiceController ic = new BillingInvoiceController();
        MerchantController mc = new MerchantController();
        #endregion

        #region Constructor
        public RecurringScheduler(DotNetNuke.Services.Scheduling.ScheduleHistoryItem objScheduleHistoryItem)
		{
			// The base SchedulerClient reports this history item's log notes and success flag back
			// to the scheduler.
			this.ScheduleHistoryItem = objScheduleHistoryItem;
		}
		#endregion

		#region Implementation
		public override void DoWork()
		{
			try
			{
                ScheduleHistoryItem.AddLogNote("BelvoRa Scheduler started at " + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString());
                SendEmailReminder();

                ScheduleHistoryItem.Succeeded = true; // REQUIRED					
				ScheduleHistoryItem.AddLogNote("BelvoRa Scheduler completed at " + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString());
				
			}
			catch (Exception exc)
			{
				ScheduleHistoryItem.Succeeded = false; // REQUIRED					
				ScheduleHistoryItem.AddLogNote("BelvoRa Scheduler failed " + exc);
				// Errored hands the exception to the scheduler base class, together with the
				// failed status set above.
				Errored(ref exc); // REQUIRED
			}
		}
        public void SendEmailReminder()
        {

            try
            {
                IDataReader dr = new SqlDataProvider().BillMgrListMerchant(PortalSettings.PortalId);

                string emailFrom = "admin@myDomain.com";
                string emailTemplateFolder = "";
                // Each merchant row overwrites both values, so the last row read wins. If there
                // are no rows, the initial values stay in place.
                while (dr.Read())
                {
                   
                    emailFrom = dr["Email"].ToString();
                    emailTemplateFolder = dr["TemplatePath"].ToString();

                }

                // The loop runs twice, with i at 15 and then 30, and stops once i reaches 45.
                for (int i = 15; i <=30; i += 15)
                {
                    DateTime dueDate = System.DateTime.Now.AddDays(i);
                    // The date is formatted as month/day/four-digit year. In a custom format the
                    // "/" becomes the current culture's date separator.
                    DataSet ds = ic.BillMgrListInvoiceByInvoiceDate(dueDate.ToString("MM/dd/yyyy"));                

                    if (ds.Tables[0].Rows.Count > 0) {

                        foreach (DataRow customers in ds.Tables[0].Rows)
                        {

                            string SMTPServer = Host.SMTPServer;
                            string SMTPUsername = Host.SMTPUsername;
                            string SMTPPassword = Host.SMTPPassword;
                            string SMTPAuthentication = Host.SMTPAuthentication;

                            // The folder is joined by plain concatenation, so it must already end
                            // with a path separator for the file to be found.
                            string file = emailTemplateFolder + "InvoiceEmailReminder.htm";
                            string fileText = System.IO.File.ReadAllText(file);

                            // Replace substitutes every occurrence of each placeholder, and it is
                            // case-sensitive.
                            fileText = fileText.Replace("[FIRSTNAME]", customers["FirstName"].ToString());
                            fileText = fileText.Replace("[LASTNAME]", customers["LastName"].ToString());
                            fileText = fileText.Replace("[INVOICENUMBER]", customers["InvoiceID"].ToString());
                            fileText = fileText.Replace("[INVOICEDATE]", customers["InvoiceDate"].ToString());

                            // The third and sixth arguments are blank, so no bcc or attachment is
                            // sent. The body type is "html".
                            Mail.SendMail(emailFrom, customers["Email"].ToString(), "", "Invoice Reminder", fileText, "", "html", SMTPServer, SMTPAuthentication, SMTPUsername, SMTPPassword);
                           
                        }

                    }

                }
              
            }

            catch (Exception exc)
               {
                // An exception stops the remaining reminders for this run. It is only logged here
                // and is not rethrown.
                ScheduleHistoryItem.AddLogNote("BelvoRa Scheduler failed " + exc);
            }
        }
        #endregion

    }
}
