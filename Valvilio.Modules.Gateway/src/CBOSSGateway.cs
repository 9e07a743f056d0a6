// Stand-in for the CBOSS hosted payment page, whose interface is not public: it takes no payment and answers declined.
using System.Web;

using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// CBOSS hosted gateway (settings: MerchantId the originator id, GatewayKey the payment page
    /// address, GatewayId the tokenization service address). Its request and answer are not
    /// published, so this stand-in sends the buyer straight back to the return page, where the
    /// payment is declined.
    /// </summary>
    internal sealed class CBOSSGateway : ValvilioHostedGateway
    {
        public override string Name
        {
            get { return "CBOSS Hosted"; }
        }

        public override void HostedRedirect(ICustomer customer)
        {
            HttpContext.Current.Response.Redirect(HostedReturnUrl, true);
        }

        public override PaymentStatus HandleHostedReturn()
        {
            PaymentStatus status = new PaymentStatus();
            status.Success = false;
            status.TransID = string.Empty;
            status.Notes = "Your transaction has been declined";
            status.Status = "DECLINED";
            return status;
        }
    }
}
