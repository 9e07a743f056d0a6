using System.Web;
using System.Xml.Serialization;

using Valvilio.Modules.Common;

namespace Valvilio.DNN.Modules.Registration
{
    /// <summary>
    /// Static hook called after a registration; its body is empty, so calling it has no effect, and
    /// any argument, including null, is ignored.
    /// </summary>
    public class RegProCRM
    {
        /// <param name="customer">If Available Object For Customer</param>
        /// <param name="account">If Available Object For Account</param>
        /// <param name="product">If Available Object For Product</param>
        public static void CallCRM(ICustomer customer, IAccount account, IProduct product)
        {
        }
    }
}
