/*
 * Holds a subscription record and computes subscription dates. The helpers shift dates by business
 * days or business months, derive an end date from an interval name and an occurrence count, and
 * derive a start date from a setup mode. CalcSubStartDate uses AddBusinessDays for delayed starts.
 * The two Calc methods fall back to a fixed initial value parsed with Convert.ToDateTime.
 */
using System;

namespace Valvilio.Modules.Common
{
#pragma warning disable CA1034
    public sealed class ISubscription
    {
        public ISubscription(bool success, decimal amount, string interval, int occurances, DateTime createDate, DateTime subStartDate, string status, string authCode, string transID, string notes, int orderID, int productID, string gwCustID)
        {
            this.Success = success;
            this.Amount = amount;
            this.Interval = interval;
            this.Occurances = occurances;
            this.CreateDate = createDate;
            this.SubStartDate = subStartDate;
            this.Status = status;
            this.AuthCode = authCode;
            this.TransID = transID;
            this.Notes = notes;
            this.OrderID = orderID;
            this.ProductID = productID;
            this.GwCustID = gwCustID;
        }

#pragma warning disable CA1720
        public bool Success { get; set; }

        public decimal Amount { get; set; }

        public string Interval { get; set; }

        public int Occurances { get; set; }

        public DateTime CreateDate { get; set; }

        public DateTime SubStartDate { get; set; }

        public string Status { get; set; }

        public string AuthCode { get; set; }

        public string TransID { get; set; }

        public string Notes { get; set; }

        public int OrderID { get; set; }

        public int ProductID { get; set; }

        public string GwCustID { get; set; }
    }

    public sealed class ValvilioSubscription
    {
        public static DateTime AddBusinessDays(DateTime date, int nDays)
        {
            // Each step moves to the next weekday. Friday and Saturday jump to Monday, Sunday
            // advances two days to Tuesday, and other days advance one. Example: Thursday plus 2
            // gives Friday, then Monday. A zero or negative nDays returns date unchanged.
            for (var d = 0; d < nDays; d++)
            {
                switch (date.DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        date = date.AddDays(2);
                        break;
                    case DayOfWeek.Friday:
                    case DayOfWeek.Saturday:
                        date = date.AddDays(3);
                        break;
                    default:
                        date = date.AddDays(1);
                        break;
                }
            }

            return date;
        }

        public static DateTime AddBusinessMonths(DateTime date, int nMonths)
        {
            // AddMonths clamps to the last day of the month, so Jan 31 plus one month gives Feb 28
            // or 29. A result that falls on a weekend moves back to the preceding Friday.
            date = date.AddMonths(nMonths);

            switch (date.DayOfWeek)
            {
                case DayOfWeek.Saturday:
                    date = date.AddDays(-1);
                    break;
                case DayOfWeek.Sunday:
                    date = date.AddDays(-2);
                    break;
            }

            return date;
        }

        public static DateTime CalcSubEndDate(string subInterval, int subOccurances, DateTime recurringStartDate)
        {
            var subEndDate = Convert.ToDateTime("1/1/1753 12:00:00 AM");

            // When subOccurances is 9999, the end date is 50 years after the start, whatever the
            // interval.
            if (subOccurances == 9999)
            {
                subEndDate = recurringStartDate.AddYears(50);
                return subEndDate;
            }

            // Interval names must match exactly, including case; any other name returns the
            // initial value. Example: Quarterly with 4 occurrences adds 12 months, and 2Weeks with
            // 3 occurrences adds 42 days.
            switch (subInterval)
            {
                case "Daily":
                    subEndDate = recurringStartDate.AddDays(subOccurances);
                    break;
                case "Weekly":
                    subEndDate = recurringStartDate.AddDays(subOccurances * 7);
                    break;
                case "2Weeks":
                    subEndDate = recurringStartDate.AddDays(subOccurances * 14);
                    break;
                case "Monthly":
                    subEndDate = recurringStartDate.AddMonths(subOccurances);
                    break;
                case "2Months":
                    subEndDate = recurringStartDate.AddMonths(subOccurances * 2);
                    break;
                case "Quarterly":
                    subEndDate = recurringStartDate.AddMonths(subOccurances * 3);
                    break;
                case "Semiannual":
                    subEndDate = recurringStartDate.AddMonths(subOccurances * 6);
                    break;
                case "Yearly":
                    subEndDate = recurringStartDate.AddYears(subOccurances);
                    break;
            }

            return subEndDate;
        }

        public static DateTime CalcSubStartDate(string recurStartDateSetup, string recurStartDate, string recurStartYear)
        {
            var subStartDate = Convert.ToDateTime("1/1/1753 12:00:00 AM");

            // StartNow and any unknown mode use the current time. StartXDays parses recurStartDate
            // as a count of business days. PreDefined appends recurStartDate, such as "03-15", to
            // a year, where "0" means the current year. A value that cannot be parsed throws
            // FormatException.
            switch (recurStartDateSetup)
            {
                case "StartNow":
                    subStartDate = DateTime.Now;
                    break;
                case "StartXDays":
                    subStartDate = AddBusinessDays(DateTime.Now, Convert.ToInt32(recurStartDate));
                    break;
                case "PreDefined":
                    subStartDate = recurStartYear == "0" ? Convert.ToDateTime(DateTime.Now.Year + "-" + recurStartDate) : Convert.ToDateTime(recurStartYear + "-" + recurStartDate);

                    break;
                default:
                    subStartDate = DateTime.Now;
                    break;
            }

            return subStartDate;
        }
    }
}
