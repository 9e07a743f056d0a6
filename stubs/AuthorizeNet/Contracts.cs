// Stand-in for the Authorize.Net SDK: the API contract types (AuthorizeNet.Api.Contracts.V1) that the gateway code builds and reads.
using System;

namespace AuthorizeNet.Api.Contracts.V1
{
    #region Common

    public enum messageTypeEnum
    {
        Ok,
        Error
    }

    /// <summary>
    /// This stub has only transactionKey; the SDK's ItemChoiceType also has other ways to
    /// authenticate, such as sessionToken, password and accessToken.
    /// </summary>
    public enum ItemChoiceType
    {
        transactionKey
    }

    public class merchantAuthenticationType
    {
        public string name { get; set; }
        public object Item { get; set; }
        public ItemChoiceType ItemElementName { get; set; }
    }

    public class messagesTypeMessage
    {
        public string code { get; set; }
        public string text { get; set; }
    }

    public class messagesType
    {
        public messageTypeEnum resultCode { get; set; }
        public messagesTypeMessage[] message { get; set; }
    }

    public class ANetApiRequest
    {
        public merchantAuthenticationType merchantAuthentication { get; set; }
        public string refId { get; set; }
    }

    public class ANetApiResponse
    {
        public string refId { get; set; }
        public messagesType messages { get; set; }
    }

    #endregion

    #region Payment, customer and address

    public enum bankAccountTypeEnum
    {
        checking,
        savings,
        businessChecking
    }

    /// <summary>
    /// Only PPD and WEB exist in this stub, while the SDK's echeckTypeEnum also has CCD, TEL, ARC
    /// and BOC, so code that needs those types cannot compile against it.
    /// </summary>
    public enum echeckTypeEnum
    {
        PPD,
        WEB
    }

    public class creditCardType
    {
        public string cardNumber { get; set; }
        public string expirationDate { get; set; }
        public string cardCode { get; set; }
    }

    public class bankAccountType
    {
        public bankAccountTypeEnum accountType { get; set; }
        public bool accountTypeSpecified { get; set; }
        public string routingNumber { get; set; }
        public string accountNumber { get; set; }
        public string nameOnAccount { get; set; }
        public echeckTypeEnum echeckType { get; set; }
        public bool echeckTypeSpecified { get; set; }
        public string bankName { get; set; }
    }

    /// <summary>A creditCardType or a bankAccountType in Item.</summary>
    public class paymentType
    {
        public object Item { get; set; }
    }

    public class creditCardMaskedType
    {
        public string cardNumber { get; set; }
        public string expirationDate { get; set; }
        public string cardType { get; set; }
    }

    public class bankAccountMaskedType
    {
        public bankAccountTypeEnum accountType { get; set; }
        public string routingNumber { get; set; }
        public string accountNumber { get; set; }
        public string nameOnAccount { get; set; }
        public echeckTypeEnum echeckType { get; set; }
        public string bankName { get; set; }
    }

    /// <summary>A creditCardMaskedType or a bankAccountMaskedType in Item.</summary>
    public class paymentMaskedType
    {
        public object Item { get; set; }
    }

    public class customerType
    {
        public string id { get; set; }
        public string email { get; set; }
    }

    public class customerDataType
    {
        public string id { get; set; }
    }

    public class nameAndAddressType
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string company { get; set; }
        public string address { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
        public string country { get; set; }
    }

    public class customerAddressType : nameAndAddressType
    {
        public string phoneNumber { get; set; }
        public string email { get; set; }
    }

    public class customerAddressExType : customerAddressType
    {
        public string customerAddressId { get; set; }
    }

    public class orderType
    {
        public string invoiceNumber { get; set; }
        public string description { get; set; }
    }

    public class customerProfileIdType
    {
        public string customerProfileId { get; set; }
        public string customerPaymentProfileId { get; set; }
        public string customerAddressId { get; set; }
    }

    public class paymentProfile
    {
        public string paymentProfileId { get; set; }
    }

    public class customerProfilePaymentType
    {
        public string customerProfileId { get; set; }
        public paymentProfile paymentProfile { get; set; }
    }

    public class customerPaymentProfileMaskedType
    {
        public string customerProfileId { get; set; }
        public string customerPaymentProfileId { get; set; }
        public customerAddressType billTo { get; set; }
        public paymentMaskedType payment { get; set; }
    }

    public class customerProfileMaskedType
    {
        public string customerProfileId { get; set; }
        public customerPaymentProfileMaskedType[] paymentProfiles { get; set; }
        public customerAddressExType[] shipToList { get; set; }
    }

    public class subscriptionCustomerProfileType
    {
        public string merchantCustomerId { get; set; }
        public string email { get; set; }
        public string customerProfileId { get; set; }
        public customerPaymentProfileMaskedType paymentProfile { get; set; }
        public customerAddressExType shippingProfile { get; set; }
    }

