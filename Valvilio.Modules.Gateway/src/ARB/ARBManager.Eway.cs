/*
 * Cancels a rebill event through the DeleteRebillEvent web service, authenticating with a header
 * built from the merchant's customer ID and login. The outcome is reported only through the status
 * ref parameter.
 */
using System;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway.eWayRecur;

namespace Valvilio.Modules.Gateway.ARB
{
    public partial class ARBManager
    {
        partial void CancelEwayRebill(string rebillCustomerId, string rebillId, string customerId, string userName, string password, ref PaymentStatus status)
        {
            eWAYHeader header = new eWAYHeader();
            header.eWAYCustomerID = customerId;
            header.Username = userName;
            header.Password = password;

            RebillEventDetails result;
            try
            {
                // The client is built from the endpoint configuration named "manageRebillSoap12".
                // Any exception becomes a failure via Failed, and the method returns early.
                result = new manageRebillSoapClient("manageRebillSoap12").DeleteRebillEvent(ref header, rebillCustomerId, rebillId);
            }
            catch (Exception e)
            {
                status = Failed("eWAY DeleteRebillEvent Error", e);
                return;
            }
            // Only a Result of exactly "Success" approves, with rebillId as both TransID and
            // AuthCode. Any other reply is declined with its ErrorDetails.
            status = result.Result == "Success"
                ? new PaymentStatus { Success = true, Status = "APPROVED", TransID = rebillId, AuthCode = rebillId, Notes = "Subscription cancelled" }
                : Declined(result.ErrorDetails);
        }
    }
}
