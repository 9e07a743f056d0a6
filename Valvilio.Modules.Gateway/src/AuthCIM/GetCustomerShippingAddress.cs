/*
 * Retrieves one shipping address of a customer profile from Authorize.Net, writes the outcome to
 * the console and returns the raw SDK response unchanged. It sets the SDK's static sandbox
 * environment and merchant credentials, sends the profile id and address id pair, then prints the
 * gateway message and any subscription ids listed in the reply. The address fields are neither
 * printed nor mapped, so callers read them from the returned response, which is null when no typed
 * reply arrived.
 */
using System;
using System.Collections.Generic;
using AuthorizeNet;
using AuthorizeNet.Api;
using AuthorizeNet.Api.Contracts.V1;
using AuthorizeNet.Api.Controllers;
using AuthorizeNet.Api.Controllers.Bases;

namespace Valvilio.Modules.Gateway.AuthCIM
{
    public class GetCustomerShippingAddress
    {
        public static ANetApiResponse Run(string ApiLoginID, string ApiTransactionKey, string customerProfileId, string customerAddressId)
        {
            Console.WriteLine("Get Customer Shipping Address sample");

            // The environment is always the sandbox, whatever credentials are passed.
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.SANDBOX;

            // define the merchant information (authentication / transaction id)
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication = new merchantAuthenticationType()
            {
                name = ApiLoginID,
                ItemElementName = ItemChoiceType.transactionKey,
                Item = ApiTransactionKey,
            };

            var request = new getCustomerShippingAddressRequest();
            request.customerProfileId = customerProfileId;
            request.customerAddressId = customerAddressId;

            // instantiate the controller that will call the service
            var controller = new getCustomerShippingAddressController(request);
            controller.Execute();

            getCustomerShippingAddressResponse response = controller.GetApiResponse();

            if (response != null && response.messages.resultCode == messageTypeEnum.Ok)
            {
                Console.WriteLine(response.messages.message[0].text);
                // subscriptionIds may be null or empty; the header and list are printed only when
                // it holds at least one entry.
                if (response.subscriptionIds != null)
                {
                    if (response.subscriptionIds.Length > 0)
                    {
                        Console.WriteLine("List of subscriptions : ");
                        for (int i = 0; i < response.subscriptionIds.Length; i++)
                            Console.WriteLine(response.subscriptionIds[i]);
                    }
                }
            }
            else if (response != null)
            {
                // A rejection prints the first code and text. A null reply prints nothing, and
                // null is returned.
                Console.WriteLine("Error: " + response.messages.message[0].code + "  " + response.messages.message[0].text);
            }

            return response;
        }
    }
}
