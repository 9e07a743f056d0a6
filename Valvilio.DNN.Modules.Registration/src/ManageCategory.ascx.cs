/*
 * Lets portal administrators and the "RegAdmin" and "RegManageProducts" roles list, add, edit and
 * delete registration categories for this module instance, switching between a grid view and an
 * editor view of one MultiView. Every load first checks the roles and then renders the Razor admin
 * menu. Only the first load selects the grid and binds the data. The edit and save handlers share
 * the CategoryId kept in ViewState, so a save updates when Edit set an ID before it and adds
 * otherwise. Every save or delete rebinds the grid, and a save also rebinds the parent drop-down,
 * so new categories appear as parents at once.
 */
using System;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Common;
using DotNetNuke.Entities.Users;
using DotNetNuke.Services.Localization;
using DotNetNuke.Services.Exceptions;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Web.Razor;
using System.IO;
using DotNetNuke.Services.Log.EventLog;

namespace Valvilio.DNN.Modules.Registration {    
    public partial class ManageCategory : PortalModuleBase {
        #region Event Handlers

        /// <summary>
        /// One controller serves all reads and writes for this control.
        /// </summary>
        private CategoryController catController = new CategoryController();

        /// <summary>
        /// Page_Load run when the control is loaded
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            //check if the user has permissions to be here
            //if the user does not have permission redirect them to their default page on the site
            if (!this.UserInfo.IsInRole(this.PortalSettings.AdministratorRoleName) && !this.UserInfo.IsInRole("RegAdmin") && !this.UserInfo.IsInRole("RegManageProducts")) {
                // Response.Redirect with a single argument ends the response, so the rest of
                // Page_Load never runs for users without one of the three roles.
                Response.Redirect(Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
            }

            // The menu is rendered on every request, postbacks included, because a dynamically
            // added LiteralControl is not recreated from ViewState.
            RazorEngine engine = new RazorEngine(ControlPath + "Views/AdminMenu.cshtml", ModuleContext, LocalResourceFile);
            var output = new StringWriter();
            engine.Render(output);
            // The rendered text is HTML-decoded before it is added as a literal, so entities in
            // the Razor output reach the browser as markup.
            phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(output.ToString())));

