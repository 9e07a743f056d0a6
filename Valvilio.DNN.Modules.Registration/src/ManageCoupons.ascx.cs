/*
 * Lists coupons in a paged, sortable grid and lets an admin add or edit one on a second view of
 * the same MultiView. Page number, sort field, sort order, filter and total count live in
 * ViewState, while the page size lives in Session. Every pager, sort and size handler updates that
 * state and then calls BindCoupons, which asks CouponsController for one page.
 * grdCoupons_RowCreated then reads the MoreRecords and TotalRecords columns of the bound rows to
 * set the pager links and the result label. Opening a coupon for editing stores its id in
 * ViewState["CouponID"], and that key later decides between update and insert and how duplicate
 * codes are checked.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Common;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Localization;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Log.EventLog;
using System.Web;
using DotNetNuke.Web.Razor;
using System.IO;

namespace Valvilio.DNN.Modules.Registration
{
    public partial class ManageCoupons : PortalModuleBase
    {
        /// <summary>
        /// The Page object is created anew for each request, so cid, iMore, from and to start at
        /// zero every time and never carry values across postbacks.
        /// </summary>
        private CouponsController couponsController = new CouponsController();
        private EventLogController objEventLog = new EventLogController();
        int cid, iMore, from, to;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The admin menu is rendered and added on every request, postbacks included, because
            // controls added at runtime are not restored from ViewState.
            var render = new RazorEngine(ControlPath + "Views/AdminMenu.cshtml", ModuleContext, LocalResourceFile);
            StringWriter writer = new StringWriter();
            render.Render(writer);
            phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(writer.ToString())));
            // Only the first load picks the list view, copies the dropdown's page size into
            // Session and binds the grid.
            if (!Page.IsPostBack)
            {
                mvMain.SetActiveView(viewCouponSetup);
                Records = Convert.ToInt32(ddlRecords.SelectedValue);
                this.BindCoupons();
            }
        }

        private void BindCoupons()
        {
            var appList = new System.Collections.ArrayList();
            // Each returned row is expected to carry MoreRecords and TotalRecords columns, which
            // grdCoupons_RowCreated reads during DataBind.
            appList = this.couponsController.CouponsByFilter(this.PageNum, this.Records, this.Sortfield, this.SortOrder, this.Filter);

            // With no rows the label reads "0-0 of 0" and all four pager links are turned off
            // here.
            if (appList.Count == 0)
            {
                this.to = 0;
                this.from = 0;
                this.TotalRecords = 0;
                lblResult.Text = this.from.ToString() + "-" + this.TotalRecords.ToString() + " of " + this.TotalRecords.ToString();
                lbFirst.Enabled = false;
                lbPrev.Enabled = false;
                lbNext.Enabled = false;
                lbLast.Enabled = false;
            }

            grdCoupons.DataSource = appList;
            grdCoupons.DataBind();

        }

        protected void grdCoupons_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            int iKey;
            // The coupon id comes from the grid's DataKeys at the deleted row's index; PageNum is
            // left unchanged before the rebind.
            iKey = Convert.ToInt32(grdCoupons.DataKeys[e.RowIndex].Value);
            couponsController.DeleteCoupons(iKey);
            BindCoupons();
        }

        protected void grdCoupons_RowCreated(object sender, GridViewRowEventArgs e)
        {
            // iMore stays zero until a row reports a nonzero MoreRecords, so the columns are read
            // from each row until then, and the pager state is recomputed on each row that is
            // created.
            if (iMore == 0)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    //-- get the total records in current window
                    object morerec = DataBinder.Eval(e.Row.DataItem, "MoreRecords");
                    object totalrec = DataBinder.Eval(e.Row.DataItem, "TotalRecords");
                    if (morerec != null)
                    {
                        iMore = Convert.ToInt32(morerec.ToString());
                        TotalRecords = Convert.ToInt32(totalrec.ToString());
                    }
                }

                // Example of the cases below: page 1 with more rows enables only Next and Last,
                // page 3 with more rows enables all four links, and page 3 with no more rows
                // enables only First and Prev. The outer else covers a single page, with
                // everything disabled.
                if (iMore > 0 || PageNum > 1)
                {
                    if (PageNum == 1)
                    {
                        lbFirst.Enabled = false;
                        lbPrev.Enabled = false;
                        lbNext.Enabled = true;
                        lbLast.Enabled = true;
                    }
                    else if (iMore > 0 && PageNum > 1)
                    {
                        lbFirst.Enabled = true;
                        lbPrev.Enabled = true;
                        lbNext.Enabled = true;
                        lbLast.Enabled = true;
                    }
                    else
                    {
                        lbFirst.Enabled = true;
                        lbPrev.Enabled = true;
                        lbNext.Enabled = false;
                        lbLast.Enabled = false;
                    }
                    // from is the zero-based offset, so with 10 per page, page 3 gives from 20 and
                    // to 30. Page 1 shows "0-10".
                    if (PageNum == 1)
                    {
                        this.from = 0;
                    }
                    else
                    {
                        this.from = (PageNum - 1) * Convert.ToInt32(ddlRecords.SelectedItem.Value);
                    }
                    this.to = PageNum * Convert.ToInt32(ddlRecords.SelectedItem.Value);
                    // On the last page the upper bound is the total instead of to, e.g. "40-47 of
                    // 47" rather than "40-50 of 47".
                    if (iMore == 0)
                    {
                        lblResult.Text = this.from.ToString() + "-" + this.TotalRecords.ToString() + " of " + this.TotalRecords.ToString();
                    }
                    else
                    {
                        lblResult.Text = this.from.ToString() + "-" + this.to.ToString() + " of " + this.TotalRecords.ToString();
                    }
                }
                else
                {
                    lblResult.Text = this.from.ToString() + "-" + this.TotalRecords.ToString() + " of " + this.TotalRecords.ToString();
                    lbFirst.Enabled = false;
                    lbPrev.Enabled = false;
                    lbNext.Enabled = false;
                    lbLast.Enabled = false;
                }
            }
        }

        protected void grdCoupons_Sorting(object sender, GridViewSortEventArgs e)
        {
            Sortfield = e.SortExpression.ToString();
            // The order flips on every sort click, even when a different column is clicked, and
            // paging restarts at page 1.
            if (SortOrder == "ASC")
            {
                SortOrder = "DESC";
            }
            else
            {
                SortOrder = "ASC";
            }
            PageNum = 1;
            BindCoupons();
        }

        protected void lkUpdate_Edit(object sender, System.EventArgs e)
        {
            LinkButton lb = (LinkButton)sender;
            // The clicked link's NamingContainer is its GridViewRow, whose RowIndex selects the
            // data key of the coupon to edit.
            System.Web.UI.WebControls.GridViewRow gr = (System.Web.UI.WebControls.GridViewRow)lb.NamingContainer;
            if (grdCoupons.DataKeys[gr.RowIndex].Value != null)
            {
                cid = Convert.ToInt32(grdCoupons.DataKeys[gr.RowIndex].Value);
                lblCouponTitle.Text = "Add/Edit Coupon";
                BindCouponDetails();
                mvMain.SetActiveView(viewAddCoupon);
            }
        }

        public int PageNum
        {
            get
            {
                // Defaults to page 1 when ViewState holds no value.
                object o = ViewState["Page"];
                if (o == null)
                    return 1;
                else
                    return Convert.ToInt32(o);
            }
            set
            {
                ViewState["Page"] = value;
            }
        }

        public int Records
        {
            get
            {
                // Kept in Session rather than ViewState, so the chosen size lasts for the user's
                // session and defaults to 10.
                Object o = Session["Records"];
                if (o == null)
                    return 10;
                else
                    return Convert.ToInt32(o);
            }
            set
            {
                Session["Records"] = value;
            }
        }

        public string Sortfield
        {
            get
            {
                object o = ViewState["SortField"];
                // The list is sorted by CouponID in ascending order until a column header is
                // clicked.
                if (o == null)
                    return "CouponID";
                else
                    return Convert.ToString(o);
            }
            set
            {
                ViewState["SortField"] = value;
            }
        }

        public string SortOrder
        {
            get
            {
                object o = ViewState["SortOrder"];
                if (o == null)
                    return "ASC";
                else
                    return Convert.ToString(o);
            }
            set
            {
                ViewState["SortOrder"] = value;
            }
        }

        public string Filter
        {
            get
            {
                // Assigning null makes this getter fall back to "ALL".
                object o = ViewState["Filter"];
                if (o == null)
                    return "ALL";
                else
                    return Convert.ToString(o);
            }
            set
            {
                ViewState["Filter"] = value;
            }
        }

        public int TotalRecords
        {
            // Convert.ToInt32 turns a missing value into 0, so the total reads 0 until
            // grdCoupons_RowCreated or BindCoupons sets it.
            get { return Convert.ToInt32(ViewState["TotalRecords"]); }
            set
            {
                ViewState["TotalRecords"] = value;
            }
        }

        protected void ddlRecords_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the page size returns to page 1 and clears the filter back to "ALL".
            Records = Convert.ToInt32(ddlRecords.SelectedValue);
            PageNum = 1;
            Filter = null;
            BindCoupons();
        }

        protected void lbFirst_Click(object sender, EventArgs e)
        {
            PageNum = 1;
            BindCoupons();
        }

        protected void lbPrev_Click(object sender, EventArgs e)
        {
            // No bounds are checked here or in lbNext_Click; the range is kept only by
            // grdCoupons_RowCreated disabling the links at either end.
            PageNum = PageNum - 1;
            BindCoupons();
        }

        protected void lbNext_Click(object sender, EventArgs e)
        {
            PageNum = PageNum + 1;
            BindCoupons();
        }

        protected void lbLast_Click(object sender, EventArgs e)
        {
            // Ceiling division: 47 records at 10 per page gives 47 % 10 = 7, so the page is 4 + 1
            // = 5. 40 records gives exactly 4.
            if (TotalRecords % Records == 0)
            {
                PageNum = TotalRecords / Records;
            }
            else
            {
                PageNum = (TotalRecords / Records) + 1;
            }

            BindCoupons();

            //Finally make next and last buttons disable / block
            lbNext.Enabled = false;
            lbLast.Enabled = false;
        }

        private void BindCouponDetails()
        {
            // The id goes into ViewState because cid is lost on the next postback, and
            // btnSubmit_Click needs it to know that an existing coupon is being edited.
            ViewState.Add("CouponID", cid);
            var couponInfo = couponsController.GetCoupon(cid);
            if (couponInfo != null)
            {
                txtCouponCode.Text = couponInfo.CouponCode;
                txtCouponName.Text = couponInfo.CouponName;
                // Shows two decimals, e.g. 5 becomes "5.00".
                txtCouponAmount.Text = string.Format("{0:0.00}", couponInfo.CouponAmount);
                txtDiscountPercent.Text = Convert.ToString(couponInfo.DiscountPercent);
                chkDiscountFirstPaymentOnly.Checked = couponInfo.DiscountFirstPaymentOnly;
                // DateTime.MinValue is the value AddCoupons stores for a blank or unparseable
                // date, so it is shown as an empty box.
                txtValidFrom.Text = couponInfo.ValidFrom != DateTime.MinValue ? Convert.ToString(couponInfo.ValidFrom) : string.Empty;
                txtValidTo.Text = couponInfo.ValidTo != DateTime.MinValue ? Convert.ToString(couponInfo.ValidTo) : string.Empty;
                txtMaxUsage.Text = couponInfo.MaxUsage.ToString();
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // A duplicate code stops the save and shows a warning. Otherwise the coupon is
                // inserted or updated.
                if (CouponCodeExist())
                {
                    lblWarning.Visible = true;
                    lblWarning.Text = string.Format("Coupon Code '{0}' already exist", txtCouponCode.Text);
                    return;
                }
                else
                {
                    lblWarning.Visible = true;
                    AddCoupons();
                }
            }
        }

        private bool CouponCodeExist()
        {
            bool exist = false;
            // A new coupon is looked up directly by its code. An edited one is checked against the
            // full list, leaving out its own id.
            if (ViewState["CouponID"] == null)
            {
                var coupon = couponsController.GetCoupon(txtCouponCode.Text);
                if (coupon != null)
                {
                    exist = true;
                }
            }
            else
            {
                int couponID = Convert.ToInt32(ViewState["CouponID"]);
                DataTable dt = couponsController.ListCoupons().Tables[0];
                // Example: while coupon 7 with code SAVE10 is being edited, its own row matches
                // the code but NOT IN (7) removes it, so only another coupon with that code
                // counts. With no wildcards, LIKE acts as an equality test, and case is ignored
                // under DataTable's default CaseSensitive of false.
                dt.DefaultView.RowFilter = string.Format("CouponCode LIKE '{0}' AND CouponId NOT IN ({1})", EscapeLikeValue(txtCouponCode.Text), couponID);
                if (dt.DefaultView.Count > 0)
                {
                    exist = true;
                }
            }
            return exist;
        }

        private static string EscapeLikeValue(string value)
        {
            var sb = new System.Text.StringBuilder();
            foreach (char ch in value ?? string.Empty)
            {
                // Wrapping * % [ ] in brackets makes the DataView LIKE treat them as literal
                // characters, e.g. "50%" becomes "50[%]". Doubling a quote keeps the filter string
                // literal intact, e.g. "O'K" becomes "O''K".
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                    sb.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    sb.Append("''");
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        private void AddCoupons()
        {
            int iKey = 0;
            CouponsInfo objCoupons = null;

            // Without a stored CouponID a new object is built and iKey stays 0, which sends the
            // save to AddCoupons rather than UpdateCoupons.
            if (ViewState["CouponID"] == null)
            {
                objCoupons = new CouponsInfo();

            }
            else
            {
                iKey = Convert.ToInt32(ViewState["CouponID"]);
                objCoupons = couponsController.GetCoupon(iKey);
            }
            double amount = 0;
            double discountPercent = 0;
            objCoupons.CouponCode = txtCouponCode.Text;
            objCoupons.CouponName = txtCouponName.Text;
            // When parsing fails, TryParse leaves the output at 0, so bad or blank numbers are
            // saved as 0.
            double.TryParse(txtCouponAmount.Text, out amount);
            double.TryParse(txtDiscountPercent.Text, out discountPercent);
            objCoupons.CouponAmount = amount;
            objCoupons.DiscountPercent = discountPercent;
            objCoupons.DiscountFirstPaymentOnly = chkDiscountFirstPaymentOnly.Checked;

            // CreatedDate is reset to the current time on edits as well as inserts.
            objCoupons.CreatedDate = DateTime.Now;
            DateTime validFrom = new DateTime();
            // A blank or unparseable date becomes DateTime.MinValue, which BindCouponDetails shows
            // as blank.
            DateTime.TryParse(txtValidFrom.Text, out validFrom);
            objCoupons.ValidFrom = validFrom;
            DateTime validTo = new DateTime();
            DateTime.TryParse(txtValidTo.Text, out validTo);
            objCoupons.ValidTo = validTo;
            int usage = 0;
            Int32.TryParse(txtMaxUsage.Text, out usage);
            // A blank box stores -1, while non-numeric text that is not blank stores 0.
            objCoupons.MaxUsage = (!String.IsNullOrEmpty(txtMaxUsage.Text)) ? usage : -1;

            if (iKey > 0)
            {
                couponsController.UpdateCoupons(objCoupons);
            }
            else
            {
                couponsController.AddCoupons(objCoupons);
            }

            // The grid is rebound so the saved coupon appears, and then the list view and the
            // success message are shown.
            BindCoupons();
            mvMain.SetActiveView(viewCouponSetup);
            lblMessage.Visible = true;
        }

        protected void btnShowAddScreen_Click(object sender, EventArgs e)
        {
            // Removing the key means the next submit inserts a new coupon and checks for
            // duplicates with a direct lookup by code.
            ViewState.Remove("CouponID");
            mvMain.SetActiveView(viewAddCoupon);
            lblCouponTitle.Text = "Add/Edit Coupon";
            ClearTextBox();
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            mvMain.SetActiveView(viewCouponSetup);
            lblCouponTitle.Text = "Manage Coupons";
            ClearTextBox();
        }
        protected void btnBack_Click(object sender, EventArgs e)
        {
            // Leaves the control by redirecting to the default view of the current tab.
            Response.Redirect(Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
        }

        private void ClearTextBox()
        {
            txtCouponAmount.Text = string.Empty;
            txtCouponName.Text = string.Empty;
            txtCouponCode.Text = string.Empty;
            chkDiscountFirstPaymentOnly.Checked = false;
            txtDiscountPercent.Text = string.Empty;
            txtValidFrom.Text = string.Empty;
            txtValidTo.Text = string.Empty;
            txtMaxUsage.Text = string.Empty;
            lblWarning.Text = string.Empty;
        }
        protected void cvValidFrom_CheckCouponDates(object source, ServerValidateEventArgs args)
        {
            // Together with cvValidTo_CheckCouponDates, this requires both dates or neither. It
            // fails only when To is filled and From is blank; the order of the dates and their
            // format are not checked here.
            if (string.IsNullOrEmpty(txtValidTo.Text) && string.IsNullOrEmpty(txtValidFrom.Text))
            {
                args.IsValid = true;
            }
            else if (!string.IsNullOrEmpty(txtValidFrom.Text))
            {
                args.IsValid = true;
            }
            else
            {
                args.IsValid = false;
            }
        }

        protected void cvValidTo_CheckCouponDates(object source, ServerValidateEventArgs args)
        {
            // The mirror of cvValidFrom_CheckCouponDates: it fails only when From is filled and To
            // is blank.
            if (string.IsNullOrEmpty(txtValidFrom.Text) && string.IsNullOrEmpty(txtValidTo.Text))
            {
                args.IsValid = true;
            }
            else if (!string.IsNullOrEmpty(txtValidTo.Text))
            {
                args.IsValid = true;
            }
            else
            {
                args.IsValid = false;
            }
        }
    }
}
