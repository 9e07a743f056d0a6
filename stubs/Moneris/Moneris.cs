// Stand-in for the Moneris eSELECTplus .NET API: a purchase is posted nowhere and answered declined, unless a test has
// set StandIn.Approve.
using System;
using System.Threading;

namespace Moneris
{
    /// <summary>
    /// How the stand-in answers: declined by default; only a test sets Approve.
    /// </summary>
    public static class StandIn
    {
        public static bool Approve { get; set; }
    }

    public class Purchase
    {
        public Purchase(string orderId, string amount, string pan, string expDate, string cryptType)
        {
            OrderId = orderId;
            Amount = amount;
        }

        internal string OrderId { get; private set; }
        internal string Amount { get; private set; }
        internal string DynamicDescriptor { get; private set; }

        public void SetDynamicDescriptor(string descriptor)
        {
            DynamicDescriptor = descriptor;
        }
    }

    public class HttpsPostRequest
    {
        private static int _lastTxn = 100000;
        private readonly Receipt _receipt;

        public HttpsPostRequest(string storeId, string apiToken, string processingCountryOrHost, Purchase transaction)
        {
            // Unlike the real HttpsPostRequest, which posts the transaction to the gateway when
            // constructed, this stub sends nothing and ignores the store, token and host.
            if (!StandIn.Approve)
            {
                _receipt = new Receipt("DECLINED           *                    =", "null", "null");
            }
            else
            {
                var txn = Interlocked.Increment(ref _lastTxn);
                _receipt = new Receipt("APPROVED           *                    =", txn.ToString("000000"), txn + "-0_7");
            }
        }

        public Receipt GetReceipt()
        {
            return _receipt;
        }
    }

    public class Receipt
    {
        private readonly string _message;
        private readonly string _authCode;
        private readonly string _txnNumber;

        internal Receipt(string message, string authCode, string txnNumber)
        {
            _message = message;
            _authCode = authCode;
            _txnNumber = txnNumber;
        }

        public string GetMessage()
        {
            return _message;
        }

        public string GetAuthCode()
        {
            return _authCode;
        }

        public string GetTxnNumber()
        {
            return _txnNumber;
        }
    }
}
