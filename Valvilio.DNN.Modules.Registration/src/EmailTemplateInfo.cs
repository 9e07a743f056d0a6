/*
 * Holds one email template as private fields behind plain get/set properties. The property names
 * are what CBO matches against data columns when EmailTemplateController fills instances. The
 * empty constructor lets CBO create an instance before it sets properties. The five-argument
 * constructor serves code that builds a template by hand.
 */
namespace Valvilio.DNN.Modules.Registration
{
    using DotNetNuke.Common.Utilities;

    public class EmailTemplateInfo
    {
        #region Private Variables
        private int _templateID;
        private int _moduleID;
        private string _name;
        private string _subject;
        private string _template;
        #endregion

        #region Constructors
        public EmailTemplateInfo()
        {
        }
        /// <summary>
        /// Assigns through the properties rather than the fields, so any logic later added to a
        /// setter also runs here.
        /// </summary>
        public EmailTemplateInfo(int templateID, int moduleID, string name, string subject, string template)
        {
            this.TemplateID = templateID;
            this.ModuleID = moduleID;
            this.Name = name;
            this.Subject = subject;
            this.Template = template;
        }
        #endregion

        #region Public Members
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
        #endregion
    }
}
