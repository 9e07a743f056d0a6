using System;

namespace Valvilio.DNN.Modules.BillingMgr
{
    /// <summary>
    /// An employee of the merchant, with the DNN login that links the person to a site user.
    /// Filled by CBO from the employee procedures (column = property).
    /// </summary>
    public sealed class BillMgrEmployeeInfo
    {
        public int EmployeeID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string Zip { get; set; }
        public string HomePhone { get; set; }
        public string CellPhone { get; set; }
        public string WorkPhone { get; set; }
        public string Email { get; set; }
        public bool Salaried { get; set; }
        public string DNNLogin { get; set; }
        public string Notes { get; set; }
        public int TabModuleId { get; set; }
        public int PortalID { get; set; }
    }
}
