using System;
using System.Xml.Serialization;

namespace Valvilio.DNN.Modules.Registration
{
    /// <summary>
    /// The subscription of an ARB create or update request, its members in the order the gateway's
    /// schema gives them. The *Specified flags decide whether an element is sent.
    /// </summary>
    public class ARBSubscription
    {
        public string name;

        public PaymentSchedule paymentSchedule;

        public decimal amount;
        [XmlIgnore()]
        public bool amountSpecified;

        public Payment payment;

        public orderType order;

        public ARBcustomer customer;
        [XmlIgnore()]
        public bool customerSpecified;

        public NameAndAddress billTo;

        public class ARBcustomer
        {
            public string id;
            public string email;
            public string phoneNumber;
        }
    }

    /// <summary>
    /// Unit of a payment schedule's interval; serialized by member name.
    /// </summary>
    public enum SubscriptionUnitType
    {
        days,
        months
    }
}
