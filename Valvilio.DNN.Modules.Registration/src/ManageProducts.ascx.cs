/*
 * Lets administrators of a DotNetNuke module create, edit and delete registration products. Each
 * product also carries role grants, hide-from roles, conditional role rules, recurring and trial
 * billing, ticket options and per-role discounts. Page_Load checks the user's roles, renders a
 * Razor admin menu and, on first load only, binds the product grid and every role picker.
 * BindProduct copies a stored product into the editor, and btnAddProduct_Click reads the editor
 * back and saves it. The product being edited travels between postbacks in view state through
 * ProductId, and add-or-update mode travels in the save button's text. Conditional role rules are
 * dynamic table rows that Page_Init rebuilds from the posted form on every request, so they
 * survive postbacks and can be serialized on save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Common;
using DotNetNuke.Services.Log.EventLog;
using DotNetNuke.Security.Roles;
using System.Collections;
using System.Data;
using DotNetNuke.Entities.Modules;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using DotNetNuke.Entities.Users;
using DotNetNuke.Web.Razor;
using System.IO;

namespace Valvilio.DNN.Modules.Registration
{
    public partial class ManageProducts : DotNetNuke.Entities.Modules.PortalModuleBase
    {
        EventLogController objEventLog = new EventLogController();
        ModuleController objModules = new ModuleController();
        RoleController objRoleController = new RoleController();

        ProductsController pc = new ProductsController();
        CategoryController cc = new CategoryController();

        /// <summary>
        /// Portal roles, loaded again in Page_Init on every request. They are the data source for
        /// both list boxes of each conditional rule row, so they must be set before any
        /// AddConditionalDNNRole call.
        /// </summary>
        private ArrayList CurrPortalRoles;

        /// <summary>
        /// Dynamically added controls must be re-created on every request before postback data is
        /// applied, or their selections are lost and the rows vanish. Rows are found by the static
        /// IDs that AddConditionalDNNRole gives them, which reach the server unchanged as form
        /// keys.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            CurrPortalRoles = objRoleController.GetPortalRoles(PortalId);
            // Each posted "lbDynamicRoles_N" key marks one rule row, and its sibling fields are
            // found by swapping the prefix while keeping N. Rows are rebuilt in key order and
            // renumbered from zero by AddConditionalDNNRole, so after a row is removed in the
            // browser the rest get fresh consecutive suffixes.
            foreach (var key in Request.Form.AllKeys.Where(key => key.Contains("lbDynamicRoles_")))
            {
                // A multi-select list box posts its selected values joined by commas, or nothing
                // when none is selected, hence the null fallback and the split. For example, "3,7"
                // gives RoleIDs {3, 7}. The operator and action drop-downs each post one value,
                // parsed by Convert.ToInt16.
                var condRole = new ConditionalDNNRole
                {
                    RoleIDs = (Request.Form[key] ?? String.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => Convert.ToInt32(x)).ToArray(),
                    Operator = Convert.ToInt16(Request.Form[key.Replace("lbDynamicRoles_", "ddlDynamicOperator_")]),
                    Action = Convert.ToInt16(Request.Form[key.Replace("lbDynamicRoles_", "ddlDynamicAction_")]),
                    AffectedRoleIDs = (Request.Form[key.Replace("lbDynamicRoles_", "lbDynamicAffectedRoles_")] ?? String.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => Convert.ToInt32(x)).ToArray(),
                };

                // Passing a non-null rule makes AddConditionalDNNRole apply these posted
                // selections to the new controls.
                AddConditionalDNNRole(condRole);
            }
        }

        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            // Only portal administrators and members of RegAdmin or RegManageProducts may stay;
            // everyone else goes back to the page's plain URL. Response.Redirect with one argument
            // ends the request, so nothing below runs for them.
            if (!UserInfo.IsInRole(PortalSettings.AdministratorRoleName) && !UserInfo.IsInRole("RegAdmin") && !UserInfo.IsInRole("RegManageProducts"))
            {
                Response.Redirect(Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
            }

            // The menu is rendered on every request, postbacks included, because a LiteralControl
            // added in code is not restored by view state.
            RazorEngine razor = new RazorEngine(this.ControlPath + "Views/AdminMenu.cshtml", ModuleContext, LocalResourceFile);
            StringWriter htmlString = new StringWriter();
            razor.Render(htmlString);

            // The rendered text is HTML-decoded and then inserted as raw markup into the
            // placeholder.
            phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(htmlString.ToString())));

            // Binding happens only on the first request. On postbacks the grids and lists restore
            // their items from view state, and rebinding them would wipe the user's checked roles
            // and selections.
            if (!Page.IsPostBack)
            {
                // viewEditProduct is the view shown after a save or cancel, and viewAddProduct is
                // the one used for both adding and editing a product.
                mvMain.SetActiveView(viewEditProduct);
                mvRoleDiscounts.SetActiveView(viewManageMemberPricing);

                BindGridProducts();
                BindCategoryDD();
                BindZendeskCategories();
                BindYear();

                // One roles query feeds four controls: the role-grant grid, the remove-roles list,
                // the discount role drop-down and the hide-product list. All use RoleID as the
                // value, which BindProduct later matches against stored IDs.
                var allPortalRoles = objRoleController.GetPortalRoles(PortalId);
                gvRoles.DataSource = allPortalRoles;
                gvRoles.DataBind();
                chkRemoveRoles.DataSource = allPortalRoles;
                chkRemoveRoles.DataTextField = "RoleName";
                chkRemoveRoles.DataValueField = "RoleID";
                chkRemoveRoles.DataBind();
                ddlMemberRole.DataSource = allPortalRoles;
                ddlMemberRole.DataTextField = "RoleName";
                ddlMemberRole.DataValueField = "RoleID";
                ddlMemberRole.DataBind();
                chkHideProductRoles.DataSource = allPortalRoles;
                chkHideProductRoles.DataTextField = "RoleName";
                chkHideProductRoles.DataValueField = "RoleID";
                chkHideProductRoles.DataBind();
            }
        }

        public void BindGridProducts()
        {
            // The ShowProductOrdered module setting counts as false when missing; when present its
            // text is parsed by Convert.ToBoolean. This method runs again after each save or
            // delete so the grid shows the change.
            bool ShowProductOrdered = Convert.ToBoolean(Settings["ShowProductOrdered"] ?? false);
            grdProducts.DataSource = pc.ListRegProducts(PortalId, TabModuleId, 1, 0, ShowProductOrdered);
            grdProducts.DataBind();
        }
        public void BindZendeskCategories()
        {
            // Ticket categories come from an XML file read into a DataSet. Binding a DataSet uses
            // its first table, whose Text and Value columns become the item text and value.
            DataSet xmld = new DataSet();
            xmld.ReadXml(MapPath("~/DesktopModules/EvvaRio/xml/ZendeskTicketCategories.xml"));
            ddlTicketCategory.DataSource = xmld;
            ddlTicketCategory.DataTextField = "Text";
            ddlTicketCategory.DataValueField = "Value";
            ddlTicketCategory.DataBind();
        }
        /// <summary>
        /// Copies every stored field of one product into the editor, decoding the delimited strings
        /// that btnAddProduct_Click writes. It relies on the role grid and lists having been bound
        /// on first load. It ends by recording PID in view state and listing that product's
        /// discounts.
        /// </summary>
        private void BindProduct(int PID)
        {
            RegProductsInfo regProductInfo = pc.GetRegProducts(PID);

            ddlCategory.ClearSelection();
            // The category is selected only when the stored CategoryID is still in the list;
            // otherwise none is selected.
            if (ddlCategory.Items.FindByValue(regProductInfo.CategoryID.ToString()) != null)
            {
                ddlCategory.Items.FindByValue(regProductInfo.CategoryID.ToString()).Selected = true;
            }
            // Blank dates are saved by btnAddProduct_Click as a year-1900 placeholder, which falls
            // before this cutoff and leaves the box empty.
            if (regProductInfo.StartDate > new DateTime(1901, 1, 1))
            {
                txtStartDate.Value = regProductInfo.StartDate.ToShortDateString();
            }
            if (regProductInfo.EndDate > new DateTime(1901, 1, 1))
            {
                txtEndDate.Value = regProductInfo.EndDate.ToShortDateString();
            }
            txtSortOrder.Text = regProductInfo.SortOrder.ToString();
            txtProductName.Text = regProductInfo.ProductName;
            txtProductSku.Text = regProductInfo.ProductSKU;
            imgProductThumb.AlternateText = regProductInfo.ThumbImage;
            // The thumbnail file name is kept in AlternateText so btnAddProduct_Click can reuse it
            // when no new file is uploaded. With no stored name, a default picture is shown.
            imgProductThumb.ImageUrl = !string.IsNullOrEmpty(regProductInfo.ThumbImage) ? PortalSettings.HomeDirectory + "ValvilioRegPro/ProductsThumbImages/" + regProductInfo.ThumbImage : "~/DesktopModules/EvvaRio/Images/No_Picture_Small.jpg";
            teDescription.Text = regProductInfo.Description;
            // "{0:f2}" always shows two decimals; for example 12.5 becomes "12.50".
            txtPrice.Text = string.Format("{0:f2}", regProductInfo.Price);
            txtPriceUnits.Text = regProductInfo.PriceUnits;
            txtMemberPrice.Text = string.Format("{0:f2}", regProductInfo.MemberPrice);
            txtSaleLabel.Text = regProductInfo.SaleLabel;
            // A sale price of zero or less is shown as "0".
            if (regProductInfo.SalePrice > 0)
            {
                txtSalePrice.Text = string.Format("{0:f2}", regProductInfo.SalePrice);
            }
            else
            {
                txtSalePrice.Text = "0";
            }
            if (regProductInfo.SaleStartDate > new DateTime(1901, 1, 1))
            {
                txtSaleStartDate.Value = regProductInfo.SaleStartDate.ToShortDateString();
            }
            if (regProductInfo.SaleEndDate > new DateTime(1901, 1, 1))
            {
                txtSaleEndDate.Value = regProductInfo.SaleEndDate.ToShortDateString();
            }

            txtQuantityOnHand.Text = regProductInfo.QuantityOnHand.ToString();
            chkExcludeCoupon.Checked = regProductInfo.ExcludeCoupon;
            chkShowQuantity.Checked = regProductInfo.ShowQuantity;
            chkUserEnteredAmount.Checked = regProductInfo.UserEnteredAmount;
            chkTaxExempt.Checked = regProductInfo.TaxExempt;

            chkRecurring.Checked = regProductInfo.Recurring;
            chkRecurCostUpFront.Checked = regProductInfo.RecurCostUpFront;
            // The radio list is set only when a value is stored. Assigning SelectedValue a value
            // missing from the list would throw.
            if (regProductInfo.RecurStartDateSetup != null && regProductInfo.RecurStartDateSetup != "")
            {
                rblRecurStartDateSetup.SelectedValue = regProductInfo.RecurStartDateSetup;
            }
            // Only these two setups have extra input rows, so the matching row is made visible
            // before its fields are filled below.
            if (regProductInfo.RecurStartDateSetup == "PreDefined" || regProductInfo.RecurStartDateSetup == "StartXDays")
            {
                ShowRecurStartDate();
            }
            txtTotalOccurences.Text = regProductInfo.RecurringOccurances.ToString();
            ddlSubscriptionInterval.ClearSelection();
            if(ddlSubscriptionInterval.Items.FindByValue(regProductInfo.SubscriptionInterval) != null)
            {
                ddlSubscriptionInterval.Items.FindByValue(regProductInfo.SubscriptionInterval).Selected = true;
            }
            
            // RecurringStartDate holds a day count for StartXDays, or "month-day" for the other
            // setups, as written by btnAddProduct_Click. The branch tests the radio list set just
            // above.
            if(!string.IsNullOrEmpty(regProductInfo.RecurringStartDate))
            {
                if(rblRecurStartDateSetup.SelectedValue == "StartXDays")
                {
                    txtStartXDays.Text = regProductInfo.RecurringStartDate;
                }
                else
                {
                    string[] RecurDateArray = new string[2];
                    // Splitting "3-15" selects month 3 and day 15 in the two drop-downs below.
                    RecurDateArray = regProductInfo.RecurringStartDate.Split('-');
                    ddlRecurringStartMonth.ClearSelection();
                    if (ddlRecurringStartMonth.Items.FindByValue(RecurDateArray[0]) != null)
                    {
                        ddlRecurringStartMonth.Items.FindByValue(RecurDateArray[0]).Selected = true;
                    }
                    ddlRecurringStartDay.ClearSelection();
                    if (ddlRecurringStartDay.Items.FindByValue(RecurDateArray[1]) != null)
                    {
                        ddlRecurringStartDay.Items.FindByValue(RecurDateArray[1]).Selected = true;
                    }
                    ddlRecurStartYear.ClearSelection();
                    // The year is stored on its own and is selected only if it is among the ten
                    // years that BindYear added.
                    if (ddlRecurStartYear.Items.FindByValue(regProductInfo.RecurStartYear) != null)
                    {
                        ddlRecurStartYear.Items.FindByValue(regProductInfo.RecurStartYear).Selected = true;
                    }
                }
                
            }
            chkEnableRecurAmount.Checked = regProductInfo.EnableRecurAmount;
            // Visibility of the recurring amount rows follows the checkbox, so it is recomputed
            // right after the checkbox is set.
            ShowRecurringAmount();
            if(regProductInfo.RecurAmount > 0)
            {
                txtRecurAmount.Text = string.Format("{0:f2}", regProductInfo.RecurAmount);
            }
            else
            {
                txtRecurAmount.Text = "0";
            }
            if(regProductInfo.RecurDepositAmount > 0)
            {
                txtRecurDepositAmount.Text = string.Format("{0:f2}", regProductInfo.RecurDepositAmount);
            }
            else
            {
                txtRecurDepositAmount.Text = "0";
            }
            if(regProductInfo.RecurMsg != null)
            {
                txtRecurMsg.Text = regProductInfo.RecurMsg;
            }
            // These two checkboxes mirror module-wide settings, not product fields, so every
            // product shows the same values. btnAddProduct_Click writes them back on each save.
            if (Settings["ShowRecurMsg"] != null)
            {
                chkShowRecurMsg.Checked = Convert.ToBoolean(Settings["ShowRecurMsg"].ToString());
            }
            if (Settings["EnableAccumulateDiscount"] != null)
            {
                chkAccumulateDiscount.Checked = Convert.ToBoolean(Settings["EnableAccumulateDiscount"].ToString());
            }

            chkEnableTrial.Checked = regProductInfo.EnableTrial;
            txtTrialOccurences.Text = regProductInfo.TrialOccurences;
            chkTrialCostUpFront.Checked = regProductInfo.TrialCostUpFront;
            ddlTrialInterval.ClearSelection();
            if (ddlTrialInterval.Items.FindByValue(regProductInfo.TrialInterval) != null)
            {
                ddlTrialInterval.Items.FindByValue(regProductInfo.TrialInterval).Selected = true;
            }
            if (regProductInfo.TrialAmount > 0)
            {
                txtTrialAmount.Text = string.Format("{0:f2}", regProductInfo.TrialAmount);
            }
            else
            {
                txtTrialAmount.Text = "0";
            }

            // AddDNNRole, RoleExpireDays and RoleEffectiveDays are parallel comma lists, each
            // ending in a comma, for example "3,7,", "30,365," and "0,10,". The trailing comma is
            // dropped before splitting.
            if (regProductInfo.AddDNNRole != null)
            {
                var addrole = regProductInfo.AddDNNRole;
                var addroledays = regProductInfo.RoleExpireDays;
                var addrolestarts = regProductInfo.RoleEffectiveDays;

                string[] addrole1 = new string[500];
                string[] addroledays1 = new string[500];
                string[] addrolestarts1 = new string[500];

                if (addrole.Length > 0)
                {
                    addrole = addrole.Remove(addrole.Length - 1, 1);
                    addrole1 = addrole.Split(',');

                    addroledays = addroledays.Remove(addroledays.Length - 1, 1);
                    addroledays1 = addroledays.Split(',');

                    // An effective-days list that is empty or only one character, such as ",",
                    // becomes "" and splits into a single empty entry.
                    if (!String.IsNullOrEmpty(addrolestarts) && addrolestarts.Length > 1)
                    {
                        addrolestarts = addrolestarts.Remove(addrolestarts.Length - 1, 1);
                    } else
                    {
                        addrolestarts = "";
                    }
                    
                    addrolestarts1 = addrolestarts.Split(',');

                    // An AddDNNRole of just "," leaves one empty entry after trimming, so no grid
                    // row is touched.
                    if (addrole1[0].Length > 0)
                    {
                        var rolecount = 0;
                        // Grid rows are walked in order, and rolecount advances once per matched
                        // row, so the n-th matched row receives the n-th days value. This lines up
                        // because btnAddProduct_Click builds the lists by walking the same grid in
                        // the same order. In the example above, role 3 gets 30 and role 7 gets
                        // 365.
                        foreach (GridViewRow gvr in gvRoles.Rows)
                        {
                            foreach (var role in addrole1)
                            {
                                if (((Label)gvr.FindControl("lblRoleID")).Text == role)
                                {
                                    ((CheckBox)gvr.FindControl("chkRoles1")).Checked = true;
                                    ((TextBox)gvr.FindControl("txtRoleExpire")).Text = addroledays1[rolecount];
                                    // The effective-days list can be shorter than the role list,
                                    // for example when it was stored empty, so a missing entry
                                    // leaves that box as it is.
                                    if (addrolestarts1.Count() > rolecount)
                                    {
                                        ((TextBox)gvr.FindControl("txtRoleEffective")).Text = addrolestarts1[rolecount];
                                    }
                                    rolecount++;
                                }
                            }
                        }
                    }
                }
            }

            // RemoveDNNRole is a trailing-comma list of role IDs such as "4,9,"; each ID checks
            // the matching box in chkRemoveRoles.
            if (!string.IsNullOrEmpty(regProductInfo.RemoveDNNRole))
            {
                string removeroles = regProductInfo.RemoveDNNRole;
                string[] removerole11 = new string[100];

                if (removeroles.Length > 0)
                {
                    removeroles = removeroles.Remove(removeroles.Length - 1, 1);
                    var removerole11arr = removeroles.Split(',');

                    foreach (var removerole in removerole11arr)
                    {
                        // A value that is no longer among the portal roles bound on first load is skipped.
                        var removeItem = chkRemoveRoles.Items.FindByValue(removerole);
                        if (removeItem != null)
                        {
                            removeItem.Selected = true;
                        }
                    }
                }


            }

            // Stored rules are joined by ",", their fields by "-" and role IDs by "~". For
            // example, "3~7-0-1-9" means roles 3 and 7, operator 0 (And), action 1 (Remove) and
            // affected role 9. Each rule becomes a pre-selected dynamic row.
            if (!string.IsNullOrEmpty(regProductInfo.ConditionalDNNRole))
            {
                var conditionalRole = regProductInfo.ConditionalDNNRole
                    .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var role in conditionalRole)
                {
                    var roleInfoArr = role.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    // The split drops empty parts, so a rule saved with no roles selected, such as
                    // "-0-0-9", has three parts and is skipped.
                    if (roleInfoArr.Length == 4)
                    {
                        var roleInfo = new ConditionalDNNRole
                        {
                            RoleIDs = roleInfoArr[0].Split(new[] {'~'}, StringSplitOptions.RemoveEmptyEntries).Select(x => Convert.ToInt32(x)).ToArray(),
                            Operator = Convert.ToInt16(roleInfoArr[1]),
                            Action = Convert.ToInt16(roleInfoArr[2]),
                            AffectedRoleIDs = roleInfoArr[3].Split(new[] { '~' }, StringSplitOptions.RemoveEmptyEntries).Select(x => Convert.ToInt32(x)).ToArray()
                        };
                        AddConditionalDNNRole(roleInfo);
                    }
                }
            }

            // Hide-from roles are read from the first table of the returned DataSet through its
            // roleid column.
            DataSet dsPRoles = pc.ListProductHideRoles(PID);
            if (dsPRoles.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsPRoles.Tables[0].Rows)
                {
                    // A stored role ID that is no longer in the portal roles bound to the list is skipped.
                    var hideItem = chkHideProductRoles.Items.FindByValue(dr["roleid"].ToString());
                    if (hideItem != null)
                    {
                        hideItem.Selected = true;
                    }
                }
            }


            chkCreateTicket.Checked = regProductInfo.CreateTicket;
            // Each ticket drop-down is set only for a non-empty stored value; a value missing from
            // a list would make the SelectedValue assignment throw.
            if (!string.IsNullOrEmpty(regProductInfo.TicketType))
            {
                ddlTicketType.SelectedValue = regProductInfo.TicketType;
            }
            if (!string.IsNullOrEmpty(regProductInfo.TicketPriority))
            {
                ddlTicketPriority.SelectedValue = regProductInfo.TicketPriority;
            }
            if (!string.IsNullOrEmpty(regProductInfo.TicketStatus))
            {
                ddlTicketStatus.SelectedValue = regProductInfo.TicketStatus;
            }
            if (!string.IsNullOrEmpty(regProductInfo.TicketCategory))
            {
                ddlTicketCategory.SelectedValue = regProductInfo.TicketCategory;
            }
            txtTicketSubject.Text = regProductInfo.TicketSubject;
            txtTicketComment.Text = regProductInfo.TicketComment;
            txtTicketTags.Text = regProductInfo.TicketTags;
            txtTicketAddOrgTags.Text = regProductInfo.TicketAddOrgTags;
            txtTicketRemoveOrgTags.Text = regProductInfo.TicketRemoveOrgTags;

            // ProductId must be set before BindGridDiscount, which lists the discounts of the
            // product held in view state.
            ProductId = PID;
            BindGridDiscount();
            lblEditorTitle.Text = "Edit Product";
        }

        private void BindCategoryDD()
        {
            // Category items use CategoryID as their value, which is what BindProduct selects and
            // the save handler reads.
            ddlCategory.DataSource = cc.ListCategory(TabModuleId, PortalId);
            ddlCategory.DataTextField = "CategoryName";
            ddlCategory.DataValueField = "CategoryID";
            ddlCategory.DataBind();

        }


        /// <summary>
        /// Reads the whole editor into a new product object, then either updates the product held
        /// in ProductId or adds a new one. The choice depends on the button text set by
        /// lkEditProduct_Click or btnShowAddScreen_Click. Afterwards it replaces the hide roles,
        /// resets the editor and shows the product list.
        /// </summary>
        protected void btnAddProduct_Click(object sender, System.EventArgs e)
        {
            RegProductsInfo regProductInfo = new RegProductsInfo();
            regProductInfo.CategoryID = Convert.ToInt32(ddlCategory.SelectedValue);
            // Blank start and sale dates are stored as a year-1900 placeholder, which
            // BindProduct's 1901 cutoff shows as blank. A blank end date is stored as year 2050
            // instead.
            if (!string.IsNullOrEmpty(txtStartDate.Value))
            {
                regProductInfo.StartDate = Convert.ToDateTime(txtStartDate.Value);
            }
            else
            {
                regProductInfo.StartDate = new DateTime(1900, 1, 1);
            }
            if (!string.IsNullOrEmpty(txtEndDate.Value))
            {
                regProductInfo.EndDate = Convert.ToDateTime(txtEndDate.Value);
            }
            else
            {
                regProductInfo.EndDate = new DateTime(2050, 1, 1);
            }
            int sort;
            // Blank or unparsable sort order text leaves 0 from TryParse.
            int.TryParse(txtSortOrder.Text, out sort);
            regProductInfo.SortOrder = sort;
            regProductInfo.ProductName = txtProductName.Text;
            regProductInfo.ProductSKU = txtProductSku.Text;
            regProductInfo.Description = teDescription.Text;
            // Price has no blank check: Convert.ToDecimal parses using the server's current
            // culture, and empty or non-numeric text throws, stopping the save here.
            regProductInfo.Price = Convert.ToDecimal(txtPrice.Text);
            regProductInfo.PriceUnits = txtPriceUnits.Text;
            regProductInfo.SaleLabel = txtSaleLabel.Text;
            if (!string.IsNullOrEmpty(txtMemberPrice.Text))
            {
                regProductInfo.MemberPrice = Convert.ToDecimal(txtMemberPrice.Text);
            }
            else
            {
                regProductInfo.MemberPrice = 0;
            }

            if (!string.IsNullOrEmpty(txtSalePrice.Text))
            {
                regProductInfo.SalePrice = Convert.ToDecimal(txtSalePrice.Text);
            }
            else
            {
                regProductInfo.SalePrice = 0;
            }
            if (!string.IsNullOrEmpty(txtSaleStartDate.Value))
            {
                regProductInfo.SaleStartDate = Convert.ToDateTime(txtSaleStartDate.Value);
            }
            else
            {
                regProductInfo.SaleStartDate = new DateTime(1900, 1, 1);
            }
            if (!string.IsNullOrEmpty(txtSaleEndDate.Value))
            {
                regProductInfo.SaleEndDate = Convert.ToDateTime(txtSaleEndDate.Value);
            }
            else
            {
                regProductInfo.SaleEndDate = new DateTime(1900, 1, 1);
            }
            int iqty = 0;
            // A blank or unparsable quantity becomes 0.
            int.TryParse(txtQuantityOnHand.Text, out iqty);
            regProductInfo.QuantityOnHand = iqty;
            regProductInfo.ExcludeCoupon = chkExcludeCoupon.Checked;
            regProductInfo.ShowQuantity = chkShowQuantity.Checked;
            regProductInfo.UserEnteredAmount = chkUserEnteredAmount.Checked;
            regProductInfo.TaxExempt = chkTaxExempt.Checked;

            regProductInfo.Recurring = chkRecurring.Checked;
            regProductInfo.RecurStartDateSetup = rblRecurStartDateSetup.SelectedValue;
            regProductInfo.SubscriptionInterval = ddlSubscriptionInterval.SelectedItem.Value;
            int recurOccur = 0;
            int.TryParse(txtTotalOccurences.Text, out recurOccur);
            regProductInfo.RecurringOccurances = recurOccur;
            // This mirrors BindProduct: a day count for StartXDays, otherwise month and day joined
            // as "month-day".
            if (rblRecurStartDateSetup.SelectedValue == "StartXDays")
            {
                regProductInfo.RecurringStartDate = txtStartXDays.Text;
            }
            else
            {
                regProductInfo.RecurringStartDate = ddlRecurringStartMonth.SelectedValue + "-" + ddlRecurringStartDay.SelectedValue;
            }
            regProductInfo.RecurStartYear = ddlRecurStartYear.SelectedValue;
            regProductInfo.RecurCostUpFront = chkRecurCostUpFront.Checked;
            regProductInfo.EnableRecurAmount = chkEnableRecurAmount.Checked;
            // When the box is blank, RecurAmount keeps the object's default; TrialAmount below
            // behaves the same way.
            if (!string.IsNullOrEmpty(txtRecurAmount.Text))
            {
                regProductInfo.RecurAmount = Convert.ToDecimal(txtRecurAmount.Text);
            }
            if (!string.IsNullOrEmpty(txtRecurDepositAmount.Text))
            {
                regProductInfo.RecurDepositAmount = Convert.ToDecimal(txtRecurDepositAmount.Text);
            }
            else
            {
                regProductInfo.RecurDepositAmount = 0;
            }
            regProductInfo.RecurMsg = txtRecurMsg.Text;
            // These two settings belong to the module, so saving any product overwrites them for
            // all of the module's products.
            objModules.UpdateTabModuleSetting(TabModuleId, "ShowRecurMsg", chkShowRecurMsg.Checked.ToString());
            objModules.UpdateTabModuleSetting(TabModuleId, "EnableAccumulateDiscount", chkAccumulateDiscount.Checked.ToString());

            regProductInfo.EnableTrial = chkEnableTrial.Checked;
            regProductInfo.TrialCostUpFront = chkTrialCostUpFront.Checked;
            regProductInfo.TrialInterval = ddlTrialInterval.SelectedItem.Value;
            regProductInfo.TrialOccurences = txtTrialOccurences.Text;
            if (!string.IsNullOrEmpty(txtTrialAmount.Text))
            {
                regProductInfo.TrialAmount = Convert.ToDecimal(txtTrialAmount.Text);
            }

            string sroles = "";
            string sdays = "";
            string sstarts = "";
            // Builds three parallel trailing-comma lists from the checked rows in grid order. For
            // example, checked roles 3 and 7 with days 30 and 365 give "3,7," and "30,365,". An
            // empty text box still adds an entry ("30,,"), so positions stay aligned for
            // BindProduct.
            foreach (GridViewRow gvr in gvRoles.Rows)
            {
                string roleid = ((Label)gvr.FindControl("lblRoleID")).Text;
                CheckBox chkbox = (CheckBox)gvr.FindControl("chkRoles1");
                string days = ((TextBox)gvr.FindControl("txtRoleExpire")).Text;
                string starts = ((TextBox)gvr.FindControl("txtRoleEffective")).Text;
                if (chkbox.Checked)
                {
                    sroles = sroles + roleid + ",";
                    sdays = sdays + days + ",";
                    sstarts = sstarts + starts + ",";
                }
            }
            regProductInfo.AddDNNRole = sroles;
            regProductInfo.RoleExpireDays = sdays;
            regProductInfo.RoleEffectiveDays = sstarts;

            string sremoveroles = "";
            // Selected remove roles form a trailing-comma list such as "4,9,".
            foreach (ListItem item in chkRemoveRoles.Items)
            {
                if (item.Selected)
                {
                    sremoveroles = sremoveroles + item.Value + ",";
                }
            }

            regProductInfo.RemoveDNNRole = sremoveroles;

            // Each dynamic row is serialized from its first cell in control order: role list box,
            // operator drop-down, action drop-down, then affected list box. This gives the four
            // "-"-separated fields that BindProduct expects; the literal label controls are
            // ignored.
            string conditionalroles = string.Empty;
            foreach (HtmlTableRow row in tblCondDNNRoles.Rows)
            {
                foreach (Control innerControl in row.Cells[0].Controls)
                {
                    if (innerControl is ListBox)
                    {
                        // Selected role IDs are joined with "~". When none is selected, the field
                        // is empty.
                        var ctrlIDs = string.Join("~",
                            ((ListBox)innerControl).Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
                        conditionalroles = conditionalroles + ctrlIDs + "-";
                    }
                    else if (innerControl is DropDownList)
                    {
                        conditionalroles = conditionalroles + ((DropDownList) innerControl).SelectedValue + "-";
                    }
                }
                // The row's trailing "-" becomes ",". For example, roles 3 and 7, And, Remove and
                // affected role 9 give "3~7-0-1-9-", then "3~7-0-1-9,".
                conditionalroles = conditionalroles.Remove(conditionalroles.Length - 1, 1) + ",";
            }
            // Rows exist for this request only because Page_Init rebuilt them. Clearing them
            // leaves the reset editor with no rules.
            tblCondDNNRoles.Rows.Clear();
            // With no rows, ConditionalDNNRole keeps its default; otherwise the final comma is
            // dropped.
            if (conditionalroles.Length > 0)
            {
                regProductInfo.ConditionalDNNRole = conditionalroles.Remove(conditionalroles.Length - 1, 1);
            }

            regProductInfo.CreatedDate = DateTime.Now;
            regProductInfo.TabModuleId = TabModuleId;
            // Starts from the file name that BindProduct kept in AlternateText, so an edit without
            // a new upload keeps the old image.
            regProductInfo.ThumbImage = imgProductThumb.AlternateText;
            if (fuThumbImage.HasFile && fuThumbImage.PostedFile.ContentLength > 0)
            {
                // Path.GetFileName drops any folder part in the posted name. The extension must be
                // on the host's allowed list; otherwise the upload is ignored and the previous
                // name stays.
                string thumbFileName = Path.GetFileName(fuThumbImage.FileName);
                if (!string.IsNullOrEmpty(thumbFileName)
                    && DotNetNuke.Entities.Host.Host.AllowedExtensionWhitelist.IsAllowedExtension(Path.GetExtension(thumbFileName)))
                {
                    string dirFullPath = Server.MapPath(PortalSettings.HomeDirectory + "ValvilioRegPro/ProductsThumbImages/");

                    // The thumbnail folder under the portal home directory is created on the first
                    // upload.
                    if (!Directory.Exists(dirFullPath))
                    {
                        Directory.CreateDirectory(dirFullPath);
                    }

                    fuThumbImage.SaveAs(Path.Combine(dirFullPath, thumbFileName));
                    regProductInfo.ThumbImage = thumbFileName;
                }
            }
            regProductInfo.CreateTicket = chkCreateTicket.Checked;
            regProductInfo.TicketType = ddlTicketType.SelectedValue;
            regProductInfo.TicketPriority = ddlTicketPriority.SelectedValue;
            regProductInfo.TicketStatus = ddlTicketStatus.SelectedValue;
            regProductInfo.TicketCategory = ddlTicketCategory.SelectedValue;
            regProductInfo.TicketSubject = txtTicketSubject.Text;
            regProductInfo.TicketComment = txtTicketComment.Text;
            regProductInfo.TicketTags = txtTicketTags.Text;
            regProductInfo.TicketAddOrgTags = txtTicketAddOrgTags.Text;
            regProductInfo.TicketRemoveOrgTags = txtTicketRemoveOrgTags.Text;
            // The mode is read from the button text, so this string must match exactly the one
            // lkEditProduct_Click sets.
            if (btnAddProduct.Text == "Update Product")
            {
                regProductInfo.ProductID = ProductId;
                pc.UpdateRegProducts(regProductInfo);
                btnAddProduct.Text = "Add Product";
            }
            else
            {
                regProductInfo.PortalID = PortalId;
                // AddRegProducts returns the new product's ID, stored here so the hide roles below
                // attach to it.
                ProductId = pc.AddRegProducts(regProductInfo);
            }

            // Hide roles are replaced as a whole: all rows for the product are deleted, then each
            // selected role is added again.
            pc.DeleteProductHideRole(ProductId);
            foreach (ListItem item in chkHideProductRoles.Items)
            {
                if (item.Selected)
                {
                    pc.AddProductHideRole(ProductId, System.Convert.ToInt32(item.Value));
                }
            }

            // Zeroing ProductId and clearing the form puts the editor back into add mode for the
            // next product.
            ProductId = 0;
            BindGridProducts();
            clearTextBoxes();
            btnAddProduct.Text = "Add Product";
            lblEditorTitle.Text = "Add Product";
            mvMain.SetActiveView(viewEditProduct);
            lblMessage.Visible = true;
            lblMessage.Text = "Saved Successfully";
        }


        protected void lkEditProduct_Click(object sender, EventArgs e)
        {
            // The clicked link's NamingContainer is its grid row, and that row's DataKeys entry
            // holds the product ID. An unparsable key yields 0.
            var row = (GridViewRow)((LinkButton)sender).NamingContainer;
            if (grdProducts.DataKeys[row.RowIndex].Value != null)
            {
                var productId = 0;
                int.TryParse(grdProducts.DataKeys[row.RowIndex].Value.ToString(), out productId);
                BindProduct(productId);
                btnAddProduct.Text = "Update Product";
                lblEditorTitle.Text = "Edit Product";
                lblMessage.Visible = false;
                // Editing reuses the add view, with the button text switched so the save handler
                // updates instead of inserting.
                mvMain.SetActiveView(viewAddProduct);
            }
        }

        protected void grdProducts_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // The ID is parsed from the row's lblProductID label text, not from DataKeys.
            int ProductID = System.Convert.ToInt32(((System.Web.UI.WebControls.Label)(grdProducts.Rows[e.RowIndex].FindControl("lblProductID"))).Text);
            pc.DeleteRegProducts(ProductID);
            // Resetting EditIndex makes the rebound grid show no row in edit mode.
            grdProducts.EditIndex = -1;
            BindGridProducts();
        }

        protected void btnShowAddScreen_Click(object sender, EventArgs e)
        {
            // Zeroing ProductId means the discount form and the next save work on a new, unsaved
            // product.
            ProductId = 0;
            clearTextBoxes();
            btnAddProduct.Text = "Add Product";
            lblEditorTitle.Text = "Add Product";
            mvMain.SetActiveView(viewAddProduct);
            lblMessage.Visible = false;
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            clearTextBoxes();
            mvMain.SetActiveView(viewEditProduct);
            lblMessage.Visible = false;
        }


        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect(Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
        }

        protected void chkEnableRecurAmount_CheckedChanged(object sender, EventArgs e)
        {
            // Visibility of the recurring amount rows is recomputed each time this checkbox raises
            // its change event.
            ShowRecurringAmount();
        }

        private void ShowRecurringAmount()
        {
            trRecurringAmount.Visible = chkEnableRecurAmount.Checked;
            trRecurDepositAmount.Visible = chkEnableRecurAmount.Checked;
        }

        protected void rblRecurStartDateSetup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The start-date rows are refreshed whenever the setup choice raises its change event.
            ShowRecurStartDate();
        }

        private void ShowRecurStartDate()
        {
            // For PreDefined the month/day/year row is shown, and for StartXDays the day-count row
            // is shown. Any other value, such as StartNow, hides both rows.
            trRecurStartDate.Visible = false;
            if(rblRecurStartDateSetup.SelectedValue == "PreDefined")
            {
                trRecurStartDate.Visible = true;
            }
            trStartXDays.Visible = false;
            if (rblRecurStartDateSetup.SelectedValue == "StartXDays")
            {
                trStartXDays.Visible = true;
            }
        }

        private void BindYear()
        {
            // Adds the current year and the nine after it; if the year is Y, the items run from Y
            // to Y+9. This runs only on first load, since view state keeps the items and each call
            // would append ten more.
            int year = DateTime.Now.Year;
            for (int i = 0; i < 10; i++)
            {
                ddlRecurStartYear.Items.Add(new ListItem((year + i).ToString(), (year + i).ToString()));
                
            }
        }

        /// <summary>
        /// Returns every editor field to its blank state. The rich-text box is emptied through
        /// RichText. The two settings-backed checkboxes go back to their module setting values,
        /// treated as "False" when unset. ProductId and the button text are left as they are.
        /// </summary>
        public void clearTextBoxes()
        {
            txtStartDate.Value = string.Empty;
            txtEndDate.Value = string.Empty;
            txtSortOrder.Text = string.Empty;
            ddlCategory.ClearSelection();
            txtProductName.Text = string.Empty;
            txtProductSku.Text = string.Empty;
            imgProductThumb.ImageUrl = "~/DesktopModules/EvvaRio/Images/No_Picture_Small.jpg";
            imgProductThumb.AlternateText = string.Empty;
            txtPrice.Text = string.Empty;
            txtPriceUnits.Text = string.Empty;
            txtSalePrice.Text = string.Empty;
            txtSaleLabel.Text = string.Empty;
            txtSaleStartDate.Value = string.Empty;
            txtSaleEndDate.Value = string.Empty;
            txtQuantityOnHand.Text = string.Empty;
            txtMemberPrice.Text = string.Empty;
            chkShowQuantity.Checked = false;
            chkUserEnteredAmount.Checked = false;
            chkTaxExempt.Checked = false;
            chkExcludeCoupon.Checked = false;
            teDescription.RichText.Text = string.Empty;

            foreach (GridViewRow gvr in gvRoles.Rows)
            {
                CheckBox chk = (CheckBox)(gvr.FindControl("chkRoles1"));
                TextBox txt = (TextBox)(gvr.FindControl("txtRoleExpire"));
                TextBox txt1 = (TextBox)(gvr.FindControl("txtRoleEffective"));
                chk.Checked = false;
                txt.Text = string.Empty;
                txt1.Text = string.Empty;
            }

            chkRemoveRoles.ClearSelection();
            chkHideProductRoles.ClearSelection();

            mvRoleDiscounts.SetActiveView(viewManageMemberPricing);
            // Binding null empties the discount grid shown with the editor.
            grdMemberPricing.DataSource = null;
            grdMemberPricing.DataBind();
            txtDiscountName.Text = string.Empty;
            ddlMemberRole.ClearSelection();
            txtUserName.Text = string.Empty;
            txtDiscountPercent.Text = string.Empty;
            txtDiscountAmount.Text = string.Empty;

            chkAccumulateDiscount.Checked = Convert.ToBoolean(Settings["EnableAccumulateDiscount"] ?? bool.FalseString);

            chkRecurring.Checked = false;
            ddlSubscriptionInterval.ClearSelection();
            txtTotalOccurences.Text = string.Empty;
            // Choosing StartNow and then calling ShowRecurStartDate below hides both start-date
            // rows. The value must exist in the radio list, or the assignment throws.
            rblRecurStartDateSetup.SelectedValue = "StartNow";
            ddlRecurringStartMonth.ClearSelection();
            ddlRecurringStartDay.ClearSelection();
            ddlRecurStartYear.ClearSelection();
            txtStartXDays.Text = string.Empty;
            chkEnableRecurAmount.Checked = false;
            txtRecurAmount.Text = string.Empty;
            txtRecurDepositAmount.Text = string.Empty;
            chkShowRecurMsg.Checked = Convert.ToBoolean(Settings["ShowRecurMsg"] ?? bool.FalseString);
            txtRecurMsg.Text = string.Empty;
            ShowRecurStartDate();

            chkEnableTrial.Checked = false;
            ddlTrialInterval.ClearSelection();
            txtTrialOccurences.Text = string.Empty;
            txtTrialAmount.Text = string.Empty;
            chkCreateTicket.Checked = false;
            ddlTicketType.ClearSelection();
            ddlTicketPriority.ClearSelection();
            ddlTicketStatus.ClearSelection();
            ddlTicketCategory.ClearSelection();
            txtTicketSubject.Text = string.Empty;
            txtTicketComment.Text = string.Empty;
            txtTicketTags.Text = string.Empty;
            txtTicketAddOrgTags.Text = string.Empty;
            txtTicketRemoveOrgTags.Text = string.Empty;
        }

        /// <summary>
        /// The product under edit, kept in view state so it survives postbacks; 0 means none or a
        /// new product. StateBag.Add replaces any earlier value under the same key.
        /// </summary>
        private int ProductId
        {
            get
            {
                int result = 0;
                if (this.ViewState["ProductID"] != null)
                {
                    int.TryParse(this.ViewState["ProductID"].ToString(), out result);
                }
                return result;
            }
            set
            {
                this.ViewState.Add("ProductID", value);
            }
        }

        protected void btnManageSettings_Click(object sender, EventArgs e)
        {
            // EditUrl builds the URL of another control of this module by its key, and the
            // redirect ends the current request.
            Response.Redirect(EditUrl("RegProSettings"));
        }
        protected void btnManageEmailTemplates_Click(object sender, EventArgs e)
        {
            Response.Redirect(EditUrl("EmailTemplate"));
        }

        /// <summary>
        /// Lists the discounts of the product in ProductId and switches back to the list view. This
        /// runs after every discount change so the grid stays current.
        /// </summary>
        public void BindGridDiscount()
        {
            grdMemberPricing.DataSource = pc.ListProductDiscount(ProductId);
            grdMemberPricing.DataBind();
            mvRoleDiscounts.SetActiveView(viewManageMemberPricing);
        }


        protected void btnAddMemberPricing_Click(object sender, EventArgs e)
        {          

            // The discount attaches to the product in view state; while adding a product that is
            // not saved yet, that ID is 0.
            ProductDiscountRoleInfo prodDiscountInfo = new ProductDiscountRoleInfo();
            prodDiscountInfo.ProductID = ProductId;

            // Percent and amount are each optional and keep their defaults when blank. The three
            // tests together amount to an empty-string check.
            if(txtDiscountPercent.Text != null && txtDiscountPercent.Text != "" && txtDiscountPercent.Text != string.Empty)
            {
                prodDiscountInfo.DiscountPercent = Convert.ToDecimal(txtDiscountPercent.Text);
            }
            if (txtDiscountAmount.Text != null && txtDiscountAmount.Text != "" && txtDiscountAmount.Text != string.Empty)
            {
                prodDiscountInfo.DiscountAmount = Convert.ToDecimal(txtDiscountAmount.Text);
            }

            // A role must be selected, since its value is parsed as an integer.
            prodDiscountInfo.RoleID = Convert.ToInt32(ddlMemberRole.SelectedValue);
            prodDiscountInfo.UserName = txtUserName.Text;
            prodDiscountInfo.DiscountName = txtDiscountName.Text;

            pc.AddProductDiscount(prodDiscountInfo);
            BindGridDiscount();
            mvRoleDiscounts.SetActiveView(viewManageMemberPricing);
        }

        protected void grdMemberPricing_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Setting EditIndex and rebinding makes the grid render that row with its edit
            // template; RowDataBound then selects the row's role.
            grdMemberPricing.EditIndex = e.NewEditIndex;
            BindGridDiscount();
        }

        protected void grdMemberPricing_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
        {
            grdMemberPricing.EditIndex = -1;
            BindGridDiscount();
        }

        protected void grdMemberPricing_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            // The row's ID comes from its lblDiscountID label, and the new values come from the
            // editors in that row.
            GridViewRow gvr = grdMemberPricing.Rows[e.RowIndex];
            int DiscountID = System.Convert.ToInt32(((System.Web.UI.WebControls.Label)(gvr.FindControl("lblDiscountID"))).Text);

            // These locals hide the page controls with the same names, so the reads below use the
            // grid row's editors.
            TextBox txtDiscountPercent = (TextBox)(gvr.FindControl("txtDiscountPercent"));
            TextBox txtDiscountAmount = (TextBox)(gvr.FindControl("txtDiscountAmount"));
            TextBox txtUserName = (TextBox)(gvr.FindControl("txtUserNameGrid"));
            TextBox txtDiscountName = (TextBox)(gvr.FindControl("txtDiscountNameGrid"));

            ProductDiscountRoleInfo prodRoleDiscountInfo = new ProductDiscountRoleInfo();
            prodRoleDiscountInfo.DiscountID = DiscountID;
            if (!string.IsNullOrEmpty(txtDiscountPercent.Text))
            {
                prodRoleDiscountInfo.DiscountPercent = System.Convert.ToDecimal(txtDiscountPercent.Text);
            }
            if (!string.IsNullOrEmpty(txtDiscountAmount.Text))
            {
                prodRoleDiscountInfo.DiscountAmount = System.Convert.ToDecimal(txtDiscountAmount.Text);
            }
            // The role comes from the row's own drop-down, which RowDataBound pre-selected when
            // the row entered edit mode.
            prodRoleDiscountInfo.RoleID = System.Convert.ToInt32(((System.Web.UI.WebControls.DropDownList)(gvr.FindControl("ddlMemberRole"))).SelectedItem.Value);
            prodRoleDiscountInfo.UserName = txtUserName.Text;
            prodRoleDiscountInfo.DiscountName = txtDiscountName.Text;

            pc.UpdateProductDiscount(prodRoleDiscountInfo);
            grdMemberPricing.EditIndex = -1;
            BindGridDiscount();
        }

        protected void grdMemberPricing_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataRowView drv = (DataRowView)e.Row.DataItem;
            // Only rows in edit state carry the ddlMemberRole drop-down. The flag test is bitwise
            // because an edited row's state can combine Edit with Alternate. Its selection is set
            // from the bound row's RoleID, which must be among the items or the assignment throws.
            if ((e.Row.RowType == DataControlRowType.DataRow) && ((e.Row.RowState & DataControlRowState.Edit) > 0))
            {
                DropDownList ddlMemberRole = (DropDownList)e.Row.FindControl("ddlMemberRole");
                ddlMemberRole.SelectedValue = ((System.Data.DataRowView)e.Row.DataItem)["RoleID"].ToString();
            }
        }

        protected void grdMemberPricing_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // The discount ID is parsed from the deleted row's lblDiscountID label.
            int DiscountID = System.Convert.ToInt32(((System.Web.UI.WebControls.Label)(grdMemberPricing.Rows[e.RowIndex].FindControl("lblDiscountID"))).Text);
            pc.DeleteProductDiscount(DiscountID);
            grdMemberPricing.EditIndex = -1;
            BindGridDiscount();
        }


        public ArrayList PopulateList()
        {
            // Queries the portal's roles on each call.
            return objRoleController.GetPortalRoles(PortalId);
        }

        protected void btnShowAddDiscountScreen_Click(object sender, EventArgs e)
        {
            // Shows the entry form for a new member discount.
            mvRoleDiscounts.SetActiveView(viewAddMemberPricing);
        }

        protected void btnCancelDiscount_Click(object sender, EventArgs e)
        {
            // Clears the new-discount form and returns to the discount list without saving.
            txtDiscountName.Text = string.Empty; 
            ddlMemberRole.ClearSelection();
            txtUserName.Text = string.Empty;
            txtDiscountPercent.Text = string.Empty;
            txtDiscountAmount.Text = string.Empty;
            mvRoleDiscounts.SetActiveView(viewManageMemberPricing);

        }

        protected void btnAddConditionalDNNRole_Click(object sender, EventArgs e)
        {
            // Adds a blank rule row. Page_Init recreates it from the posted form on the next
            // request.
            AddConditionalDNNRole();
        }

        /// <summary>
        /// Builds one rule row of four input controls. With no argument the row is blank; with a
        /// rule, that rule's values are pre-selected. Each control ID ends with the current row
        /// count and uses a static client ID, so posted form keys equal these IDs for Page_Init.
        /// The order of the controls in the cell fixes the field order that btnAddProduct_Click
        /// serializes.
        /// </summary>
        private void AddConditionalDNNRole(ConditionalDNNRole condRole = null)
        {
            bool isPostback = false;
            if (condRole == null)
            {
                isPostback = true;
                condRole = new ConditionalDNNRole();
            }

            //Role Selection list
            var listBoxRoleList = new ListBox()
            {
                ID = "lbDynamicRoles_" + tblCondDNNRoles.Rows.Count,
                ClientIDMode = ClientIDMode.Static,
                DataValueField = "RoleID",
                DataTextField = "RoleName",
                DataSource = CurrPortalRoles,
                SelectionMode = ListSelectionMode.Multiple,
                CssClass = "rc-multi-roles",
            };
            // Binding now fills the items, so the FindByValue calls below can find stored role
            // IDs.
            listBoxRoleList.DataBind();

            //Operation in-between selections
            var ddlOperator = new DropDownList()
            {
                ID = "ddlDynamicOperator_" + tblCondDNNRoles.Rows.Count,
                ClientIDMode = ClientIDMode.Static,
            };
            // Operator values are stored in rule strings: 0 for And and 1 for Or.
            ddlOperator.Items.Add(new ListItem("And", "0"));
            ddlOperator.Items.Add(new ListItem("Or", "1"));

            //Dynamic action to perform
            var ddlAction = new DropDownList()
            {
                ID = "ddlDynamicAction_" + tblCondDNNRoles.Rows.Count,
                CssClass = "conditional-action",
                ClientIDMode = ClientIDMode.Static,
            };
            // Action values are stored in rule strings: 0 for Add and 1 for Remove.
            ddlAction.Items.Add(new ListItem("Add", "0"));
            ddlAction.Items.Add(new ListItem("Remove", "1"));

            //Affected Role Selection list
            var listBoxAffectedRoleList = new ListBox()
            {
                ID = "lbDynamicAffectedRoles_" + tblCondDNNRoles.Rows.Count,
                ClientIDMode = ClientIDMode.Static,
                DataValueField = "RoleID",
                DataTextField = "RoleName",
                DataSource = CurrPortalRoles,
                SelectionMode = ListSelectionMode.Multiple,
                CssClass = "rc-multi-roles",
            };
            listBoxAffectedRoleList.DataBind();

            // A blank row gets no pre-selection, so its drop-downs show their first items, And and
            // Add.
            if (!isPostback)
            {
                //Selected Role Selection list
                foreach (var roleID in condRole.RoleIDs)
                {
                    // IDs that are no longer among the portal roles are skipped.
                    var listItem = listBoxRoleList.Items.FindByValue(roleID.ToString());
                    if (listItem != null)
                    {
                        listItem.Selected = true;
                    }
                }

                //Selected operation in-between selections
                var conditionListItem = ddlOperator.Items.FindByValue(condRole.Operator.ToString());
                // A stored operator not among the items leaves the default first item.
                if (conditionListItem != null)
                {
                    conditionListItem.Selected = true;
                }

                //Selected dynamic action to perform
                var conditionActionListItem = ddlAction.Items.FindByValue(condRole.Action.ToString());
                // A stored action not among the items leaves Add selected.
                if (conditionActionListItem != null)
                {
                    conditionActionListItem.Selected = true;
                }

                //Selected Affected Role Selection list
                foreach (var affectedRoleID in condRole.AffectedRoleIDs)
                {
                    // Affected role IDs missing from the portal roles are skipped, as above.
                    var listItem = listBoxAffectedRoleList.Items.FindByValue(affectedRoleID.ToString());
                    if (listItem != null)
                    {
                        listItem.Selected = true;
                    }
                }
            }

            var cellDynRoles = new HtmlTableCell();
            // All of a rule's controls share this one cell, which is what btnAddProduct_Click
            // walks.
            cellDynRoles.Attributes.CssStyle.Add("padding-bottom", "15px");
            cellDynRoles.Controls.Add(new LiteralControl("If user is in role(s) "));
            cellDynRoles.Controls.Add(listBoxRoleList);
            cellDynRoles.Controls.Add(new LiteralControl("  using operator:  "));
            cellDynRoles.Controls.Add(ddlOperator);
            cellDynRoles.Controls.Add(new LiteralControl("  , then:  "));
            cellDynRoles.Controls.Add(ddlAction);

            // Both label spans are emitted and only one is displayed. With Remove (index 1)
            // selected the label reads "from role(s)"; otherwise it reads "to role(s)".
            var labelHtml = "<span style='width:80px;margin-left:4px;display:{0};'>from role(s) </span>" +
                            "<span style='width:80px;margin-left:4px;display:{1};'>to role(s) </span>";
            cellDynRoles.Controls.Add(new LiteralControl(ddlAction.SelectedIndex == 1
                ? string.Format(labelHtml, "inline-block", "none")
                : string.Format(labelHtml, "none", "inline-block")));
            cellDynRoles.Controls.Add(listBoxAffectedRoleList);
            // The trash image calls the client-side RemoveConditionalRole function. A row whose
            // fields are no longer posted is not rebuilt by Page_Init.
            var removeHtml = "  <img style='cursor:pointer;' src='" +
                             ResolveUrl("~/DesktopModules/EvvaRio/Images/trash.png") +
                             "' alt='Delete' onclick='RemoveConditionalRole(this);'>";
            cellDynRoles.Controls.Add(new LiteralControl(removeHtml));

            var rowDynRoles = new HtmlTableRow();
            rowDynRoles.Cells.Add(cellDynRoles);
            // Appending the row raises the row count, so the next call's IDs get the next suffix.
            tblCondDNNRoles.Rows.Add(rowDynRoles);
        }
    }
}
