/*
 * Shows and saves the merchant record returned for the current portal, including an optional logo
 * image. On the first request BindData copies the stored merchant into the form and writes its ID
 * into lblMerchantID. That label's text survives postbacks and decides in btnSubmit_Click whether
 * the save updates that merchant or adds a new one. The country dropdown switches the state input
 * between a dropdown list and a free text box, and both loading and saving read the state from
 * whichever of the two fits the chosen country. Logo files are written to the
 * ValvilioInvoice/Images folder under the portal home directory, and the image control points back
 * to that same folder.
 */
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Log.EventLog;
using System;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valvilio.DNN.Modules.BillingMgr;
using System.IO;
using DotNetNuke.Common;
using System.Web.UI;
using DotNetNuke.Web.Razor;

namespace Valvilio.DNN.Modules.MerchantConsole
{
    public class ManageMerchant : PortalModuleBase
    {
        #region "Controls"
        protected PlaceHolder phAdminMenu;
        protected Label lblMerchantID;
        protected TextBox txtMerchantName;
        protected RequiredFieldValidator rfvMerchantName;
        protected FileUpload FileUpload1;
        protected Image ImgLogo;
        protected TextBox txtParentAddress;
        protected RequiredFieldValidator rfvAddress;
        protected TextBox txtAddress1;
        protected TextBox txtParentCity;
        protected RequiredFieldValidator rfvCity;
        protected DropDownList ddlCountry;
        protected RequiredFieldValidator rfvddlCountry;
        protected DropDownList ddlParentState;
        protected RequiredFieldValidator rfvState;
        protected TextBox txtState;
        protected RequiredFieldValidator rfvtxtState;
        protected TextBox txtParentZip;
        protected RequiredFieldValidator rfvZip;
        protected TextBox txtParentEmail;
        protected RequiredFieldValidator rfvEmail;
        protected RegularExpressionValidator revEmail;
        protected TextBox txtParentHomePhone;
        protected RequiredFieldValidator rfvHomePhone;
        protected RegularExpressionValidator revtxtParentHomePhone;
        protected TextBox txtFax;
        protected TextBox txtWebsite;
        protected TextBox txtPayURL;
        protected TextBox txtTaxRate;
        protected HtmlTableRow trInvoiceSeed;
        protected DotNetNuke.UI.UserControls.LabelControl lblInvoiceSeed;
        protected TextBox txtInvoiceSeed;
        protected CompareValidator cvInvoiceSeed;
        protected LinkButton btnSubmit;
        protected LinkButton btnBack;
        protected Label lblMsg;
        #endregion

        #region "Message Results"
        EventLogController objEventLog = new EventLogController();
        MerchantController mc = new MerchantController();
        #endregion

