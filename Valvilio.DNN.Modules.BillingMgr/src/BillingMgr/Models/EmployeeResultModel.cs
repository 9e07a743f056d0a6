/*
 * Holds a sequence of employee records in Results; GetEnumerator lets foreach walk it directly and
 * ToDynamicList copies it into a new List, so Results must be set first.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Valvilio.DNN.Modules.BillingMgr.Models
{
    public class EmployeeResultModel
    {
        public IEnumerable<BillMgrEmployeeInfo> Results { get; set; }

        public System.Collections.Generic.IEnumerator<BillMgrEmployeeInfo> GetEnumerator()
        {
            return Results.GetEnumerator();
        }

        public List<BillMgrEmployeeInfo> ToDynamicList()
        {
            return Results.ToList();
        }
    }
}
