/*
 * Plain record tying a numbered ticket to an invoice number, payment history entry, order and
 * portal, with creator and updater IDs and their timestamps.
 */
using System;

namespace Valvilio.DNN.Modules.BillingMgr
{
    public sealed class TicketInfo
    {
        public int ID { get; set; }
        public string InvoiceNo { get; set; }
        public int PayHistID { get; set; }
        public int OrderID { get; set; }
        public long TicketNumber { get; set; }
        public DateTime DateCreated { get; set; }
        public int CreatedBy { get; set; }
        public DateTime DateUpdated { get; set; }
        public int UpdatedBy { get; set; }
        public int PortalID { get; set; }
    }
}