    #endregion

    #region ARB subscriptions

    public enum ARBSubscriptionUnitEnum
    {
        days,
        months
    }

    public enum ARBSubscriptionStatusEnum
    {
        active,
        expired,
        suspended,
        canceled,
        terminated
    }

    public class paymentScheduleTypeInterval
    {
        public short length { get; set; }
        public ARBSubscriptionUnitEnum unit { get; set; }
    }

    public class paymentScheduleType
    {
        public paymentScheduleTypeInterval interval { get; set; }
        public DateTime startDate { get; set; }
        public short totalOccurrences { get; set; }
        public short trialOccurrences { get; set; }
    }

    public class ARBSubscriptionType
    {
        public string name { get; set; }
        public paymentScheduleType paymentSchedule { get; set; }
        public decimal amount { get; set; }
        public decimal trialAmount { get; set; }
        public paymentType payment { get; set; }
        public orderType order { get; set; }
        public customerType customer { get; set; }
        public nameAndAddressType billTo { get; set; }
        public customerProfileIdType profile { get; set; }
    }

    public class arbTransaction
    {
        public string response { get; set; }
        public int payNum { get; set; }
    }

    public class ARBSubscriptionMaskedType
    {
        public string name { get; set; }
        public paymentScheduleType paymentSchedule { get; set; }
        public decimal amount { get; set; }
        public decimal trialAmount { get; set; }
        public ARBSubscriptionStatusEnum status { get; set; }
        public subscriptionCustomerProfileType profile { get; set; }
        public orderType order { get; set; }
        public arbTransaction[] arbTransactions { get; set; }
    }

    public class ARBCreateSubscriptionRequest : ANetApiRequest
    {
        public ARBSubscriptionType subscription { get; set; }
    }

    public class ARBCreateSubscriptionResponse : ANetApiResponse
    {
        public string subscriptionId { get; set; }
    }

    public class ARBUpdateSubscriptionRequest : ANetApiRequest
    {
        public string subscriptionId { get; set; }
        public ARBSubscriptionType subscription { get; set; }
    }

    public class ARBUpdateSubscriptionResponse : ANetApiResponse
    {
    }

    public class ARBCancelSubscriptionRequest : ANetApiRequest
    {
        public string subscriptionId { get; set; }
    }

    public class ARBCancelSubscriptionResponse : ANetApiResponse
    {
    }

    public class ARBGetSubscriptionRequest : ANetApiRequest
    {
        public string subscriptionId { get; set; }
        public bool includeTransactions { get; set; }
        public bool includeTransactionsSpecified { get; set; }
    }

    public class ARBGetSubscriptionResponse : ANetApiResponse
    {
        public ARBSubscriptionMaskedType subscription { get; set; }
    }

    public class ARBGetSubscriptionStatusRequest : ANetApiRequest
    {
        public string subscriptionId { get; set; }
    }

    /// <summary>
    /// This stub response has no members, unlike the SDK, where it carries the subscription's
    /// status with statusSpecified, so the status cannot be read from it here.
    /// </summary>
    public class ARBGetSubscriptionStatusResponse : ANetApiResponse
    {
    }

    #endregion

    #region Transactions

    /// <summary>
    /// This stub has three of the SDK's transaction types; the SDK also has captureOnlyTransaction,
    /// priorAuthCaptureTransaction and voidTransaction, among others.
    /// </summary>
    public enum transactionTypeEnum
    {
        authOnlyTransaction,
        authCaptureTransaction,
        refundTransaction
    }

    public class transactionRequestType
    {
        public string transactionType { get; set; }
        public decimal amount { get; set; }
        public paymentType payment { get; set; }
        public customerProfilePaymentType profile { get; set; }
        public string refTransId { get; set; }
        public orderType order { get; set; }
        public nameAndAddressType shipTo { get; set; }
        public string customerIP { get; set; }
    }

    public class transactionResponseMessage
    {
        public string code { get; set; }
        public string description { get; set; }
    }

    public class transactionResponseError
    {
        public string errorCode { get; set; }
        public string errorText { get; set; }
    }

    public class transactionResponse
    {
        public string responseCode { get; set; }
        public string authCode { get; set; }
        public string transId { get; set; }
        public transactionResponseMessage[] messages { get; set; }
        public transactionResponseError[] errors { get; set; }
    }

    public class createTransactionRequest : ANetApiRequest
    {
        public transactionRequestType transactionRequest { get; set; }
    }

    public class createTransactionResponse : ANetApiResponse
    {
        public transactionResponse transactionResponse { get; set; }
    }

    #endregion

    #region Customer profiles

    public enum CustomerPaymentProfileOrderFieldEnum
    {
        id
    }

    public class CustomerPaymentProfileSorting
    {
        public CustomerPaymentProfileOrderFieldEnum orderBy { get; set; }
        public bool orderDescending { get; set; }
    }

