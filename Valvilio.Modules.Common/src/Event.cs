/*
 * Declares booking contracts: an event for a vendor over a date range, a product offered by a
 * vendor, and a booking that ties a vendor product, order detail and customer to dates.
 */
using System;

namespace Valvilio.Modules.Common
{
	public interface IEvent
	{
		int VendorID { get; }
		string VendorName { get; }
		DateTime StartDate { get; }
		DateTime EndDate { get; }
	}

	public interface IEventProduct
	{
		int VendorProductID { get; }
		int ProductID { get; set; }
		int VendorID { get; set; }
		string ProductName { get; set; }
	}

	public interface IEventBooking
	{
		int VendorBookingID { get; }
		int VendorProductID { get; set; }
		int VendorID { get; set; }
		int ProductID { get; set; }
		int OrderDetailID { get; set; }
		int CustomerID { get; set; }
		DateTime StartDate { get; set; }
		DateTime EndDate { get; set; }
		/// <summary>
		/// Reserved and purchased counts are kept separately.
		/// </summary>
		int BookQtyReserved { get; set; }
		int BookQtyPurchased { get; set; }
		bool AllDay { get; set; }
	}
}
