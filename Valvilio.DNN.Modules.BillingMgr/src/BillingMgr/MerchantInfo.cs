using System;

namespace Valvilio.DNN.Modules.BillingMgr
{
    /// <summary>
    /// The merchant of a portal: the company shown on invoices, its logo file, tax rate and
    /// invoice numbering seed. Filled by CBO from the merchant procedures (column = property).
    /// </summary>
    public sealed class MerchantInfo
    {
        public int MerchantID { get; set; }
        public string MerchantName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string Zip { get; set; }
        public string WorkPhone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public decimal TaxRate { get; set; }
        public string Logo { get; set; }
        public int PortalId { get; set; }
        public string TemplatePath { get; set; }
        public string PayURL { get; set; }
        public int InvoiceSeed { get; set; }
    }
}
