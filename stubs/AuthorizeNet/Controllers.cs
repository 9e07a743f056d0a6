// Stand-in for the Authorize.Net SDK: the API controllers. They open no connection; each request is answered as the
// service answers an unknown merchant (resultCode Error), unless a test has set StandIn.Approve.
using System;
using System.Threading;
using AuthorizeNet.Api.Contracts.V1;
using AuthorizeNet.Api.Controllers.Bases;

namespace AuthorizeNet.Api.Controllers.Bases
{
    public abstract class ApiOperationBase<TQ, TS>
        where TQ : ANetApiRequest
        where TS : ANetApiResponse, new()
    {
        private static int _lastId = 60000000;

        public static AuthorizeNet.Environment RunEnvironment { get; set; }
        public static merchantAuthenticationType MerchantAuthentication { get; set; }

        private readonly TQ _request;
        private TS _response;
        private ANetApiResponse _errorResponse;

        protected ApiOperationBase(TQ apiRequest)
        {
            if (apiRequest == null)
            {
                throw new ArgumentNullException("apiRequest");
            }
            _request = apiRequest;
        }

        /// <summary>
        /// Execute sends nothing over the network, unlike the SDK, which posts the request to the
        /// Authorize.Net service; here the answer is built in place, and RunEnvironment is never
        /// read.
        /// </summary>
        public void Execute()
        {
            _request.merchantAuthentication = ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication;

            var response = new TS { refId = _request.refId };
            messagesTypeMessage answer;
            if (!StandIn.Approve)
            {
                response.messages = Messages(messageTypeEnum.Error, "E00007", "User authentication failed due to invalid authentication values.");
            }
            else if ((answer = Accept(_request, response)) == null)
            {
                response.messages = Messages(messageTypeEnum.Error, "E00040", "The record cannot be found.");
            }
            else
            {
                response.messages = new messagesType { resultCode = messageTypeEnum.Ok, message = new[] { answer } };
            }
            _response = response;
            _errorResponse = new ANetApiResponse { refId = response.refId, messages = response.messages };
        }

        public TS GetApiResponse()
        {
            return _response;
        }

        public ANetApiResponse GetErrorResponse()
        {
            return _errorResponse;
        }

        /// <summary>
        /// The answer for an accepted merchant: fills the response and gives its message, or null when the
        /// record asked for is not held (the stand-in holds none).
        /// </summary>
        protected virtual messagesTypeMessage Accept(TQ request, TS response)
        {
            return null;
        }

        protected static messagesTypeMessage Successful()
        {
            return new messagesTypeMessage { code = "I00001", text = "Successful." };
        }

        protected static messagesTypeMessage NoRecords()
        {
            return new messagesTypeMessage { code = "I00004", text = "No records found." };
        }

        /// <summary>
        /// The service assigns real ids, but here they are made up. _lastId is static in a generic
        /// class, so each controller type keeps its own counter and starts at 60000001. As a
        /// result, a subscription and a transaction can get the same id.
        /// </summary>
        protected static string NewId()
        {
            return Interlocked.Increment(ref _lastId).ToString();
        }

        private static messagesType Messages(messageTypeEnum resultCode, string code, string text)
        {
            return new messagesType { resultCode = resultCode, message = new[] { new messagesTypeMessage { code = code, text = text } } };
        }
    }
}

namespace AuthorizeNet.Api.Controllers
{
    public class ARBCreateSubscriptionController : ApiOperationBase<ARBCreateSubscriptionRequest, ARBCreateSubscriptionResponse>
    {
        public ARBCreateSubscriptionController(ARBCreateSubscriptionRequest request) : base(request) { }

        protected override messagesTypeMessage Accept(ARBCreateSubscriptionRequest request, ARBCreateSubscriptionResponse response)
        {
            response.subscriptionId = NewId();
            return Successful();
        }
    }

    public class ARBUpdateSubscriptionController : ApiOperationBase<ARBUpdateSubscriptionRequest, ARBUpdateSubscriptionResponse>
    {
        public ARBUpdateSubscriptionController(ARBUpdateSubscriptionRequest request) : base(request) { }

        protected override messagesTypeMessage Accept(ARBUpdateSubscriptionRequest request, ARBUpdateSubscriptionResponse response)
        {
            return Successful();
        }
    }

    public class ARBCancelSubscriptionController : ApiOperationBase<ARBCancelSubscriptionRequest, ARBCancelSubscriptionResponse>
    {
        public ARBCancelSubscriptionController(ARBCancelSubscriptionRequest request) : base(request) { }

        protected override messagesTypeMessage Accept(ARBCancelSubscriptionRequest request, ARBCancelSubscriptionResponse response)
        {
            return Successful();
        }
    }

