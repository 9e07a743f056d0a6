using System;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Users;
using DotNetNuke.Security.Membership;
using DotNetNuke.Security.Roles;
using Valvilio.Modules.Gateway;

namespace Valvilio.DNN.Modules.Registration
{
	/// <summary>
	/// The checkout's records: the customer, the subscription, the new user and the roles that a paid product gives.
	/// </summary>
	public class CheckoutController
	{
		private RegistrationController rc = new RegistrationController();

		public CheckoutController()
		{
		}

		/// <summary>The customer's id: the one of the customer with this login, or of a new customer record.</summary>
		public int SaveCustomer(RegCustomerInfo customer, bool selsaVanCustomer)
		{
			var existing = string.IsNullOrEmpty(customer.DNNLogin) ? null : rc.GetCustomer(customer.DNNLogin);
			if (existing != null)
			{
				return existing.CustomerID;
			}
			return selsaVanCustomer ? rc.AddSelsaVanCustomer(customer) : rc.AddCustomer1(customer);
		}

		/// <summary>True for a gateway that takes the card on this site, false for one with a hosted payment page.</summary>
		public static bool IsDirectGateway(string gatewayCode)
		{
			try
			{
				ValvilioDirectGateway.Create(gatewayCode);
				return true;
			}
			catch (NotImplementedException)
			{
				return false;
			}
		}

		/// <summary>Creates the user that Step1 made for a new buyer.</summary>
		public static void CreateUser(UserInfo user)
		{
			if (UserController.CreateUser(ref user) != UserCreateStatus.Success)
			{
				throw new InvalidOperationException("The user " + user.Username + " could not be created.");
			}
		}

		public SubscriptionInfo AddSubscription(RegCustomerInfo customer, RegProductsInfo product, PaymentHistoryInfo payhist, string gwCustId)
		{
			var start = product.RecurStartDateSetup == "PreDefined" ? product.GetRecurStartDate() : DateTime.Today;
			var sub = new SubscriptionInfo
			{
				CustomerID = customer.CustomerID, PayHistID = payhist.PayHistID, ProductName = product.ProductName, CreateDate = DateTime.Now,
				CancelDate = Null.NullDate, SubStartDate = start, SubEndDate = product.GetLastRecurDate(start), TransID = payhist.TransID,
				GwCustID = gwCustId, DNNLogin = customer.DNNLogin, FirstName = customer.FirstName, LastName = customer.LastName,
				Address1 = customer.Address1, Address2 = customer.Address2, City = customer.City, State = customer.State,
				Country = customer.Country, Zip = customer.Zip, PortalID = customer.PortalID
			};
			sub.SubscriptionID = rc.AddSubscription(sub);
			return sub;
		}

		/// <summary>
		/// Gives the user the product's roles (AddDNNRole, a comma list with the parallel RoleExpireDays) and the module's
		/// own roles (setting "Roles"), and takes the product's RemoveDNNRole roles.
		/// </summary>
		public void GiveRoles(int portalId, int userId, RegProductsInfo product, string moduleRoles)
		{
			var roleController = new RoleController();
			var roles = ((product.AddDNNRole ?? "") + "," + moduleRoles).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			var expireDays = (product.RoleExpireDays ?? "").Split(',');
			for (int i = 0; i < roles.Length; i++)
			{
				int roleId, days;
				if (int.TryParse(roles[i], out roleId) && roleId > 0)
				{
					var expiry = i < expireDays.Length && int.TryParse(expireDays[i], out days) && days > 0 ? DateTime.Today.AddDays(days) : Null.NullDate;
					roleController.AddUserRole(portalId, userId, roleId, expiry);
				}
			}
			foreach (var role in (product.RemoveDNNRole ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int roleId;
				if (int.TryParse(role, out roleId))
				{
					roleController.UpdateUserRole(portalId, userId, roleId, RoleStatus.Approved, false, true);
				}
			}
			DataCache.ClearUserCache(portalId, null);
		}
	}
}
