/*
 * Backs the settings screen of an account module. On a first request it fills a source list of
 * payment methods from an XML data source. It also loads the stored choices into two page
 * drop-downs, a login URL box, six checkboxes and an ordered target list. The add, remove and move
 * buttons edit that target list on postbacks, and ASP.NET view state keeps it between requests.
 * UpdateSettings then writes every control back as a tab-module setting, with the target list
 * flattened into one delimited string.
 */
namespace Valvilio.DNN.Modules.Registration
{
    using DotNetNuke.Entities.Modules;
    using System;
    using System.Web.UI;
    using System.Collections.Generic;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using DotNetNuke.Entities.Tabs;
    using DotNetNuke.Common;
    using DotNetNuke.Services.Exceptions;

    /// <summary>
    /// Provides functionality to view cancel sub settings.
    /// </summary>
    public class CancelSubSettings : ModuleSettingsBase
    {
        protected UserControl lblMyAccountRegPage;
        protected DropDownList ddlRegPage;
        protected UserControl lblMyAccountBillingMgrPage;
        protected DropDownList ddlBillingMgrPage;
        protected UserControl lblCustomLoginPage;
        protected TextBox txtCustomLoginURL;
        protected UserControl lblShowPayNow;
        protected CheckBox chkShowPayNow;
        protected UserControl lblShowAddressTab;
        protected CheckBox chkShowAddressTab;
        protected UserControl lblShowWalletTab;
        protected CheckBox chkShowWalletTab;
        protected UserControl lblShowInvoiceTab;
        protected CheckBox chkShowInvoiceTab;
        protected UserControl lblHidePaymentTab;
        protected CheckBox chkHidePaymentTab;
        protected UserControl lblHideSubTab;
        protected CheckBox chkHideSubTab;
        protected Label Label9;
        /// <summary>
        /// Source list of every payment method on offer, bound from payMethodListXmlDataSource;
        /// items are copied from here into lstTo.
        /// </summary>
        protected ListBox lstFrom;
        protected XmlDataSource payMethodListXmlDataSource;
        protected LinkButton ButtonAdd;
        protected LinkButton ButtonRemove;
        protected ImageButton imgBtnAsc;
        protected ImageButton imgBtnDesc;
        protected Label Label10;
        /// <summary>
        /// Ordered selection of payment methods saved as the MyAccountPayMethods setting; each
        /// item's Text and Value are stored as a pair.
        /// </summary>
        protected ListBox lstTo;

        ///<summary>
        ///Page_Load runs when the control is loaded.
        ///</summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps the user's selection in lstFrom; on
            // postbacks the items come back from view state.
            if (!this.Page.IsPostBack)
            {
                this.BindMasterPayMethodsListbox();
            }
        }

        /// <summary>
        /// Bind Pay Methods.
        /// </summary>
        public void BindMasterPayMethodsListbox()
        {
            // Binds by control ID, so the data source control must exist on the page under exactly
            // this name.
            this.lstFrom.DataSourceID = "payMethodListXmlDataSource";
            this.lstFrom.DataBind();
        }

