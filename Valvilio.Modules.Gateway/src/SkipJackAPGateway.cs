/*
 * Gives the SkipJack AP variant its name and charge endpoints; SkipJackGatewayBase does all
 * request building, posting, reply parsing and recurring setup, and reads PaymentUrl when it
 * charges.
 */
using System.Web;

using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Implements the additional helath services SkipJack gateway using the overriddensrn field
    /// </summary>
    sealed internal class SkipJackAPGateway : SkipJackGatewayBase
    {
        /// <summary>
        /// Returns the gateway name for this Zenvaza
        /// </summary>
        public override string Name
        {
            get
            {
                return "SkipJack AP";
            }
        }

        /// <summary>
        /// Returns the request URL for the additional helath services SkipJack gateway  using the overriddensrn field
        /// </summary>
        protected override string PaymentUrl
        {
            get
            {
                // TestMode picks the developer host over the live one; both point at the
                // evolvcc.aspx Authorize page rather than the evolvcc.dll path.
                if (this.TestMode)
                {
                    return "https://developer.skipjackic.com/evolvcc/evolvcc.aspx?Authorize";
                }
                else
                {
                    return "https://www.skipjackic.com/evolvcc/evolvcc.aspx?Authorize";
                }
            }
        }
    }
}