            // On postbacks the view, the grid and the drop-down keep their ViewState, so they are
            // set only on the first load.
            if (!Page.IsPostBack) {
                mvMain.SetActiveView(viewEditCategory);
                BindCategoryDropDown();
                BindGridCategories();
            }
        }



        #endregion
        #region Bind & SQL
        /// <summary>
        /// The grid and the parent drop-down both bind to the same ListCatSubCat result for this
        /// tab module and portal.
        /// </summary>
        public void BindGridCategories(){
            grdCategories.DataSource = catController.ListCatSubCat(this.TabModuleId, PortalId);
            grdCategories.DataBind();
        }
        private void BindCategoryDropDown(){
            ddlParentCategory.DataSource = catController.ListCatSubCat(this.TabModuleId, PortalId);
            ddlParentCategory.DataTextField = "CategoryName";
            ddlParentCategory.DataValueField = "CategoryID";
            ddlParentCategory.DataBind();
            // The root item is inserted after DataBind, because DataBind would clear it. Its value
            // "0" becomes ParentID 0, and ClearTextBoxes selects it by that value.
            ddlParentCategory.Items.Insert(0, new ListItem("-Root Level-", "0"));
        }
        #endregion
        #region Buttons

        /// <summary>
        /// Used when user clicks on Save Button when Adding or Editing a Category
        /// </summary>

        protected void btnSave_Click(object sender, EventArgs e) {     
            RegCategoryInfo category = new RegCategoryInfo();

            category.CategoryName = txtCategory.Text;
            category.ParentID = Convert.ToInt32(ddlParentCategory.SelectedItem.Value);
            Int32 nSort = 0;
            // Text that does not parse leaves nSort at 0. For example, "abc" or an empty box saves
            // a sort order of 0.
            Int32.TryParse(txtSortOrder.Text, out nSort);
            category.SortOrder = nSort;

            if (!string.IsNullOrEmpty(txtStartDate.Value)){
                category.StartDate = Convert.ToDateTime(txtStartDate.Value);
            }else{
                // An empty date is stored as 1 Jan 1900. The edit handler shows any date not after
                // 1 Jan 1901 as an empty box, so the value travels between the two as "no date".
                category.StartDate = new DateTime(1900, 1, 1);
            }
            if (!string.IsNullOrEmpty(txtEndDate.Value)){
                category.EndDate = Convert.ToDateTime(txtEndDate.Value);
            }else{
                category.EndDate = new DateTime(1900, 1, 1);
            }

            category.CatDescription = teDescription.Text;
            category.TabModuleId = this.TabModuleId;
            category.PortalID = PortalId;

            if (CategoryId > 0){
                category.CategoryID = CategoryId;
                catController.UpdateCategory(category);
                // The ID is reset after an update so that the next save, with no Edit click before
                // it, adds a new category.
                this.CategoryId = 0;
            }else{
                category.PortalID = this.PortalId;
                catController.AddCategory(category);
            }
            BindGridCategories();
            BindCategoryDropDown();
            // ClearTextBoxes also sets CategoryId to 0.
            ClearTextBoxes();
            mvMain.SetActiveView(viewEditCategory);
            lblStatus.Visible = true;
        }
        /// <summary>
        /// Used when user clicks on Edit in the GridView on the Category View
        /// </summary>
        protected void btnEditCategory_Click(object sender, EventArgs e){
            LinkButton lb = (LinkButton)sender;
            // The clicked link's naming container is its GridViewRow. The row index selects the
            // matching data key.
            GridViewRow gvr = (GridViewRow)lb.NamingContainer;
            if (grdCategories.DataKeys[gvr.RowIndex].Value != null){
                int categoryid = 0;
                // A key that does not parse leaves categoryid at 0.
                Int32.TryParse(grdCategories.DataKeys[gvr.RowIndex].Value.ToString(), out categoryid);
                RegCategoryInfo category = catController.GetCategory(categoryid);
                txtSortOrder.Text = category.SortOrder.ToString();
                txtCategory.Text = category.CategoryName;
                teDescription.Text = category.CatDescription;
                ddlParentCategory.ClearSelection();
                // The parent is selected only if it exists in the list. Otherwise nothing is
                // marked, and the drop-down shows its first entry, the root level.
                if (ddlParentCategory.Items.FindByValue(category.ParentID.ToString()) != null){
                    ddlParentCategory.Items.FindByValue(category.ParentID.ToString()).Selected = true;
                }
                // Dates at the 1900 placeholder show as empty. Real dates are written with the
                // current culture's short date format, and Convert.ToDateTime reads them back on
                // save.
                if (category.StartDate > new DateTime(1901, 1, 1)){
                    txtStartDate.Value = category.StartDate.ToShortDateString();
                }else{
                    txtStartDate.Value = string.Empty;
                }
                if (category.EndDate > new DateTime(1901, 1, 1)){
                    txtEndDate.Value = category.EndDate.ToShortDateString();
                }else{
                    txtEndDate.Value = string.Empty;
                }

                // Storing the ID in ViewState makes the following save update this category
                // instead of adding one.
                this.CategoryId = categoryid;
                mvMain.SetActiveView(this.viewAddCategory);
            }
        }
        /// <summary>
        /// Used when user clicks on Delete in the GridView on the Category View
        /// </summary>

        protected void grdCategories_RowDeleting(object sender, GridViewDeleteEventArgs e) {
            lblStatus.Visible = false;
       
            // The ID comes from the row's lblCategoryID label. Convert.ToInt32 throws if the label
            // text is not a number.
            int trainingid = Convert.ToInt32(((Label)grdCategories.Rows[e.RowIndex].FindControl("lblCategoryID")).Text);
            catController.DeleteCategory(trainingid);
            grdCategories.EditIndex = -1;
            BindGridCategories();
        }
        /// <summary>
        /// Used when user clicks on ShowAddScreen Button when on the Category Grid View
        /// </summary>
        protected void btnShowAddScreen_Click(object sender, EventArgs e) {
            ClearTextBoxes();
            mvMain.SetActiveView(viewAddCategory);
            lblStatus.Visible = false;
        }
        /// <summary>
        /// Resets the Text Boxes on the Add Category View
        /// </summary>
        public void ClearTextBoxes() {
            txtCategory.Text = string.Empty;
            txtSortOrder.Text = string.Empty;
            txtStartDate.Value = string.Empty;
            txtEndDate.Value = string.Empty;
            teDescription.Text = string.Empty;
            ddlParentCategory.SelectedValue = "0";
            CategoryId = 0;
        }
        /// <summary>
        /// Used when user clicks on Cancel button on the Category Add View
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e) {
            mvMain.SetActiveView(viewEditCategory);
            lblStatus.Visible = false;
        }
        #endregion


        #region ViewState
        /// <summary>
        /// The ID survives postbacks in ViewState. It reads as 0 when nothing is stored or the
        /// stored value does not parse, and 0 means "add new".
        /// </summary>
        private int CategoryId
        {
            get
            {
                Int32 catid = 0;
                if (ViewState["CategoryID"] != null){
                    Int32.TryParse(ViewState["CategoryID"].ToString(), out catid);
                }

                return catid;
            }
            set
            {
               this.ViewState.Add("CategoryID", value);
            }

        }

        #endregion
 
    }
}