        #region "Event Handlers"
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Get the RazorEngine
            var myRezor = new RazorEngine(this.ControlPath + "Views/AdminMenu.cshtml", this.ModuleContext, this.LocalResourceFile);
            // Render the text
            var sw = new StringWriter();
            // The menu is rendered before the IsPostBack check so it is rebuilt on every request,
            // because controls added in code are not restored by ASP.NET on postback.
            myRezor.Render(sw);
            phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(sw.ToString())));
            if (!Page.IsPostBack)
            {
                // Only the first request loads from the database; on postbacks the fields keep
                // what the user typed, which is what the save reads.
                BindData();
            }
        }
        #endregion

        /// <summary>
        /// Fills the form from the stored merchant. When the portal has none, it returns at once
        /// and lblMerchantID keeps its starting text; unless that text parses as a positive number,
        /// the later save adds a new merchant.
        /// </summary>
        private void BindData()
        {
            var mMerchant = mc.BillMgrListMerchant(this.PortalId);
            if (mMerchant == null)
                return;

            lblMerchantID.Text = mMerchant.MerchantID.ToString();
            txtMerchantName.Text = mMerchant.MerchantName;
            txtParentAddress.Text = mMerchant.Address1;
            txtAddress1.Text = mMerchant.Address2;
            txtParentCity.Text = mMerchant.City; 
            txtParentZip.Text = mMerchant.Zip;
            txtParentEmail.Text = mMerchant.Email;
            txtParentHomePhone.Text = mMerchant.WorkPhone;

            txtWebsite.Text = mMerchant.Website;
            txtFax.Text = mMerchant.Fax;
            // TaxRate and InvoiceSeed are written with ToString under the server culture, and the
            // save parses them back with TryParse under that same culture.
            txtTaxRate.Text = mMerchant.TaxRate.ToString();
            txtPayURL.Text = mMerchant.PayURL;
            // The logo is shown from the portal's ValvilioInvoice/Images folder, the same folder
            // the upload step writes into.
            this.ImgLogo.ImageUrl = this.PortalSettings.HomeDirectory + "ValvilioInvoice/Images/" + mMerchant.Logo;
            txtInvoiceSeed.Text = mMerchant.InvoiceSeed.ToString();

            //Country
            var merCountry = "US";
            // An empty stored country falls back to "US", so merchants saved without a country get
            // the state dropdown.
            if (!string.IsNullOrEmpty(mMerchant.Country))
            {
                merCountry = mMerchant.Country;
            }

            ddlCountry.ClearSelection();
            ddlParentState.ClearSelection();
            // A country value is selected only when it exists in the list; otherwise nothing is
            // selected after ClearSelection and the dropdown falls back to its first entry.
            if (ddlCountry.Items.FindByValue(merCountry) != null)
            {
                ddlCountry.Items.FindByValue(merCountry).Selected = true;
            }

            if (merCountry == "US")
            {
                // The stored state is matched first against entry text and then against entry
                // value, so a string equal to either selects an entry; text wins when the two
                // would match different entries.
                if (ddlParentState.Items.FindByText(mMerchant.State) != null)
                {
                    ddlParentState.Items.FindByText(mMerchant.State).Selected = true;
                }
                else if (ddlParentState.Items.FindByValue(mMerchant.State) != null)
                {
                    ddlParentState.Items.FindByValue(mMerchant.State).Selected = true;
                }
                txtState.Visible = false;
                ddlParentState.Visible = true;
            }
            else
            {
                // Outside the US the free text box holds the state, and the dropdown's required
                // validator is turned off because that list is hidden.
                txtState.Text = mMerchant.State;
                txtState.Visible = true;
                ddlParentState.Visible = false;
                rfvState.Enabled = false;
                rfvState.Visible = false;
            }
        }

        /// <summary>
        /// Saves the form. Validation runs first, then a posted logo whose extension the host
        /// whitelist rejects stops the save before anything is written, so a refused file is
        /// neither stored on disk nor named in the record.
        /// </summary>
        protected void btnSubmit_Click(object sender, System.EventArgs e)
        {
            if (!Page.IsValid)
            {
                lblMsg.Text = "Please enter all required fields";
                lblMsg.CssClass = "dnnFormMessage dnnFormWarning";
                lblMsg.Visible = true;
                return;
            }

            if (FileUpload1.HasFile && !IsAllowedUploadFile(FileUpload1.FileName))
            {
                lblMsg.Text = "The selected logo file type is not allowed";
                lblMsg.CssClass = "dnnFormMessage dnnFormWarning";
                lblMsg.Visible = true;
                return;
            }

            var mInfo = new MerchantInfo();
            int nMerchantID = 0;

            // lblMerchantID is the only carrier of the merchant identity between requests; text
            // that is not a number leaves nMerchantID at 0, which makes the save an add instead of
            // an update.
            int.TryParse(lblMerchantID.Text, out nMerchantID);

            mInfo.MerchantName = txtMerchantName.Text;
            mInfo.Address1 = txtParentAddress.Text;
            mInfo.Address2 = txtAddress1.Text;
            mInfo.City = txtParentCity.Text;
            mInfo.Country = ddlCountry.SelectedItem.Value;
            
            if (mInfo.Country == "US")
            {
                // For the US the state is taken from the dropdown value, which may differ from its
                // shown text; BindData accepts either form when reading it back.
                mInfo.State = ddlParentState.SelectedItem.Value;
            }
            else
            {
                // This only disables rfvState for the current request;
                // ddlCountry_SelectedIndexChanged turns it back on when US is chosen.
                mInfo.State = txtState.Text;
                rfvState.Enabled = false;
                rfvState.Visible = false;
            }
            
            mInfo.Zip = txtParentZip.Text;
            mInfo.Email = txtParentEmail.Text;
            mInfo.Website = txtWebsite.Text;
            mInfo.PayURL = txtPayURL.Text;
            mInfo.WorkPhone = txtParentHomePhone.Text;
            mInfo.Fax = txtFax.Text;
            mInfo.PortalId = this.PortalId;

            decimal taxRate = 0;
            // Tax rate text that is not a number is stored as 0.
            decimal.TryParse(txtTaxRate.Text, out taxRate);
            mInfo.TaxRate = taxRate;

            int invSeed = 0;
            int.TryParse(txtInvoiceSeed.Text, out invSeed);
            // A seed that is missing, not a number, zero or negative is replaced by 1000. For
            // example, "abc" parses to 0 and "-5" to -5, so both are saved as 1000, while "2500"
            // is kept.
            if(invSeed <= 0)
            {
                mInfo.InvoiceSeed = 1000;
            }
            else
            {
                mInfo.InvoiceSeed = invSeed;
            }

            // Only the file-name part is kept, so a client path such as C:\pics\logo.png is stored
            // as logo.png, the same name FUpload writes to disk. Without a posted file, Logo keeps
            // whatever a new MerchantInfo starts with.
            if (FileUpload1.HasFile)
            {
                mInfo.Logo = Path.GetFileName(FileUpload1.FileName);
            }
            // FUpload repeats the file-name and extension checks itself, so calling it without a
            // posted file writes nothing.
            FUpload();
            mInfo.TemplatePath = Server.MapPath("~/DesktopModules/BelvoRa/");

            // A positive ID from the loaded record means update; 0 means insert.
            if (nMerchantID > 0)
            {
                mInfo.MerchantID = nMerchantID;
                mc.BillMgrUpdateMerchant(mInfo);
            }
            else
            {
                mc.BillMgrAddMerchant(mInfo);  
            }
            // The preview is rebuilt from mInfo.Logo, the name taken from the file posted with
            // this save.
            this.ImgLogo.ImageUrl = this.PortalSettings.HomeDirectory + "ValvilioInvoice/Images/" + mInfo.Logo;
            lblMsg.Text = "Saved successfully";
            lblMsg.CssClass = "dnnFormMessage dnnFormSuccess";
            lblMsg.Visible = true;
        }

        /// <summary>
        /// Runs when the country dropdown changes. It toggles both the state inputs and the ZIP
        /// required validator; BindData toggles only the state inputs, so after a first load the
        /// ZIP validator keeps its starting state until this handler runs.
        /// </summary>
        protected void ddlCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlCountry.SelectedItem.Value == "US")
            {
                ddlParentState.Visible = true;
                rfvState.Enabled = true;
                rfvState.Visible = true;
                txtState.Visible = false;
                rfvZip.Visible = true;
                rfvZip.Enabled = true;
            }
            else
            {
                ddlParentState.Visible = false;
                rfvState.Enabled = false;
                rfvState.Visible = false;
                txtState.Visible = true;
                rfvZip.Visible = false;
                rfvZip.Enabled = false;
            }
        }

        /// <summary>
        /// Writes the posted logo into ValvilioInvoice/Images under the portal home directory,
        /// creating the folder when it does not exist. Only the base file name is used, so
        /// uploading a name that already exists replaces that file.
        /// </summary>
        private void FUpload()
        {
            if (FileUpload1.FileName != null && FileUpload1.FileName != "" && IsAllowedUploadFile(FileUpload1.FileName))
            {
                if (!Directory.Exists(Server.MapPath(PortalSettings.HomeDirectory + "ValvilioInvoice//Images//")))
                    Directory.CreateDirectory(Server.MapPath(PortalSettings.HomeDirectory + "ValvilioInvoice//Images//"));

                var sUpLoadImagesFolder = PortalSettings.HomeDirectory + "ValvilioInvoice//Images//";
                var vPath = sUpLoadImagesFolder + Path.GetFileName(FileUpload1.FileName);

                if (!Directory.Exists(Server.MapPath(sUpLoadImagesFolder)))
                {
                    Directory.CreateDirectory(Server.MapPath(sUpLoadImagesFolder));
                }
                string savePath = Server.MapPath(vPath);
                FileUpload1.PostedFile.SaveAs(savePath);
            }
        }

        /// <summary>
        /// Accepts a name only when, after any directory part is dropped, a file name remains and
        /// it has a non-empty extension that the host's allowed-extension whitelist accepts. For
        /// example, "logo.png" checks ".png", while "README" has no extension and is refused.
        /// </summary>
        private static bool IsAllowedUploadFile(string fileName)
        {
            var name = Path.GetFileName(fileName);
            if (string.IsNullOrEmpty(name))
                return false;
            var extension = Path.GetExtension(name);
            return !string.IsNullOrEmpty(extension)
                && DotNetNuke.Entities.Host.Host.AllowedExtensionWhitelist.IsAllowedExtension(extension);
        }


        protected void btnBack_Click(object sender, System.EventArgs e)
        {
            //Back to Invoice list Page
            Response.Redirect(Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
        }
    }
}
