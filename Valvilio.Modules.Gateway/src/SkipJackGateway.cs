/*
 * Gives the standard SkipJack variant its name and charge endpoints; all charging and recurring
 * logic is inherited from SkipJackGatewayBase, which reads PaymentUrl.
 */
using System.Web;

using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Implements the standard SkipJack gateway using the developerserialnumber field
    /// </summary>
    sealed internal class SkipJackGateway : SkipJackGatewayBase
    {
        /// <summary>
        /// Returns the gateway name for this Zenvaza
        /// </summary>
        public override string Name
        {
            get
            {
                return "SkipJack";
            }
        }

        /// <summary>
        /// Returns the request URL for the standard SkipJack gateway using the developerserialnumber field
        /// </summary>
        protected override string PaymentUrl
        {
            get
            {
                // TestMode switches to the developer host; the recurring endpoint is not set here
                // but comes from RecurringUrl in the base class.
                if (this.TestMode)
                {
                    return "https://developer.skipjackic.com/scripts/evolvcc.dll?Authorize";
                }
                else
                {
                    return "https://www.skipjackic.com/scripts/evolvcc.dll?Authorize";
                }
            }
        }
    }
}
