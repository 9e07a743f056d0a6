/*
 * Subscription settings for a product: price and name are read-only, while occurrence counts,
 * intervals, start dates and trial terms are settable.
 */
namespace Valvilio.Modules.Common
{
	public interface IRecurringProduct
	{
		decimal RecurringPrice { get; }
		string ProductName { get; }

		int RecurringOccurances { get; set; }
		string SubscriptionInterval { get; set; }
		string RecurringStartDate { get; set; }
		string RecurStartDateSetup { get; set; }

		bool EnableTrial { get; set; }
		decimal TrialAmount { get; set; }
		string TrialInterval { get; set; }
		string TrialOccurences { get; set; }
	}
}
