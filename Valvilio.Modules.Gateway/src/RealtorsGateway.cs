// Stand-in for the REALTOR e-commerce network's hosted payment interface, which is not public: it takes no payment and answers declined.
using System.Web;

using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// REALTOR association hosted gateway (settings: MerchantId the user id, MerchantKey the
    /// password, GatewayKey the association id, GatewayId the member id). Its address, request and
    /// answer are not published, so this stand-in sends the buyer straight back to the return
    /// page, where the payment is declined.
    /// </summary>
    internal sealed class RealtorsGateway : ValvilioHostedGateway
    {
        public override string Name
        {
            get { return "Realtors Hosted"; }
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
