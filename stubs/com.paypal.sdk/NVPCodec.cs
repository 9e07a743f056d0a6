// Stand-in for the PayPal classic .NET SDK's com.paypal.sdk.util.NVPCodec: name=value pairs joined by '&', names and
// values URL-encoded.
using System.Collections.Specialized;
using System.Text;
using System.Web;

namespace com.paypal.sdk.util
{
    public sealed class NVPCodec : NameValueCollection
    {
        public string Encode()
        {
            var nvp = new StringBuilder();
            foreach (string name in AllKeys)
            {
                if (nvp.Length > 0)
                {
                    nvp.Append('&');
                }
                nvp.Append(HttpUtility.UrlEncode(name)).Append('=').Append(HttpUtility.UrlEncode(this[name]));
            }
            return nvp.ToString();
        }

        public void Decode(string nvpString)
        {
            Clear();
            foreach (string pair in (nvpString ?? string.Empty).Split('&'))
            {
                if (pair.Length == 0)
                {
                    continue;
                }
                int equals = pair.IndexOf('=');
                string name = equals < 0 ? pair : pair.Substring(0, equals);
                string value = equals < 0 ? string.Empty : pair.Substring(equals + 1);
                this[HttpUtility.UrlDecode(name)] = HttpUtility.UrlDecode(value);
            }
        }
    }
}
