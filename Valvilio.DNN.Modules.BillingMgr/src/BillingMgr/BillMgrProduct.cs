/*
 * Adapts a stored product record to the cart's IProduct and IRecurringProduct interfaces. The
 * constructor copies only the ID, price and name from the source record and sets defaults for the
 * cart fields. Price is exposed again as unit cost, recurring price and total. Image URLs fall
 * back to the current portal's home directory plus ImageName.
 */
using System;
using System.Collections.Generic;
using DotNetNuke.Entities.Portals;
using Valvilio.Modules.Common;

namespace Valvilio.DNN.Modules.BillingMgr
{
    public class BillMgrProduct : BillMgrProductInfo, IProduct, IRecurringProduct    
    {
        private string imageUrl;

        // quantity (fractional or integral)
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

        public string ProductDetailUrl { get; set; }

        public DateTime CartAddDate {
            get;
            set;
        }

        /// <summary>
        /// Only ProductID, Price and ProductName are copied; Description and other base fields
        /// start at their defaults.
        /// </summary>
        public BillMgrProduct(BillMgrProductInfo product)
        {            
            BundleID = 0;
            MasterBundleID = 0;
            TaxRate = 0;
            VariantCost = 0;
            // One item per line by default, so quantity totals are not multiplied.
            Items = 1;
            ChargeHandling = false;

            //base
            ProductID = product.ProductID;            
            Price = product.Price;
            ProductName = product.ProductName;
        }

        public IEnumerable<string> Images {
            get { yield return ImageUrl; }
        }

        public decimal UnitCost
        {
            get { return Price; }
            set { Price = value; }
        }

        /// <summary>
        /// Unit cost, recurring price and total all read and write the same Price, so changing
        /// UnitCost changes all three.
        /// </summary>
        public decimal RecurringPrice
        {
            get { return Price; }
        }

        public decimal Total
        {
            get { return Price; }
        }

        public decimal Subtotal
        {
            // Always 0, independent of price or quantity.
            get { return 0; }
        }

        public string ImageUrl
        {
            // An explicitly set URL wins; otherwise the home directory and ImageName are joined
            // with no separator, e.g. "/Portals/0/" + "a.jpg" gives "/Portals/0/a.jpg". This needs
            // PortalSettings.Current.
            get { return imageUrl ?? ImageFolder + ImageName; }
            set { imageUrl = value; }
        }   
     
        public string ThumbUrl
        {
            get { return ImageUrl; }
            // The thumbnail shares the main image URL, so setting either one changes both.
            set { ImageUrl = value; }
        }

        public string Summary
        {
            get { return Description; }
            // Summary is a second name for the base Description.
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
            get
            {
                var home = PortalSettings.Current.HomeDirectory;
                return home;
            }
        }
    }
}
