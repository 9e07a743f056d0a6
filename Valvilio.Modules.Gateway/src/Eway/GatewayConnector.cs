/*
 * Sends a GatewayRequest, serialized by its ToXml method, as an HTTP POST to one of two fixed eWAY
 * addresses picked by TestMode, and parses an OK reply into a GatewayResponse. Set TestMode and
 * ConnectionTimeout before calling ProcessRequest, and read Response only after it returns true.
 * Each failure returns false: sending, receiving, a non-OK status or a reply that will not parse.
 * Response keeps the last good result, so a false return can leave an older response in place.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Valvilio.Modules.Gateway.Eway
{
	public class GatewayConnector
	{
		private GatewayResponse     _response;
		/// <summary>
		/// Defaults to true, so callers must set it false to post to the live address.
		/// </summary>
		public bool TestMode = true;
		
		/// <summary>
		/// 36000 ms gives a 36 second limit for the request.
		/// </summary>
		private int _timeout = 36000;         //milliseconds that connection will timeout
		
		public GatewayConnector()
		{
		}

		public int ConnectionTimeout
		{
			set { _timeout = value; }
			get { return _timeout; }
		}


		#region Get Response Functions
		public GatewayResponse Response
		{
			get { return _response; }
		}
		#endregion

		#region Action Functions
		public bool ProcessRequest(GatewayRequest Request)
		{
			string url = "https://www.eway.com.au/gateway_cvn/xmlpayment.asp" ;
			if( TestMode )
			{
				url = "https://www.eway.com.au/gateway_cvn/xmltest/testpage.asp" ;
			}
			else
			{
				url = "https://www.eway.com.au/gateway_cvn/xmlpayment.asp";
			}
			HttpWebRequest webrequest = (HttpWebRequest) WebRequest.Create(url);

			webrequest.Method = "POST";
			webrequest.Timeout = _timeout;
			webrequest.ContentType = "application/x-www-form-urlencoded";
			webrequest.KeepAlive = false;

			// ASCII encoding turns any non-ASCII character in the XML into '?', and ContentLength
			// must equal this byte count.
			byte[] PostData = Encoding.ASCII.GetBytes(Request.ToXml());
			webrequest.ContentLength = PostData.Length;
			//Send the request
			try
			{									
				// A failure while opening or writing the request stream returns false before any
				// response is read.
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
			// Any status other than 200 returns false without reading the body.
			if(webresponse.StatusCode == HttpStatusCode.OK)
			{
				StreamReader sr =new StreamReader(webresponse.GetResponseStream(), Encoding.ASCII);

				string responseXML = sr.ReadToEnd();
				sr.Close();
				try
				{
					// _response is assigned only if the constructor parses the XML without
					// throwing.
					_response = new GatewayResponse(responseXML);
					return true;
				}
				catch(Exception ex)
				{
					// Only the exception message goes to the DotNetNuke event log, as an admin
					// alert.
					DotNetNuke.Framework.ServiceLocator<DotNetNuke.Services.Log.EventLog.IEventLogController, DotNetNuke.Services.Log.EventLog.EventLogController>.Instance.AddLog("Exception", ex.Message, DotNetNuke.Services.Log.EventLog.EventLogController.EventLogType.ADMIN_ALERT);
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
