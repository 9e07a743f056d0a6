/*
 * Checks that the Stripe Checkout gateway declines with a fixed note when the page's session holds
 * no checkout token. The gateway class is found by name and built, and the test installs a request
 * context with an empty session as the current one.
 */
using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway;
using Xunit;

namespace Valvilio.Tests
{
	public class DirectGatewayTests
	{
		private static ValvilioDirectGateway Gateway(string className)
		{
			var type = typeof(ValvilioDirectGateway).Assembly.GetType("Valvilio.Modules.Gateway." + className, true);
			// GetType with true throws when the name is not found, so a misspelled class fails the
			// test. CreateInstance with true also accepts a non-public parameterless constructor.
			return (ValvilioDirectGateway)Activator.CreateInstance(type, true);
		}

		/// <summary>A request context with an empty session, as the checkout page has.</summary>
		private static HttpContext PageContext()
		{
			var context = new HttpContext(new HttpRequest("", "http://localhost/Default.aspx", ""), new HttpResponse(new StringWriter()));
			SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
				new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
			return context;
		}

		[Fact]
		public void StripeCheckoutWithoutTheCheckoutTokenDeclinesWithoutCallingStripe()
		{
			HttpContext.Current = PageContext();
			try
			{
				var gateway = Gateway("StripeCheckout");
				gateway.MerchantKey = "sk_test_x";

				var status = gateway.Process(null, null);

				Assert.False(status.Success);
				Assert.Equal("Declined", status.Status);
				Assert.Equal("No card token was received from Stripe Checkout.", status.Notes);
			}
			finally
			{
				// Cleared in finally so later tests on this thread see no current request.
				HttpContext.Current = null;
			}
		}
	}
}
