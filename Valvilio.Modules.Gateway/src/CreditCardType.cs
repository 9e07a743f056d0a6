namespace Valvilio.Modules.Common
{
    /// <summary>
    /// Card brands; the names are the values stored in the AcceptedCreditCards setting.
    /// </summary>
    public enum CreditCardType
    {
        Visa,
        MasterCard,
        Amex,
        Discover,
        DinnersClub,
        JCB,
        UnionPay,
        enRoute
    }
}
