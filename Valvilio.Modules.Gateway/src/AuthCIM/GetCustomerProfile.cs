/*
 * Looks up a customer's Authorize.Net CIM profile and converts it into an AuthCIMResponse holding
 * the profile id, the first shipping address id and one AuthCIMPayment per stored payment profile.
 * After setting process-wide TLS and the SDK's static environment and credentials, Run picks how
 * to identify the customer. It uses the gateway profile id when the ICustomer already has one, and
 * otherwise the merchant customer id plus email. The outcome is reported through Success, or
 * through ErrorCode and ErrorMessage.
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
    public static class GetCustomerProfile
    {
        /// <summary>
        /// customer must not be null, because its AuthCustomerID, CustomerID and Email are read
        /// below.
        /// </summary>
        public static Valvilio.Modules.Gateway.Auth.AuthCIMResponse Run(string apiLoginID, string apiTransactionKey, bool testMode, ICustomer customer)
        {

            // This affects all outbound connections in the process, not only this request.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // These static SDK settings are shared by all controllers and must be in place before
            // Execute; they persist after Run returns.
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

            getCustomerProfileRequest request;

            // A null, empty or whitespace AuthCustomerID counts as no gateway id. The fallback
            // interpolates CustomerID into a string, so 42 becomes "42", and sends the email
            // alongside it.
            if (string.IsNullOrWhiteSpace(customer.AuthCustomerID))
            {
                request = new getCustomerProfileRequest();
                request.merchantCustomerId = $"{customer.CustomerID}";
                request.email = customer.Email;
            }
            else
            {
                request = new getCustomerProfileRequest();
                // A stored gateway id takes precedence, and merchantCustomerId and email are then
                // left unset.
                request.customerProfileId = customer.AuthCustomerID;
            }

            // instantiate the controller that will call the service
            var controller = new getCustomerProfileController(request);
            controller.Execute();

            // A null reply means there is no typed response; see the GetErrorResponse branch.
            getCustomerProfileResponse response = controller.GetApiResponse();

            Auth.AuthCIMResponse returnResponse = new Auth.AuthCIMResponse();

            if (response != null)
            {
                if (response.messages.resultCode == messageTypeEnum.Ok)
                {
                    returnResponse.Success = true;
                    returnResponse.SuccessMessage = response.messages.message.FirstOrDefault()?.text ?? "Success";
                    returnResponse.CustomerProfileID = response.profile.customerProfileId;
                    // Only the first shipping address id is kept; it is null when the ship-to list
                    // is missing or empty.
                    returnResponse.CustomerAddressID = response.profile.shipToList?.FirstOrDefault()?.customerAddressId;

                    // A null paymentProfiles is replaced by an empty array, so the loop runs zero
                    // times and CustomerPayments gains nothing.
                    foreach (var customerPaymentProfileMasked in response.profile.paymentProfiles ?? new customerPaymentProfileMaskedType[0])
                    {
                        Auth.AuthCIMPayment customerPayment;

                        // A missing billTo leaves every address field null through ?. rather than
                        // throwing.
                        customerPayment = new Auth.AuthCIMPayment
                        {
                            CustomerPaymentID = customerPaymentProfileMasked.customerPaymentProfileId,
                            PaymentAddress = new Auth.AuthCIMAddress
                            {
                                Company = customerPaymentProfileMasked.billTo?.company,
                                FirstName = customerPaymentProfileMasked.billTo?.firstName,
                                LastName = customerPaymentProfileMasked.billTo?.lastName,
                                Email = customerPaymentProfileMasked.billTo?.email,
                                Phone = customerPaymentProfileMasked.billTo?.phoneNumber,
                                Address = customerPaymentProfileMasked.billTo?.address,
                                City = customerPaymentProfileMasked.billTo?.city,
                                State = customerPaymentProfileMasked.billTo?.state,
                                Zip = customerPaymentProfileMasked.billTo?.zip,
                                Country = customerPaymentProfileMasked.billTo?.country
                            }
                        };

                        // Determine payment type (card or bank account)
                        if (customerPaymentProfileMasked.payment.Item is creditCardMaskedType)
                        {
                            var cardInfo = (creditCardMaskedType)customerPaymentProfileMasked.payment.Item;
                            customerPayment.CustomerPaymentType = Auth.AuthCIMPayType.CreditCard;
                            // For example, cardType Visa and cardNumber XXXX1111 give "Visa -
                            // XXXX1111".
                            customerPayment.CustomerPaymentText = $"{cardInfo.cardType} - {cardInfo.cardNumber}";
                        }
                        else if (customerPaymentProfileMasked.payment.Item is bankAccountMaskedType)
                        {
                            var bankInfo = (bankAccountMaskedType)customerPaymentProfileMasked.payment.Item;
                            // Savings maps to ACHSavings; any other account type maps to
                            // ACHChecking.
                            customerPayment.CustomerPaymentType = bankInfo.accountType == bankAccountTypeEnum.savings ? Auth.AuthCIMPayType.ACHSavings : Auth.AuthCIMPayType.ACHChecking;
                            customerPayment.CustomerPaymentText = $"{bankInfo.echeckType} - {bankInfo.accountNumber}";
                            // nameOnAccount exists only on bank records, so only ACH entries carry
                            // it. The summary reads, for example, "WEB - XXXX6789".
                            customerPayment.PaymentAddress.NameOnAccount = bankInfo.nameOnAccount;
                        }

                        // Entries keep the order in which the gateway lists them. An Item of
                        // neither type is added with its type and text left as AuthCIMPayment
                        // initialises them.
                        returnResponse.CustomerPayments.Add(customerPayment);
                    }
                }
                else
                {
                    // On a rejection, the first message's code and text are used, with "Failed"
                    // when there is no text.
                    returnResponse.ErrorCode = response.messages.message.FirstOrDefault()?.code;
                    returnResponse.ErrorMessage = response.messages.message.FirstOrDefault()?.text ?? "Failed";
                }
            }
            else
            {
                // Each level is null-checked, so a missing error reply gives a null code and "No
                // Response".
                var errorResponse = controller.GetErrorResponse();
                returnResponse.ErrorCode = errorResponse?.messages?.message?.FirstOrDefault()?.code;
                returnResponse.ErrorMessage = errorResponse?.messages?.message?.FirstOrDefault()?.text ?? "No Response";
            }

            return returnResponse;
        }
    }
}
