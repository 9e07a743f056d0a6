/*
 * Supplies the standard service call for MyGateDirectGatewayBase. ProcessTransaction sends a sale
 * of the cart total with the card details through ePayService.fProcess and returns the raw
 * "name||value" array for the base class to parse. No customer contact details are sent.
 */
using Valvilio.Modules.Gateway.MyGate;

namespace Valvilio.Modules.Gateway
{
    internal sealed class MyGateGateway : MyGateDirectGatewayBase
    {
        public override string Name
        {
            get { return "MyGate"; }
        }

        protected override object[] ProcessTransaction(Common.IAccount account)
        {
            var mPaymentProcessor = new ePayService();
            // The arguments are positional and their order must match the service signature. Test
            // mode sends "0" and live sends "1", the total is formatted with the current culture,
            // and currency and country are fixed to ZAR and ZA. The expiry is split from MMYY, so
            // "0927" gives "09" and "2027".
            return mPaymentProcessor.fProcess("fnblive",
                                            MerchantId,
                                            MerchantKey,
                                            "1",
                                            "",
                                            "Website",
                                            (TestMode ? "0" : "1"),
                                            "Sale",
                                            ShoppingCart.Total.ToString("0.00"),
                                            "ZAR",
                                            "",
                                            "4",
                                            "",
                                            account.AccountNumber,
                                            account.NameOnAccount,
                                            account.CVV2,
                                            account.ExpireDate.Substring(0, 2),
                                            "20" + account.ExpireDate.Substring(2, 2),
                                            "0",
                                            "",
                                            "", //cardholder email address
                                            "", //cardholder phone number
                                            "", //cardholder mobile phone
                                            "06",
                                            "", "", "", "", "", "ZA", "");
        }
    }
}
