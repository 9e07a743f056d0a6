/*
 * Charges a stored Authorize.Net customer payment profile for an amount, either authorizing only
 * or authorizing and capturing, and returns an AuthCIMResponse with the transaction ID and
 * authorization code. Run sets process-wide TLS and the SDK's static environment and credentials.
 * It then builds a createTransactionRequest from the customer's profile ID, the payment profile
 * ID, the order ID and the customer's address as ship-to, and executes it. The reply is checked at
 * two levels: first the API result code, then the transaction's own responseCode.
 */
using System;
using System.Linq;
using AuthorizeNet;
using AuthorizeNet.Api.Contracts.V1;
using AuthorizeNet.Api.Controllers;
using AuthorizeNet.Api.Controllers.Bases;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway.Auth;

namespace Valvilio.Modules.Gateway.AuthCIM
{
    public static class ChargeCustomerProfile
    {
        /// <summary>
        /// customer must be non-null, because its AuthCustomerID and address fields are read
        /// directly; the call also needs a current HTTP request, since customerIP is read from
        /// HttpContext.Current.
        /// </summary>
        public static AuthCIMResponse Run(string apiLoginID, string apiTransactionKey, bool testMode, bool authorizeOnly, ICustomer customer, string customerPaymentProfileID, decimal Amount, string orderID)
        {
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

            var paymentProfile = new paymentProfile { paymentProfileId = customerPaymentProfileID };

            var profileToCharge = new customerProfilePaymentType
            {
                customerProfileId = customer.AuthCustomerID,
                paymentProfile = paymentProfile
            };

            // authorizeOnly selects authOnlyTransaction instead of authCaptureTransaction. The
            // address joins Address1 and Address2 with ", " and then trims commas and spaces from
            // the ends, so Address1 "" and Address2 "Suite 4" give "Suite 4". State and country
            // prefer their Text properties when those hold non-blank text.
            var transactionRequest = new createTransactionRequest
            {
                transactionRequest = new transactionRequestType
                {
                    transactionType = authorizeOnly ? transactionTypeEnum.authOnlyTransaction.ToString() : transactionTypeEnum.authCaptureTransaction.ToString(),
                    amount = Amount,
                    profile = profileToCharge,
                    order = new orderType()
                    {
                        invoiceNumber = orderID
                    },
                    shipTo = new nameAndAddressType()
                    {
                        company = customer.CompanyName,
                        firstName = customer.FirstName,
                        lastName = customer.LastName,
                        address = (customer.Address1 + ", " + customer.Address2).Trim(',').Trim(),
                        city = customer.City,
                        state = !string.IsNullOrWhiteSpace(customer.StateText) ? customer.StateText : customer.State,
                        country = !string.IsNullOrWhiteSpace(customer.CountryText) ? customer.CountryText : customer.Country,
                        zip = customer.Zip
                    },
                    customerIP = System.Web.HttpContext.Current.Request.UserHostAddress
                }
            };

            var controller = new createTransactionController(transactionRequest);
            controller.Execute();

            var response = controller.GetApiResponse();
            var AuthCIMResponse = new AuthCIMResponse();

            if (response != null)
            {
                if (response.messages.resultCode == messageTypeEnum.Ok)
                {
                    // An Ok result only means the request was processed. A responseCode of "1"
                    // marks an approved transaction; any other code is reported using the first
                    // transaction error.
                    if (response.transactionResponse.responseCode == "1")
                    {
                        AuthCIMResponse.Success = true;
                        AuthCIMResponse.SuccessMessage = (response.transactionResponse.messages?.FirstOrDefault()?.description) ?? "This transaction has been approved.";
                        AuthCIMResponse.TransactionID = response.transactionResponse.transId;
                        AuthCIMResponse.AuthCode = response.transactionResponse.authCode;
                    }
                    else
                    {
                        AuthCIMResponse.ErrorCode = response.transactionResponse?.errors?.FirstOrDefault()?.errorCode;
                        AuthCIMResponse.ErrorMessage = (response.transactionResponse?.errors?.FirstOrDefault()?.errorText) ?? "This transaction has been declined.";
                        // A transaction that was not approved still records its transId in the
                        // response.
                        AuthCIMResponse.TransactionID = response.transactionResponse.transId;
                    }
                }
                else
                {
                    // On an API-level failure no transaction result is read, and "Failed" is the
                    // fallback text.
                    AuthCIMResponse.ErrorCode = response.messages?.message?.FirstOrDefault()?.code;
                    AuthCIMResponse.ErrorMessage = (response.messages?.message?.FirstOrDefault()?.text) ?? "Failed";
                }
            }
            else
            {
                // When no reply was parsed at all, the details come from GetErrorResponse, with
                // "No Response" used when that is empty.
                var errorResponse = controller.GetErrorResponse();
                AuthCIMResponse.ErrorCode = errorResponse?.messages?.message?.FirstOrDefault()?.code;
                AuthCIMResponse.ErrorMessage = (errorResponse?.messages?.message?.FirstOrDefault()?.text) ?? "No Response";
            }

            return AuthCIMResponse;
        }
    }
}