        /// <summary>
        /// Load Settings.
        /// </summary>
        public override void LoadSettings()
        {
            try
            {
                if (!Page.IsPostBack)
                {
                    // The same tab list feeds both drop-downs, so a stored page value can only be
                    // selected if that tab is in this list.
                    List<TabInfo> list = DotNetNuke.Entities.Tabs.TabController.GetPortalTabs(PortalId, 0, true, true, false, false);

                    ddlRegPage.DataSource = list;
                    ddlRegPage.DataBind();

                    ddlBillingMgrPage.DataSource = list;
                    ddlBillingMgrPage.DataBind();

                    // FindByValue returns null when the stored value matches no listed tab; the
                    // exception that follows is caught and passed to ProcessModuleLoadException.
                    if (Settings["MyAccountBillingMgrPage"] != null)
                    {
                        this.ddlBillingMgrPage.Items.FindByValue(Settings["MyAccountBillingMgrPage"].ToString()).Selected = true;

                    }

                    if (Settings["MyAccountRegPage"] != null)
                    {
                        this.ddlRegPage.Items.FindByValue(Settings["MyAccountRegPage"].ToString()).Selected = true;
                    }

                    if (Settings["RegMyAccountLoginURL"] != null)
                    {
                        this.txtCustomLoginURL.Text = Settings["RegMyAccountLoginURL"].ToString();
                    }

                    // Missing or non-boolean settings come back as false from GetSettingsValue, so
                    // every checkbox starts unchecked unless "True" was saved.
                    this.chkShowPayNow.Checked = this.GetSettingsValue("ShowPayNow");
                    this.chkShowAddressTab.Checked = this.GetSettingsValue("ShowAddressTab");
                    this.chkShowWalletTab.Checked = this.GetSettingsValue("ShowWalletTab");
                    this.chkShowInvoiceTab.Checked = this.GetSettingsValue("ShowInvoiceTab");
                    this.chkShowInvoiceTab.Checked = false;
                    this.chkHidePaymentTab.Checked = this.GetSettingsValue("HidePaymentTab");
                    this.chkHideSubTab.Checked = this.GetSettingsValue("HideSubTab");

                    if (Settings["MyAccountPayMethods"] != null)
                    {
                        char[] delimiters = new char[] { ';' };
                        string payMethod = Settings["MyAccountPayMethods"].ToString();

                        // Reverses the format built in UpdateSettings; for example
                        // "Card,CC;Check,CK" yields items Card/CC and Check/CK in that order.
                        if (payMethod.Length > 1)
                        {
                            string[] paysplit = payMethod.Split(delimiters);
                            foreach (string s in paysplit)
                            {
                                string[] serv = new string[2];
                                // Each entry must contain a comma, since serv[1] is read directly.
                                serv = s.Split(',');
                                this.lstTo.Items.Add(new ListItem(serv[0], serv[1]));
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Hands any load failure, including a failed lookup or split above, to the
                // platform's module exception handling instead of throwing.
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        /// <summary>
        /// Update the settings.
        /// </summary>
        public override void UpdateSettings()
        {
            try
            {
                // Each call below saves one key against this tab-module instance, with checkbox
                // values stored as "True" or "False" text.
                var modules = new ModuleController();
                // SelectedItem is read directly, so each drop-down must have a selected item.
                modules.UpdateTabModuleSetting(this.TabModuleId, "MyAccountRegPage", this.ddlRegPage.SelectedItem.Value);
                modules.UpdateTabModuleSetting(this.TabModuleId, "MyAccountBillingMgrPage", this.ddlBillingMgrPage.SelectedItem.Value);
                modules.UpdateTabModuleSetting(this.TabModuleId, "RegMyAccountLoginURL", this.txtCustomLoginURL.Text);
                modules.UpdateTabModuleSetting(this.TabModuleId, "ShowPayNow", this.chkShowPayNow.Checked.ToString());
                modules.UpdateTabModuleSetting(this.TabModuleId, "ShowAddressTab", this.chkShowAddressTab.Checked.ToString());
                modules.UpdateTabModuleSetting(this.TabModuleId, "ShowWalletTab", this.chkShowWalletTab.Checked.ToString());
                modules.UpdateTabModuleSetting(this.TabModuleId, "ShowInvoiceTab", this.chkShowInvoiceTab.Checked.ToString());
                modules.UpdateTabModuleSetting(this.TabModuleId, "HidePaymentTab", this.chkHidePaymentTab.Checked.ToString());
                modules.UpdateTabModuleSetting(this.TabModuleId, "HideSubTab", this.chkHideSubTab.Checked.ToString());

                // Builds "Text,Value;" for each item in display order, so the order set with the
                // move buttons is what gets stored.
                string theServices = string.Empty;
                foreach (ListItem I in this.lstTo.Items)
                {
                    theServices = theServices + I.Text + "," + I.Value + ";";
                }

                // Drops the trailing semicolon; an empty list stays an empty string and is still
                // saved, clearing any earlier selection.
                if (theServices.Length > 0)
                {
                    theServices = theServices.Substring(0, theServices.Length - 1);
                }

                modules.UpdateTabModuleSetting(this.TabModuleId, "MyAccountPayMethods", theServices);
            }
            catch (Exception exc)
            {
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        /// <summary>
        /// This function controls the Add button event.
        /// </summary>
        /// <param name="sender">The source/sender of the click event</param>
        /// <param name="e">Event arguments</param>
        protected void ButtonAdd_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is picked, so a click with no selection does
            // nothing; picking the same method twice adds it twice.
            if (this.lstFrom.SelectedIndex > -1)
            {
                ListItem myItem = new ListItem();
                myItem.Text = this.lstFrom.SelectedItem.Text.ToString();
                myItem.Value = this.lstFrom.SelectedItem.Value;

                this.lstTo.Items.Add(myItem);
            }
        }

        /// <summary>
        /// This function controls the Remove button event.
        /// </summary>
        /// <param name="sender">The source/sender of the click event</param>
        /// <param name="e">Event arguments</param>
        protected void ButtonRemove_Click(object sender, EventArgs e)
        {
            // Acts only when an item is selected in the target list.
            if (this.lstTo.SelectedIndex > -1)
            {
                ListItem myItem = new ListItem();

                // Assign the selected item into the object
                myItem.Text = this.lstTo.SelectedItem.Text.ToString();
                // ListItemCollection.Remove matches by ListItem equality, which compares Text and
                // Value, so this new item removes the first entry with the same pair.
                myItem.Value = this.lstTo.SelectedItem.Value.ToString();

                // Remove the item from the currently selected group
                this.lstTo.Items.Remove(myItem);
            }
        }

        /// <summary>
        /// Carrier UP event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Image Click Event.</param>
        protected void imgBtnAsc_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (this.lstTo.SelectedItem != null)
            {
                int selectedIndex = lstTo.SelectedIndex;
                // Index 0 is already at the top, so it cannot move up.
                if (selectedIndex > 0)
                {
                    // Only the Text of the two neighbouring items is exchanged, through the two
                    // temporary strings.
                    string selectedValue = lstTo.SelectedItem.Text;
                    string nextValue = lstTo.Items[selectedIndex - 1].Text;
                    lstTo.Items[selectedIndex - 1].Text = selectedValue;
                    lstTo.Items[selectedIndex].Text = nextValue;
                    lstTo.SelectedItem.Selected = false;
                    // The selection is set again by text so the highlight follows the moved entry;
                    // FindByText picks the first item with that text.
                    lstTo.Items.FindByText(selectedValue).Selected = true;
                }
            }
        }

        /// <summary>
        /// Carrier DOWN event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Image Click Event.</param>
        protected void imgBtnDesc_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (this.lstTo.SelectedItem != null)
            {
                int selectedIndex = lstTo.SelectedIndex;
                // The last index cannot move down, so the button does nothing there.
                if (selectedIndex < (lstTo.Items.Count - 1))
                {
                    string selectedValue = lstTo.SelectedItem.Text;
                    string nextValue = lstTo.Items[selectedIndex + 1].Text;
                    lstTo.Items[selectedIndex + 1].Text = selectedValue;
                    lstTo.Items[selectedIndex].Text = nextValue;
                    lstTo.SelectedItem.Selected = false;
                    // Moves the highlight to the entry that went down; with duplicate texts the
                    // first match is selected.
                    lstTo.Items.FindByText(selectedValue).Selected = true;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether settings that match the specified key are enabled.
        /// </summary>
        /// <param name="key">A key.</param>
        /// <returns>True or false.</returns>
        private bool GetSettingsValue(string key)
        {
            bool isEnabled = false;
            // An empty key or a missing setting both leave the result at false.
            if (!string.IsNullOrEmpty(key) && this.Settings[key] != null)
            {
                // TryParse accepts "True" or "true"; any other text fails and sets isEnabled to
                // false.
                bool.TryParse(this.Settings[key].ToString(), out isEnabled);
            }

            return isEnabled;
        }
    }
}
