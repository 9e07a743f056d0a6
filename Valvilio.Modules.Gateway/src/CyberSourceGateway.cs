/*
 * Authorizes a card through CyberSource's SOAP transaction processor over WCF. Process builds one
 * RequestMessage from the cart and account. It holds the merchant identity and order reference,
 * client diagnostics, a run flag for the card authorization service, bill-to details, card data,
 * totals and one Item per cart line. The TransactionProcessorClient proxy authenticates with
 * MerchantId and MerchantKey as username and password, and the reply's decision determines
 * success. SOAP faults and WCF communication errors become a failed status, while other exception
 * types propagate to the caller.
 */
using System;
using System.Linq;
using System.Web;
namespace Valvilio.Modules.Gateway
{
    using System;
    using System.ServiceModel;
    using System.Web.Services.Protocols;
    using Valvilio.Modules.Common;
    using Valvilio.Modules.Gateway.CyberSource;

    sealed class CyberSourceGateway : ValvilioDirectGateway
    {
        public override String Name { get { return "CyberSource"; } }

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            // Setup Result For Builder
            var status = new PaymentStatus();

            // Setup Variables Common To All Gateways
            var total = Math.Round(ShoppingCart.Total, 2);

            // Create a RequestMessage
            var request = new RequestMessage();

            // Merchant Identification
            request.merchantID = this.MerchantId;
            // The order ID becomes the merchant reference code, which ties the gateway transaction
            // back to this order.
            request.merchantReferenceCode = ShoppingCart.OrderID.ToString();

            // To help us troubleshoot any problems that you may encounter,
            // we include the following fields in every request

            // (1) the client library and version that you are using
            request.clientLibrary = ".NET WCF";
            // Environment.Version reports the CLR version of the running process.
            request.clientLibraryVersion = Environment.Version.ToString();

            // (2) the client environment that you are using
            request.clientEnvironment =
                Environment.OSVersion.Platform +
                    Environment.OSVersion.Version.ToString();

            // Credit Card Authorization Service
            request.ccAuthService = new CCAuthService();
            // Setting run to "true" asks for the card authorization. No other service is switched
            // on in this request.
            request.ccAuthService.run = "true";

            // Bill To Information
            var billTo = new BillTo();

            var names = new string[10];
            // Splits on single spaces. The first word becomes firstName, and the remaining
            // non-empty words are joined, each followed by a space, into lastName. For example,
            // "Ana  de Souza" gives "Ana" and "de Souza "; the empty entry from the double space
            // is skipped.
            names = account.NameOnAccount.Split(' ');
            billTo.firstName = names[0];
            var lastName = "";

            for (var i = 1; i < names.Length; i++)
            {
                if (names[i] != "")
                {
                    lastName = lastName + names[i] + " ";
                }
            }

            // A one-word name leaves lastName empty, so the same word is sent as both first and
            // last name.
            if (lastName == "")
            {
                billTo.lastName = names[0];
            }
            else
            {
                billTo.lastName = lastName;
            }
            
            billTo.street1 = account.CardHolderAddress;
            billTo.city = account.CardHolderCity;
            billTo.state = account.CardHolderState;
            billTo.postalCode = account.CardHolderZip;
            billTo.country = account.CardHolderCountry;
            billTo.email = customer.Email;
            billTo.ipAddress = customer.IPAddress;
            request.billTo = billTo;

            // Credit Card Information
            var card = new Card();
            card.accountNumber = account.AccountNumber;

            // ExpireDate is read as MMYY. The first two characters are the month, and the next two
            // get a "20" prefix to form a four-digit year. A value shorter than four characters
            // throws here, before the try block.
            card.expirationMonth = account.ExpireDate.Substring(0, 2);
            card.expirationYear = "20" + account.ExpireDate.Substring(2, 2);
            card.cvNumber = account.CVV2;
            request.card = card;

            // Total Of Bill
            var purchaseTotals = new PurchaseTotals();
            // The currency comes from GetCurrency for the store culture, with "en-US" used when
            // StoreCulture is null.
            purchaseTotals.currency = this.GetCurrency(this.StoreCulture ?? "en-US");
            purchaseTotals.taxAmount = ShoppingCart.TaxTotal.ToString();
            purchaseTotals.grandTotalAmount = total.ToString();
            request.purchaseTotals = purchaseTotals;


            // Line Item Details
            request.item = new Item[ShoppingCart.Count()];
            var j = 0;
            foreach (var product in ShoppingCart)
            {
                var item = new Item();
                item.id = j.ToString();
                item.productName = product.ProductName;
                item.unitPrice = product.Price.ToString();
                item.quantity = product.Quantity.ToString();
                request.item[j++] = item;
            }

            // Create a proxy from our configuration.
            var proxy = new TransactionProcessorClient();

            // The WCF channel uses username/password credentials: merchantID as the user name and
            // MerchantKey as the password.
            proxy.ChannelFactory.Credentials.UserName.UserName = request.merchantID;
            proxy.ChannelFactory.Credentials.UserName.Password = this.MerchantKey;

            // Send the RequestMessage to the CyberSource.
            try
            {
                // Run the transaction
                ReplyMessage reply = proxy.runTransaction(request);
                // Only a decision of exactly "ACCEPT" is treated as success. Every other decision
                // takes the declined branch.
                status.Success = reply.decision.Equals("ACCEPT");

                // Handle the response from the CyberSource
                if (status.Success)
                {
                    status.Status = "Approved";
                    status.AuthCode = reply.ccAuthReply.authorizationCode;
                    status.TransID = reply.ccAuthReply.transactionID;
                    status.Notes = reply.ccAuthReply.processorResponse;
                }
                else
                {
                    status.Status = "Declined";
                    // A declined reply may have no ccAuthReply. In that case Notes falls back to
                    // the raw decision; otherwise it joins the processor response and the reason
                    // code.
                    status.Notes = reply.ccAuthReply != null
                        ? reply.ccAuthReply.processorResponse + " ccAuthReply.reasonCode = " + reply.ccAuthReply.reasonCode
                        : "decision = " + reply.decision;
                }

            }
            // Catch SOAP Errors
            catch (SoapException exc)
            {
                // SOAP faults and WCF communication errors both end as Status "false" with the
                // exception message.
                status.Success = false;
                status.Status = "false";
                status.Notes = exc.Message;
            }
            // Catch WCF Fault And Communication Errors
            catch (CommunicationException exc)
            {
                status.Success = false;
                status.Status = "false";
                status.Notes = exc.Message;
            }
            return status;
        }
    }
}
