/*
 * Builds a form-encoded POST from name-value fields, sends it to the Trident API path under a
 * given server URL, and parses the ampersand-separated reply into fields. Callers set fields with
 * setRequestField, call submitAPIRequest, then read the reply through getResponseField, hasError
 * or showResponse. Each instance holds the request fields, the parsed reply fields and the raw
 * reply text. Nothing here clears the request fields, so they carry over between submissions.
 */
using System;
using System.Net;

using System.Text;
using System.Collections;
using System.IO;
using System.Web;



//Lightweight .Net API for MeS(Trident) Gateway



namespace Valvilio.Modules.Gateway.MerchantESolutions
{

	public class MerchanteSolutionsRequest
	{
	 public static string TEST_SERVER = "https://cert.merchante-solutions.com";
	 public static string PROD_SERVER = "https://api.merchante-solutions.com";
	 
	 private String ApiResponse;
	 private Hashtable RequestParams = new Hashtable();
	 private Hashtable ResponseParams = new Hashtable();
	
	 public MerchanteSolutionsRequest()
	 {
	 }
	 public String getLastApiResponse() {
	     return this.ApiResponse;
	 }
	
	 public String getResponseField(string fieldName) {
	     return (String) ResponseParams[fieldName];
	 }
	
	 /// <summary>
	 /// Counts as an error unless error_code is exactly "000", so a missing field or an empty reply
	 /// is also an error.
	 /// </summary>
	 public bool hasError() {
	     bool result = true;
	     string errorCode = getResponseField("error_code");
	     if ((errorCode != null) && (errorCode.Equals("000"))) {
	         result = false;
	     }
	     return result;
	 }
	
	 /// <summary>
	 /// Earlier results are cleared first, so a null or empty reply leaves no raw text and no
	 /// fields. Values are not URL-decoded.
	 /// </summary>
	 protected void parseResponse(string response) {
	     ApiResponse = null;
	     ResponseParams.Clear();
	     if (response != null && response.Length > 0) {
	         ApiResponse = response;
	         string[] nvpArray = response.Split('&');
	         foreach (String nvp in nvpArray) {
	             // Only the text between the first and second '=' is kept, so "a=b=c" stores "b"
	             // under "a".
	             string[] kvArray = nvp.Split('=');
	             if (kvArray.Length < 2) {
	                 continue;
	             }
	             // A repeated key keeps its last value, and the remaining pairs are still read.
	             ResponseParams[kvArray[0]] = kvArray[1];
	         }
	     }
	 }
	
	 /// <summary>
	 /// Hashtable.Add throws ArgumentException when the same field name is set twice on one
	 /// instance.
	 /// </summary>
	 public void setRequestField(string fieldName, string fieldValue) {
	     RequestParams.Add(fieldName, fieldValue);
	 }
	
	 public bool submitAPIRequest(string serverUrl) {
	     bool result = false;
	     try {
	         StringBuilder sb = new StringBuilder();
	         IDictionaryEnumerator reqParams = RequestParams.GetEnumerator();
	         while (reqParams.MoveNext()) {
	             string fieldName = (String) reqParams.Key;
	             string fieldValue = (String) reqParams.Value;
	             // Fields with null or whitespace-only values are left out. Only values are
	             // escaped, not names.
	             if (fieldValue != null && !fieldValue.Trim().Equals(""))
	             {
	                 if (sb.Length > 0) {
	                     sb.Append("&");
	                 }
	                 sb.Append(fieldName);
	                 sb.Append("=");
	                 sb.Append(Uri.EscapeDataString(fieldValue));
	             }    
	         }
	         HttpWebRequest webRequest = (HttpWebRequest)System.Net.WebRequest.Create(serverUrl+"/mes-api/tridentApi");
	         byte[] postBytes = Encoding.UTF8.GetBytes(sb.ToString());
	         webRequest.Method = "POST";
	         webRequest.ContentType = "application/x-www-form-urlencoded";
	         // The length is the UTF-8 byte count, which can exceed the character count.
	         webRequest.ContentLength = postBytes.Length;
	         using (Stream requestStream = webRequest.GetRequestStream()) {
	             requestStream.Write(postBytes, 0, postBytes.Length);
	         }
	         HttpWebResponse webResponse = (HttpWebResponse) webRequest.GetResponse();
	         Console.WriteLine(webResponse.StatusDescription);
	         Stream dataStream = webResponse.GetResponseStream ();
	         StreamReader reader = new StreamReader (dataStream);
	         parseResponse(reader.ReadToEnd());
	         reader.Close ();
	         dataStream.Close ();
	         webResponse.Close ();
	         result = !hasError();
	     } catch (Exception e) {
	         Console.WriteLine("submitAPIRequest("+serverUrl+") failed: "+e);
	     }
	     return result;
	 }
	
	 public void showResponse() {
	     if (ApiResponse == null) {
	         Console.WriteLine("No Response Available");
	         return;
	     }
	     Console.WriteLine("API Response");
	     Console.WriteLine("========================================");
	     Console.WriteLine("Raw: "+ApiResponse);
	     Console.WriteLine("hasError(): "+hasError());
	     Console.WriteLine("Fields:");
	     IDictionaryEnumerator respParams = ResponseParams.GetEnumerator();
	     while (respParams.MoveNext()) {
	     Console.WriteLine(" "+respParams.Key+" : "+respParams.Value);
	     }
	
	 }


	}
}
