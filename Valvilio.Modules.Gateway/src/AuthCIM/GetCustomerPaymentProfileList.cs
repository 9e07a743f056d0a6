/*
 * Requests a customer's payment profile list from Authorize.Net and reduces the outcome to success
 * or error text in an AuthCIMResponse. It follows the same sequence as the single-profile lookup:
 * set process-wide TLS and the SDK's static environment and merchant credentials, then build the
 * request, execute it and translate the reply. Only the status and message fields are filled; no
 * payment entries are copied into the response.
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
    public static class GetCustomerPaymentProfileList
    {
        public static Valvilio.Modules.Gateway.Auth.AuthCIMResponse Run(string apiLoginID, string apiTransactionKey, bool testMode, string customerProfileID)
        {

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            if (testMode)
            {
                ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.SANDBOX;
            }
            else
            {
                // The static settings assigned here are shared by every SDK controller in the
                // process and persist after Run returns.
                ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.PRODUCTION;
            }


            // define the merchant information (authentication / transaction id)
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication = new merchantAuthenticationType()
            {
                name = apiLoginID,
                ItemElementName = ItemChoiceType.transactionKey,
                Item = apiTransactionKey
            };


            var request = new getCustomerPaymentProfileListRequest();
            // customerProfileID is placed in refId; the request carries no other customer
            // identifier.
            request.refId = customerProfileID;

            // Sorting
            request.sorting = new CustomerPaymentProfileSorting()
            {

                orderBy = CustomerPaymentProfileOrderFieldEnum.id,
                orderDescending = true
            };

            //Paging
            request.paging = new Paging()
            {
                limit = 1,
                offset = 1
            };


            // instantiate the controller that will call the service
            var controller = new getCustomerPaymentProfileListController(request);
            // The request sorts by id in descending order and asks for a one-entry page at offset
            // 1.
            controller.Execute();

            // A null reply means there is no typed response; that case is handled by the
            // GetErrorResponse branch.
            getCustomerPaymentProfileListResponse response = controller.GetApiResponse();

            Auth.AuthCIMResponse returnResponse = new Auth.AuthCIMResponse();

            if (response != null)
            {
                if (response.messages.resultCode == messageTypeEnum.Ok)
                {
                    // Success records only the first message text, or "Success"; the profiles in
                    // the reply are not read.
                    returnResponse.Success = true;
                    returnResponse.SuccessMessage = response.messages.message.FirstOrDefault()?.text ?? "Success";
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
                var errorResponse = controller.GetErrorResponse();
                returnResponse.ErrorCode = errorResponse?.messages?.message?.FirstOrDefault()?.code;
                // Every level is null-checked, giving a null code and "No Response" when the error
                // reply is absent.
                returnResponse.ErrorMessage = errorResponse?.messages?.message?.FirstOrDefault()?.text ?? "No Response";
            }

            return returnResponse;
        }
    }
}
