/*
 * Holds recipient name, email, subject and message for a gift card product.
 */
namespace Valvilio.Modules.Common
{
	public interface IGiftCardProduct
	{
		string RecipientName { get; set; }
		string RecipientEmail { get; set; }
		string GiftCardSubject { get; set; }
		string GiftCardMessage { get; set; }
	}
}
