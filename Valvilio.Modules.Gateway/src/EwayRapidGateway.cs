/*
 * Runs a two-step hosted card payment against the Eway Rapid API. HostedRedirect builds an
 * access-code request from the customer and cart, posts it as JSON, keeps the reply in session and
 * writes a self-submitting form that posts the access code and the billing card details to the
 * returned form URL. The shopper then comes back to HostedReturnUrl, where HandleHostedReturn
 * checks the returned access code against the one in session and fetches the outcome to build a
 * PaymentStatus. Both calls pick the sandbox or live host from TestMode and authenticate with
 * UserId and Password.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Framework;
using DotNetNuke.Services.Log.EventLog;


using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway.EwayRapid;
using Utility=Valvilio.Modules.Gateway.EwayRapid.Utility;

namespace Valvilio.Modules.Gateway {
    internal sealed class EwayRapidGateway : ValvilioHostedGateway
    {
        public override string Name
        {
            get { return "Eway Rapid API"; }
        }

        /// <summary>
        /// Base host for both the access-code POST and the result GET, so a TestMode change between
        /// redirect and return would query a different host than the one that issued the code.
        /// </summary>
        private string HostedRedirectUrl
        {
            get
            {
                if (TestMode) { return "https://api.sandbox.ewaypayments.com"; } else { return "https://api.ewaypayments.com"; }
            }
        }

        /// <summary>
        /// Either ends the response with the auto-post form or, on any API error or missing access
        /// code, logs an admin alert and returns without writing anything.
        /// </summary>
        public override void HostedRedirect(ICustomer customer)
        {
            var cacreq = new CreateAccessCodeRequest();
            cacreq.Customer.Reference = "Online Store Order";
            cacreq.Customer.FirstName = customer.FirstName;
            cacreq.Customer.LastName = customer.LastName;
            cacreq.Customer.Street1 = customer.Address1;
            cacreq.Customer.City = customer.City;
            cacreq.Customer.State = customer.StateText;
            cacreq.Customer.PostalCode = customer.Zip;
            cacreq.Customer.Country = customer.Country;
            cacreq.Customer.CompanyName = customer.CompanyName;
            cacreq.Customer.Email = customer.Email;
            cacreq.Customer.Phone = customer.HomePhone;
            cacreq.Customer.Mobile = customer.WorkPhone;

            cacreq.ShippingAddress.FirstName = customer.FirstName;
            cacreq.ShippingAddress.LastName = customer.LastName;
            cacreq.ShippingAddress.Street1 = customer.Address1;
            cacreq.ShippingAddress.Street2 = customer.Address2;
            cacreq.ShippingAddress.City = customer.City;
            cacreq.ShippingAddress.State = customer.StateText;
            cacreq.ShippingAddress.Country = customer.Country;
            cacreq.ShippingAddress.PostalCode = customer.Zip;
            cacreq.ShippingAddress.Email = customer.Email;
            cacreq.ShippingAddress.Phone = customer.HomePhone;
            cacreq.ShippingAddress.Fax = customer.WorkPhone;

            // Eway takes the total in cents: 12.345 rounds with the default to-even rule to 12.34,
            // then becomes 1234.
            var amount = Convert.ToInt32(Math.Round(ShoppingCart.Total, 2) * 100);
            cacreq.Payment.TotalAmount = amount;
            cacreq.Payment.InvoiceDescription = "Online Store Order";
            var itemCount = 0;
            // Each cart product becomes a line item carrying only SKU and name.
            foreach (IProduct prod in ShoppingCart)
            {
                var item = new LineItem();
                item.SKU = prod.ProductSKU;
                item.Description = prod.ProductName;
                cacreq.Items.Add(item);
                itemCount++;
            }
            cacreq.Method = Method.ProcessPayment;
            cacreq.RedirectUrl = HostedReturnUrl;
            cacreq.CustomerIP = HttpContext.Current.Request.UserHostAddress;
            var resp = CreateAccessCode(cacreq);
            // A non-empty Errors or an empty AccessCode both count as failure, because the form
            // below cannot be posted without a code.
            if(!string.IsNullOrEmpty(resp.Errors) || string.IsNullOrEmpty(resp.AccessCode))
            {
                ServiceLocator<IEventLogController, EventLogController>.Instance.AddLog("Eway RapidAPI Gateway Error: ", resp.Errors, EventLogController.EventLogType.ADMIN_ALERT);
                return;
            }
            // HandleHostedReturn reads this entry to match the returned access code, so it must be
            // stored before the shopper leaves.
            HttpContext.Current.Session.Add("CreateAccessCodeResponse", resp);

            // The billing account must already be in session under this key, or the field reads
            // below throw.
            var ba = (IAccount)HttpContext.Current.Session["BillingAccountInfo"];
            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.Write("<html><head>");
            // The body's onload submits the form at once, so the browser posts straight to Eway's
            // form URL.
            HttpContext.Current.Response.Write("</head><body onload='document.form1.submit()'>");
            HttpContext.Current.Response.Write("<form action='" + HttpUtility.HtmlEncode(resp.FormActionURL) + "' name='form1' method='post'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='EWAY_ACCESSCODE' value='" + HttpUtility.HtmlEncode(resp.AccessCode) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='EWAY_CARDNAME' value='" + HttpUtility.HtmlEncode(ba.NameOnAccount) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='EWAY_CARDNUMBER' value='" + HttpUtility.HtmlEncode(ba.AccountNumber) + "'>");
            // ExpireDate must have at least four characters: "0926" yields month "09" and year
            // "26", and anything shorter throws.
            HttpContext.Current.Response.Write("<input type='hidden' name='EWAY_CARDEXPIRYMONTH' value='" + HttpUtility.HtmlEncode(ba.ExpireDate.Substring(0, 2)) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='EWAY_CARDEXPIRYYEAR' value='" + HttpUtility.HtmlEncode(ba.ExpireDate.Substring(2, 2)) + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='EWAY_CARDCVN' value='" + HttpUtility.HtmlEncode(ba.CVV2) + "'>");
            HttpContext.Current.Response.Write("</form>");
            HttpContext.Current.Response.Write("</body></html>");
            // Ends the response so nothing else of the page is rendered after the form.
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// Posts the serialized request to the AccessCodes endpoint and deserializes the JSON
        /// reply; a WebException never escapes and is turned into an error response instead.
        /// </summary>
        CreateAccessCodeResponse CreateAccessCode(CreateAccessCodeRequest request)
        {
            var url = string.Format("{0}/AccessCodes", HostedRedirectUrl);

            var postData = Utility.SerializeObjectToJSON(request);

            var req = (HttpWebRequest)WebRequest.Create(url);
            var loginName = UserId;
            var pwd = Password;
            // HTTP Basic authentication built from UserId and Password joined by a colon.
            req.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(loginName + ":" + pwd)));
            req.Method = "POST";
            req.ContentType = "application/json";
            // Character count equals byte count only because the body is written with ASCII
            // encoding below.
            req.ContentLength = postData.Length;
            using (var streamWriter = new StreamWriter(req.GetRequestStream(), Encoding.ASCII))
            {
                streamWriter.Write(postData);
            } 
            var response = string.Empty;
            try
            {
                using (var streamReader = new StreamReader(req.GetResponse().GetResponseStream()))
                {
                    response = streamReader.ReadToEnd();
                    return Utility.DeserializeJSONResonse<CreateAccessCodeResponse>(response);
                }
            }
            catch (WebException error)
            {
                // Default text kept when the failure carries no HTTP response, such as a
                // connection error.
                var responseText = "Unable to create access code";
                // handle errors
                if (error.Response != null)
                {
                    using (var reader = new StreamReader(error.Response.GetResponseStream()))
                    {
                        responseText = reader.ReadToEnd();
                    }
                }

                // The API's error body or the default text goes into the constructed response,
                // which the caller checks through Errors and AccessCode.
                return new CreateAccessCodeResponse(responseText);
            }
        }

        /// <summary>
        /// Rejects the return before any network call when the session has no stored response or
        /// the query string code is missing or differs from the stored one.
        /// </summary>
        public override PaymentStatus HandleHostedReturn()
        {
            var AccessCode = HttpContext.Current.Request.QueryString["AccessCode"];
            var storedAccessCode = HttpContext.Current.Session["CreateAccessCodeResponse"] as CreateAccessCodeResponse;
            if (storedAccessCode == null || string.IsNullOrEmpty(AccessCode) || AccessCode != storedAccessCode.AccessCode)
            {
                return new PaymentStatus { Success = false, TransID = " ", Notes = "Declined - Error Proccessing Transaction.", Status = "DECLINED" };
            }
            var response = string.Empty;
            // Fetches the transaction outcome for the access code that just passed the session
            // check.
            var url = string.Format("{0}/AccessCode/{1}", HostedRedirectUrl, AccessCode);

            var request = (HttpWebRequest)WebRequest.Create(url);
            var loginName = UserId;
            var pwd = Password;
            request.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(loginName + ":" + pwd)));
            request.Method = "GET";
            request.ContentType = "text/xml";
            try
            {
                // Any WebException is swallowed and its body discarded, leaving response empty so
                // the declined branch below runs.
                using (var streamReader = new StreamReader(request.GetResponse().GetResponseStream()))
                {
                    response = streamReader.ReadToEnd();
                }
            }
            catch (WebException error)
            {
                // handle errors
                if (error.Response != null)
                {
                    using (var reader = new StreamReader(error.Response.GetResponseStream()))
                    {
                        reader.ReadToEnd();
                    }
                }
            }
            var ps = new PaymentStatus();
            if (!string.IsNullOrEmpty(response))
            {
                // The result body is parsed as XML, unlike the JSON used for the access-code
                // request.
                var result = Utility.DeserializeXMLResponse<GetAccessCodeResultResponse>(response);
                // Compared with true because TransactionStatus may be nullable; null is treated as
                // a decline.
                if (result.TransactionStatus == true)
                {
                    ps.Success = true;
                    // A missing TransactionID gives an empty TransID on approval, while declines
                    // always use a single space.
                    ps.TransID = result.TransactionID.HasValue ? result.TransactionID.Value.ToString() : string.Empty;
                    ps.AuthCode = result.AuthorisationCode;
                    ps.Notes = "Transaction Approved";
                    ps.Status = "APPROVED";
                }
                else
                {
                    ps.Success = false;
                    ps.TransID = " ";
                    ps.Notes = result.ResponseMessage;
                    ps.Status = "DECLINED";
                }
            }
            else
            {
                ps.Success = false;
                ps.TransID = " ";
                ps.Notes = "Declined - Error Proccessing Transaction.";
                ps.Status = "DECLINED";
            }

            return ps;
        }
    }
}
