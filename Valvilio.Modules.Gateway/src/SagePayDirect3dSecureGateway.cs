using System.Collections.Specialized;
using System.Web;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Sage Pay (Opayo) Direct with 3-D Secure: a card that needs authentication is sent to its
    /// bank's page, which posts MD and PaRes back to the checkout page; the next Process call
    /// completes the payment with them (Session "MD" and "PARes", as for WorldPay 3D Secure).
    /// </summary>
    internal sealed class SagePayDirect3dSecureGateway : SagePayDirectGateway
    {
        public override string Name
        {
            get { return "Sage Pay Direct 3D Secure"; }
        }

        /// <summary>
        /// 0 = 3-D Secure as the account's rules say
        /// </summary>
        protected override string Apply3DSecure
        {
            get { return "0"; }
        }

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            HttpContext context = HttpContext.Current;
            NameValueCollection reply;

            if (context.Session["PARes"] != null && context.Session["MD"] != null)
            {
                NameValueCollection req = new NameValueCollection();
                req.Add("MD", context.Session["MD"].ToString());
                req.Add("PARes", context.Session["PARes"].ToString());
                return ToStatus(Post(ServiceUrl + "direct3dcallback.vsp", req));
            }

            reply = Register(customer, account);
            if (reply["Status"] == "3DAUTH")
            {
                context.Session["MD"] = reply["MD"];
                context.Session["BankHosted_Redirect"] = "SagePayDirect3DSecure";

                context.Response.Clear();
                context.Response.Write("<html><head>");
                context.Response.Write("</head><body onload='document.form1.submit()'>");
                context.Response.Write("<form action='" + HttpUtility.HtmlAttributeEncode(reply["ACSURL"]) + "' name='form1' method='post'>");
                context.Response.Write("<input type='hidden' name='PaReq' value='" + HttpUtility.HtmlAttributeEncode(reply["PAReq"]) + "'>");
                context.Response.Write("<input type='hidden' name='MD' value='" + HttpUtility.HtmlAttributeEncode(reply["MD"]) + "'>");
                context.Response.Write("<input type='hidden' name='TermUrl' value='" + HttpUtility.HtmlAttributeEncode(context.Request.Url.AbsoluteUri) + "'>");
                context.Response.Write("</form>");
                context.Response.Write("</body></html>");
                context.Response.End();
            }

            return ToStatus(reply);
        }
    }
}
