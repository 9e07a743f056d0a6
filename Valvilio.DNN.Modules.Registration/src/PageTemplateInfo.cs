/*
 * Data holder for one page template, filled by CBO through its property names and read back by
 * PageTemplateController.
 */
namespace Valvilio.DNN.Modules.Registration
{
    public class PageTemplateInfo
    {
        #region PrivateMembers
        private int _templateID;
        private string _name;
        private int _tabModuleID;
        private int _portalID;
        #endregion

        #region Constructors
        /// <summary>
        /// CBO needs this parameterless constructor to create instances.
        /// </summary>
        public PageTemplateInfo() { }
        #endregion

        #region PublicMembers
        /// <summary>
        /// Carried for reads only, since the controller's add and update never send it.
        /// </summary>
        public int TemplateID
        {
            get { return _templateID; }
            set { _templateID = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public int TabModuleID
        {
            get { return _tabModuleID; }
            set { _tabModuleID = value; }
        }

        public int PortalID
        {
            get { return _portalID; }
            set { _portalID = value; }
        }
        #endregion
    }
}
