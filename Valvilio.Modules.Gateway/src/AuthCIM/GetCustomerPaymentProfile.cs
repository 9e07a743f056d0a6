/*
 * Fetches one stored payment profile from Authorize.Net's customer information manager and maps it
 * into the module's AuthCIMResponse. Run first sets process-wide state: the allowed TLS versions,
 * plus the SDK's static environment and merchant credentials. It then builds the request, executes
 * the controller and translates the reply. On success the response carries the profile id and a
 * single AuthCIMPayment with the billing address and a masked card or bank summary; otherwise
 * ErrorCode and ErrorMessage are filled, so callers check Success.
 */
using Valvilio.Modules.Common;
using AuthorizeNet.Api.Controllers;
using AuthorizeNet.Api.Controllers.Bases;
using AuthorizeNet.Api.Contracts.V1;
using System;
using System.Linq;
using System.Net;
using System.Web.UI.WebControls;
using AuthorizeNet;



namespace Valvilio.Modules.Gateway.AuthCIM
{
    public static class GetCustomerPaymentProfile
    {
        public static Valvilio.Modules.Gateway.Auth.AuthCIMResponse Run(string apiLoginID, string apiTransactionKey, bool testMode, string customerProfileID, string customerPaymentProfileID)
        {

            // This is a process-wide setting, so it applies to every outbound connection made
            // through ServicePointManager, not only this request.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // RunEnvironment and MerchantAuthentication are static on the SDK base class and
            // shared by all controllers in the process. They are therefore assigned before the
            // controller is built and executed, and they stay in effect after Run returns.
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
                Item = apiTransactionKey
            };

            getCustomerPaymentProfileRequest request = new getCustomerPaymentProfileRequest();
            request.customerProfileId = customerProfileID;
            request.customerPaymentProfileId = customerPaymentProfileID;

            getCustomerPaymentProfileController controller = new getCustomerPaymentProfileController(request);
            controller.Execute();
            // Execute makes the call synchronously. GetApiResponse is null when there is no typed
            // reply, which sends control to the GetErrorResponse branch below.
            getCustomerPaymentProfileResponse response = controller.GetApiResponse();

            Auth.AuthCIMResponse returnResponse = new Auth.AuthCIMResponse();

            if (response != null)
            {
                // Only an Ok result reads paymentProfile. SuccessMessage takes the first message
                // text, or "Success" when the list is empty.
                if (response.messages.resultCode == messageTypeEnum.Ok)
                {
                    returnResponse.Success = true;
                    returnResponse.SuccessMessage = response.messages.message.FirstOrDefault()?.text ?? "Success";
                    returnResponse.CustomerProfileID = response.paymentProfile.customerProfileId;
                    
                    // billTo is optional, so each address field uses ?. and stays null when the
                    // profile has no billing address.
                    Auth.AuthCIMPayment customerPayment = new Auth.AuthCIMPayment
                    {
                        CustomerPaymentID = response.paymentProfile.customerPaymentProfileId,
                        PaymentAddress = new Auth.AuthCIMAddress
                        {
                            Company = response.paymentProfile.billTo?.company,
                            FirstName = response.paymentProfile.billTo?.firstName,
                            LastName = response.paymentProfile.billTo?.lastName,
                            Email = response.paymentProfile.billTo?.email,
                            Phone = response.paymentProfile.billTo?.phoneNumber,
                            Address = response.paymentProfile.billTo?.address,
                            City = response.paymentProfile.billTo?.city,
                            State = response.paymentProfile.billTo?.state,
                            Zip = response.paymentProfile.billTo?.zip,
                            Country = response.paymentProfile.billTo?.country
                        }
                    };

                    // Determine payment type (card or bank account)
                    if (response.paymentProfile.payment.Item is creditCardMaskedType)
                    {
                        var cardInfo = (creditCardMaskedType)response.paymentProfile.payment.Item;
                        customerPayment.CustomerPaymentType = Auth.AuthCIMPayType.CreditCard;
                        // A card summary is the type then the masked number, e.g. cardType Visa
                        // and cardNumber XXXX1111 give "Visa - XXXX1111".
                        customerPayment.CustomerPaymentText = $"{cardInfo.cardType} - {cardInfo.cardNumber}";
                    }
                    else if (response.paymentProfile.payment.Item is bankAccountMaskedType)
                    {
                        var bankInfo = (bankAccountMaskedType)response.paymentProfile.payment.Item;
                        // Only savings maps to ACHSavings; every other account type maps to
                        // ACHChecking.
                        customerPayment.CustomerPaymentType = bankInfo.accountType == bankAccountTypeEnum.savings 
                            ? Auth.AuthCIMPayType.ACHSavings 
                            : Auth.AuthCIMPayType.ACHChecking;
                        // For example, an echeckType of WEB with accountNumber XXXX6789 gives "WEB
                        // - XXXX6789". nameOnAccount exists only on the bank record, so only ACH
                        // payments get it.
                        customerPayment.CustomerPaymentText = $"{bankInfo.echeckType} - {bankInfo.accountNumber}";
                        customerPayment.PaymentAddress.NameOnAccount = bankInfo.nameOnAccount;
                    }

                    // An Item of neither type is still added, with type and text left as
                    // AuthCIMPayment initialises them.
                    returnResponse.CustomerPayments.Add(customerPayment);
                }
                else
                {
                    // On a gateway rejection, the code and text come from the first message, and
                    // ErrorMessage falls back to "Failed".
                    returnResponse.ErrorCode = response.messages.message.FirstOrDefault()?.code;
                    returnResponse.ErrorMessage = response.messages.message.FirstOrDefault()?.text ?? "Failed";
                }
            }
            else
            {
                // Each level is null-checked, so a missing error reply yields a null code and "No
                // Response".
                var errorResponse = controller.GetErrorResponse();
                returnResponse.ErrorCode = errorResponse?.messages?.message?.FirstOrDefault()?.code;
                returnResponse.ErrorMessage = errorResponse?.messages?.message?.FirstOrDefault()?.text ?? "No Response";
            }

            return returnResponse;
        }
    }
}
