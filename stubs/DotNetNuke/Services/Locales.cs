// Stand-in for DotNetNuke (DotNetNuke.Services.Localization.LocaleController): the languages the site offers,
// from web.config appSettings "Host.Locales" (culture codes separated by ','; en-US when unset).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DotNetNuke.Services.Localization
{
    public class Locale
    {
        public string Code { get; set; }

        public string Text { get; set; }
    }

    public class LocaleController
    {
        /// <summary>The site's languages by culture code (the same list for every portal; portalID Null.NullInteger asks for all).</summary>
        public Dictionary<string, Locale> GetLocales(int portalID)
        {
            var locales = new Dictionary<string, Locale>(StringComparer.OrdinalIgnoreCase);
            foreach (var code in Entities.Host.Host.GetString("Locales", "en-US").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var culture = CultureInfo.GetCultureInfo(code.Trim());
                locales[culture.Name] = new Locale { Code = culture.Name, Text = culture.NativeName };
            }
            return locales;
        }
    }
}
