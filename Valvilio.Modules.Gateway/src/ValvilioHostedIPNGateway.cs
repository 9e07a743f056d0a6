/*
 * Base for hosted gateways whose result arrives as a separate notification instead of on the
 * return page. HandleNotification produces the PaymentStatus, and HandleHostedReturn always
 * returns null, so callers must check for null. Create builds the concrete class from a code.
 */
using System;
using System.Web;

using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Summary description for ValvilioHostedIPNGateway.
    /// </summary>
    public abstract class ValvilioHostedIPNGateway : ValvilioHostedGateway
    {
        /// <summary>
        /// Abstract method called to complete 3rd party return
        /// </summary>
        /// <returns></returns>
        public abstract PaymentStatus HandleNotification();

        //no hosted return for these gateways
        public override PaymentStatus HandleHostedReturn()
        {
            return null;
        }

        /// <summary>
        /// Factory method called to create the third party hosted gateway implementation
        /// </summary>
        public static ValvilioHostedIPNGateway Create(string gatewayCode)
        {
            switch (gatewayCode)
            {
                case "BARCLAYCARDHOSTED":
                    return new BarclaycardGateway();

                case "PAYPALSTD":
                    return new PayPalStandardGateway();

                case "PAYPALEXPRESS":
                    return new PayPalExpressGateway();

                case "PAYPALADAPTIVE":
                    return new PayPalAdaptiveHostedGateway();

                case "WORLDPAYCARDSAVEHOSTED":
                    return new WorldPayCardsaveHosted();

                default:
                    // Unknown codes throw NotImplementedException with no message, unlike the
                    // other two factories, which pass the code.
                    throw new NotImplementedException();
            }
        }
    }
}
