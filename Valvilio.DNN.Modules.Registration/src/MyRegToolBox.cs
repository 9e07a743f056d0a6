using System;
using System.Globalization;
using System.Web;
using DotNetNuke.Entities.Modules;

namespace Valvilio.DNN.Modules.Registration
{
    /// <summary>
    /// Reads the settings of the Registration module placed on a page (its tab ID), for the screens
    /// and jobs that run outside that module, and works out the payment surcharge.
    /// </summary>
    public class MyRegToolBox
    {
        private const string RegModuleName = "ValvilioRegistration";

        /// <summary>
        /// The Registration module's tab-module setting, or null when the page holds no Registration
        /// module or the setting is not there.
        /// </summary>
        public string GetRegSettingString(int tabId, string settingName)
        {
            ModuleInfo module = FindModule(tabId, RegModuleName);
            return module == null ? null : module.TabModuleSettings[settingName] as string;
        }

        /// <summary>
        /// The setting read as "True"/"False"; a missing or other value reads as false.
        /// </summary>
        public bool GetRegSettingBool(int tabId, string settingName)
        {
            bool value;
            return bool.TryParse(GetRegSettingString(tabId, settingName), out value) && value;
        }

        /// <summary>
        /// The surcharge on price for the surcharge setting of a payment method: with type
        /// "ShowSurchargePercent" the setting is a percentage of the price (3 on 200.00 gives 6.00), with
        /// "ShowSurchargeAmount" it is the amount itself, and "NoSurcharge" or an empty or unreadable
        /// setting gives 0. The amount (and the percentage) go to the session, where the confirmation
        /// page shows them.
        /// </summary>
        public decimal GetSurcharge(string surchargeType, string surcharge, decimal price)
        {
            decimal rate;
            decimal amount = 0;
            decimal? percent = null;
            if (surchargeType != "NoSurcharge" && decimal.TryParse(surcharge, out rate) && rate > 0)
            {
                if (surchargeType == "ShowSurchargePercent")
                {
                    percent = rate;
                    amount = Math.Round(price * rate / 100, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    amount = rate;
                }
            }
            if (HttpContext.Current != null && HttpContext.Current.Session != null)
            {
                HttpContext.Current.Session["SurchargeAmount"] = amount;
                HttpContext.Current.Session["SurchargePercent"] = percent;
            }
            return amount;
        }

        /// <summary>
        /// The store's currency format that the screens keep in the session.
        /// </summary>
        public NumberFormatInfo GetMyCurrency()
        {
            return (NumberFormatInfo)HttpContext.Current.Session["CurrencyFormat"];
        }

        /// <summary>
        /// The module ID of the Registration module on the page.
        /// </summary>
        public int GetModuleID(int tabId)
        {
            return GetModuleIdByName(tabId, RegModuleName);
        }

        /// <summary>
        /// The module ID of the (not deleted) module of that desktop module name on the page.
        /// </summary>
        public int GetModuleIdByName(int tabId, string moduleName)
        {
            ModuleInfo module = FindModule(tabId, moduleName);
            if (module == null)
            {
                throw new ApplicationException(string.Format("Can't get ModuleId for given module name '{0}'", moduleName));
            }
            return module.ModuleID;
        }

        private static ModuleInfo FindModule(int tabId, string moduleName)
        {
            foreach (ModuleInfo module in new ModuleController().GetTabModules(tabId).Values)
            {
                if (string.Compare(module.DesktopModule.ModuleName, moduleName, true) == 0 && module.IsDeleted == false)
                {
                    return module;
                }
            }
            return null;
        }
    }
}
