/*
 * Submits a card payment, together with its 3-D Secure result, to WorldPay's XML payment service
 * and reads back whether the order was authorised. Process builds the XML order by hand from cart,
 * account and session values, posts it over HTTP with Basic authentication, and checks the
 * lastEvent node of the reply. The session must already hold worldPayOrderCode, PARes and
 * worldPayEchoData from an earlier 3-D Secure step; PARes and worldPayEchoData are read with
 * ToString, so a missing entry throws. TestMode picks the test or the live endpoint.
 */
using System;
using System.Net;
using System.Text;
using System.Web;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway{
	sealed class WorldPayDirectGateway : ValvilioDirectGateway
	{

		public override string Name
		{
			get { return "WorldPay Direct 3DSecure"; }
		}


        private string PaymentUrl
        {
            get
            {
                if (!this.TestMode)
                    return "https://secure.worldpay.com/jsp/merchant/xml/paymentService.jsp";
                
                return "https://secure-test.worldpay.com/jsp/merchant/xml/paymentService.jsp";
            }
        }
		
		public override PaymentStatus Process (ICustomer customer, IAccount account)
		{
			string rawResponse = string.Empty;
			
			PaymentStatus status = new PaymentStatus();

			string orderDescription = this.StoreName ?? "Shopping Cart Order";		
			string currency = GetCurrency(this.StoreCulture ?? "en-US");
			
			string[] arName = new string[10];		
			arName = account.NameOnAccount.Split(new char[]{' '});

			string strCardHolderName = "";

			// Builds the cardholder name by joining every word after the first with no separator,
			// skipping empty pieces left by repeated spaces, so "A B C" gives "BC". Only a
			// one-word name falls back to that word.
			for (int i=1; i<arName.Length; i++)
			{
				if (arName[i] != "")
				{
					strCardHolderName += arName[i].TrimEnd();
				}
			}
			
			if (strCardHolderName == "")
			{
				strCardHolderName = arName[0].TrimEnd();
			}

			string installationId = this.MerchantId;
			string merchantCode = this.MerchantKey;
			string xmlPassword = this.GatewayKey;
			// Minor units, to match exponent='2' in the amount element, so 25.50 becomes 2550.
			int cartAmount = Convert.ToInt32(Math.Round(ShoppingCart.Total,2) * 100);

            StringBuilder builder = new StringBuilder();
			builder.Append("<?xml version='1.0' encoding='UTF-8'?>");
			builder.Append("<!DOCTYPE paymentService PUBLIC '-//WorldPay/DTD WorldPay PaymentService v1//EN' 'http://dtd.worldpay.com/paymentService_v1.dtd'>");
			builder.Append("<paymentService merchantCode='" + merchantCode + "' version='1.4'>");
			builder.Append("<submit>");
            // If the worldPayOrderCode session entry is missing, this orderCode attribute is
            // empty, because string concatenation treats null as empty.
            builder.Append ("<order orderCode='" + HttpContext.Current.Session["worldPayOrderCode"] + "' installationId='" + installationId + "'>");
			AddXmlElement("description", orderDescription, builder);
			builder.Append ("<amount currencyCode='" + currency + "' exponent='2' value='" + cartAmount + "'/>");
            AddXmlElement ("orderContent", "Store Order Content", builder);
			builder.Append("<paymentDetails>");
			builder.Append("<VISA-SSL>");
			AddXmlElement("cardNumber", account.AccountNumber, builder);
			builder.Append("<expiryDate>");
			// ExpireDate is read as MMYY, with the year given a 20 prefix.
			builder.Append("<date month='" + account.ExpireDate.Substring(0,2) + "' year='20" + account.ExpireDate.Substring(2,2) + "'/>");
			builder.Append("</expiryDate>");
            AddXmlElement ("cardHolderName", strCardHolderName, builder);
			builder.Append("</VISA-SSL>");
			builder.Append("<session shopperIPAddress='" + HttpContext.Current.Request.UserHostAddress + "' id='112233'/>");
            builder.Append ("<info3DSecure>");
			AddXmlElement("paResponse",HttpContext.Current.Session["PARes"].ToString(), builder);
			builder.Append("</info3DSecure>");
			builder.Append("</paymentDetails>");
			builder.Append("<shopper>");
			builder.Append("<browser>");
			AddXmlElement("acceptHeader","text/html", builder);
			AddXmlElement("userAgentHeader","Mozilla/5.0...", builder);
			builder.Append("</browser>");
			builder.Append("</shopper>");
            AddXmlElement("echoData", HttpContext.Current.Session["worldPayEchoData"].ToString(), builder);
			builder.Append("</order>");
			builder.Append("</submit>");
			builder.Append("</paymentService>");

            string xmlRequest = builder.ToString();

			//Create Request
			HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(this.PaymentUrl);
			httpRequest.Method = "POST";
			// The length is the UTF-8 byte count. It matches what the StreamWriter below writes,
			// because that writer's default encoding is UTF-8 without a byte order mark.
			httpRequest.ContentLength = Encoding.UTF8.GetByteCount(xmlRequest);
			httpRequest.ContentType = "application/x-www-form-urlencoded";

			UTF8Encoding encoding = new UTF8Encoding();

			byte[] authBytes = encoding.GetBytes(merchantCode + ":" + xmlPassword);
			// Standard HTTP Basic credentials: the merchant code and XML password joined by a
			// colon, then Base64 encoded.
			httpRequest.Headers["Authorization"] = "Basic " + Convert.ToBase64String(authBytes);

			//Write Request Data
			System.IO.StreamWriter sw = new System.IO.StreamWriter (httpRequest.GetRequestStream());
			sw.Write(xmlRequest);
			// Closing the writer flushes the body and ends the request stream, which must happen
			// before GetResponse sends the request.
			sw.Close();

			// GetResponse throws a WebException for an HTTP error status, so such failures leave
			// Process as exceptions rather than as a failed status.
			using (System.IO.StreamReader sr = new System.IO.StreamReader(((HttpWebResponse)httpRequest.GetResponse()).GetResponseStream()))
			{
				rawResponse = sr.ReadToEnd();
				sr.Close();
			}
		
			// Get the last event from the response xml, this will show if the request has been authorised or not

			string lastEvent;
			lastEvent = GetNodeValue(rawResponse, "lastEvent");
			// Success is true only when the lastEvent text is exactly AUTHORISED. Status then
			// holds True or False, and Notes holds the raw event name.
			status.Success = (lastEvent == "AUTHORISED");
			status.Status = status.Success.ToString();
			status.Notes = lastEvent;

			if (status.Success)
			{
				// The session order code serves as both the transaction id and the auth code.
				status.TransID = HttpContext.Current.Session["worldPayOrderCode"].ToString();
				status.AuthCode = HttpContext.Current.Session["worldPayOrderCode"].ToString();
			}

			return status;
		}




	}

}
