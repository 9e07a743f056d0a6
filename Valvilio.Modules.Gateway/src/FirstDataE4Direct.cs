/*
 * Charges a card directly through the First Data Global Gateway e4 web service. Process builds the
 * XML transaction from the cart, card and customer, hashes the body with SHA-1, and signs method,
 * content type, digest, date and API path with HMAC-SHA1 keyed by GatewayKey. It posts with those
 * values in headers, then maps the XML reply, or a refused request's text, into a PaymentStatus.
 * Body, digest, date and content type must stay exactly as signed, since the service checks the
 * signature against what it receives.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// First Data Global Gateway e4: the E-xact transaction (the EXact gateway's fields) posted as
    /// XML to the v12 web service API, signed with the HMAC key
    /// </summary>
    internal sealed class FirstDataE4Direct : ValvilioDirectGateway
    {
        private const string ApiPath = "/transaction/v12";

        public override string Name
        {
            get { return "First Data Global Gateway e4"; }
        }

        /// <summary>
        /// TestMode switches to the demo host; both hosts share ApiPath, which is also part of the
        /// signed message.
        /// </summary>
        private string PaymentUrl
        {
            get
            {
                if (TestMode)
                {
                    return "https://api.demo.globalgatewaye4.firstdata.com" + ApiPath;
                }

                return "https://api.globalgatewaye4.firstdata.com" + ApiPath;
            }
        }

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            PaymentStatus status = new PaymentStatus();
            decimal total = Math.Round(ShoppingCart.Total, 2);

            // Gateway ID and password, key ID (AppID) and HMAC key (gateway URL box) come from the settings screen
            StringBuilder builder = new StringBuilder();
            builder.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            builder.Append("<Transaction>");
            AddXmlElement("ExactID", SecurityElement.Escape(MerchantId), builder);
            AddXmlElement("Password", SecurityElement.Escape(MerchantKey), builder);
            AddXmlElement("Transaction_Type", AuthorizeOnly ? "01" : "00", builder);
            // Invariant culture and the 0.00 format give a dot and two decimals, so 12.5 is sent
            // as 12.50.
            AddXmlElement("DollarAmount", total.ToString("0.00", CultureInfo.InvariantCulture), builder);
            AddXmlElement("Card_Number", SecurityElement.Escape(account.AccountNumber), builder);
            // Keeps only the first four characters of ExpireDate and drops the rest; a value
            // shorter than four characters makes Substring throw.
            AddXmlElement("Expiry_Date", account.ExpireDate.Substring(0, 2) + account.ExpireDate.Substring(2, 2), builder);
            AddXmlElement("CardHoldersName", SecurityElement.Escape(account.NameOnAccount), builder);
            AddXmlElement("CVD_Presence_Ind", "1", builder);
            AddXmlElement("VerificationStr2", SecurityElement.Escape(account.CVV2), builder);
            AddXmlElement("ZipCode", SecurityElement.Escape(account.CardHolderZip), builder);
            AddXmlElement("Client_Email", SecurityElement.Escape(customer.Email), builder);
            AddXmlElement("Reference_No", ShoppingCart.OrderID.ToString(), builder);
            builder.Append("</Transaction>");
            string body = builder.ToString();

            string contentType = "application/xml";
            // UTC time with literal T and Z; the same string goes into the X-GGE4-Date header and
            // into the signed message.
            string date = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
            string digest;
            using (SHA1 sha1 = SHA1.Create())
            {
                // Lower-case hex of the body's SHA-1, 40 characters once BitConverter's dashes are
                // removed; it is sent as X-GGE4-Content-SHA1 and also signed.
                digest = BitConverter.ToString(sha1.ComputeHash(Encoding.UTF8.GetBytes(body))).Replace("-", string.Empty).ToLowerInvariant();
            }

            string signature;
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(GatewayKey ?? string.Empty)))
            {
                // Newline-separated signing string; every part must match the request exactly, so
                // editing the body after hashing or changing the content type or path breaks
                // authentication.
                string message = "POST\n" + contentType + "\n" + digest + "\n" + date + "\n" + ApiPath;
                signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(message)));
            }

            string reply;
            using (ValvilioWebClient client = new ValvilioWebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.ContentType = contentType;
                client.Accept = contentType;
                client.Headers.Add("X-GGE4-Date", date);
                client.Headers.Add("X-GGE4-Content-SHA1", digest);
                // The header carries GatewayId and the base64 signature, separated by a colon.
                client.Headers.Add(HttpRequestHeader.Authorization, "GGE4_API " + GatewayId + ":" + signature);
                try
                {
                    reply = client.Post(PaymentUrl, body);
                }
                catch (WebException error)
                {
                    // a refused request (bad credentials or signature, invalid field) answers with a plain text message
                    if (error.Response == null)
                    {
                        // With no response, for example on a connection failure, the error
                        // propagates to the caller.
                        throw;
                    }

                    using (StreamReader reader = new StreamReader(error.Response.GetResponseStream()))
                    {
                        status.Success = false;
                        status.Status = "Declined";
                        status.Notes = reader.ReadToEnd();
                    }

                    return status;
                }
            }

            // Approval needs both Transaction_Approved as true and EXact_Resp_Code 00; anything
            // else is a decline.
            status.Success = GetNodeValue(reply, "Transaction_Approved") == "true" && GetNodeValue(reply, "EXact_Resp_Code") == "00";
            status.Notes = GetNodeValue(reply, "Bank_Message");
            if (status.Success)
            {
                status.Status = "Approved";
                status.AuthCode = GetNodeValue(reply, "Authorization_Num");
                status.TransID = GetNodeValue(reply, "Transaction_Tag");
            }
            else
            {
                status.Status = "Declined";
                // A gateway-level error replaces the bank message with EXact_Message, while a bank
                // decline with code 00 keeps Bank_Message.
                if (GetNodeValue(reply, "EXact_Resp_Code") != "00")
                {
                    status.Notes = GetNodeValue(reply, "EXact_Message");
                }
            }

            return status;
        }
    }
}
