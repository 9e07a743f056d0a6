/*
 * Extends WebClient with Accept and ContentType header properties and POST overloads that return
 * either raw bytes or text decoded with a given encoding. It also adds static helpers for copying
 * streams and for building or parsing URL-encoded parameter strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Collections.Specialized;

namespace Valvilio.Modules.Common
{
    public class ValvilioWebClient : WebClient
    {
        public string Accept
        {
            get { return this.Headers[HttpRequestHeader.Accept]; }
            // Headers.Add appends, so setting a value when one already exists combines the two
            // rather than replacing.
            set { this.Headers.Add(HttpRequestHeader.Accept, value); }
        }

        public string ContentType
        {
            get { return this.Headers[HttpRequestHeader.ContentType]; }
            set { this.Headers.Add(HttpRequestHeader.ContentType, value); }
        }

        public string Post(string address, byte[] data, Encoding encoding)
        {
            // The response bytes are decoded with the caller's encoding, not with any charset the
            // response declares.
            return encoding.GetString(this.Post(address, data));
        }

        public string Post(string address, NameValueCollection data, Encoding encoding)
        {
            return encoding.GetString(this.Post(address, data));
        }

        public string Post(string address, string data)
        {
            return this.UploadString(address, "POST", data);
        }

        public byte[] Post(string address, byte[] data)
        {
            return this.UploadData(address, "POST", data);
        }

        public byte[] Post(string address, NameValueCollection data)
        {
            // Only this overload sets the process-wide SecurityProtocol, to TLS 1.0 through 1.2.
            // The setting affects every later connection in the app domain.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            return this.UploadValues(address, "POST", data);
        }

        public static void CopyStream(Stream input, Stream output)
        {
            // Copies through a 32 KB buffer and stops at the first zero-length read. Neither
            // stream is flushed or closed.
            var buffer = new byte[32 * 1024];

            int read;

            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, read);
            }
        }

        public static string UriEncode(string value)
        {
            return Uri.EscapeDataString(value);
        }

        public static string JoinParameters(NameValueCollection data)
        {
            var pairs = new List<string>(data.Count);

            foreach (string key in data)
            {
                // Values are percent-encoded but keys are not. For a key with several values, the
                // NameValueCollection indexer returns them joined by commas.
                pairs.Add(string.Format("{0}={1}", key, UriEncode(data[key])));
            }

            return string.Join("&", pairs.ToArray());
        }

        public static NameValueCollection SplitParameters(string query)
        {
            // ParseQueryString decodes percent escapes and ignores a leading '?'.
            return HttpUtility.ParseQueryString(query);
        }
    }
}
