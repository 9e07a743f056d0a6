/*
 * Wraps the module's data provider for email template records. Every method calls
 * DataProvider.Instance() afresh and keeps no state of its own. Reads hand the provider's result
 * to DotNetNuke's CBO, which maps columns onto EmailTemplateInfo properties with matching names.
 * Single lookups cast the object CBO returns, and lists come back as untyped ArrayLists of
 * EmailTemplateInfo. Writes unpack the info object into separate provider arguments.
 */
namespace Valvilio.DNN.Modules.Registration
{
    using System.Collections;
    using DotNetNuke.Common.Utilities;

    public class EmailTemplateController
    {
        #region Public Methods
        public EmailTemplateInfo GetEmailTemplate(int templateID, int moduleId)
        {
            // The lookup is keyed by both the template id and the module id, so an id alone does
            // not select the row.
            return (EmailTemplateInfo)CBO.FillObject(DataProvider.Instance().GetEmailTemplate(templateID, moduleId), typeof(EmailTemplateInfo));
        }
        public EmailTemplateInfo GetEmailTemplateByName(string Name, int moduleId)
        {
            return (EmailTemplateInfo)CBO.FillObject(DataProvider.Instance().GetEmailTemplateByName(Name, moduleId), typeof(EmailTemplateInfo));
        }


        public ArrayList ListEmailTemplates()
        {
            // Unlike ListEmailTemplatesByModuleID, this passes no module filter to the provider.
            return CBO.FillCollection(DataProvider.Instance().ListEmailTemplate(), typeof(EmailTemplateInfo));
        }
        public ArrayList ListEmailTemplatesByModuleID(int moduleID)
        {
            return CBO.FillCollection(DataProvider.Instance().ListEmailTemplatesByModuleID(moduleID), typeof(EmailTemplateInfo));
        }
        public int AddEmailTemplate(EmailTemplateInfo objEmailTemplate)
        {
            // TemplateID is not sent. The caller gets back whatever int the provider's add
            // returns.
            return DataProvider.Instance().AddEmailTemplate(objEmailTemplate.ModuleID, objEmailTemplate.Name, objEmailTemplate.Subject, objEmailTemplate.Template);
        }

        public void UpdateEmailTemplate(EmailTemplateInfo objEmailTemplate)
        {
            // Unlike AddEmailTemplate, this sends TemplateID along with the other four values.
            DataProvider.Instance().UpdateEmailTemplate(objEmailTemplate.TemplateID, objEmailTemplate.ModuleID, objEmailTemplate.Name, objEmailTemplate.Subject, objEmailTemplate.Template);
        }

        public void DeleteEmailTemplate(int templateID)
        {
            DataProvider.Instance().DeleteEmailTemplate(templateID);
        }
        #endregion
    }
}
