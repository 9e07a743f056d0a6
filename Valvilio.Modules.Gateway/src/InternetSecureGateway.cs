/*
 * Authorizes a card sale by building an XML request, URL-encoding it into a form post, and reading
 * the reply text. Process calls GetInternetSecureAuthXML, posts the result to PaymentUrl through
 * ValvilioWebClient, then pulls ApprovalCode and Verbiage out of the reply with GetNodeValue.
 * Whether the sale succeeded is decided from the verbiage text alone.
 */
using System;
using System.Security;
using System.Text;

namespace Valvilio.Modules.Gateway
{
    internal sealed class InternetSecureGateway : ValvilioDirectGateway
    {
        public override string Name
        {
            get { return "InternetSecure"; }
        }

        private string PaymentUrl
        {
            get { return "https://secure.internetsecure.com/process.cgi"; }
        }

        public override Common.PaymentStatus Process(Common.ICustomer customer, Common.IAccount account)
        {
            Common.PaymentStatus response = new Common.PaymentStatus();
            //Create the Payment Parameters
            var input = GetInternetSecureAuthXML(customer, account);
            // The whole XML document travels as one encoded form field, next to the request-mode
            // field.
            var fields = "xxxRequestMode=X&xxxRequestData=" + Common.ValvilioWebClient.UriEncode(input);
            //Authorize the transaction
            string result = string.Empty;
            // The client is disposed as soon as the single post completes.
            using (Common.ValvilioWebClient c = new Common.ValvilioWebClient())
                result = c.Post(PaymentUrl, Encoding.UTF8.GetBytes(fields), Encoding.UTF8);
            response.AuthCode = GetNodeValue(result, "ApprovalCode");
            response.Notes = GetNodeValue(result, "Verbiage");
            // Success is a case-sensitive substring test, so any verbiage that contains "Approved"
            // counts as approved.
            response.Success = response.Notes.Contains("Approved");
            response.Status = response.Success ? "APPROVED" : "DECLINED";
            return response;
        }

        private string GetInternetSecureAuthXML(Common.ICustomer customer, Common.IAccount account)
        {
            // The "f2" format uses the current culture and always gives two decimals, so 12.5
            // becomes "12.50".
            var amount = string.Format("{0:f2}", ShoppingCart.Total);
            var sb = new StringBuilder();
            sb.Append("<?xml version='1.0' encoding='UTF-8'?>");
            sb.Append("<TranxRequest>");
            sb.Append("<GatewayID>" + GatewayId + "</GatewayID>");
            // The products value joins the amount, "1", "001" and a description with "::"; in test
            // mode a "{TEST}" part is appended.
            if (TestMode)
                sb.Append("<Products>" + amount + "::1::001::Shopping Cart Order::{TEST}</Products>");
            else
                sb.Append("<Products>" + amount + "::1::001::Shopping Cart Order</Products>");
            // SecurityElement.Escape replaces <, >, &, " and ' with XML entities, so cardholder
            // text cannot break the markup.
            sb.Append("<xxxName>" + SecurityElement.Escape(account.NameOnAccount) + "</xxxName>");
            sb.Append("<xxxAddress>" + SecurityElement.Escape(account.CardHolderAddress) + "</xxxAddress>");
            sb.Append("<xxxCity>" + SecurityElement.Escape(account.CardHolderCity) + "</xxxCity>");
            sb.Append("<xxxProvince>" + SecurityElement.Escape(account.CardHolderState) + "</xxxProvince>");
            sb.Append("<xxxPostal>" + SecurityElement.Escape(account.CardHolderZip) + "</xxxPostal>");
            sb.Append("<xxxCountry>" + SecurityElement.Escape(account.CardHolderCountry) + "</xxxCountry>");
            sb.Append("<xxxPhone>" + SecurityElement.Escape(customer.HomePhone) + "</xxxPhone>");
            sb.Append("<xxxEmail>" + SecurityElement.Escape(customer.Email) + "</xxxEmail>");
            sb.Append("<xxxCard_Number>" + account.AccountNumber + "</xxxCard_Number>");
            sb.Append("<xxxCCMonth>" + account.ExpireDate.Substring(0, 2) + "</xxxCCMonth>");
            // The two-digit year is prefixed with "20", so an ExpireDate of "0927" gives "2027".
            sb.Append("<xxxCCYear>20" + account.ExpireDate.Substring(2, 2) + "</xxxCCYear>");
            sb.Append("<CVV2>" + account.CVV2 + "</CVV2>");
            sb.Append("<CVV2Indicator>1</CVV2Indicator>");
            sb.Append("<xxxTransType>00</xxxTransType>");
            sb.Append("</TranxRequest>");
            return sb.ToString();
        }
    }
}
