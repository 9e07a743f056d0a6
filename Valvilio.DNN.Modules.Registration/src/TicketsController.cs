/*
 * Exposes ticket operations as static pass-throughs to the DataProvider singleton. Reads are
 * turned into TicketInfo objects through CBO, and writes send the given object unchanged.
 */
using System.Collections.Generic;
using DotNetNuke.Common.Utilities;
using Valvilio.DNN.Modules.BillingMgr;

namespace Valvilio.DNN.Modules.Registration
{
    public class TicketsController
    {
        public static int AddTicket(TicketInfo Ticket)
        {
            // Returns the provider's int result to the caller unchanged.
            return DataProvider.Instance().AddTicket(Ticket);
        }

        public static void UpdateTicket(TicketInfo Ticket)
        {
            DataProvider.Instance().UpdateTicket(Ticket);
        }

        public static void DeleteTicket(int ID)
        {
            DataProvider.Instance().DeleteTicket(ID);
        }

        public static TicketInfo GetTicketByID(int ID)
        {
            // FillObject<T> returns null when no ticket has this ID.
            return CBO.FillObject<TicketInfo>(DataProvider.Instance().GetTicketByID(ID));
        }
        public static ICollection<TicketInfo> ListTicketsByPayment(int PayHistID, int PortalID)
        {
            // FillCollection yields an empty collection, not null, when nothing matches.
            return CBO.FillCollection<TicketInfo>(DataProvider.Instance().ListTicketsByPayment(PayHistID, PortalID));
        }
        public static ICollection<TicketInfo> ListTicketsByInvoice(string InvoiceNo, int PortalID)
        {
            return CBO.FillCollection<TicketInfo>(DataProvider.Instance().ListTicketsByInvoice(InvoiceNo, PortalID));
        }
    }
}