    public class Paging
    {
        public int limit { get; set; }
        public int offset { get; set; }
    }

    public class getCustomerProfileRequest : ANetApiRequest
    {
        public string customerProfileId { get; set; }
        public string merchantCustomerId { get; set; }
        public string email { get; set; }
    }

    public class getCustomerProfileResponse : ANetApiResponse
    {
        public customerProfileMaskedType profile { get; set; }
    }

    public class getCustomerProfileIdsRequest : ANetApiRequest
    {
    }

    public class getCustomerProfileIdsResponse : ANetApiResponse
    {
        public string[] ids { get; set; }
    }

    public class getCustomerPaymentProfileRequest : ANetApiRequest
    {
        public string customerProfileId { get; set; }
        public string customerPaymentProfileId { get; set; }
    }

    public class getCustomerPaymentProfileResponse : ANetApiResponse
    {
        public customerPaymentProfileMaskedType paymentProfile { get; set; }
    }

    public class getCustomerPaymentProfileListRequest : ANetApiRequest
    {
        public CustomerPaymentProfileSorting sorting { get; set; }
        public Paging paging { get; set; }
    }

    /// <summary>
    /// This stub response has no members, while the SDK's also returns totalNumInResultSet and the
    /// paymentProfiles page, so no profile list can be read from it here.
    /// </summary>
    public class getCustomerPaymentProfileListResponse : ANetApiResponse
    {
    }

    public class getCustomerShippingAddressRequest : ANetApiRequest
    {
        public string customerProfileId { get; set; }
        public string customerAddressId { get; set; }
    }

    /// <summary>
    /// This stub holds only subscriptionIds, while the SDK's response also returns the address and
    /// defaultShippingAddress.
    /// </summary>
    public class getCustomerShippingAddressResponse : ANetApiResponse
    {
        public string[] subscriptionIds { get; set; }
    }

    public class customerProfileType
    {
        public string merchantCustomerId { get; set; }
        public string description { get; set; }
        public string email { get; set; }
    }

    public class createCustomerProfileRequest : ANetApiRequest
    {
        public customerProfileType profile { get; set; }
    }

    public class createCustomerProfileResponse : ANetApiResponse
    {
        public string customerProfileId { get; set; }
    }

    /// <summary>
    /// Two setting names here; the SDK's settingNameEnum has many more hosted-page settings, such
    /// as hostedProfileReturnUrl and hostedProfilePageBorderVisible.
    /// </summary>
    public enum settingNameEnum
    {
        hostedProfileHeadingBgColor,
        hostedProfilePaymentOptions
    }

    public class settingType
    {
        public string settingName { get; set; }
        public string settingValue { get; set; }
    }

    public class getHostedProfilePageRequest : ANetApiRequest
    {
        public string customerProfileId { get; set; }
        public settingType[] hostedProfileSettings { get; set; }
    }

    public class getHostedProfilePageResponse : ANetApiResponse
    {
        public string token { get; set; }
    }

    #endregion

    #region Transaction reporting

    public class batchDetailsType
    {
        public string batchId { get; set; }
    }

    public class subscriptionPaymentType
    {
        public int id { get; set; }
    }

    public class transactionSummaryType
    {
        public string transId { get; set; }
        public string invoiceNumber { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string accountType { get; set; }
        public string accountNumber { get; set; }
        public decimal settleAmount { get; set; }
        public subscriptionPaymentType subscription { get; set; }
    }

    public class transactionDetailsType
    {
        public int responseCode { get; set; }
        public decimal authAmount { get; set; }
        public orderType order { get; set; }
        public string authCode { get; set; }
        public customerDataType customer { get; set; }
        public customerAddressType billTo { get; set; }
        public paymentMaskedType payment { get; set; }
    }

    public class getSettledBatchListRequest : ANetApiRequest
    {
        public bool includeStatistics { get; set; }
        public bool includeStatisticsSpecified { get; set; }
        public DateTime firstSettlementDate { get; set; }
        public bool firstSettlementDateSpecified { get; set; }
        public DateTime lastSettlementDate { get; set; }
        public bool lastSettlementDateSpecified { get; set; }
    }

    public class getSettledBatchListResponse : ANetApiResponse
    {
        public batchDetailsType[] batchList { get; set; }
    }

    public class getTransactionListRequest : ANetApiRequest
    {
        public string batchId { get; set; }
    }

    public class getTransactionListResponse : ANetApiResponse
    {
        public transactionSummaryType[] transactions { get; set; }
    }

    public class getTransactionDetailsRequest : ANetApiRequest
    {
        public string transId { get; set; }
    }

    public class getTransactionDetailsResponse : ANetApiResponse
    {
        public transactionDetailsType transaction { get; set; }
    }

    #endregion
}
