using System;
using System.Linq;
using System.Net;
using AuthorizeNet;
using AuthorizeNet.Api.Contracts.V1;
using AuthorizeNet.Api.Controllers;
using AuthorizeNet.Api.Controllers.Bases;
using Valvilio.Modules.Gateway.Auth;

namespace Valvilio.DNN.Modules.Registration
{
    /// <summary>
    /// The Authorize.Net customer profile (CIM) of a registering customer, for Step2's stored
    /// payment methods and its hosted "add/edit payment" form.
    /// </summary>
    public static class GatewayHelper
    {
        /// <summary>
        /// Reads the customer's profile with its stored payments and keeps its id in
        /// regCustomerInfo.AuthCustomerID. A customer without a profile gets one when
        /// createProfile is set (to add a payment to); otherwise the failed lookup is returned.
        /// </summary>
        public static AuthCIMResponse PopulateCustomerProfile(string apiLoginID, string apiTransactionKey, bool testMode, RegCustomerInfo regCustomerInfo, bool createProfile)
        {
            var response = Valvilio.Modules.Gateway.AuthCIM.GetCustomerProfile.Run(apiLoginID, apiTransactionKey, testMode, new RegCustomer(regCustomerInfo));
            if (response.Success)
            {
                regCustomerInfo.AuthCustomerID = response.CustomerProfileID;
                return response;
            }
            if (!createProfile)
            {
                return response;
            }

            SetMerchant(apiLoginID, apiTransactionKey, testMode);
            var controller = new createCustomerProfileController(new createCustomerProfileRequest
            {
                profile = new customerProfileType { merchantCustomerId = $"{regCustomerInfo.CustomerID}", email = regCustomerInfo.Email }
            });
            controller.Execute();
            var created = controller.GetApiResponse();
            var messages = (created ?? controller.GetErrorResponse())?.messages;
            if (created != null && messages.resultCode == messageTypeEnum.Ok)
            {
                regCustomerInfo.AuthCustomerID = created.customerProfileId;
                return new AuthCIMResponse { Success = true, SuccessMessage = messages.message.FirstOrDefault()?.text, CustomerProfileID = created.customerProfileId };
            }
            return new AuthCIMResponse { ErrorCode = messages?.message?.FirstOrDefault()?.code, ErrorMessage = messages?.message?.FirstOrDefault()?.text ?? "Failed" };
        }

        /// <summary>
        /// The token of Authorize.Net's hosted form that adds or edits a payment of the profile:
        /// cards, bank accounts or both, its heading in btnColor. Null when the service refuses.
        /// </summary>
        public static string GetCustomerToken(string apiLoginID, string apiTransactionKey, bool testMode, string customerProfileID, bool showCreditCard, bool showBankAccount, string btnColor)
        {
            SetMerchant(apiLoginID, apiTransactionKey, testMode);
            var paymentOptions = showCreditCard == showBankAccount ? "showAll" : showCreditCard ? "showCreditCard" : "showBankAccount";
            var settings = new[] { new settingType { settingName = settingNameEnum.hostedProfilePaymentOptions.ToString(), settingValue = paymentOptions } };
            if (!string.IsNullOrWhiteSpace(btnColor))
            {
                settings = settings.Concat(new[] { new settingType { settingName = settingNameEnum.hostedProfileHeadingBgColor.ToString(), settingValue = btnColor } }).ToArray();
            }

            var controller = new getHostedProfilePageController(new getHostedProfilePageRequest { customerProfileId = customerProfileID, hostedProfileSettings = settings });
            controller.Execute();
            var response = controller.GetApiResponse();
            return response != null && response.messages.resultCode == messageTypeEnum.Ok ? response.token : null;
        }

        private static void SetMerchant(string apiLoginID, string apiTransactionKey, bool testMode)
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            ApiOperationBase<AuthorizeNet.Api.Contracts.V1.ANetApiRequest, AuthorizeNet.Api.Contracts.V1.ANetApiResponse>.RunEnvironment = testMode ? AuthorizeNet.Environment.SANDBOX : AuthorizeNet.Environment.PRODUCTION;
            ApiOperationBase<AuthorizeNet.Api.Contracts.V1.ANetApiRequest, AuthorizeNet.Api.Contracts.V1.ANetApiResponse>.MerchantAuthentication = new merchantAuthenticationType
            {
                name = apiLoginID,
                ItemElementName = ItemChoiceType.transactionKey,
                Item = apiTransactionKey
            };
        }
    }
}
