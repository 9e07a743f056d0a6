/*
 * Cancels an Authorize.Net recurring-billing subscription by its ID and turns the gateway's reply
 * into an AuthCIMResponse. Run first sets process-wide state: the allowed TLS protocols, and the
 * SDK's static run environment and merchant credentials. Only then does it build and execute the
 * cancel controller, which reads that static state. The result is Success with the first returned
 * message text, or an error code and text taken from the API response. When no API response came
 * back, the code and text come from the controller's error response instead, with a fixed fallback
 * text.
 */
using System;
using System.Linq;
using AuthorizeNet.Api.Contracts.V1;
using AuthorizeNet.Api.Controllers;
using AuthorizeNet.Api.Controllers.Bases;
using Valvilio.Modules.Gateway.Auth;

namespace Valvilio.Modules.Gateway.AuthARB
{
    public static class CancelSubscription
    {
        public static AuthCIMResponse Run(string apiLoginID, string apiTransactionKey, bool testMode, string subscriptionId)
        {
            // Assigning replaces the whole protocol set rather than adding to it, and
            // ServicePointManager is process-wide, so other connections made through it are also
            // limited to TLS 1.0–1.2.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
            // Environment and credentials are static fields on ApiOperationBase, so they must be
            // set before the controller executes, and concurrent calls with different keys or
            // modes share the same values.
            if (testMode)
            {
                ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.SANDBOX;
            }
            else
            {
                ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.PRODUCTION;
            }
            // define the merchant information (authentication / transaction id)
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication = new merchantAuthenticationType()
            {
                name = apiLoginID,
                ItemElementName = ItemChoiceType.transactionKey,
                Item = apiTransactionKey,
            };
            var request = new ARBCancelSubscriptionRequest();
            request.subscriptionId = subscriptionId;

            var controller = new ARBCancelSubscriptionController(request);
            controller.Execute();

            var response = controller.GetApiResponse();
            var output = new AuthCIMResponse();
            if (response != null)
            {
                if (response.messages.resultCode == messageTypeEnum.Ok)
                {
                    output.Success = true;
                    // Only the first message is read; an empty message list yields the fixed text.
                    output.SuccessMessage = response.messages.message.FirstOrDefault()?.text ?? "Subscription Cancelled Successfully.";
                }
                else
                {
                    // ErrorCode stays null when no message exists, while ErrorMessage falls back
                    // to a fixed text.
                    output.ErrorCode = response.messages.message.FirstOrDefault()?.code;
                    output.ErrorMessage = response.messages.message.FirstOrDefault()?.text ?? "Unable to cancel this Subscription.";
                }
            }
            else
            {
                // When the API response is null, the controller's error response is read instead,
                // with null-conditional access at every level.
                var error = controller.GetErrorResponse();
                output.ErrorCode = error?.messages?.message?.FirstOrDefault()?.code;
                output.ErrorMessage = error?.messages?.message?.FirstOrDefault()?.text ?? "Unable to cancel this Subscription.";
            }
            return output;
        }
    }
}
