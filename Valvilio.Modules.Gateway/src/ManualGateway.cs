/*
 * Records an order without contacting any payment service. Process always returns a successful
 * status marked PENDING, with empty auth code and transaction id, so checkout completes while the
 * payment is still awaited.
 */
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    internal sealed class ManualGateway : ValvilioDirectGateway
    {
        public override string Name
        {
            get { return "manual"; }
        }

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            return new PaymentStatus()
            {
                Success = true,
                Status = "PENDING",
                Notes = "Awaiting payment",
                AuthCode = string.Empty,
                TransID = string.Empty
            };
        }
    }
}
