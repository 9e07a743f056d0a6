/*
 * Bundles one checkout's ids, customer, account, cart and bookings behind a disposable context;
 * the parts are get-only, so callers change them in place.
 */
using System.Collections.Generic;

namespace Valvilio.Modules.Common
{
	public interface ICheckoutContext : System.IDisposable
	{
		int VendorId { get; set; }
		int PayhistId { get; set; }
		string GatewayCode { get; set; }

		ICustomer Customer { get; }
		IAccount Account { get; }
		IShoppingCart ShoppingCart { get; }
		List<IEventBooking> Bookings { get; }
	}
}
