/*
 * Defines the XML request and response shapes for create, update and cancel subscription calls,
 * laid out so XmlSerializer maps public fields to element names. Each request type derives from
 * ANetApiRequest to carry merchant credentials and a reference id. Each response type derives from
 * ANetApiResponse, so the result code and message list are read the same way for every call,
 * ErrorResponse included.
 */
using System;
using System.Xml.Serialization;
using Valvilio.Modules.Common;
namespace Valvilio.DNN.Modules.Registration
{
    public class MerchantAuthentication
    {     
        public string name;
        public string transactionKey;

    }

    /// <summary>
    /// Base for the request types below; XmlSerializer writes these base fields as child elements
    /// before the fields of the derived request.
    /// </summary>
    public class ANetApiRequest
    {
        public MerchantAuthentication merchantAuthentication;
        public string refId;
    }

    public class Messages
    {
        public MessageType resultCode;
        /// <summary>
        /// XmlElement on the array makes each entry a repeated message element directly under
        /// messages, with no extra wrapper element.
        /// </summary>
        [XmlElement("message")]
        public Message[] message;

        public enum MessageType
        {
            Ok,
            Error
        }

        public class Message
        {
            public string code;
            public string text;

        }

    }
    public class NameAndAddress
    {
        public string firstName;
        public string lastName;
        public string company;
        public string address;
        public string city;
        public string state;
        public string zip;
        public string country;
    }

    public class PaymentSchedule
    {
        /// <summary>
        /// XmlSerializer treats a public bool named after a member plus Specified as that member's
        /// presence flag, so interval is written only when this is true. XmlIgnore keeps the flag
        /// itself out of the XML, and the two occurrence flags below work the same way.
        /// </summary>
        [XmlIgnore()]
        public bool intervalSpecified;

        public Interval interval;

        public string startDate;
        [XmlIgnore()]
        public bool totalOccurrencesSpecified;

        public int totalOccurrences;
        [XmlIgnore()]
        public bool trialOccurrencesSpecified;

        public int trialOccurrences;

        public struct Interval
        {
            public int length;
            public SubscriptionUnitType unit;
        }
    }

    public class ARBCreditCard
    {
        public string cardNumber;
        public string expirationDate;
        public string cardCode;
    }

    public class BankAccount
    {
        public string accountType;
        public string routingNumber;
        public string accountNumber;
        public string nameOnAccount;
        public string echeckType;
        public string bankName;
    }

    public class Payment
    {
        /// <summary>
        /// The element name follows the runtime type of item: a BankAccount is written as
        /// bankAccount and an ARBCreditCard as creditCard, and any other type makes serialization
        /// throw.
        /// </summary>
        [XmlElement("bankAccount", typeof(BankAccount))]
        [XmlElement("creditCard", typeof(ARBCreditCard))]
        public object item;
    }

    public class orderType
    {
        public string invoiceNumber;
        public string description;
    }

    public class ANetApiResponse
    {
        public string refId;
        public Messages messages;
    }
    /// <summary>
    /// All root types share this namespace, so requests are written and responses are read under
    /// the same default XML namespace.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "AnetApi/xml/v1/schema/AnetApiSchema.xsd")]
    public class ErrorResponse : ANetApiResponse
    {
    }

    #region Create subscription
    [Serializable]
    [XmlRoot(Namespace = "AnetApi/xml/v1/schema/AnetApiSchema.xsd")]
    public class ARBCreateSubscriptionRequest : ANetApiRequest
    {
        public ARBSubscription subscription;
    }
    [Serializable]
    [XmlRoot(Namespace = "AnetApi/xml/v1/schema/AnetApiSchema.xsd")]
    public class ARBCreateSubscriptionResponse : ANetApiResponse
    {
        public string subscriptionId;
    }
    
    #endregion
    #region update subscription
    [Serializable]
    [XmlRoot(Namespace = "AnetApi/xml/v1/schema/AnetApiSchema.xsd")]
    public class ARBUpdateSubscriptionRequest : ANetApiRequest
	{
		public string subscriptionId;
        public ARBSubscription subscription;
    }
    [Serializable]
    [XmlRoot(Namespace = "AnetApi/xml/v1/schema/AnetApiSchema.xsd")]
    public class ARBUpdateSubscriptionResponse : ANetApiResponse
    {
    }
    #endregion
    #region Cancel subscription
    [Serializable]
    [XmlRoot(Namespace = "AnetApi/xml/v1/schema/AnetApiSchema.xsd")]
    public class ARBCancelSubscriptionRequest : ANetApiRequest
    {
        public string subscriptionId;
    }
    [Serializable]
    [XmlRoot(Namespace = "AnetApi/xml/v1/schema/AnetApiSchema.xsd")]
    public class ARBCancelSubscriptionResponse : ANetApiResponse
    {
    }
    #endregion 
}
