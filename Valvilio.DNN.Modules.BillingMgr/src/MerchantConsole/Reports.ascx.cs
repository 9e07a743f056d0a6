/*
 * Renders the employee billing view. On every load, including postbacks, it fetches an employee
 * list with fixed arguments for this tab module and portal. It wraps the list in an
 * EmployeeResultModel and renders EmployeeBilling.cshtml through RazorEngine. The rendered text is
 * added to placeholderOutput as a literal.
 */
using DotNetNuke.Common;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Localization;
using DotNetNuke.Web.Razor;
using Newtonsoft.Json;
using Valvilio.DNN.Modules.BillingMgr;
using Valvilio.DNN.Modules.BillingMgr.Models;
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Valvilio.DNN.Modules.MerchantConsole
{
    public class Reports : PortalModuleBase
    {
        protected System.Web.UI.WebControls.PlaceHolder placeHolderOutput;
        readonly BillMgrRegistrationController rc = new BillMgrRegistrationController();

        protected void Page_Load(object sender, EventArgs e)
        {
            var _razor = new RazorEngine(ControlPath + "Views/EmployeeBilling.cshtml", ModuleContext, LocalResourceFile);
            var stringWriter = new StringWriter();
            // The arguments are constants apart from the module and portal IDs, so every request
            // gets the same slice of results.
            var employees = BillMgrRegistrationController.ListIEmployee(1, 10, "", "ASC", "",
                                                               "",
                                                               TabModuleId,
                                                               PortalId);
            _razor.Render(stringWriter, new EmployeeResultModel
            {
                Results = employees
            });
            // Unlike the admin menu in InvoiceTemplate, this output is added without HtmlDecode,
            // as it was rendered.
            placeHolderOutput.Controls.Add(new LiteralControl(stringWriter.ToString()));
        }
    }
}
