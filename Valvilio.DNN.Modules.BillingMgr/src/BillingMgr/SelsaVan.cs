/*
 * Holds the products of one shopping cart in an in-memory list behind the IShoppingCart collection
 * interface. Count, summary, quantity and total are computed from the products on every read.
 * Shipping method, tax, shipping and handling are read from the ASP.NET session each time instead,
 * so they need a live request. Subtotal and coupon total are always zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Valvilio.Modules.Common;

namespace Valvilio.DNN.Modules.BillingMgr
{
    [Serializable]
    public sealed class SelsaVan : IShoppingCart
    {
        private const string defaultImageUrl = "~/DesktopModules/Valvilio.BuyNow/Images/No_Picture_Large.jpg";
        private const string defaultThumbUrl = "~/DesktopModules/Valvilio.BuyNow/Images/No_Picture_Small.jpg";
        /// <summary>
        /// When a list is passed to the constructor, that same list instance is used, so later
        /// changes through either reference are seen by both.
        /// </summary>
        private readonly List<IProduct> products;

        public int OrderID { get; set; }
        public string OrderStatus { get; set; }

        public int Count
        {
            get { return products.Count; }
        }

        public bool IsEmpty
        {
            get { return Count == 0; }
        }

        public bool IsRecurring
        {
            // False for an empty cart.
            get { return this.Any(p => p.Recurring); }
        }

        public string Summary
        {
            get
            {
                var text = string.Empty;
                var separator = ", ";
                foreach (var product in this)
                {
                    // Products "A" and "B" build "A, B, ", which is trimmed below to "A, B".
                    text += string.Format("{0}{1}", product.ProductName, separator);
                }
                // Only an empty cart leaves text shorter than the separator, and it returns "".
                if (text.Length < separator.Length)
                {
                    return text;
                }
                return text.Substring(0,text.Length - separator.Length);
            }
        }

        public decimal QuantityTotal
        {
            get
            {
                var quantity = decimal.Zero;

                foreach (var product in products)
                {
                    // Items above 1 multiplies the quantity: Quantity 2 with Items 3 adds 6. Items
                    // of 0 or 1 adds Quantity alone.
                    quantity += product.Items > 1 ? product.Quantity * product.Items : product.Quantity;
                }                
                return quantity;
            }
        }

        public string ShippingMethod
        {
            // Null when the session key is missing or holds a non-string.
            get { return System.Web.HttpContext.Current.Session["ShipMethod"] as String; }
        }

        public double TaxRate
        {
            // Convert maps a missing session value (null) to 0, so an unset tax, shipping or
            // handling total reads as zero.
            get { return Convert.ToDouble(System.Web.HttpContext.Current.Session["TaxRate"]); }
        }

        public decimal TaxTotal
        {
            get { return Convert.ToDecimal(System.Web.HttpContext.Current.Session["TaxTotal"]); }
        }

        public decimal CouponTotal
        {
            get { return 0; }
        }

        public decimal ShippingTotal
        {
            get { return Convert.ToDecimal(System.Web.HttpContext.Current.Session["ShippingTotal"]); }
        }

        public decimal HandlingTotal
        {
            get { return Convert.ToDecimal(System.Web.HttpContext.Current.Session["HandlingCharge"]); }
        }

        public decimal Subtotal
        {
            get { return 0; }
        }

        public decimal Total
        {
            // Sums each product's Total; an empty cart gives 0.
            get { return products.Sum(p => p.Total); }
        }

        // Create a cart without a list of IProducts 
        public SelsaVan()
        {
            products = new List<IProduct>();
        }

        // Create a Cart by passing in a list of IProducts 
        public SelsaVan(List<IProduct> products)
        {
            // A null list is stored as is, and later members then throw.
            this.products = products;            
        }

        #region ICollection Members

        public void Clear()
        {
            products.Clear();
        }

        public void Add(IProduct product)
        {
            products.Add(product);
        }

        public bool Contains(IProduct product)
        {
            // Uses the product's Equals, which is reference equality unless the product type
            // overrides it.
            return products.Contains(product);
        }

        public bool Remove(IProduct product)
        {
            // Removes only the first matching product and returns false when none matches.
            return products.Remove(product);
        }

        bool ICollection<IProduct>.IsReadOnly
        {
            get { return false; }
        }

        public void CopyTo(IProduct[] array, int index)
        {
            products.CopyTo(array, index);
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// List enumerator: changing the cart while enumerating throws InvalidOperationException.
        /// </summary>
        public System.Collections.Generic.IEnumerator<IProduct> GetEnumerator()
        {
            return products.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
