/*
 * Runs the Registration module's scheduled tasks through the site's schedule handler and checks
 * their effects in the database. Test data is written partly through the module's controller in a
 * ModuleDomain app domain, unloaded before any task runs, and partly by direct SQL. The task is
 * then triggered over HTTP by a signed-in administrator, and the results are read back with SQL.
 * The recharge test stands up a SoapResponder at the Gava address, so the task's outgoing call can
 * be inspected and answered. The finally blocks delete the scheduled payment, invoice, settings
 * and serial-number rows the tests add.
 */
using System;
using Valvilio.DNN.Modules.Registration;
using Xunit;

namespace Valvilio.Tests
{
	/// <summary>Registration's scheduler tasks, run by the site's host scheduler (RunSchedule.ashx) on data put in here.</summary>
	public class RegistrationTaskTests
	{
		/// <summary>Where the site's appSettings GavaAPIUrl points (scripts/start.sh: VALVILIO_GAVA_URL, else the DB port + 5794).</summary>
		private static readonly string GavaUrl = Environment.GetEnvironmentVariable("VALVILIO_GAVA_URL") ??
			"http://127.0.0.1:" + (int.Parse(Environment.GetEnvironmentVariable("VALVILIO_DB_PORT") ?? "3307") + 5794) + "/GavaAPI.asmx";

		[Fact]
		public void ScheduledPaymentOfTodayIsChargedThroughTheGatewayOnlyWhenTheModuleDoesItsOwnRecurringBilling()
		{
			var invoiceNo = "SP-" + Guid.NewGuid().ToString("N").Substring(0, 10);
			var tabModuleId = RegistrationTabModule();
			var data = ModuleDomain.Create<TaskData>(out var domain);
			int customerId;
			try
			{
				customerId = data.AddCustomer("Sched", "Payer", "sched.payer@example.com");
				data.AddPayment(customerId, invoiceNo);
			}
			finally
			{
				// Unloaded at once, leaving only the database rows for the task to find.
				AppDomain.Unload(domain);
			}
			// PortalId 0 matches the portal of the tab module that RegistrationTabModule picks.
			var invoiceId = ModuleDomain.Execute("INSERT INTO Valvilio_BillMgrInvoice (InvoiceNo, CustomerID, PortalId) VALUES (@0, @1, 0); SELECT LAST_INSERT_ID()", invoiceNo, customerId);
			// CURDATE() makes the payment due on the day the test runs; it is set for three
			// occurrences and marked ongoing.
			var scheduledId = ModuleDomain.Execute(
				"INSERT INTO Valvilio_RegScheduledPayment (CustomerID, InvoiceID, InvoiceNo, TotalOccurences, IsOngoing, PaymentDate, PaymentAmount, PortalID) " +
				"VALUES (@0, @1, @2, 3, 1, CURDATE(), 25, 0); SELECT LAST_INSERT_ID()", customerId, invoiceId, invoiceNo);
			try
			{
				// With the gateway doing its own recurring billing, the task adds no payment; the
				// only row counted is the one AddPayment wrote.
				SetModuleSettings(tabModuleId, "USAEPAY", "True");
				RunTask("ValvilioARBApplication");
				Assert.Equal(1, PaymentsOf(invoiceNo));

				// With recurring turned off, the task charges the invoice and adds a second row.
				// The next assertion expects that row to be an unsuccessful, non-approved
				// auto-draft of 25 for this customer.
				SetModuleSettings(tabModuleId, "USAEPAY", "False");
				var notes = RunTask("ValvilioARBApplication");

				Assert.Equal(2, PaymentsOf(invoiceNo));
				Assert.Equal(1, ModuleDomain.Execute(
					"SELECT COUNT(*) FROM Valvilio_RegPaymentHistory WHERE InvoiceNo = @0 AND IsAutoDraft = 1 AND Success = 0 AND Amount = 25 AND CustomerID = @1 AND Status <> 'APPROVED'",
					invoiceNo, customerId));
				// The page text the handler returns carries the task's notes, which name the
				// invoice.
				Assert.Contains("[InvoiceNo: " + invoiceNo, notes);
			}
			finally
			{
				ModuleDomain.Execute("DELETE FROM Valvilio_RegScheduledPayment WHERE ScheduledPaymentID = @0", scheduledId);
				ModuleDomain.Execute("DELETE FROM Valvilio_BillMgrInvoice WHERE InvoiceID = @0", invoiceId);
				// Deletes only the two settings that SetModuleSettings writes.
				ModuleDomain.Execute("DELETE FROM TabModuleSettings WHERE TabModuleID = @0 AND SettingName IN ('Gateway', 'UseGatewayRecurring')", tabModuleId);
			}
		}

