/*
 * Wraps the data provider for page template records and maps reads onto PageTemplateInfo through
 * CBO. Every call is scoped by both a tab module id and a portal id. Add and update send the same
 * three values: name, tab module id and portal id. Neither sends TemplateID.
 */
namespace Valvilio.DNN.Modules.Registration
{
    using System.Collections;
    using DotNetNuke.Common.Utilities;

    public class PageTemplateController
    {
        #region Public Methods
        public PageTemplateInfo GetPageTemplate(string name, int tabModuleID, int portalID)
        {
            // A single template is found by its name together with the tab module and portal, not
            // by TemplateID.
            return (PageTemplateInfo)CBO.FillObject(DataProvider.Instance().GetPageTemplate(name, tabModuleID, portalID), typeof(PageTemplateInfo));
        }
        public ArrayList ListPageTemplatesByPortalID(int tabModuleID, int portalID)
        {
            return CBO.FillCollection(DataProvider.Instance().ListPageTemplatesByPortalID(tabModuleID, portalID), typeof(PageTemplateInfo));
        }
        public void AddPageTemplate(PageTemplateInfo objPageTemplate)
        {
            DataProvider.Instance().AddPageTemplate(objPageTemplate.Name, objPageTemplate.TabModuleID, objPageTemplate.PortalID);
        }
        public void UpdatePageTemplate(PageTemplateInfo objPageTemplate)
        {
            // This sends exactly what AddPageTemplate sends. TemplateID on the object is never
            // passed.
            DataProvider.Instance().UpdatePageTemplate(objPageTemplate.Name, objPageTemplate.TabModuleID, objPageTemplate.PortalID);
        }
        public void DeletePageTemplate(string name, int tabModuleID, int portalID)
        {
            DataProvider.Instance().DeletePageTemplate(name, tabModuleID, portalID);
        }
        #endregion
    }
}
