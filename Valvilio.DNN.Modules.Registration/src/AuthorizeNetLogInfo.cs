/*
 * Holds one logged gateway post as a flat record: an id, forty x_-prefixed fields carrying
 * response, billing, shipping and amount data, and a creation time. Each private field backs one
 * public read/write property with no logic in between. The full constructor fills every property
 * from its argument in declaration order. The parameterless constructor and public setters let the
 * object be built empty and filled one property at a time, as XmlSerializer requires;
 * System.Xml.Serialization is imported, but no attribute from it is applied.
 */
using System;
using System.Xml.Serialization;

namespace Valvilio.DNN.Modules.Registration
{
	public class AuthorizeNetLogInfo
	{
		/// <summary>
		/// Identifies the log row itself, apart from the gateway's own x_trans_id, and stays 0 on
		/// an object built with the empty constructor.
		/// </summary>
		private int _silentPostID;
		/// <summary>
		/// The response code and reason code are ints while the subcode is a string, so whoever
		/// builds this object must parse the first two from the posted text; a value that is not a
		/// number cannot be held here.
		/// </summary>
		private int _x_response_code;
		private string _x_response_subcode;
		private int _x_response_reason_code;
		private string _x_response_reason_text;
		private string _x_auth_code;
		private string _x_avs_code;
		private string _x_trans_id;
		private string _x_invoice_num;
		private string _x_description;
		/// <summary>
		/// The money fields (x_amount, x_tax, x_duty, x_freight) are decimal, so a posted 19.99 is
		/// held exactly rather than as the nearest binary fraction; all four are 0 when unset.
		/// </summary>
		private decimal _x_amount;
		private string _x_method;
		private string _x_type;
		private string _x_cust_id;
		private string _x_first_name;
		private string _x_last_name;
		private string _x_company;
		private string _x_address;
		private string _x_city;
		private string _x_state;
		private string _x_zip;
		private string _x_country;
		private string _x_phone;
		private string _x_fax;
		private string _x_email;
		private string _x_ship_to_first_name;
		private string _x_ship_to_last_name;
		private string _x_ship_to_company;
		private string _x_ship_to_address;
		private string _x_ship_to_city;
		private string _x_ship_to_state;
		private string _x_ship_to_zip;
		private string _x_ship_to_country;
		private decimal _x_tax;
		private decimal _x_duty;
		private decimal _x_freight;
		/// <summary>
		/// Tax-exempt is text, not bool, so whatever flag string was given is stored unchanged.
		/// </summary>
		private string _x_tax_exempt;
		private string _x_po_num;
		/// <summary>
		/// The hash is held as received; this class only stores it and compares it against nothing.
		/// </summary>
		private string _x_MD5_Hash;
		private string _x_cvv2_resp_code;
		private string _x_cavv_response;
		/// <summary>
		/// Stays DateTime.MinValue when the empty constructor is used and nothing sets DateCreated.
		/// </summary>
		private DateTime _DateCreated;

		/// <summary>
		/// Leaves every string null, every number 0 and DateCreated at DateTime.MinValue, so
		/// callers must set whatever they later read.
		/// </summary>
		public AuthorizeNetLogInfo()
		{
		}

