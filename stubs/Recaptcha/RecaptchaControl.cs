// Stand-in for the reCAPTCHA control (Recaptcha.RecaptchaControl): the bot-check service can't be had here.
// It renders the widget's placeholder with the site key, and Validate() sends the posted answer with the
// private key to the verification address in the appSettings value "RecaptchaVerifyUrl"; with no address
// set, every answer is refused.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Recaptcha
{
    public class RecaptchaControl : WebControl
    {
        private const string ResponseField = "g-recaptcha-response";

        public string PublicKey { get; set; }

        public string PrivateKey { get; set; }

        /// <summary>The outcome of the last Validate(); false before it runs.</summary>
        public bool IsValid { get; private set; }

        public void Validate()
        {
            IsValid = false;
            string answer = Page?.Request.Form[ResponseField];
            string verifyUrl = ConfigurationManager.AppSettings["RecaptchaVerifyUrl"];
            if (string.IsNullOrEmpty(answer) || string.IsNullOrEmpty(verifyUrl))
            {
                return;
            }
            try
            {
                using (var client = new WebClient())
                {
                    byte[] reply = client.UploadValues(verifyUrl, new NameValueCollection { { "secret", PrivateKey }, { "response", answer } });
                    var result = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(Encoding.UTF8.GetString(reply));
                    IsValid = result != null && result.TryGetValue("success", out object success) && success is bool && (bool)success;
                }
            }
            catch (WebException)
            {
                IsValid = false;
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "g-recaptcha");
            writer.AddAttribute("data-sitekey", PublicKey ?? string.Empty);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderEndTag();
        }
    }
}
