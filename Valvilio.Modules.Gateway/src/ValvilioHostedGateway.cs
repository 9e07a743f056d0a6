/*
 * Defines the base for gateways that take payment on the provider's own page, and the factory that
 * picks one. A hosted payment spans two requests: HostedRedirect sends the shopper away, and
 * HandleHostedReturn reads what comes back. Create maps a gateway code to its concrete class and
 * hands some codes to ValvilioHostedIPNGateway.Create instead.
 */
using System;
using System.Net;

using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Summary description for ValvilioHostedGateway.
    /// </summary>
    public abstract class ValvilioHostedGateway : ValvilioGateway
    {
        /// <summary>
        /// Abstract method called when we are to process the completion of a hosted
        /// transaction
        /// </summary>
        public abstract PaymentStatus HandleHostedReturn();

        /// <summary>
        /// Abstract method called when we are to redirect the page to a remote hosted
        /// processing site
        /// </summary>
        public abstract void HostedRedirect(ICustomer customer);

        /// <summary>
        /// Factory method called to create the required ValvilioHostedGateway object
        /// </summary>
        public static ValvilioHostedGateway Create(string gatewayCode)
        {
            // Ensure Security Protocol is set to TLS 1.2
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // As in the direct factory, every call sets the process-wide protocol list before a
            // hosted gateway is created.
            switch (gatewayCode)
            {
                // These codes are passed on to the notification-based factory, which must list
                // each of them too; a code listed here but missing there throws from that factory.
                case "PAYPALADAPTIVE":
                case "PAYPALSTD":
                case "PAYPALEXPRESS":
                case "GOOGLECHECKOUT":
                case "BARCLAYCARDHOSTED":
                case "WORLDPAYCARDSAVEHOSTED":
                    return ValvilioHostedIPNGateway.Create(gatewayCode);

                case "ANZHOSTED":
                    return new ANZGateway();

                case "AUTHNETHOSTED":
                    return new AuthorizeNetSIMGateway();

                case "CBOSSHOSTED":
                    return new CBOSSGateway();

                case "CUSTOMHOSTEDGATEWAY":
                    return new CustomHostedGateway();

                case "DIBSHOSTED":
                    return new DIBsFlexWinGateway();

                case "DPSHosted":
                    return new PaymentExpressGateway();

                case "EWAYRAPID":
                    return new EwayRapidGateway();

                case "FIRSTDATAPAYPLUS":
                    return new FirstDataPayPlusGateway();

                case "MONERISHOSTED":
                    return new MonerisHostedGateway();

                case "MYGATEVIRTUAL":
                    return new MyGateVirtualGateway();

                case "NETAXEPTHOSTED":
                    return new NetaxeptHostedGateway();

                case "NPPHOSTED":
                    return new SystemPayGateway();

                case "PAYFAST":
                    return new PayFastGateway();

                case "PAYWAYHOSTED":
                    return new PayWayGateway();

                case "REALTORHOSTED":
                    return new RealtorsGateway();

                case "SETCOMHOSTED":
                    return new SetcomGateway();

                case "SAGEPAYHOSTED":
                    return new SagePayHostedGateway();

                case "SPANISHCONFEDERATION":
                    return new SpanishConfederationGateway();

                case "SQUAREHOSTED":
                    return new SquareHostedGateway();

                case "SWIPEHOSTED":
                    return new SwipeHQ();

                case "WORLDPAYHOSTED":
                    return new WorldPayHostedGateway();
            }

            // Unmatched codes throw with the code as the message; matching is exact and
            // case-sensitive, as DPSHosted shows.
            throw new NotImplementedException(gatewayCode);
        }
    }
}