 		/// <summary>
 		/// Takes all forty-two values by position, and most of them are strings. Swapping two
 		/// neighbouring arguments such as x_city and x_state therefore compiles and stores each
 		/// value in the wrong property.
 		/// </summary>
 		public AuthorizeNetLogInfo(int silentPostID, int x_response_code, string x_response_subcode, int x_response_reason_code, string x_response_reason_text, string x_auth_code, string x_avs_code, string x_trans_id, string x_invoice_num, string x_description, decimal x_amount, string x_method, string x_type, string x_cust_id, string x_first_name, string x_last_name, string x_company, string x_address, string x_city, string x_state, string x_zip, string x_country, string x_phone, string x_fax, string x_email, string x_ship_to_first_name, string x_ship_to_last_name, string x_ship_to_company, string x_ship_to_address, string x_ship_to_city, string x_ship_to_state, string x_ship_to_zip, string x_ship_to_country, decimal x_tax, decimal x_duty, decimal x_freight, string x_tax_exempt, string x_po_num, string x_MD5_Hash, string x_cvv2_resp_code, string x_cavv_response, DateTime DateCreated)
		{
			// Assigns through the properties rather than the fields. The setters are plain stores,
			// so the result is the same, but any check later added to a setter would also run
			// here.
			this.SilentPostID = silentPostID;
			this.x_response_code = x_response_code;
			this.x_response_subcode = x_response_subcode;
			this.x_response_reason_code = x_response_reason_code;
			this.x_response_reason_text = x_response_reason_text;
			this.x_auth_code = x_auth_code;
			this.x_avs_code = x_avs_code;
			this.x_trans_id = x_trans_id;
			this.x_invoice_num = x_invoice_num;
			this.x_description = x_description;
			this.x_amount = x_amount;
			this.x_method = x_method;
			this.x_type = x_type;
			this.x_cust_id = x_cust_id;
			this.x_first_name = x_first_name;
			this.x_last_name = x_last_name;
			this.x_company = x_company;
			this.x_address = x_address;
			this.x_city = x_city;
			this.x_state = x_state;
			this.x_zip = x_zip;
			this.x_country = x_country;
			this.x_phone = x_phone;
			this.x_fax = x_fax;
			this.x_email = x_email;
			this.x_ship_to_first_name = x_ship_to_first_name;
			this.x_ship_to_last_name = x_ship_to_last_name;
			this.x_ship_to_company = x_ship_to_company;
			this.x_ship_to_address = x_ship_to_address;
			this.x_ship_to_city = x_ship_to_city;
			this.x_ship_to_state = x_ship_to_state;
			this.x_ship_to_zip = x_ship_to_zip;
			this.x_ship_to_country = x_ship_to_country;
			this.x_tax = x_tax;
			this.x_duty = x_duty;
			this.x_freight = x_freight;
			this.x_tax_exempt = x_tax_exempt;
			this.x_po_num = x_po_num;
			this.x_MD5_Hash = x_MD5_Hash;
			this.x_cvv2_resp_code = x_cvv2_resp_code;
			this.x_cavv_response = x_cavv_response;
			// The parameter is named DateCreated like the property, so the bare name refers to the
			// argument and this. is what reaches the property.
			this.DateCreated = DateCreated;
		}

        /// <summary>
        /// From here to the end these are plain getter and setter pairs: each reads or writes only
        /// its own backing field, with no validation, trimming or change tracking.
        /// </summary>
        public int SilentPostID
        {
            get { return this._silentPostID; }
            set { this._silentPostID = value; }
        }

        /// <summary>
        /// Stores whatever int it is given; no range of codes is checked here.
        /// </summary>
        public int x_response_code
        {
            get { return this._x_response_code; }
            set { this._x_response_code = value; }
        }

        public string x_response_subcode
        {
            get { return this._x_response_subcode; }
            set { this._x_response_subcode = value; }
        }

        public int x_response_reason_code
        {
            get { return this._x_response_reason_code; }
            set { this._x_response_reason_code = value; }
        }

        public string x_response_reason_text
        {
            get { return this._x_response_reason_text; }
            set { this._x_response_reason_text = value; }
        }

        public string x_auth_code
        {
            get { return this._x_auth_code; }
            set { this._x_auth_code = value; }
        }

        public string x_avs_code
        {
            get { return this._x_avs_code; }
            set { this._x_avs_code = value; }
        }

        public string x_trans_id
        {
            get { return this._x_trans_id; }
            set { this._x_trans_id = value; }
        }

        public string x_invoice_num
        {
            get { return this._x_invoice_num; }
            set { this._x_invoice_num = value; }
        }

        public string x_description
        {
            get { return this._x_description; }
            set { this._x_description = value; }
        }

        /// <summary>
        /// The amount is not tied to tax, duty or freight; nothing here sums them or checks one
        /// against another.
        /// </summary>
        public decimal x_amount
        {
            get { return this._x_amount; }
            set { this._x_amount = value; }
        }

