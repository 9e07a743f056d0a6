/*
 * Charges the stored payment method behind a recurring billing subscription. Run first fetches the
 * subscription by ID. If one is returned, it sends an auth-capture transaction for Amount against
 * the customer profile and payment profile that the subscription carries. Both gateway calls rely
 * on the environment and credentials written to the static ApiOperationBase settings at the top of
 * Run, so those assignments must come before either controller executes. A single PaymentStatus
 * carries the outcome, and its Success, Notes and Status are rewritten at each stage.
 */
using AuthorizeNet.Api.Contracts.V1;
using AuthorizeNet.Api.Controllers;
using AuthorizeNet.Api.Controllers.Bases;
using Valvilio.Modules.Common;
using System;

namespace Valvilio.Modules.Gateway.Reporting
{
    public static class ChargeCustomerFromSubscription
    {
        /// <summary>
        /// Success ends true only when the charge response has an Ok result code and carries
        /// transaction messages; every other path returns Success false with a note explaining why.
        /// </summary>
        public static PaymentStatus Run(string ApiLoginID, string ApiTransactionKey, bool TestMode, string SubscriptionID, decimal Amount, string InvoiceNo, string Description)
        {
            // These defaults describe a failed subscription lookup, so they are what the caller
            // sees if the lookup fails and no gateway message is available to overwrite Notes.
            PaymentStatus ret = new PaymentStatus { Success = false, Amount = Amount, Notes = "Error: could not get this subscription", Status = "Subscription not found" };

            // RunEnvironment is static, so this choice applies to every AuthorizeNet request the
            // process sends until another call sets it again.
            if (TestMode)
            {
                ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.SANDBOX;
            }
            else
            {
                ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.PRODUCTION;
            }
            // Credentials are also static and are set here before both the subscription lookup and
            // the charge, which read them when they execute.
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication = new merchantAuthenticationType()
            {
                name = ApiLoginID,
                ItemElementName = ItemChoiceType.transactionKey,
                Item = ApiTransactionKey,
            };

            ARBGetSubscriptionRequest testRequest = new ARBGetSubscriptionRequest
            {
                subscriptionId = SubscriptionID
            };

            // Execute sends the request and waits for the reply; a null API response is handled
            // below by reading the controller's error response instead.
            var controller = new ARBGetSubscriptionController(testRequest);
            controller.Execute();

            ARBGetSubscriptionResponse response = controller.GetApiResponse();

            if (response != null)
            {
                // Success is borrowed here as a "subscription found" flag for the charge stage
                // below, and it requires both an Ok result code and a non-null subscription.
                if (response.messages.resultCode == AuthorizeNet.Api.Contracts.V1.messageTypeEnum.Ok && response.subscription != null)
                {
                    ret.Success = true;
                    ret.Notes = "Subscription returned : " + response.subscription.name;
                    ret.Status = "Subscription returned";
                }
                else
                {
                    // Only the first gateway message is reported; an empty message array leaves
                    // the default "could not get this subscription" note.
                    if (response.messages.message.Length > 0)
                    {
                        ret.Notes = "Error: " + response.messages.message[0].code + " - " + response.messages.message[0].text;
                    }
                }
            }
            else
            {
                ANetApiResponse errorResponse = controller.GetErrorResponse();
                // The null-conditional chain keeps the default note when the error response or its
                // message list is missing.
                if (errorResponse?.messages?.message?.Length > 0)
                {
                    ret.Notes = "Error: " + errorResponse.messages.message[0].code + " - " + errorResponse.messages.message[0].text;
                }
            }
            // Success is true here only if the lookup response was non-null and held a
            // subscription, so the dereferences of response below rely on that; the flag is reset
            // at once so any failure in the charge stage returns false with DECLINED.
            if (ret.Success)
            {
                ret.Success = false;
                ret.Notes = "Error: could not create this transaction";
                ret.Status = "DECLINED";
                var profileToCharge = new customerProfilePaymentType();
                // The charge targets the stored customer and payment profile IDs taken from the
                // subscription, so no card or bank data passes through this method.
                profileToCharge.customerProfileId = response.subscription.profile.customerProfileId;
                profileToCharge.paymentProfile = new paymentProfile();
                profileToCharge.paymentProfile.paymentProfileId = response.subscription.profile.paymentProfile.customerPaymentProfileId;

                // authCaptureTransaction authorizes and captures in one request; the enum is
                // passed by its name because transactionType is a string field.
                var transactionRequest = new transactionRequestType
                {
                    transactionType = transactionTypeEnum.authCaptureTransaction.ToString(),
                    order = new orderType { invoiceNumber = InvoiceNo, description = Description },
                    amount = Amount,
                    profile = profileToCharge
                };
                var request = new createTransactionRequest { transactionRequest = transactionRequest };

                // instantiate the controller that will call the service
                var tran_controller = new createTransactionController(request);
                // The charge runs under the same static environment and credentials that were set
                // for the subscription lookup.
                tran_controller.Execute();

                // get the response from the service (errors contained if any)
                var tran_response = tran_controller.GetApiResponse();

                //validate
                if (tran_response != null)
                {
                    // An Ok result code that has neither transaction messages nor errors leaves
                    // the DECLINED defaults in place.
                    if (tran_response.messages.resultCode == messageTypeEnum.Ok)
                    {
                        if (tran_response.transactionResponse.messages != null)
                        {
                            ret.Success = true;
                            ret.Notes = tran_response.transactionResponse.messages[0].description;
                            ret.TransID = tran_response.transactionResponse.transId;
                            ret.AuthCode = tran_response.transactionResponse.authCode;
                            ret.Status = "True";
                        }
                        else if (tran_response.transactionResponse.errors != null)
                        {
                            ret.Notes = "Error: " + tran_response.transactionResponse.errors[0].errorText;
                        }
                    }
                    else
                    {
                        // When the result code is not Ok, transaction-level error text is
                        // preferred, with the first top-level message used as the fallback.
                        if (tran_response.transactionResponse != null && tran_response.transactionResponse.errors != null)
                        {
                            ret.Notes = "Error: " + tran_response.transactionResponse.errors[0].errorText;
                        }
                        else
                        {
                            ret.Notes = "Error: " + tran_response.messages.message[0].text;
                        }
                    }
                }
            }
            // A null charge response falls through to this return with "could not create this
            // transaction" and DECLINED.
            return ret;
        }
    }
}
