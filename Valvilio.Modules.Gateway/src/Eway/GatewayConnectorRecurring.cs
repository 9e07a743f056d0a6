/*
 * Sends a RebillPayment, serialized by its ToXML method, as an HTTP POST to one of two fixed eWAY
 * rebill addresses picked by TestMode, and parses an OK reply into a RebillResponse. Set TestMode
 * and ConnectionTimeout before ProcessRequest, and read Response only after it returns true. Each
 * failure returns false, and a parse failure is not logged. Response keeps the last good result
 * across failed calls.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Valvilio.Modules.Gateway.Eway
{
	public class GatewayConnectorRecurring
	{
		private RebillResponse      _response;
		/// <summary>
		/// Defaults to true, so live rebill uploads need it set to false.
		/// </summary>
		public bool TestMode = true;
		private int _timeout = 36000;         //milliseconds that connection will timeout
		
		public GatewayConnectorRecurring()
		{

		}

		public int ConnectionTimeout
		{
			set { _timeout = value; }
			get { return _timeout; }
		}

		#region Get Response Functions

		public RebillResponse Response
		{
			get { return _response; }
		}

		#endregion

		#region Action Functions

		public bool ProcessRequest(RebillPayment paymentRequest)
		{
			string url = "https://www.eway.com.au/gateway/rebill/upload.aspx" ;
			if( TestMode )
			{
				url = "https://www.eway.com.au/gateway/rebill/test/Upload_test.aspx " ;
			}
			else
			{
				url = "https://www.eway.com.au/gateway/rebill/upload.aspx";
			}
			HttpWebRequest webrequest = (HttpWebRequest) WebRequest.Create(url);

			webrequest.Method = "POST";
			webrequest.Timeout = _timeout;
			webrequest.ContentType = "application/x-www-form-urlencoded";
			webrequest.KeepAlive = false;

			// ASCII encoding turns any non-ASCII character into '?', and ContentLength must match
			// this byte count.
			byte[] PostData = Encoding.ASCII.GetBytes(paymentRequest.ToXML());
			webrequest.ContentLength = PostData.Length;
			//Send the request
			try
			{									
				Stream PostStream  = webrequest.GetRequestStream();
				PostStream.Write(PostData, 0, PostData.Length);
				PostStream.Close();
			}
			catch
			{								 
				return false;
			}
			//Recieve the response.
			HttpWebResponse webresponse = null;
			try
			{
				webresponse = (HttpWebResponse) webrequest.GetResponse();
			}
			catch(WebException webex_ex)
			{							
				if(webresponse == null)
				{		
					return false;
				}
				webresponse = (HttpWebResponse) webex_ex.Response;
				StreamReader sr =new StreamReader(webresponse.GetResponseStream(), Encoding.ASCII);
				string s = sr.ReadToEnd();
				sr.Close();
				return false;
			}
			catch
			{		
				return false;
			}
			// A non-200 status returns false with _response unchanged.
			if(webresponse.StatusCode == HttpStatusCode.OK)
			{
				StreamReader sr =new StreamReader(webresponse.GetResponseStream(), Encoding.ASCII);

				string responseXML = sr.ReadToEnd();
				sr.Close();
				try
				{
					// Assigned only when the RebillResponse constructor does not throw.
					_response = new RebillResponse(responseXML);
					return true;
				}
				catch(Exception)
				{
					return false;
				}
			}
			else  // some error ocured
			{
				return false;
			}
		}
		#endregion
	}
}
