/*
 * Points an existing recurring-billing subscription at a given customer profile, payment profile
 * and shipping address in Authorize.Net, and reports the outcome as an AuthCIMResponse. Run sets
 * process-wide TLS and the SDK's static environment and credentials, then sends an
 * ARBUpdateSubscriptionRequest whose subscription carries only the profile IDs. The reply is
 * mapped as in the other ARB wrappers: an Ok result sets Success and SuccessMessage, and otherwise
 * ErrorCode and ErrorMessage come from the first message of the response or the error response.
 */
using System;
using System.Linq;
using System.Web;
using AuthorizeNet;
using AuthorizeNet.Api.Contracts.V1;
using AuthorizeNet.Api.Controllers;
using AuthorizeNet.Api.Controllers.Bases;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway.Auth;

namespace Valvilio.Modules.Gateway.AuthARB
{
    public static class UpdateSubscription
    {
        public static AuthCIMResponse Run(string apiLoginID, string apiTransactionKey, bool testMode, string subscriptionId, string customerProfileId, string customerPaymentProfileId, string customerAddressId)
        {
            // This is a process-wide setting, applied before Execute opens the connection.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;

            // Send request to Sandbox (TEST) or Production (LIVE) Server
            if (testMode)
            {
                ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.SANDBOX;
            }
            else
            {
                ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.PRODUCTION;
            }

            // Define merchant information
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication = new merchantAuthenticationType()
            {
                name = apiLoginID,
                ItemElementName = ItemChoiceType.transactionKey,
                Item = apiTransactionKey,
            };

            // Only profile is filled in the subscription; the request leaves every other
            // subscription field unset.
            var arbRequest = new ARBUpdateSubscriptionRequest
            {
                subscription = new ARBSubscriptionType
                {
                    profile = new customerProfileIdType
                    {
                        customerProfileId = customerProfileId,
                        customerPaymentProfileId = customerPaymentProfileId,
                        customerAddressId = customerAddressId,
                    }
                },
                subscriptionId = subscriptionId,
            };

            // Instantiate the controller that will call the service.
            var controller = new ARBUpdateSubscriptionController(arbRequest);
            controller.Execute();

            // Get the response.
            var response = controller.GetApiResponse();
            var AuthCIMResponse = new AuthCIMResponse();
            if (response != null)
            {
                // Success here depends only on an Ok result code; no body is inspected.
                if (response.messages.resultCode == messageTypeEnum.Ok)
                {
                    AuthCIMResponse.Success = true;
                    AuthCIMResponse.SuccessMessage = (response.messages?.message?.FirstOrDefault()?.text) ?? "Subscription Updated Successfully.";
                }
                else
                {
                    AuthCIMResponse.ErrorCode = response.messages?.message?.FirstOrDefault()?.code;
                    AuthCIMResponse.ErrorMessage = (response.messages?.message?.FirstOrDefault()?.text) ?? "Unable to update Subscription.";
                }
            }
            else
            {
                // Used when no normal reply was parsed; the null-conditionals fall back to the
                // fixed message if the error response or its messages are missing.
                var errorResponse = controller.GetErrorResponse();
                AuthCIMResponse.ErrorCode = errorResponse?.messages?.message?.FirstOrDefault()?.code;
                AuthCIMResponse.ErrorMessage = (errorResponse?.messages?.message?.FirstOrDefault()?.text) ?? "Unable to update Subscription.";
            }

            return AuthCIMResponse;
        }
    }
}
