/*
 * Wraps a registration product record as a cart product and recurring product by copying fields
 * from a source record and exposing derived views over them. The constructor first sets fixed
 * defaults, then copies the source's core fields, and copies the recurring and trial fields only
 * when the source is marked recurring. Several properties are aliases over inherited members:
 * UnitCost and Total read Price, Summary reads Description, and ThumbUrl reads ImageUrl. When no
 * explicit URL is set, ImageUrl builds a path from the current portal's home directory, so reading
 * it then needs a current portal.
 */
using System;
using System.Collections.Generic;
using DotNetNuke.Entities.Portals;
using Valvilio.Modules.Common;

namespace Valvilio.DNN.Modules.Registration
{
    public class RegProduct : RegProductsInfo, IProduct, IRecurringProduct
    {
        private string imageUrl;

        public double Units { get; set; }
        public int Items { get; set; }

        public double TaxRate { get; set; }
        public decimal Weight { get; set; }
        public decimal VariantCost { get; set; }
        public string ImageName { get; set; }
        public int VariantID { get; set; }
        public int BundleID { get; set; }
        public int MasterBundleID { get; set; }
        public bool ChargeHandling { get; set; }
        public bool ExcludeVariantRecur { get; set; }
        public string DownloadUrl { get; set; }
        public bool AutoGUID { get; set; }
        public string UrlGUID { get; set; }
        public decimal TaxableAmount { get; set; }
        public decimal OrigUnitCost { get; set; }
        public System.DateTime CartAddDate { get; set; }
        public string ProductDetailUrl { get; set; }
        /// <summary>
        /// ImageArray
        /// </summary>
        public IEnumerable<string> Images
        {
            get
            {
                // The sequence always yields exactly one element, the current ImageUrl, read
                // lazily when it is enumerated.
                yield return ImageUrl;
            }
        }

        public decimal UnitCost
        {
            get { return Price; }
            set { Price = value; }
        }

        public decimal RecurringPrice
        {
            // Falls back to the one-time Price unless a positive recurring amount is set; for
            // example, RecurAmount 0 with Price 25 gives 25.
            get { return RecurAmount > 0 ? RecurAmount : Price; }
        }

        public decimal Total
        {
            get { return Price; }
        }

        public decimal Subtotal
        {
            get { return 0; }
        }

        public string ImageUrl
        {
            // An explicitly set URL wins; otherwise the home directory and ImageName are joined
            // with no separator added, so any slash must already be part of one of them.
            get { return imageUrl ?? ImageFolder + ImageName; }
            set { imageUrl = value; }
        }

        public string ThumbUrl
        {
            get { return ImageUrl; }
            // ThumbUrl has no storage of its own, so setting it also changes ImageUrl.
            set { ImageUrl = value; }
        }

        public string Summary
        {
            get { return Description; }
            set { Description = value; }
        }

        public bool Booking
        {
            get { return false; }
        }

        public bool GiftCard
        {
            get { return false; }
        }

        private string ImageFolder
        {
            get { return PortalSettings.Current.HomeDirectory; }
        }

        public RegProduct(RegProductsInfo product)
        {
            // Defaults are set before the copy, and ProductSKU is set to empty rather than taken
            // from the source.
            BundleID = 0;
            MasterBundleID = 0;
            ProductSKU = string.Empty;
            TaxRate = 0.0;
            VariantCost = 0;
            Items = 1;
            ChargeHandling = false;
            ProductID = product.ProductID;
            Quantity = Convert.ToInt32(product.Quantity);
            Price = product.Price;
            ProductName = product.ProductName;
            Recurring = product.Recurring;
            QuantityOnHand = product.QuantityOnHand;
            RequireLogin = product.RequireLogin;
            MemberPrice = product.MemberPrice;
            TaxExempt = product.TaxExempt;
            AddDNNRole = product.AddDNNRole;
            RemoveDNNRole = product.RemoveDNNRole;
            ConditionalDNNRole = product.ConditionalDNNRole;
            RoleExpireDays = product.RoleExpireDays;
            // Recurring was just copied from the source, so the recurring and trial fields are
            // copied only for recurring products and otherwise keep their inherited defaults.
            if (Recurring)
            {
                RecurAmount = product.RecurAmount;
                EnableTrial = product.EnableTrial;
                TrialAmount = product.TrialAmount;
                TrialInterval = product.TrialInterval;
                TrialOccurences = product.TrialOccurences;
                RecurringOccurances = product.RecurringOccurances;
                RecurringStartDate = product.RecurringStartDate;
                RecurStartDateSetup = product.RecurStartDateSetup;
                SubscriptionInterval = product.SubscriptionInterval;
            }
        }
    }
}
