/*
 * Builds the sales section of an admin page. Every request renders a Razor menu view into a
 * placeholder. On first load and on the filter buttons, BindGraph reads a date range from two text
 * inputs and runs a daily-sales report and a sales-by-product report for that range. It stores the
 * results in public string fields as JavaScript literals, then registers a startup script that
 * draws a line chart and a five-slice pie chart. The currency text in the pie legends uses a
 * NumberFormatInfo kept in session state.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Net.Mail;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Common;
using DotNetNuke.Web.Razor;

namespace Valvilio.DNN.Modules.Registration
{
    public partial class RegAdminMenu : PortalModuleBase
    {
        /// <summary>
        /// Report controller shared by every BindGraph call during the request.
        /// </summary>
        RegistrationController rc = new RegistrationController();

   

        /// <summary>
        /// Category labels for the line chart, held as a JavaScript array literal of quoted
        /// strings, for example "['1/2','1/3']".
        /// </summary>
        public string ChartLabels;
        /// <summary>
        /// Line-chart values in the same quoted-array form as ChartLabels, built from the
        /// TotalSales column.
        /// </summary>
        public string ChartData1;
        /// <summary>
        /// Raw TotalSales text for pie slices 1 to 5. Slots 2 to 5 start at "0" from InitDonut, but
        /// slot 1 has no default.
        /// </summary>
        public string Total1;
        public string Total2;
        public string Total3;
        public string Total4;
        public string Total5;
        /// <summary>
        /// Product names for slices 1 to 5, already JavaScript-encoded and wrapped in single quotes
        /// so they can be emitted as string literals.
        /// </summary>
        public string Product1;
        public string Product2;
        public string Product3;
        public string Product4;
        public string Product5;
        /// <summary>
        /// Legend text for slices 1 to 5 in the form "name - amount", with the amount in the
        /// session currency format.
        /// </summary>
        public string Product1Legend;
        public string Product2Legend;
        public string Product3Legend;
        public string Product4Legend;
        public string Product5Legend;

        /// <summary>
        /// The menu is rendered and added on every request, postbacks included, because a
        /// dynamically added control is not rebuilt by ASP.NET and would vanish on postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            RazorEngine engine = new RazorEngine(ControlPath + "Views/AdminMenu.cshtml", this.ModuleContext, this.LocalResourceFile);
            StringWriter writer = new StringWriter();
            engine.Render(writer);
            // The Razor output is HTML-decoded before it is wrapped in a LiteralControl, so any
            // entities in it reach the browser as raw markup.
            phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(writer.ToString())));

            if (!Page.IsPostBack)
            {
                System.DateTime FromDateVal = DateTime.Now.AddDays(-30);
                System.DateTime ToDateVal = DateTime.Now;
                // The "d" pattern is the current culture's short date, so the title reads like
                // "1/2/2024 - 2/1/2024" only under an en-US culture.
                lblChartTitle.Text = FromDateVal.ToString("d") + " - " + ToDateVal.ToString("d");
               
                BindGraph(DateTime.Now.AddDays(-30), DateTime.Now);
             
            }
        }

        /// <summary>
        /// Takes its date range from the txtFromDate and txtToDate inputs, not from the arguments.
        /// An empty input falls back silently to the last 30 days or to now. An unparseable input,
        /// such as "abc", falls back the same way and also shows a red module message.
        /// </summary>
        private void BindGraph(DateTime fromDate,DateTime toDate)
        {

            //FromDate, ToDate
            DateTime FromDateValue, ToDateValue;
            if (!string.IsNullOrEmpty(txtFromDate.Value))
            {
                if (!DateTime.TryParse(txtFromDate.Value, out FromDateValue))
                {
                    FromDateValue = DateTime.Now.AddDays(-30);
                    DotNetNuke.UI.Skins.Skin.AddModuleMessage(this, "The from date is not a valid date.", DotNetNuke.UI.Skins.Controls.ModuleMessage.ModuleMessageType.RedError);
                }
            }
            else
            {
                FromDateValue = DateTime.Now.AddDays(-30);
            }
            if (!string.IsNullOrEmpty(txtToDate.Value))
            {
                if (!DateTime.TryParse(txtToDate.Value, out ToDateValue))
                {
                    ToDateValue = DateTime.Now;
                    DotNetNuke.UI.Skins.Skin.AddModuleMessage(this, "The to date is not a valid date.", DotNetNuke.UI.Skins.Controls.ModuleMessage.ModuleMessageType.RedError);
                }
            }
            else
            {
                ToDateValue = DateTime.Now;
            }

            DataSet ds = rc.DailySalesReport(PortalId, FromDateValue, ToDateValue);

            // Joining the dates with commas and then replacing each comma with "','" quotes every
            // element: ["1/2","1/3"] becomes "1/2,1/3" and then "['1/2','1/3']". With no rows the
            // result is "['']".
            var OrderDate = ds.Tables[0].AsEnumerable().Select(r => r.Field<string>("OrderDate")).ToArray();
            string orderDateString = string.Join(",", OrderDate);

            ChartLabels = "['" + orderDateString.Replace(",", "','") + "']";
            

            // The decimal totals are quoted the same way, so [12.50, 3] becomes "['12.50','3']".
            // Decimal.ToString uses the current culture.
            var TotalSales = ds.Tables[0].AsEnumerable().Select(r => r.Field<decimal>("TotalSales")).ToArray();
            string totalSalesString = string.Join<decimal>(",", TotalSales);

            ChartData1 = "['" + totalSalesString.Replace(",", "','") + "']";
           
            //Compute the total
            Object total;
           
            // DataTable.Compute sums the same table the chart uses. The label is formatted with
            // the current culture's currency, not the session format that the legends use.
            total = ds.Tables[0].Compute("Sum (TotalSales)", "");
            lblTotal.Text = string.Format("{0:c}", total);

            // Resets slices 2 to 5 before the loop, so a report with fewer than five products
            // still leaves a labelled zero value in each unused slot.
            InitDonut();

            DataSet dsSalesByProduct = rc.TotalSalesByProduct(PortalId, FromDateValue, ToDateValue);
            // i is the 1-based position of the row. Only the first five rows land in a slot, and
            // rows after the fifth fall through the switch unused.
            int i = 0;
            foreach (DataRow dr in dsSalesByProduct.Tables[0].Rows)
            {
                i ++;

                switch(i)
                {
                    case 1:
                        Total1 = dr["TotalSales"].ToString();
                        // Only the chart literal is JavaScript-encoded. The legend keeps the raw
                        // model name.
                        Product1 = "'" + HttpUtility.JavaScriptStringEncode(dr["ModelName"].ToString()) + "'";
                        Product1Legend = dr["ModelName"].ToString() + " - " + FormatCurrency(dr["TotalSales"]);
                        
                        break;
                    case 2:
                        Total2 = dr["TotalSales"].ToString();
                        Product2 = "'" + HttpUtility.JavaScriptStringEncode(dr["ModelName"].ToString()) + "'";
                        Product2Legend = dr["ModelName"].ToString() + " - " + FormatCurrency(dr["TotalSales"]);
                        break;
                    case 3:
                        Total3 = dr["TotalSales"].ToString();
                        Product3 = "'" + HttpUtility.JavaScriptStringEncode(dr["ModelName"].ToString()) + "'";
                        Product3Legend = dr["ModelName"].ToString() + " - " + FormatCurrency(dr["TotalSales"]);
                        break;
                    case 4:
                        Total4 = dr["TotalSales"].ToString();
                        Product4 = "'" + HttpUtility.JavaScriptStringEncode(dr["ModelName"].ToString()) + "'";
                        Product4Legend = dr["ModelName"].ToString() + " - " + FormatCurrency(dr["TotalSales"]);
                        break;
                    case 5:
                        Total5 = dr["TotalSales"].ToString();
                        Product5 =  "'" + HttpUtility.JavaScriptStringEncode(dr["ModelName"].ToString()) + "'";
                        Product5Legend = dr["ModelName"].ToString() + " - " + FormatCurrency(dr["TotalSales"]);
                        break;
                }


            }
            // The type and key "load" identify the registration, so registering it again in the
            // same request adds no second copy. The script runs after the form loads and calls the
            // page's DrawChart and DrawPieChart functions.
            Page.ClientScript.RegisterStartupScript(this.GetType(), "load", @"<script type=""text/javascript"">
DrawChart();
DrawPieChart();
</script>"); 
        }

        /// <summary>
        /// Fills slots 2 to 5 with placeholder names and a zero total. It leaves slot 1 untouched,
        /// so with no product rows Total1, Product1 and Product1Legend keep their earlier value,
        /// which is null on a fresh request.
        /// </summary>
        private void InitDonut()
        {
            Total2 = "0";
            Product2 = "'Product 2'";
            Product2Legend = "Product 2 - " + FormatCurrency(0);
            Total3 = "0";
            Product3 = "'Product 3'";
            Product3Legend = "Product 3 - " + FormatCurrency(0);
            Total4 = "0";
            Product4 = "'Product 4'";
            Product4Legend = "Product 4 - " + FormatCurrency(0);
            Total5 = "0";
            Product5 = "'Product 5'";
            Product5Legend = "Product 5 - " + FormatCurrency(0);

        }

        /// <summary>
        /// Rebinds from whatever is in the two date inputs. The chart title label is not updated
        /// here and keeps its previous text.
        /// </summary>
        protected void btnFilter_Click(object sender, EventArgs e)
        {
            BindGraph(DateTime.Now.AddDays(-30), DateTime.Now);
        }

        protected void btnClearFilters_Click(object sender, EventArgs e)
        {
            // Emptying the inputs makes BindGraph take its defaults of 30 days ago and now, and
            // the title is reset to match that range.
            txtFromDate.Value = "";
            txtToDate.Value = "";
            DateTime FromDateVal = DateTime.Now.AddDays(-30);
            DateTime ToDateVal = DateTime.Now;
            lblChartTitle.Text = FromDateVal.ToString("d") + " - " + ToDateVal.ToString("d");
            BindGraph(DateTime.Now.AddDays(-30), DateTime.Now);
        }

        public System.Globalization.NumberFormatInfo GetMyCurrency()
        {
            // Casts the session entry directly. A missing entry gives null, and string.Format then
            // falls back to the current culture. An entry of another type throws
            // InvalidCastException.
            return (System.Globalization.NumberFormatInfo)Session["CurrencyFormat"];
        }
        public string FormatCurrency(object str)
        {
            return string.Format(GetMyCurrency(), "{0:c}", str);
        }
        /// <summary>
        /// Returns true only when the key is non-empty, the module setting exists and its text
        /// parses as a boolean. bool.TryParse ignores case, so "True" and "true" both count.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            bool output = false;
            if (!string.IsNullOrEmpty(key) && Settings[key] != null)
            {
                bool.TryParse(Settings[key].ToString(), out output);
            }
            return output;
        }
    }
}
