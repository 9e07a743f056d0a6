/*
 * A payment result: Success, Status and Notes are writable, while order, amount, date, AuthCode
 * and TransID are read-only.
 */
namespace Valvilio.Modules.Common
{
	public interface IPayment
	{
		bool Success { get; set; }
		string Status { get; set; }
		string Notes { get; set; }

		int OrderID { get; }
		decimal Amount { get; }
		System.DateTime PostedDate { get; }

		string AuthCode { get; }
		string TransID { get; }
	}
}
