/*
 * Supplies the enterprise web service call for MyGateDirectGatewayBase, adding 3-D Secure data
 * gathered earlier in the session. If the session holds a PaRes, it first authenticates MD and
 * PaRes with the 3-D Secure service and takes ECI, XID and Cavv from that "name||value" reply;
 * otherwise those values stay empty. It then picks a payment option from the card number's first
 * digit and calls fProcessAndSettle. The raw result array goes back to the base class for parsing.
 * The session keys must have been written before Process runs.
 */
using System;
using Valvilio.Modules.Gateway.MyGateEnterprise;

namespace Valvilio.Modules.Gateway
{
    internal sealed class MyGateEnterpriseGateway : MyGateDirectGatewayBase
    {
        public override string Name
        {
            get { return "MyGate Enterprise"; }
        }

        protected override object[] ProcessTransaction(Common.IAccount account)
        {
            var cavv = string.Empty;
            var xid = string.Empty;
            var eci = string.Empty;
            var MD = string.Empty;
            object[] result = null;
            //Determine the 3D-Secure Authentication Outcome
            if (System.Web.HttpContext.Current.Session["PaRes"] != null)
            {
                try
                {
                    // The 3-D Secure proxy is disposed as soon as the single authenticate call
                    // returns.
                    using (var ws3ds = new Valvilio.Modules.Gateway.MyGate3DSecure.Item3DSecure1())
                        result = ws3ds.authenticate(System.Web.HttpContext.Current.Session["MD"].ToString(),
                                                    System.Web.HttpContext.Current.Session["PaRes"].ToString());
                }
                catch (Exception ex)
                {
                    // Any failure in authenticate is rethrown as a plain Exception whose message
                    // carries the gateway name and the original message.
                    throw new Exception(string.Format("{0}: Authenticaion failed: {1}", Name, ex.Message));
                }
                foreach (String returnValue in result)
                {
                    // Here every entry is assumed to contain "||"; an entry without it gives pos
                    // -1, and Substring(0, -1) throws.
                    var pos = returnValue.IndexOf("||");
                    var name = returnValue.Substring(0, pos);
                    var value = returnValue.Substring(pos + 2);
                    switch (name)
                    {
                        case "ECI": eci = value; break;
                        case "XID": xid = value; break;
                        case "Cavv": cavv = value; break;
                    }
                }
            }
            // MD is read even when no PaRes was present; if the key is missing the cast yields
            // null.
            MD = (string)System.Web.HttpContext.Current.Session["MD"];
            var mPaymentProcessor = new ePayWebService4x0x0();
            //Set the payment option
            var paymentOption = "4";
            if (account.AccountNumber.StartsWith("3"))
                paymentOption = "1";
            else if (account.AccountNumber.StartsWith("4"))
                paymentOption = "4";
            else if (account.AccountNumber.StartsWith("5"))
                paymentOption = "3";
            else if (account.AccountNumber.StartsWith("6"))
                paymentOption = "2";
            // The arguments are positional and their order must match the service signature. Test
            // mode sends "0" and live sends "1", the total uses the current culture, and currency
            // and country are fixed to ZAR and ZA. The expiry is split from MMYY, so "0927"
            // becomes "09" and "2027".
            return mPaymentProcessor.fProcessAndSettle(GatewayId,
                                            MerchantId,
                                            MerchantKey,
                                            MD,
                                            "Website",
                                            (TestMode ? "0" : "1"),
                                            "Sale",
                                            ShoppingCart.Total.ToString("0.00"),
                                            "ZAR",
                                            "",
                                            paymentOption,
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
                                            eci, //3D-Secure ECI result, this will be an empty string if not sent
                                            xid, //3D-Secure XID result, this will be an empty string if not sent
                                            cavv, //3D-Secure CAVV result, this will be an empty string if not sent
                                            "", "", "", "ZA", "");
        }
    }
}
