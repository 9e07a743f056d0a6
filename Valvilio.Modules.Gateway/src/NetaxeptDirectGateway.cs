/*
 * Process returns a new PaymentStatus with its default values for any customer and account, and it
 * sends nothing anywhere.
 */
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway {
    #region Direct

    /// <summary>
    /// Netaxept Direct gateway implementation
    /// </summary>
    internal sealed class NetaxeptDirectGateway : ValvilioDirectGateway {

        public override string Name {
            get { return "Netaxept Direct"; }
        }

        public override PaymentStatus Process(ICustomer customer, IAccount account) {
            PaymentStatus status = new PaymentStatus();

            return (status);
        }

    }

    #endregion
}
