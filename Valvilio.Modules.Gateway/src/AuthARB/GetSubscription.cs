/*
 * Fetches one recurring-billing subscription from Authorize.Net and flattens it into an
 * AuthCIMResponse. Run sets process-wide TLS and the SDK's static environment and merchant
 * credentials, executes an ARBGetSubscriptionRequest through the SDK controller, and maps the
 * reply onto either Success or ErrorCode and ErrorMessage. GetPayInterval turns the schedule's
 * length and unit into a label such as "Monthly". The static settings are shared by every SDK call
 * in the process, so they are assigned again before each Execute.
 */
using System;
using System.Linq;
using System.Web;
using AuthorizeNet.Api.Contracts.V1;
using AuthorizeNet.Api.Controllers;
using AuthorizeNet.Api.Controllers.Bases;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway.Auth;

namespace Valvilio.Modules.Gateway.AuthARB
{
    public static class GetSubscription
    {
        public static AuthCIMResponse Run(string apiLoginID, string apiTransactionKey, bool testMode, string subscriptionId, bool includeTransactions)
        {
            // Enables TLS 1.0, 1.1 and 1.2 for every ServicePointManager connection in the
            // process, not only this one, and must run before Execute opens the connection.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;

            // Send request to Sandbox (TEST) or Production (LIVE) Server
            if (testMode)
            {
                // RunEnvironment and MerchantAuthentication are static on ApiOperationBase, so
                // Execute uses whatever the most recent caller assigned.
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

            // Get this subscription
            var arbRequest = new ARBGetSubscriptionRequest
            {
                subscriptionId = subscriptionId,
                includeTransactions = includeTransactions,
                includeTransactionsSpecified = includeTransactions
            };

            // Instantiate the controller that will call the service.
            var controller = new ARBGetSubscriptionController(arbRequest);
            controller.Execute();

            var response = controller.GetApiResponse();
            var AuthCIMResponse = new AuthCIMResponse();
            // A null API response means no normal reply was parsed, so the else branch reads
            // GetErrorResponse instead.
            if (response != null)
            {
                // Success needs both an Ok result code and a subscription body; an Ok reply
                // without a subscription falls into the error branch.
                if (response.messages.resultCode == messageTypeEnum.Ok && response.subscription != null)
                {
                    AuthCIMResponse.Success = true;
                    AuthCIMResponse.SuccessMessage = (response.messages?.message?.FirstOrDefault()?.text) ?? "Subscription Returned Successfully.";

                    // Takes the highest payNum whose response text lacks "declined" in any letter
                    // case; for example, pays 3 (declined), 2 and 1 give 2. If arbTransactions is
                    // null or every entry is declined, latestpay is null and LastSuccessPayNo
                    // becomes 0.
                    var latestpay = response.subscription.arbTransactions?.OrderByDescending(t => t.payNum).FirstOrDefault(t => t.response.IndexOf("declined", StringComparison.OrdinalIgnoreCase) < 0);

                    // SubID echoes the caller's subscriptionId. The profile and order fields use
                    // null-conditional access, so missing sections leave those properties null.
                    AuthCIMResponse.Subscription = new AuthSubscription()
                    {
                        SubID = subscriptionId,
                        SubName = response.subscription.name,
                        Interval = GetPayInterval(response.subscription.paymentSchedule.interval.length, response.subscription.paymentSchedule.interval.unit),
                        StartDate = response.subscription.paymentSchedule.startDate,
                        TotalOccurrences = response.subscription.paymentSchedule.totalOccurrences,
                        TrialOccurrences = response.subscription.paymentSchedule.trialOccurrences,
                        Amount = response.subscription.amount,
                        TrialAmount = response.subscription.trialAmount,
                        Status = response.subscription.status.ToString(),

                        CustomerID = response.subscription.profile?.merchantCustomerId,
                        CustomerEmail = response.subscription.profile?.email,
                        CustomerProfileID = response.subscription.profile?.customerProfileId,
                        CustomerAddressID = response.subscription.profile?.shippingProfile?.customerAddressId,
                        CustomerPayProfileID = response.subscription.profile?.paymentProfile?.customerPaymentProfileId,
                        OrderID = response.subscription.order?.invoiceNumber,
                        OrderDesc = response.subscription.order?.description,

                        LastSuccessPayNo = latestpay?.payNum ?? 0
                    };
                }
                else
                {
                    AuthCIMResponse.ErrorCode = response.messages?.message?.FirstOrDefault()?.code;
                    AuthCIMResponse.ErrorMessage = (response.messages?.message?.FirstOrDefault()?.text) ?? "Unable to get this Subscription.";
                }
            }
            else
            {
                // GetErrorResponse can itself be null, so each step is null-conditional and falls
                // back to the fixed message.
                var errorResponse = controller.GetErrorResponse();
                AuthCIMResponse.ErrorCode = errorResponse?.messages?.message?.FirstOrDefault()?.code;
                AuthCIMResponse.ErrorMessage = (errorResponse?.messages?.message?.FirstOrDefault()?.text) ?? "Unable to get this Subscription.";
            }

            return AuthCIMResponse;
        }

        //<summary>
        // Convert paylength and unit to friendly pay interval string
        //</summary>
        private static string GetPayInterval(short length, ARBSubscriptionUnitEnum unit)
        {
            // Only day and month units have their own branches; any other unit value is handled as
            // months.
            switch (unit)
            {
                case ARBSubscriptionUnitEnum.days:
                    {
                        // For days, 1 gives "Daily", 14 gives "2Weeks", and any other length, such
                        // as 7 or 30, gives "Weekly".
                        switch (length)
                        {
                            case 1: return "Daily";
                            case 14: return "2Weeks";
                            default: return "Weekly";
                        }
                    }
                case ARBSubscriptionUnitEnum.months:
                default:
                    {
                        // For months, 1, 2, 3, 6 and 12 have their own labels; any other length,
                        // such as 4, falls back to "Monthly".
                        switch (length)
                        {
                            case 1: return "Monthly";
                            case 2: return "2Months";
                            case 3: return "Quarterly";
                            case 6: return "Semiannual";
                            case 12: return "Yearly";
                            default: return "Monthly";
                        }
                    }
            }
        }
    }
}