    public class ARBGetSubscriptionController : ApiOperationBase<ARBGetSubscriptionRequest, ARBGetSubscriptionResponse>
    {
        public ARBGetSubscriptionController(ARBGetSubscriptionRequest request) : base(request) { }
    }

    public class ARBGetSubscriptionStatusController : ApiOperationBase<ARBGetSubscriptionStatusRequest, ARBGetSubscriptionStatusResponse>
    {
        public ARBGetSubscriptionStatusController(ARBGetSubscriptionStatusRequest request) : base(request) { }
    }

    public class createTransactionController : ApiOperationBase<createTransactionRequest, createTransactionResponse>
    {
        public createTransactionController(createTransactionRequest request) : base(request) { }

        protected override messagesTypeMessage Accept(createTransactionRequest request, createTransactionResponse response)
        {
            // Here an accepted merchant's transaction is always approved with responseCode 1,
            // where the real gateway can decline it. The authCode is the last six digits of the
            // made-up id: for example, transId 60000001 gives Substring(2), which is 000001.
            var transId = NewId();
            response.transactionResponse = new transactionResponse
            {
                responseCode = "1",
                transId = transId,
                authCode = transId.Substring(transId.Length - 6),
                messages = new[] { new transactionResponseMessage { code = "1", description = "This transaction has been approved." } }
            };
            return Successful();
        }
    }

    public class getCustomerProfileController : ApiOperationBase<getCustomerProfileRequest, getCustomerProfileResponse>
    {
        public getCustomerProfileController(getCustomerProfileRequest request) : base(request) { }
    }

    public class createCustomerProfileController : ApiOperationBase<createCustomerProfileRequest, createCustomerProfileResponse>
    {
        public createCustomerProfileController(createCustomerProfileRequest request) : base(request) { }

        protected override messagesTypeMessage Accept(createCustomerProfileRequest request, createCustomerProfileResponse response)
        {
            response.customerProfileId = NewId();
            return Successful();
        }
    }

    public class getHostedProfilePageController : ApiOperationBase<getHostedProfilePageRequest, getHostedProfilePageResponse>
    {
        public getHostedProfilePageController(getHostedProfilePageRequest request) : base(request) { }

        protected override messagesTypeMessage Accept(getHostedProfilePageRequest request, getHostedProfilePageResponse response)
        {
            response.token = Guid.NewGuid().ToString("N");
            return Successful();
        }
    }

    public class getCustomerProfileIdsController : ApiOperationBase<getCustomerProfileIdsRequest, getCustomerProfileIdsResponse>
    {
        public getCustomerProfileIdsController(getCustomerProfileIdsRequest request) : base(request) { }

        protected override messagesTypeMessage Accept(getCustomerProfileIdsRequest request, getCustomerProfileIdsResponse response)
        {
            // The stub holds no profiles, so the list is always empty with I00004, where the
            // service returns the merchant's profile ids.
            response.ids = new string[0];
            return NoRecords();
        }
    }

    public class getCustomerPaymentProfileController : ApiOperationBase<getCustomerPaymentProfileRequest, getCustomerPaymentProfileResponse>
    {
        public getCustomerPaymentProfileController(getCustomerPaymentProfileRequest request) : base(request) { }
    }

    public class getCustomerPaymentProfileListController : ApiOperationBase<getCustomerPaymentProfileListRequest, getCustomerPaymentProfileListResponse>
    {
        public getCustomerPaymentProfileListController(getCustomerPaymentProfileListRequest request) : base(request) { }

        protected override messagesTypeMessage Accept(getCustomerPaymentProfileListRequest request, getCustomerPaymentProfileListResponse response)
        {
            return NoRecords();
        }
    }

    public class getCustomerShippingAddressController : ApiOperationBase<getCustomerShippingAddressRequest, getCustomerShippingAddressResponse>
    {
        public getCustomerShippingAddressController(getCustomerShippingAddressRequest request) : base(request) { }
    }

    public class getSettledBatchListController : ApiOperationBase<getSettledBatchListRequest, getSettledBatchListResponse>
    {
        public getSettledBatchListController(getSettledBatchListRequest request) : base(request) { }

        protected override messagesTypeMessage Accept(getSettledBatchListRequest request, getSettledBatchListResponse response)
        {
            return NoRecords();
        }
    }

    public class getTransactionListController : ApiOperationBase<getTransactionListRequest, getTransactionListResponse>
    {
        public getTransactionListController(getTransactionListRequest request) : base(request) { }
    }

    public class getTransactionDetailsController : ApiOperationBase<getTransactionDetailsRequest, getTransactionDetailsResponse>
    {
        public getTransactionDetailsController(getTransactionDetailsRequest request) : base(request) { }
    }
}
