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

        /// <summary>
        /// Gets or sets the country text.
        /// </summary>
        /// <value>The country text.</value>
        public string CountryText
        {
            // CountryText and Country share one backing value, so setting either one overwrites
            // the other.
            get { return Country; }
            set { Country = value; }
        }

        /// <summary>
        /// Gets or sets the state text.
        /// </summary>
        /// <value>The state text.</value>
        public string StateText
        {
            // StateText and State share one backing value, so setting either one overwrites the
            // other.
            get { return State; }
            set { State = value; }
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
            // This runs after State is assigned and writes the same value. State therefore ends up
            // as the source's StateText.
            StateText = customer.StateText;
            Country = customer.Country;
            // This overwrites the Country assigned just above. For example, Country "US" followed
            // by CountryText "United States" leaves Country as "United States".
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
