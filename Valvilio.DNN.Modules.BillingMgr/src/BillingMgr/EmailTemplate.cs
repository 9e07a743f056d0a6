/*
 * Reads and writes module email templates through a thin controller over the shared DataProvider
 * singleton. Each read method passes the IDataReader the provider returns to DNN's CBO helper,
 * which builds EmailTemplateInfo objects by matching column names to property names. The query's
 * columns must therefore be named TemplateID, ModuleID, Name, Subject and Template to be picked
 * up. Writes pass the info object's fields to the provider one by one: insert returns the new ID,
 * while update and delete return nothing. The controller keeps no state of its own, so its methods
 * can be called in any order.
 */
using System.Collections;
using System.Data;
using DotNetNuke.Common.Utilities;

namespace Valvilio.DNN.Modules.BillingMgr
{
    public class EmailTemplateController
    {
        /// <summary>
        /// Gets the informaiton for a specific email template by ID
        /// </summary>
        /// <param name="templateID"></param>
        /// <param name="moduleId"></param>
        /// <returns></returns>
        public EmailTemplateInfo GetEmailTemplate(int templateID, int moduleId)
        {
            IDataReader dr = DataProvider.Instance().GetEmailTemplate(templateID, moduleId);
            // FillObject builds a single EmailTemplateInfo from the reader's row, setting each
            // property whose name matches a column.
            return (EmailTemplateInfo)CBO.FillObject(dr, typeof(EmailTemplateInfo));
        }

        /// <summary>
        /// Gets the information for a specific email template by name
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="moduleId"></param>
        /// <returns></returns>
        public EmailTemplateInfo GetEmailTemplateByName(string Name, int moduleId)
        {
            IDataReader dr = DataProvider.Instance().GetEmailTemplateByName(Name, moduleId);
            return (EmailTemplateInfo)CBO.FillObject(dr, typeof(EmailTemplateInfo));
        }

        /// <summary>
        /// Lists the email templates that are currently in the system
        /// </summary>
        /// <returns></returns>
        public ArrayList ListEmailTemplates()
        {
            // Unlike ListEmailTemplatesByModuleID, this passes no module ID to the provider.
            IDataReader dr = DataProvider.Instance().ListEmailTemplate();
            // FillCollection maps every row into an EmailTemplateInfo and returns an ArrayList,
            // which this cast relies on; a query with no rows gives an empty list.
            return (ArrayList)CBO.FillCollection(dr, typeof(EmailTemplateInfo));
        }

        /// <summary>
        /// Gets a list of all of the email templates per module
        /// </summary>
        /// <param name="moduleID"></param>
        /// <returns></returns>
        public ArrayList ListEmailTemplatesByModuleID(int moduleID)
        {
            IDataReader dr = DataProvider.Instance().ListEmailTemplatesByModuleID(moduleID);
            return (ArrayList)CBO.FillCollection(dr, typeof(EmailTemplateInfo));
        }
        
        /// <summary>
        /// Adds an email template to the system
        /// </summary>
        /// <param name="objEmailTemplate"></param>
        /// <returns></returns>
        public int AddEmailTemplate(EmailTemplateInfo objEmailTemplate)
        {
            int newId = 0;
            // TemplateID on the argument is not sent; the ID comes back from the provider and is
            // returned as-is, so the initial 0 is always replaced.
            newId = DataProvider.Instance().AddEmailTemplate(objEmailTemplate.ModuleID, objEmailTemplate.Name, objEmailTemplate.Subject, objEmailTemplate.Template);
            return newId;
        }
        
        public void UpdateEmailTemplate(EmailTemplateInfo objEmailTemplate)
        {
            // TemplateID selects the row to change, and every other field, including ModuleID, is
            // sent as the new value.
            DataProvider.Instance().UpdateEmailTemplate(objEmailTemplate.TemplateID, objEmailTemplate.ModuleID, objEmailTemplate.Name, objEmailTemplate.Subject, objEmailTemplate.Template);
        }

        public void DeleteEmailTemplate(int templateID)
        {
            DataProvider.Instance().DeleteEmailTemplate(templateID);
        }
    }

    public class EmailTemplateInfo
    {
        private int _templateID;
        private int _moduleID;
        private string _name;
        private string _subject;
        private string _template;

         /// <summary>
         /// CBO needs this parameterless constructor to create instances before filling their
         /// properties from the reader.
         /// </summary>
         public EmailTemplateInfo()
        {
        }

        /// <summary>
        /// Assigns through the properties, so an object built here has the same shape as one filled
        /// by CBO.
        /// </summary>
        public EmailTemplateInfo(int templateID, int moduleID, string name, string subject, string template)
        {
            TemplateID = templateID;
            ModuleID = moduleID;
            Name = name;
            Subject = subject;
            Template = template;
        }

        public int TemplateID
        {
            get { return _templateID; }
            set { _templateID = value; }
        }

        public int ModuleID
        {
            get { return _moduleID; }
            set { _moduleID = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        public string Template
        {
            get { return _template; }
            set { _template = value; }
        }
    }
}
