using System;
using System.Web;
using Valvilio.Modules.Common;

namespace Valvilio.DNN.Modules.Registration
{
    /// <summary>
    /// Wraps a RegCustomerInfo so the shared checkout layer can use it as an ICustomer. The values
    /// are copied once, at construction.
    /// </summary>
    public class RegCustomer : RegCustomerInfo, ICustomer
    {
        public string IPAddress { get; set; }
        /// <summary>
        /// The constructor does not set this, so it stays DateTime.MinValue until assigned.
        /// </summary>
        public DateTime AnniversaryDate { get; set; }

        private string _countryText;
        private string _stateText;

        /// <summary>
        /// Gets or sets the country text.
        /// </summary>
        /// <value>The country text.</value>
        public string CountryText
        {
            // CountryText has its own backing value and falls back to Country when it is not set.
            get { return _countryText ?? Country; }
            set { _countryText = value; }
        }

        /// <summary>
        /// Gets or sets the state text.
        /// </summary>
        /// <value>The state text.</value>
        public string StateText
        {
            // StateText has its own backing value and falls back to State when it is not set.
            get { return _stateText ?? State; }
            set { _stateText = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valvilio.DNN.Modules.Registration.RegCustomer"/> class.
        /// </summary>
        /// <param name="customer">The <see cref="T:Valvilio.DNN.Modules.Registration.RegCustomerInfo"/> to copy into the new <see cref="T:Valvilio.DNN.Modules.Registration.RegCustomer"/>.</param>
        public RegCustomer(RegCustomerInfo customer)
        {
            CustomerID = customer.CustomerID;
            CompanyName = customer.CompanyName;
            FirstName = customer.FirstName;
            LastName = customer.LastName;
            Address1 = customer.Address1;
            Address2 = customer.Address2;
            City = customer.City;
            State = customer.State;
            // StateText is stored separately, so State keeps the source's code.
            StateText = customer.StateText;
            Country = customer.Country;
            // CountryText is stored separately, so Country keeps the source's code.
            CountryText = customer.CountryText;
            Zip = customer.Zip;
            Email = customer.Email;
            HomePhone = customer.HomePhone;
            CellPhone = customer.CellPhone;
            WorkPhone = customer.WorkPhone;
            DNNLogin = customer.DNNLogin;
            Website = customer.Website;
            AuthCustomerID = customer.AuthCustomerID;
            // Taken from the current request. Outside a request, for example in a scheduled job,
            // it falls back to the loopback address.
            IPAddress = HttpContext.Current?.Request?.UserHostAddress ?? "127.0.0.1";
        }
    }
}
