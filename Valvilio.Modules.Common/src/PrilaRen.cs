/*
 * Decides which modules a site may use by decoding license keys and OR-ing together the module
 * flags each key yields. Each key is Base64 text whose leading header gives its own length and a
 * set of permission flags. Those flags choose how the hostname is reduced to a passphrase for the
 * AES cipher that LicenseReader9 uses, together with an SHA-1 ValvilioHash of the header. A key
 * that fails at any step adds no modules. The result is fixed in the constructor and then read
 * through IsLicensed, IsWhitelisted and the module-name helpers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using DotNetNuke.Services.Log.EventLog;
using PrilaRen;

namespace Valvilio.Modules.Common
{
#pragma warning disable CA1034
    public sealed class PrilaRen
    {
        private readonly CultureInfo culture = CultureInfo.InvariantCulture;

        private readonly string hostname;

        private readonly EventLogController log = new EventLogController();

        /// <summary>
        /// Holds the union of the flags decoded from every key. It is set once, in the constructor.
        /// </summary>
        private readonly ValvilioModuleFlags modules;

        /// <summary>
        /// Only the three-argument constructor sets this field; the two-argument constructor leaves
        /// it null.
        /// </summary>
        private readonly string server;

        /// <summary>
        /// Lists the hosts that IsWhitelisted accepts whatever the keys say. List.Contains compares
        /// them exactly and case-sensitively.
        /// </summary>
        private static readonly ICollection<string> whitelist = new List<string>
        {
            "localhost"
        };

        /// <summary>
        /// Maps module flags to display names. The last three keys combine two flags with Vendor,
        /// so ListModuleNames reports those names only when both bits are present.
        /// </summary>
        private static readonly IDictionary<ValvilioModuleFlags, string> moduleFlags = new Dictionary<ValvilioModuleFlags, string>
        {
            { ValvilioModuleFlags.Cart, "SelsaVan" },
            { ValvilioModuleFlags.RegPro, "RegPro" },
            { ValvilioModuleFlags.GateKeeper, "GateKeeper" },
            { ValvilioModuleFlags.AutoShip, "Valvilio AutoShip" },
            { ValvilioModuleFlags.Rotator, "Valvilio 3D Rotator" },
            { ValvilioModuleFlags.Slider, "Valvilio Slider" },
            { ValvilioModuleFlags.StoreFront, "Valvilio StoreFront" },
            { ValvilioModuleFlags.StoreLocator, "Valvilio Store Locator" },
            { ValvilioModuleFlags.Reviews, "Valvilio Reviews" },
            { ValvilioModuleFlags.Videos, "Valvilio Videos" },
            { ValvilioModuleFlags.Articles, "Valvilio Articles" },
            { ValvilioModuleFlags.ShareBar, "Valvilio ShareBar" },
            { ValvilioModuleFlags.Search, "Valvilio Search" },
            { ValvilioModuleFlags.SalesRep, "Valvilio SalesRep" },
            { ValvilioModuleFlags.AddressBook, "Valvilio Address Book" },
            { ValvilioModuleFlags.QuickOrderEntry, "Quick Order Entry" },
            { ValvilioModuleFlags.ProductCompare, "Valvilio Product Compare" },
            { ValvilioModuleFlags.BillingManager, "Valvilio Billing Manager" },
            { ValvilioModuleFlags.ValvilioRMA, "Valvilio RMA" },
            { ValvilioModuleFlags.BusinessDirectory, "Valvilio Directory" },
            { ValvilioModuleFlags.Vendor | ValvilioModuleFlags.Booking, "Booking" },
            { ValvilioModuleFlags.Vendor | ValvilioModuleFlags.GiftRegistry, "Gift Registry" },
            { ValvilioModuleFlags.Vendor | ValvilioModuleFlags.Marketplace, "Marketplace" }
        };

        /// <summary>
        /// Maps permission bits from a key header to hostname reductions. With levels 1,
        /// RemoveSubdomains turns a.b.c into b.c; with levels 2, it turns a.b.c.d into b.c.d.
        /// </summary>
        private static readonly IDictionary<PrilaRenFlags, Transform> permissionFlags = new Dictionary<PrilaRenFlags, Transform>
        {
            { PrilaRenFlags.TLD, x => RemoveSubdomains(x, 1) },
            { PrilaRenFlags.SLD, x => RemoveSubdomains(x, 2) },
            { PrilaRenFlags.MachineName, x => x.ToLowerInvariant() }
        };

        public bool IsWhitelisted => whitelist.Contains(this.hostname);

        public static ILookup<ValvilioModuleFlags, string> ModuleFlags
        {
            get
            {
                // A new lookup is built on each read, so callers never touch the shared
                // dictionary. The lock covers the enumeration.
                lock (moduleFlags)
                {
                    return moduleFlags.ToLookup(flag => flag.Key, flag => flag.Value);
                }
            }
        }

        public override string ToString()
        {
            return GetModuleNames(this.modules);
        }

        public PrilaRen(string hostname, IEnumerable<string> keys)
            : this(hostname, null, keys)
        {
        }

        public PrilaRen(string hostname, string server, IEnumerable<string> keys)
        {
            this.hostname = hostname;
            this.server = server;

            // Starts from None and ORs in each key's flags, so the order of the keys does not
            // matter and an invalid key adds nothing. A null keys sequence makes Aggregate throw.
            this.modules = keys.Aggregate(
                ValvilioModuleFlags.None,
                (a, b) => this.Decode(b) | a);
        }

        public bool IsLicensed(ValvilioModuleFlags modules)
        {
            // Returns true only when every requested bit is present. For example, asking for
            // Vendor|Booking fails when only Booking was decoded.
            return (modules & this.modules) == modules;
        }

        private ValvilioModuleFlags Decode(string base64)
        {
            try
            {
                // Byte 0 of the decoded message gives the header length. Bytes 0 and 1 also go to
                // ReadLicense, and bytes 8 to 15 hold the permission flags as a big-endian Int64.
                var message = Convert.FromBase64String(base64);
                var header = DecodeHeader(message);
#pragma warning disable IDE0059 // Unnecessary assignment of a value
                var size = BigEndian.ToInt16(header, 2);
#pragma warning restore IDE0059 // Unnecessary assignment of a value

                var flags = BigEndian.ToInt64(header, 8);

                // The permission flags decide which transforms turn the hostname into the cipher
                // passphrase.
                var passphrase = this.TransformHostname((PrilaRenFlags)flags);

                ValvilioHash hmac = new ValvilioHash<SHA1CryptoServiceProvider>();
                var cipher = new ValvilioCipher<AesCryptoServiceProvider>(passphrase);
                var decoder = new LicenseReader9(cipher, hmac);

                // The header digest comes from the same hash object that the reader receives.
                var expectedDigest = hmac.ComputeHash(header);
                var body = decoder.ReadLicense(message, expectedDigest, header[0], header[1]);

                // The module flags are the 16 hex characters at character offset 16 of the body,
                // parsed as a 64-bit value. For example, 0000000000000005 gives the value 5.
                return (ValvilioModuleFlags)long.Parse(body.Substring(0x10, 0x10), NumberStyles.HexNumber, this.culture);
            }
            catch (Exception)
            {
                return ValvilioModuleFlags.None;
            }
        }

        private string TransformHostname(PrilaRenFlags permissions)
        {
            var machine = PrilaRenFlags.MachineName;

            // Keeps each transform whose permission bits are all set in permissions and applies it
            // to the hostname. With no matching bits, the hostname passes through unchanged. With
            // TLD, a.b.c becomes b.c; with MachineName, the hostname is lowercased.
            var transforms = permissionFlags
                .Where(flag => ((long)flag.Key & (long)permissions) == (long)flag.Key)
                .Select(flag => flag.Value);

            var source = ((permissions & machine) == machine) ? this.server : this.hostname;

            return transforms.Aggregate(this.hostname, (x, f) => f(x));
        }

        public static string GetModuleNames(ValvilioModuleFlags flags)
        {
            var names = ListModuleNames(flags);

            // The Count check avoids calling Aggregate on an empty sequence, which would throw.
            // Names are joined with a comma and a space.
            return (names.Count() >= 1) ? names.Aggregate((a, b) => a + ", " + b) : string.Empty;
        }

        private static IEnumerable<string> ListModuleNames(ValvilioModuleFlags flags)
        {
            // Flattens the lookup into flag-and-name pairs and keeps each name whose flag bits are
            // all contained in flags.
            return from a in from flag in ModuleFlags from module in flag select new { flag, module }
                   where (a.flag.Key & flags) == a.flag.Key
                   select a.module;
        }

        private static byte[] DecodeHeader(byte[] message)
        {
            // The first byte sets the header length, from 0 to 255. If the message is shorter than
            // that, BlockCopy throws, and Decode catches the exception.
            var length = (int)message[0];

            var header = new byte[length];
            Buffer.BlockCopy(message, 0, header, 0, header.Length);

            return header;
        }

        private static string RemoveSubdomains(string hostname, int levels)
        {
            // Drops the leftmost label, recursively, while more than levels dots remain. A host
            // with levels dots or fewer is returned as is.
            return (hostname.Count(x => x == '.') > levels) ? RemoveSubdomains(hostname.Substring(hostname.IndexOf('.') + 1), levels) : hostname;
        }

        private delegate string Transform(string passphrase);
    }
}