		[Fact]
		public void CardRechargeSendsTheDueSerialNumberToGavaAndKeepsTheTokenOfAnAcceptedReply()
		{
			var serial = "GV-" + Guid.NewGuid().ToString("N").Substring(0, 10);
			// Portal 0's settings are cleared first, so the token read back is the one AddSettings
			// writes.
			ModuleDomain.Execute("DELETE FROM Valvilio_RegSettings WHERE PortalID = 0");
			var data = ModuleDomain.Create<TaskData>(out var domain);
			int serialId;
			try
			{
				data.AddSettings(RegistrationTabModule(), "token-before");
				serialId = data.AddDueSerialNumber(serial, data.AddCustomer("Card", "Holder", "card.holder@example.com"));
			}
			finally
			{
				AppDomain.Unload(domain);
			}

			try
			{
				// The responder listens on GavaUrl up to and including its last slash.
				using (var gava = new SoapResponder(GavaUrl.Substring(0, GavaUrl.LastIndexOf('/') + 1)))
				{
					// A reply with status 1 is not accepted. The stored token stays token-before,
					// and the serial stays due, its OccurDate not moved past now.
					gava.Reply = GavaReply(1, "token-refused");
					RunTask("RecurringScheduler");
					Assert.Contains("<serialNumber>" + serial + "</serialNumber>", gava.Request);
					Assert.Contains("<token>token-before</token>", gava.Request);
					Assert.Equal("token-before", GavaToken());
					Assert.Equal(1, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_RegSerialNumber WHERE SerialNumberID = @0 AND OccurDate <= NOW()", serialId));

					// Status 0 is accepted. The reply's token replaces the stored one, and the
					// serial's next date moves more than 30 days ahead.
					gava.Reply = GavaReply(0, "token-after");
					RunTask("RecurringScheduler");
					Assert.Equal("token-after", GavaToken());
					Assert.Equal(1, ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_RegSerialNumber WHERE SerialNumberID = @0 AND OccurDate > NOW() + INTERVAL 30 DAY", serialId));
				}
			}
			finally
			{
				ModuleDomain.Execute("DELETE FROM Valvilio_RegSettings WHERE PortalID = 0");
				ModuleDomain.Execute("DELETE FROM Valvilio_RegSerialNumber WHERE SerialNumberID = @0", serialId);
			}
		}

		/// <summary>
		/// The SOAP envelope answering a RechargeAccount call, carrying only a status and a token.
		/// </summary>
		private static string GavaReply(int status, string token)
		{
			return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
				"<RechargeAccountResponse xmlns=\"http://tempuri.org/\"><RechargeAccountResult><Status>" + status + "</Status><Token>" + token +
				"</Token></RechargeAccountResult></RechargeAccountResponse></soap:Body></soap:Envelope>";
		}

		private static string RunTask(string className)
		{
			// The pattern matches the type part of an assembly-qualified name ending in
			// .Registration.<class>. The handler's page text is returned as the run's notes.
			var scheduleId = ModuleDomain.Execute("SELECT ScheduleID FROM Schedule WHERE TypeFullName LIKE @0", "%.Registration." + className + ",%");
			using (var site = new SiteClient().SignIn("admin", "Admin#2026"))
			{
				return site.Get("/RunSchedule.ashx?id=" + scheduleId);
			}
		}

		private static int RegistrationTabModule()
		{
			// Picks the lowest-id tab module of the EvvaRio definition on portal 0, so repeated
			// calls agree.
			return ModuleDomain.Execute(
				"SELECT tm.TabModuleID FROM TabModules tm JOIN Modules m ON m.ModuleID = tm.ModuleID JOIN ModuleDefinitions md ON md.ModuleDefID = m.ModuleDefID " +
				"WHERE md.FriendlyName = 'EvvaRio' AND m.PortalID = 0 ORDER BY tm.TabModuleID LIMIT 1");
		}

		private static void SetModuleSettings(int tabModuleId, string gateway, string useGatewayRecurring)
		{
			// REPLACE overwrites any existing Gateway and UseGatewayRecurring rows for this tab
			// module.
			ModuleDomain.Execute("REPLACE INTO TabModuleSettings (TabModuleID, SettingName, SettingValue) VALUES (@0, 'Gateway', @1), (@0, 'UseGatewayRecurring', @2)",
				tabModuleId, gateway, useGatewayRecurring);
		}

		private static int PaymentsOf(string invoiceNo)
		{
			return ModuleDomain.Execute("SELECT COUNT(*) FROM Valvilio_RegPaymentHistory WHERE InvoiceNo = @0", invoiceNo);
		}

		private static string GavaToken()
		{
			using (var connection = new MySqlConnector.MySqlConnection(ModuleDomain.ConnectionString))
			using (var command = new MySqlConnector.MySqlCommand("SELECT GavaToken FROM Valvilio_RegSettings WHERE PortalID = 0", connection))
			{
				connection.Open();
				// Null when portal 0 has no settings row; a NULL column would make the cast throw.
				return (string)command.ExecuteScalar();
			}
		}

		/// <summary>The data of the tasks, put in through the module's controller as its screens do.</summary>
		public class TaskData : MarshalByRefObject
		{
			public int AddCustomer(string firstName, string lastName, string email)
			{
				return new RegistrationController().AddCustomerAdmin(firstName, lastName, "1 Main St", "", "Springfield", "US", "IL", "62701", "", "",
					email, "", false, "127.0.0.1", "", "", "", "", 0, DateTime.Today, DateTime.Today);
			}

			public void AddPayment(int customerId, string invoiceNo)
			{
				new RegistrationController().AddPaymentHistory(customerId, "Gold", "CreditCard", 25m, 1, "4111111111111111", "1230", "T-1", "1 Main St", "62701",
					"", "APPROVED", "A-1", invoiceNo, "");
			}

			public void AddSettings(int tabModuleId, string gavaToken)
			{
				new RegistrationController().AddRegSettings(true, gavaToken, false, "", "", "", tabModuleId, 0);
			}

			/// <summary>
			/// The insert takes only the serial text. Status, customer and dates are then set by an
			/// update using the returned id.
			/// </summary>
			public int AddDueSerialNumber(string serial, int customerId)
			{
				var controller = new RegistrationController();
				var info = new SerialNumberInfo { SerialNumber = serial };
				info.SerialNumberID = controller.AddSerialNumber(info);
				info.Status = "Assigned";
				info.CustomerID = customerId;
				// Yesterday's OccurDate makes the serial due when the recharge task runs.
				info.OccurDate = DateTime.Today.AddDays(-1);
				info.Visits = 8;
				info.ExpirationDate = DateTime.Today.AddYears(1);
				controller.UpdateSerialNumber(info);
				return info.SerialNumberID;
			}
		}
	}
}
