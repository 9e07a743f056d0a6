/*
 * Lists, adds, edits and deletes the current portal's products in a grid. A MultiView switches
 * between the grid view and an add form, and saving from the form adds the product and returns to
 * the grid. The grid is bound by hand, so each edit, cancel, update and delete handler sets
 * EditIndex and then calls BindGridProduct again. Edit rows take their values from the template
 * controls found by ID.
 */
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Log.EventLog;
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI;
using Valvilio.DNN.Modules.BillingMgr;
using DotNetNuke.Web.Razor;

namespace Valvilio.DNN.Modules.MerchantConsole
{
    public class ManageProducts : PortalModuleBase
    {
        #region "Controls"
        protected PlaceHolder phAdminMenu;
        protected MultiView mvMain;
        protected View viewEditProduct;
        protected Label lblMessage;
        protected LinkButton btnShowAddScreen;
        protected GridView grdProduct;
        protected View viewAddProduct;
        protected TextBox txtSortOrder;
        protected Label Label9;
        protected TextBox txtDescription;
        protected RequiredFieldValidator rfvDesc;
        protected Label Label1;
        protected DropDownList ddlUnits;
        protected RequiredFieldValidator rfvddlUnits;
        protected Label Label2;
        protected TextBox txtPrice;
        protected RequiredFieldValidator RrfvPrice;
        protected CompareValidator cvFreeShipDollars;
        protected CheckBox chkTaxable;
        protected LinkButton btnAddProduct;
        protected LinkButton btnBack;
        protected Label lblMsg;
        #endregion

        #region "Message Results"
        ProductController ProductController = new ProductController();
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Get the RazorEngine
            var myRezor = new RazorEngine(this.ControlPath + "Views/AdminMenu.cshtml", this.ModuleContext, this.LocalResourceFile);
            // Render the text
            var sw = new System.IO.StringWriter();
            myRezor.Render(sw);
            phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(sw.ToString())));
            // The first load shows the grid view; on postbacks the MultiView keeps its active view
            // from ViewState.
            if (!Page.IsPostBack)
            {
                mvMain.SetActiveView(viewEditProduct);
                BindGridProduct();
            }
        }

        public void BindGridProduct()
        {
            grdProduct.DataSource = ProductController.BillMgrListProduct(this.PortalId);
            grdProduct.DataBind();
        }

        protected void btnAddProduct_Click(object sender, EventArgs e)
        {
            addProduct();
            // The grid is rebound before the view switches back, so the new product appears at
            // once; the form is then cleared for the next entry.
            BindGridProduct();
            clearTextBoxes();
            lblMessage.Visible = true;
            lblMessage.Text = "Saved Successfully";
            mvMain.SetActiveView(viewEditProduct);
        }

        /// <summary>
        /// Sort order or price text that does not parse is stored as 0; for example, "12.5" is kept
        /// as 12.5, while "abc" gives a price of 0.
        /// </summary>
        public void addProduct()
        {
            var product = new BillMgrProductInfo();
            product.Description = txtDescription.Text;
            int sOrder = 0;
            int.TryParse(txtSortOrder.Text, out sOrder);
            product.SortOrder = sOrder;
            decimal price = 0;
            decimal.TryParse(txtPrice.Text, out price);
            product.Price = price;
            product.Units = ddlUnits.SelectedItem.Value;
            product.Taxable = chkTaxable.Checked;
            product.PortalId = this.PortalId;

            ProductController.BillMgrAddProduct(product);
        }

        /// <summary>
        /// Loads the stored product by the ID in the row's lblProductID label and overwrites only
        /// the fields this row edits, with "Standalone" passed as the second lookup argument. The
        /// units dropdown and taxable box are applied only when they are found in the row;
        /// otherwise the stored values stay.
        /// </summary>
        protected void grdProduct_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            GridViewRow row = grdProduct.Rows[e.RowIndex];

            int productid = Convert.ToInt32(((Label)row.FindControl("lblProductID")).Text);
            BillMgrProductInfo product = new BillMgrProductInfo();

            product = ProductController.BillMgrGetProduct(productid, "Standalone");
            product.Description = Convert.ToString(((TextBox)row.FindControl("txtDescription")).Text);
            DropDownList ddlUnits = (DropDownList)row.FindControl("ddlUnits");
            if (ddlUnits != null)
            {
                product.Units = ddlUnits.SelectedValue;
            }
            CheckBox chkTaxable = (CheckBox)row.FindControl("chkTaxable");
            if (chkTaxable != null)
            {
                product.Taxable = chkTaxable.Checked;
            }
            int Sorder = 0;
            int.TryParse(Convert.ToString(((TextBox)row.FindControl("txtSortOrder")).Text), out Sorder);
            product.SortOrder = Sorder;
            decimal Price = 0;
            decimal.TryParse(Convert.ToString(((TextBox)row.FindControl("txtPrice")).Text), out Price);
            product.Price = Price;
            product.PortalId = this.PortalId;

            ProductController.BillMgrUpdateProduct(product);
            // Leaving edit mode before the rebind shows the updated row in read-only form.
            grdProduct.EditIndex = -1;

            BindGridProduct();
        }

        protected void grdProduct_RowEditing(object sender, GridViewEditEventArgs e)
        {
            grdProduct.EditIndex = e.NewEditIndex;
            BindGridProduct();
        }

        protected void grdProduct_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
        {
            grdProduct.EditIndex = -1;
            BindGridProduct();
        }

        protected void grdProduct_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // The row's lblProductID label must hold a whole number, since Convert.ToInt32 reads
            // it directly.
            Int32 iProductID = Convert.ToInt32(((Label)grdProduct.Rows[e.RowIndex].FindControl("lblProductID")).Text);
            ProductController.BillMgrDeleteProduct(iProductID);
            grdProduct.EditIndex = -1;
            BindGridProduct();
        }

        /// <summary>
        /// In the row being edited, the units dropdown is preselected from the third column (index
        /// 2) of the bound data row, so the product query's column order must keep units in that
        /// position.
        /// </summary>
        protected void grdProduct_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataRowView rowView = (DataRowView)e.Row.DataItem;

            if (((e.Row.RowType == DataControlRowType.DataRow)) && ((e.Row.RowState & DataControlRowState.Edit) > 0))
            {
                ((DropDownList)(e.Row.FindControl("ddlUnits"))).SelectedValue = rowView[2].ToString();
            }
        }

        /// <summary>
        /// Switching views hides any earlier success message.
        /// </summary>
        protected void btnShowAddScreen_Click(object sender, EventArgs e)
        {
            mvMain.SetActiveView(viewAddProduct);
            lblMessage.Visible = false;
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            mvMain.SetActiveView(viewEditProduct);
            lblMessage.Visible = false;
        }

        /// <summary>
        /// Only the three text boxes are reset; the units choice and the taxable box keep their
        /// last values for the next add.
        /// </summary>
        public void clearTextBoxes()
        {
            txtDescription.Text = string.Empty;
            txtPrice.Text = string.Empty;
            txtSortOrder.Text = string.Empty;
        }
    }
}
