/*
 * Builds an ICustomer from a BillMgrCustomerInfo by copying its contact and login fields and
 * recording the requesting client's address. CountryText and StateText read and write Country and
 * State, so each pair of names always shares one value.
 */
using System;
using System.Web;
using Valvilio.Modules.Common;

namespace Valvilio.DNN.Modules.BillingMgr
{
    public class BillMgrCustomer : BillMgrCustomerInfo, ICustomer
    {
        public string IPAddress { get; set; }
        public DateTime AnniversaryDate { get; set; }
        public string CountryText 
        {
            get { return this.Country; }
            set { this.Country = value; }
        }
        public string StateText 
        {
            get { return this.State; }
            set { this.State = value; }
        }
        /// <summary>
        /// Needs a live HTTP request, because HttpContext.Current is null outside one and the
        /// IPAddress line then throws. CustomerType, Password, PortalID and the UDTB values are not
        /// copied, and AnniversaryDate stays DateTime.MinValue.
        /// </summary>
        public BillMgrCustomer(BillMgrCustomerInfo customer)
        {
            this.CustomerID = customer.CustomerID;
            this.CompanyName = customer.CompanyName;
            this.FirstName = customer.FirstName;
            this.LastName = customer.LastName;
            this.Address1 = customer.Address1;
            this.Address2 = customer.Address2;
            this.City = customer.City;
            this.State = customer.State;
            this.Country = customer.Country;
            this.Zip = customer.Zip;
            this.Email = customer.Email;
            this.HomePhone = customer.HomePhone;
            this.CellPhone = customer.CellPhone;
            this.WorkPhone = customer.WorkPhone;
            this.DNNLogin = customer.DNNLogin;
            this.AuthCustomerID = customer.AuthCustomerID;
            this.IPAddress = HttpContext.Current.Request.UserHostAddress;
        }
    }
}
