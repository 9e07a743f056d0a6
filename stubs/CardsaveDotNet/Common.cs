// Stand-in for the Cardsave .NET library (CardsaveDotNet.Common): the transaction type and the status codes a
// merchant's server answers a result notification with.
namespace CardsaveDotNet.Common
{
    public enum TransactionType
    {
        SALE
    }

    public enum TransactionStatus
    {
        SUCCESSFULLY_PROCESSED = 0,
        ERROR = 30
    }

    /// <summary>
    /// How the stand-in answers: a posted result counts as unpaid by default; only a test sets Approve.
    /// </summary>
    public static class StandIn
    {
        public static bool Approve { get; set; }
    }
}