        public string x_method
        {
            get { return this._x_method; }
            set { this._x_method = value; }
        }

        public string x_type
        {
            get { return this._x_type; }
            set { this._x_type = value; }
        }

        public string x_cust_id
        {
            get { return this._x_cust_id; }
            set { this._x_cust_id = value; }
        }

        public string x_first_name
        {
            get { return this._x_first_name; }
            set { this._x_first_name = value; }
        }

        public string x_last_name
        {
            get { return this._x_last_name; }
            set { this._x_last_name = value; }
        }

        public string x_company
        {
            get { return this._x_company; }
            set { this._x_company = value; }
        }

        public string x_address
        {
            get { return this._x_address; }
            set { this._x_address = value; }
        }

        public string x_city
        {
            get { return this._x_city; }
            set { this._x_city = value; }
        }

        public string x_state
        {
            get { return this._x_state; }
            set { this._x_state = value; }
        }

        public string x_zip
        {
            get { return this._x_zip; }
            set { this._x_zip = value; }
        }

        public string x_country
        {
            get { return this._x_country; }
            set { this._x_country = value; }
        }

        public string x_phone
        {
            get { return this._x_phone; }
            set { this._x_phone = value; }
        }

        public string x_fax
        {
            get { return this._x_fax; }
            set { this._x_fax = value; }
        }

        public string x_email
        {
            get { return this._x_email; }
            set { this._x_email = value; }
        }

        public string x_ship_to_first_name
        {
            get { return this._x_ship_to_first_name; }
            set { this._x_ship_to_first_name = value; }
        }

        public string x_ship_to_last_name
        {
            get { return this._x_ship_to_last_name; }
            set { this._x_ship_to_last_name = value; }
        }

        public string x_ship_to_company
        {
            get { return this._x_ship_to_company; }
            set { this._x_ship_to_company = value; }
        }

        public string x_ship_to_address
        {
            get { return this._x_ship_to_address; }
            set { this._x_ship_to_address = value; }
        }

        public string x_ship_to_city
        {
            get { return this._x_ship_to_city; }
            set { this._x_ship_to_city = value; }
        }

        public string x_ship_to_state
        {
            get { return this._x_ship_to_state; }
            set { this._x_ship_to_state = value; }
        }

        public string x_ship_to_zip
        {
            get { return this._x_ship_to_zip; }
            set { this._x_ship_to_zip = value; }
        }

        public string x_ship_to_country
        {
            get { return this._x_ship_to_country; }
            set { this._x_ship_to_country = value; }
        }

        /// <summary>
        /// Tax, duty and freight are independent decimals, so a record with only x_amount set
        /// reports 0 for all three.
        /// </summary>
        public decimal x_tax
        {
            get { return this._x_tax; }
            set { this._x_tax = value; }
        }

        public decimal x_duty
        {
            get { return this._x_duty; }
            set { this._x_duty = value; }
        }

        public decimal x_freight
        {
            get { return this._x_freight; }
            set { this._x_freight = value; }
        }

        public string x_tax_exempt
        {
            get { return this._x_tax_exempt; }
            set { this._x_tax_exempt = value; }
        }

        public string x_po_num
        {
            get { return this._x_po_num; }
            set { this._x_po_num = value; }
        }

        /// <summary>
        /// Returns the stored string unchanged, or null if it was never set.
        /// </summary>
        public string x_MD5_Hash
        {
            get { return this._x_MD5_Hash; }
            set { this._x_MD5_Hash = value; }
        }

        public string x_cvv2_resp_code
        {
            get { return this._x_cvv2_resp_code; }
            set { this._x_cvv2_resp_code = value; }
        }

        public string x_cavv_response
        {
            get { return this._x_cavv_response; }
            set { this._x_cavv_response = value; }
        }

        /// <summary>
        /// Set by the constructor's last argument or directly; no code in this class stamps the
        /// current time.
        /// </summary>
        public DateTime DateCreated
        {
            get { return this._DateCreated; }
            set { this._DateCreated = value; }
        }

    }
}
