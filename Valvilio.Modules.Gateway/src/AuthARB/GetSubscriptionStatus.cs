/*
 * Asks Authorize.Net for the status of one subscription and returns the SDK's raw response,
 * writing the outcome to the console. The static environment and credentials are set on
 * ApiOperationBase before the controller executes.
 */
using System;
using AuthorizeNet.Api.Contracts.V1;
using AuthorizeNet.Api.Controllers;
using AuthorizeNet.Api.Controllers.Bases;

namespace Valvilio.Modules.Gateway.AuthARB
{
    public class GetSubscriptionStatus
    {
        /// <summary>
        /// Gets the status of an existing subscription
        /// </summary>
        public static ANetApiResponse Run(string ApiLoginID, string ApiTransactionKey, bool testMode, string subscriptionId)
        {
            Console.WriteLine("Get Subscription Status Sample");

            // Define merchant information: the sandbox in test mode, else the live server
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = testMode ? AuthorizeNet.Environment.SANDBOX : AuthorizeNet.Environment.PRODUCTION;
            // The credentials are static and shared with every other SDK call, so they are
            // reassigned here before Execute.
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication = new merchantAuthenticationType()
            {
                name = ApiLoginID,
                ItemElementName = ItemChoiceType.transactionKey,
                Item = ApiTransactionKey,
            };

            var request = new ARBGetSubscriptionStatusRequest()
            {
                subscriptionId = subscriptionId
            };

            // Instantiate the controller that will call the service.
            var controller = new ARBGetSubscriptionStatusController(request);
            controller.Execute();

            // Get the response.
            var response = controller.GetApiResponse();

            // Handle the result.
            if (response != null && response.messages.resultCode == messageTypeEnum.Ok)
            {
                if (response != null && response.messages.message != null)
                {
                    Console.WriteLine("Success, Subscription Retrieved With RefID : " + response.refId);
                }
            }
            else if (response != null)
            {
                // On a non-Ok reply, only the first message's code and text are printed.
                Console.WriteLine("Error: " + response.messages.message[0].code + "  " + response.messages.message[0].text);
            }
            // Returns null when no API response was parsed; the error response is not consulted,
            // so callers must check for null.
            return response;
        }
    }
}
