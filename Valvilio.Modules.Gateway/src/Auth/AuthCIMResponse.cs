using System.Collections.Generic;

namespace Valvilio.Modules.Gateway.Auth
{
    /// <summary>
    /// Result of an Authorize.Net customer profile (CIM), subscription (ARB) or transaction call:
    /// Success with SuccessMessage, or ErrorCode with ErrorMessage, plus what the call returned.
    /// </summary>
    public class AuthCIMResponse
    {
        public AuthCIMResponse()
        {
            CustomerPayments = new List<AuthCIMPayment>();
        }

        public bool Success { get; set; }

        public string SuccessMessage { get; set; }

        public string ErrorCode { get; set; }

        public string ErrorMessage { get; set; }

        public string TransactionID { get; set; }

        public string AuthCode { get; set; }

        public string SubscriptionID { get; set; }

        public AuthSubscription Subscription { get; set; }

        public string CustomerProfileID { get; set; }

        public string CustomerAddressID { get; set; }

        public List<AuthCIMPayment> CustomerPayments { get; set; }
    }

    /// <summary>
    /// One stored payment profile of a customer profile
    /// </summary>
    public class AuthCIMPayment
    {
        public string CustomerPaymentID { get; set; }

        public AuthCIMPayType CustomerPaymentType { get; set; }

        /// <summary>
        /// Type and masked number, for display
        /// </summary>
        public string CustomerPaymentText { get; set; }

        public AuthCIMAddress PaymentAddress { get; set; }
    }

    /// <summary>
    /// Billing address of a payment profile
    /// </summary>
    public class AuthCIMAddress
    {
        public string NameOnAccount { get; set; }

        public string Company { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string Phone { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string Zip { get; set; }

        public string Country { get; set; }
    }

    public enum AuthCIMPayType
    {
        CreditCard,
        ACHChecking,
        ACHSavings
    }
}
