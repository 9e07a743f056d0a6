/*
 * Works out product discounts based on the current user's roles. Each method walks the product's
 * discount rows from ListProductDiscount and acts only on rows whose RoleName the current user
 * holds. GetDiscountPercent returns the first matching percent. The other two methods apply every
 * matching row in table order, using the amount when it is positive and the percent otherwise, and
 * floor the result at zero. The label method also builds HTML lines and writes the price back
 * through its ref argument.
 */
using DotNetNuke.Security;
using DotNetNuke.Security.Roles;
using System;
using System.Data;
using System.Globalization;
namespace Valvilio.DNN.Modules.Registration
{
    [Serializable()]
    public class RegQtyDiscount
    {
        private RoleController roleController = new RoleController();
        private ProductsController pc = new ProductsController();

        public RegQtyDiscount()
        {
        }

        /// <summary>
        /// The first matching row in table order wins. An unparsable percent gives 0, and no
        /// matching role also gives 0.
        /// </summary>
        public decimal GetDiscountPercent(int ProductID)
        {
            decimal myDiscountPercent = 0M;
            foreach (DataRow dRow in pc.ListProductDiscount(ProductID).Tables[0].Rows)
            {
                string roleName = dRow["RoleName"].ToString();
                if (PortalSecurity.IsInRole(roleName))
                {
                    myDiscountPercent = 0M;
                    decimal.TryParse(dRow["DiscountPercent"].ToString(), out myDiscountPercent);
                    break;
                }
            }
            return myDiscountPercent;
        }

        /// <summary>
        /// Amounts are subtracted directly. Percents apply to the running price when accumulating
        /// and to the original price otherwise. For price 100 with two 10% rows, accumulating gives
        /// 90 and then 81, while not accumulating gives 80.
        /// </summary>
        public decimal GetProductDiscountPercentByRole(int ProductID, decimal productPrice, bool enableAccumulateDiscount, System.Globalization.NumberFormatInfo myCurrency)
        {
            decimal productPriceDiscounted = productPrice;

            foreach (DataRow dRow in pc.ListProductDiscount(ProductID).Tables[0].Rows)
            {
                string roleName = dRow["RoleName"].ToString();
                if (PortalSecurity.IsInRole(roleName))
                {
                    decimal discountAmount = 0M;
                    decimal discountPercent = 0M;

                    decimal.TryParse(dRow["DiscountAmount"].ToString(), out discountAmount);
                    decimal.TryParse(dRow["DiscountPercent"].ToString(), out discountPercent);

                    if (discountAmount > 0)
                    {
                        productPriceDiscounted = productPriceDiscounted - discountAmount;
                    }
                    else if (discountPercent > 0)
                    {
                        // A row with both a positive amount and a positive percent uses only the
                        // amount.
                        decimal discountValue = (enableAccumulateDiscount ? productPriceDiscounted : productPrice) * (discountPercent / 100);
                        productPriceDiscounted = productPriceDiscounted - discountValue;
                    }
                }
            }

            // Discounts larger than the price yield 0 rather than a negative price.
            productPriceDiscounted = productPriceDiscounted > 0M ? productPriceDiscounted : 0M;

            // Rounds to the currency's decimal digits with midpoint away from zero, so 10.005
            // becomes 10.01 at two digits.
            productPriceDiscounted = Math.Round(productPriceDiscounted, myCurrency.CurrencyDecimalDigits, MidpointRounding.AwayFromZero);

            return productPriceDiscounted;
        }

        /// <summary>
        /// Runs the same calculation as GetProductDiscountPercentByRole and adds one HTML line per
        /// applied row. Here the price is clamped at zero but not rounded.
        /// </summary>
        public string GetProductDiscountLabelsByRole(int ProductID, ref decimal productPrice, bool enableAccumulateDiscount, System.Globalization.NumberFormatInfo myCurrency)
        {
            decimal productPriceDiscounted = productPrice;

            string returnHtml = string.Empty;

            foreach (DataRow dRow in pc.ListProductDiscount(ProductID).Tables[0].Rows)
            {
                string roleName = dRow["RoleName"].ToString();
                if (PortalSecurity.IsInRole(roleName))
                {
                    decimal discountAmount = 0M;
                    decimal discountPercent = 0M;

                    decimal.TryParse(dRow["DiscountAmount"].ToString(), out discountAmount);
                    decimal.TryParse(dRow["DiscountPercent"].ToString(), out discountPercent);

                    if (discountAmount > 0)
                    {
                        returnHtml = returnHtml + "<div>-" + discountAmount.ToString("C", myCurrency) + "&nbsp;" + dRow["DiscountName"] + "</div>";

                        productPriceDiscounted = productPriceDiscounted - discountAmount;
                    }
                    else if (discountPercent > 0)
                    {
                        // Whole percents print without decimals, so 15 shows as "15", while 12.5
                        // shows as "12.50". "&#37;" renders the percent sign.
                        string strDiscountPercent = (discountPercent % 1) == 0 ? discountPercent.ToString("N0", myCurrency) : discountPercent.ToString("N2", myCurrency);
                        returnHtml = returnHtml + "<div>-" + strDiscountPercent + "&#37;&nbsp;" + dRow["DiscountName"] + "</div>";
                        discountAmount = (enableAccumulateDiscount ? productPriceDiscounted : productPrice) * (discountPercent / 100);
                        productPriceDiscounted = productPriceDiscounted - discountAmount;

                    }

                }
            }

            // The caller's price is replaced only after all rows have been applied.
            productPrice = productPriceDiscounted > 0 ? productPriceDiscounted : 0M;

            return returnHtml;
        }
    }
}
