using System;
using System.Net;
using DotNetNuke.Entities.Users;
using System.IO;
using System.Text;
using Valvilio.DNN.Modules.Registration;
using Valvilio.Modules.Gateway.Eway;

/// <summary>
/// Posts an eWAY XML payment and exposes the parsed reply through Response. The XML is
/// ASCII-encoded, so non-ASCII characters are replaced before sending. Send and receive failures
/// return false instead of throwing.
/// </summary>
public class GatewayConnector
{
    private GatewayResponse _response;
    public bool TestMode = true; // test page default
    // Connection Timeout (user change possible)
    private int _timeout = 36000;

    public GatewayConnector()
    {
    }



    // Set connection timeout (user change possible)
    public int ConnectionTimeout
    {
        get
        {
            // The value is in milliseconds, as HttpWebRequest.Timeout expects, so the default of
            // 36000 is 36 seconds.
            return _timeout;
        }
        set
        {
            _timeout = value;
        }
    }

    // Retrieve transaction response and check completion
    public GatewayResponse Response
    {
        get
        {
            return _response;
        }
    }

    // Send the request to web server and capture response
    public bool ProcessRequest(GatewayRequest Request)
    {
        string url = "https://www.eway.com.au/gateway/xmlpayment.asp";

        // TestMode picks the test page; otherwise the request goes to the live payment page.
        if (TestMode == true)
        {
            url = "https://www.eway.com.au/gateway/xmltest/testpage.asp";
        }
        else
        {
            url = "https://www.eway.com.au/gateway/xmlpayment.asp";
        }


        // Create a new HTTPWebRequest
        HttpWebRequest objRequest = (HttpWebRequest)HttpWebRequest.Create(url);
        // Let's use POST
        objRequest.Method = "POST";
        // Apply the connection timeout
        objRequest.Timeout = _timeout;
        // Set the content type 
        objRequest.ContentType = "application/x-www-form-urlencoded";

        // Don't keep connection open (optimize for no reliance to receive responses)
        objRequest.KeepAlive = false;

        // Convert the Gateway Request (XML) to bytes
        byte[] RequestBytes = Encoding.ASCII.GetBytes(Request.ToXml());

        // Set the content length of HTTP header
        objRequest.ContentLength = RequestBytes.Length;

        // Send the Gateway request
        try
        {
            // Get the streaming interface to gateway
            Stream objRequestStream = objRequest.GetRequestStream();
            // Write XML request to the gateway
            objRequestStream.Write(RequestBytes, 0, RequestBytes.Length);
            // Close communication stream
            objRequestStream.Close();
        }
        catch
        {
            // A failure to open or write the request stream returns false before any response is
            // read.
            return false;
        }

        // Get the gateway's http response
        HttpWebResponse objResponse = null;
        try
        {
            // Get the web response for our http request
            objResponse = (HttpWebResponse)objRequest.GetResponse();
        }
        catch (WebException ex)
        {
            // Check if a webexception, but catch it by checking response object
            if (objResponse == null)
            {
                return false;
            }
            else
            {
                // Save the HTTP response for display
                objResponse = (HttpWebResponse)ex.Response;

                //
                // This is due to the eway pages requiring an action in the middle.
                // Normal StreamReader will fail due to being stuck on same header request
                //
                StreamReader readerHeader = new StreamReader(objResponse.GetResponseStream(), Encoding.ASCII);
                // Read all of the response
                readerHeader.ReadToEnd();
                // Close the response stream
                readerHeader.Close();

                return false;
            }

        }
        catch
        {
            return false;
        }

        // Check if HTTP response was successful
        if (objResponse.StatusCode == HttpStatusCode.OK)
        {
            // Get a streaming reader to the httpweb response
            StreamReader objResponseStream = new StreamReader(objResponse.GetResponseStream(), Encoding.ASCII);
            // Read all of the xml response and store
            string xml = objResponseStream.ReadToEnd();
            // Close the response stream
            objResponseStream.Close();

            // Read new transaction response from XML
            try
            {
                // A parse failure returns false and leaves Response holding the reply from any
                // earlier call.
                _response = new GatewayResponse(xml);

                // Return with successful HTTP and XML interfacing
                return true;
            }
            catch (Exception)
            {
                return false;

            }

        }
        else
        {
            // Any status other than 200 returns false without reading the body.
            return false;
        }

    }

}
