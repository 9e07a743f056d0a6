namespace Valvilio.DNN.Modules.BillingMgr
{
    /// <summary>
    /// An invoice template: its HTML for one portal and one language. Filled by CBO from the
    /// invoice template procedures (column = property).
    /// </summary>
    public sealed class InvoiceTemplateInfo
    {
        public string Name { get; set; }
        public string Template { get; set; }
        public int PortalID { get; set; }
        public string LanguageLocale { get; set; }
    }
}
