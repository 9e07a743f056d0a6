/*
 * Fetches every customer profile id on the merchant account, prints them to the console and
 * returns the raw SDK response. Unlike the lookups above, it always targets the sandbox, leaves
 * the TLS setting unchanged and does no mapping. Callers therefore inspect the returned
 * ANetApiResponse, which is null when no typed reply arrived.
 */
using System;
using AuthorizeNet;
using AuthorizeNet.Api;
using AuthorizeNet.Api.Contracts.V1;
using AuthorizeNet.Api.Controllers;
using AuthorizeNet.Api.Controllers.Bases;

namespace Valvilio.Modules.Gateway.AuthCIM
{
    public class GetCustomerProfileIds
    {
        public static ANetApiResponse Run(string ApiLoginID, string ApiTransactionKey)
        {
            Console.WriteLine("Get Customer Profile Id sample");

            // The environment is always the sandbox; there is no test-mode parameter.
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.SANDBOX;

            // define the merchant information (authentication / transaction id)
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication = new merchantAuthenticationType()
            {
                name = ApiLoginID,
                ItemElementName = ItemChoiceType.transactionKey,
                Item = ApiTransactionKey,
            };

            var request = new getCustomerProfileIdsRequest();

            var controller = new getCustomerProfileIdsController(request);
            controller.Execute();

            getCustomerProfileIdsResponse response = controller.GetApiResponse();

            // An Ok reply prints the first message text and then one id per line. A rejection
            // prints the first code and text, and a null reply prints nothing.
            if (response != null && response.messages.resultCode == messageTypeEnum.Ok)
            {
                Console.WriteLine(response.messages.message[0].text);
                Console.WriteLine("Customer Profile Ids: ");
                foreach (string piList in response.ids)
                {
                    Console.WriteLine(piList);
                }
            }
            else if (response != null)
            {
                Console.WriteLine("Error: " + response.messages.message[0].code + "  " + response.messages.message[0].text);
            }

            return response;
        }
    }
}
