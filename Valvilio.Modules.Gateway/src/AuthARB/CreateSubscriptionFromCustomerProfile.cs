/*
 * Creates a recurring subscription charged to an existing customer profile and returns the raw
 * gateway response. It runs only against the sandbox, with a fixed amount of 35.55, a trial amount
 * of 0.00, three trial occurrences and 9999 total occurrences. The interval is the caller's length
 * in days, starting one day after the local clock's current time. The outcome is written to the
 * console, and the caller receives the controller's API response as is, or null when there is
 * none.
 */
using System;
using AuthorizeNet.Api.Contracts.V1;
using AuthorizeNet.Api.Controllers;
using AuthorizeNet.Api.Controllers.Bases;

namespace Valvilio.Modules.Gateway.AuthARB
{
    public class CreateSubscriptionFromCustomerProfile
    {
        /// <summary>
        /// Unlike CreateSubscription.Run, the amount, schedule counts and environment are not
        /// arguments; only the credentials, the interval length and the three profile ids come from
        /// the caller.
        /// </summary>
        public static ANetApiResponse Run(string ApiLoginID, string ApiTransactionKey, short intervalLength, string customerProfileId, string customerPaymentProfileId, string customerAddressId)
        {
            Console.WriteLine("Create Subscription Sample");

            // Set the request to operate in either the sandbox or production environment
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.SANDBOX;

            // Create object with merchant authentication details
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication = new merchantAuthenticationType()
            {
                name = ApiLoginID,
                ItemElementName = ItemChoiceType.transactionKey,
                Item = ApiTransactionKey,
            };
            
            // Set the payment schedule
            paymentScheduleTypeInterval interval = new paymentScheduleTypeInterval();
            // The length is counted in days: intervalLength 30 gives a charge every 30 days.
            interval.length = intervalLength;
            interval.unit = ARBSubscriptionUnitEnum.days;

            paymentScheduleType schedule = new paymentScheduleType
            {
                interval = interval,               // set the interval
                startDate = DateTime.Now.AddDays(1),   // set the start date to tomorrow
                totalOccurrences = 9999,           // 9999 indicates no end date
                trialOccurrences = 3                                // 3 trial occurrences
            };

            var creditCard = new creditCardType
            {
                cardNumber = "4111111111111111",
                expirationDate = "0718"
            };

            var payment = new paymentType
            {
                Item = creditCard
            };
            var profile = new customerProfileIdType
            {
                customerProfileId = customerProfileId,
                customerPaymentProfileId = customerPaymentProfileId,
                customerAddressId = customerAddressId
            };
            // Create the subscription
            ARBSubscriptionType subscriptionType = new ARBSubscriptionType()
            {
                amount = 35.55m,
                trialAmount = 0.00m,
                paymentSchedule = schedule,
                profile = profile
            };

            ARBCreateSubscriptionRequest request = new ARBCreateSubscriptionRequest
            {
                subscription = subscriptionType
            };


            // instantiate the contoller that will call the service
            ARBCreateSubscriptionController controller = new ARBCreateSubscriptionController(request);
            controller.Execute();


            ARBCreateSubscriptionResponse response = controller.GetApiResponse();

            // Success is logged only when the result code is Ok; the subscription id printed is
            // the one the gateway assigned.
            if (response != null && response.messages.resultCode == messageTypeEnum.Ok)
            {
                if (response != null && response.messages.message != null)
                {
                    Console.WriteLine("Success, Subscription ID : " + response.subscriptionId);
                }
            }
            else if (response != null)
            {
                // On a non-Ok reply, only the first message's code and text are printed.
                Console.WriteLine("Error: " + response.messages.message[0].code + "  " + response.messages.message[0].text);
            }

            // The controller's error response is never consulted here, so a null return carries no
            // error details for the caller.
            return response;
        }
    }
}
