/*
 * Checks the licensing helpers: host-name trimming in Host, the refusal of keys that do not
 * decrypt or that were written under a different signing key, and subscription date arithmetic.
 * The domain test uses reflection to point Host's private static list location at a temporary file
 * and to clear its cached name list, so the file is read afresh. The signing test writes a key
 * with a throwaway RSA container and deletes that container afterwards.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using PrilaRen;
using SelsaVan.Service.License;
using Valvilio.Modules.Common;
using Xunit;

namespace Valvilio.Tests
{
	public class LicenseTests
	{
		[Fact]
		public void TopLevelDomainKeepsOneLabelBeforeTheLongestListedSuffix()
		{
			var list = Path.GetTempFileName();
			// The list includes a comment line and a blank line, and holds both uk and co.uk, so
			// the longer suffix has to win.
			File.WriteAllText(list, "// test list\n\nuk\nco.uk\ncom\n");
			var host = typeof(Host);
			host.GetField("tldListlUrl", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Uri(list).AbsoluteUri);
			host.GetField("tldNames", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

			// For the news host, co.uk beats uk as the longer listed suffix, so one label before
			// it is kept and the leading news label is dropped.
			Assert.Equal("bbc.co.uk", Host.GetTopLevelDomain("http://news.bbc.co.uk/path"));
			Assert.Equal("example.com", Host.GetTopLevelDomain("http://a.b.example.com"));
			// A single-label host comes back whole. A host whose suffix, org, is not in the list
			// comes back unchanged.
			Assert.Equal("localhost", Host.GetTopLevelDomain("http://localhost/"));
			Assert.Equal("a.b.example.org", Host.GetTopLevelDomain("http://a.b.example.org"));
		}

		[Fact]
		public void KeyThatDoesNotDecryptGivesNoLicence()
		{
			var status = Validate.CheckLicense("RegPro", "1.0.0.0", "Registration", Convert.ToBase64String(Encoding.UTF8.GetBytes("not a licence key")));

			Assert.False(status.IsLicensed);
			Assert.Equal("Invalid Key", status.ErrorMessage);
		}

		[Fact]
		public void KeyNotSignedByTheShippedPublicKeyLicensesNothing()
		{
			var header = new byte[16];
			header[0] = 16;
			header[1] = 128;
			ValvilioHash hash = new ValvilioHash<SHA1CryptoServiceProvider>();
			var cipher = new ValvilioCipher<AesCryptoServiceProvider>("example.com");
			var container = "valvilio-test-" + Guid.NewGuid().ToString("N");
			// The body holds sixteen zeros and then the RegPro flag as sixteen hex digits.
			// IsLicensed is asked about that same flag, so only the signature can make it false.
			var body = new string('0', 16) + ((long)ValvilioModuleFlags.RegPro).ToString("X16");
			try
			{
				var key = Convert.ToBase64String(new LicenseWriter9(cipher, hash, container).WriteLicense(body, header, hash.ComputeHash(header)));

				Assert.False(new Valvilio.Modules.Common.PrilaRen("example.com", new[] { key }).IsLicensed(ValvilioModuleFlags.RegPro));
			}
			finally
			{
				// PersistKeyInCsp false plus Clear removes the machine-store container the writer
				// created under this name.
				new RSACryptoServiceProvider(new CspParameters { KeyContainerName = container, ProviderType = 1, Flags = CspProviderFlags.UseMachineKeyStore }) { PersistKeyInCsp = false }.Clear();
			}
		}

		[Fact]
		public void SubscriptionDatesFollowTheirIntervalAndSkipWeekends()
		{
			var start = new DateTime(2026, 1, 31);

			Assert.Equal(new DateTime(2026, 7, 31), ValvilioSubscription.CalcSubEndDate("Monthly", 6, start));
			// Three two-week steps add 42 days to the start date.
			Assert.Equal(new DateTime(2026, 3, 14), ValvilioSubscription.CalcSubEndDate("2Weeks", 3, start));
			// A count of 9999 is treated as open-ended, giving an end date fifty years after the
			// start.
			Assert.Equal(start.AddYears(50), ValvilioSubscription.CalcSubEndDate("Daily", 9999, start));
			// An interval the code does not know returns a fixed earliest date instead of
			// throwing.
			Assert.Equal(new DateTime(1753, 1, 1), ValvilioSubscription.CalcSubEndDate("Hourly", 2, start));
			// One business day after a Friday is the following Monday. Two after a Monday is the
			// Wednesday.
			Assert.Equal(new DateTime(2026, 12, 14), ValvilioSubscription.AddBusinessDays(new DateTime(2026, 12, 11), 1));
			Assert.Equal(new DateTime(2026, 12, 16), ValvilioSubscription.AddBusinessDays(new DateTime(2026, 12, 14), 2));
			// Three months on from the start falls on a Sunday, and the result is the Friday
			// before it.
			Assert.Equal(new DateTime(2027, 2, 12), ValvilioSubscription.AddBusinessMonths(new DateTime(2026, 11, 14), 3));
			// PreDefined builds the date from the "MM-dd" text and the year text: month 3, day 4.
			Assert.Equal(new DateTime(2027, 3, 4), ValvilioSubscription.CalcSubStartDate("PreDefined", "03-04", "2027"));
		}
	}
}
