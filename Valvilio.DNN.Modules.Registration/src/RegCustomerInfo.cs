/*
 * Holds one customer record as a serializable set of plain read/write properties: contact and
 * address details, account and billing text, numbered user-defined fields, login names, dates,
 * portal and module ids, and two record counts. No property has logic, so paired values stay in
 * step only through the code that sets them. CheckoutController.SaveCustomer reads DNNLogin to
 * find an existing customer and otherwise adds this object as a new record. AddSubscription copies
 * CustomerID, DNNLogin, the names, the address fields and PortalID into the subscription it saves.
 */
using System;

namespace Valvilio.DNN.Modules.Registration
{
	[Serializable()]
	public class RegCustomerInfo
	{

		#region Private Declarations
		/// <summary>
		/// SaveCustomer hands back the id as its return value and does not itself assign it here;
		/// AddSubscription copies whatever CustomerID holds at that moment.
		/// </summary>
		int _CustomerID;
		string _FirstName;
		string _LastName;
		string _Address1;
		string _Address2;
		string _City;
		string _State;
		/// <summary>
		/// StateText and CountryText sit beside State and Country as separate values; nothing here
		/// derives one from the other.
		/// </summary>
		string _StateText;
		string _Country;
		string _countryText;
		string _Zip;
		string _HomePhone;
		string _CellPhone;
		string _WorkPhone;
		string _Fax;
		string _Email;
		string _Website;
		string _Password;
		string _AccountNo;
		/// <summary>
		/// AccountNo and MaskAccountNo are independent strings; this class does not compute the
		/// masked form from the account number.
		/// </summary>
		string _MaskAccountNo;
		string _ABAExpire;
		string _BillingAdress;
		string _BillingZip;
		string _CompanyName;
		string _TaxID;
		string _OwnerType;
		string _SignerFirstName;
		string _SignerLastName;
		string _udf;
		string _udf2;
		string _udf3;
		string _udcb1;
		string _udcb2;
		string _udrb1;
		string _udrb2;
		string _udrb3;
		string _udtb;
		string _udtb2;
		string _udtb3;
		string _udtb4;
		string _udtb5;
		string _udtb6;
		string _udtb7;
		string _udtb8;
		string _udtb9;
		string _udtb10;
		string _udtb11;
		string _udtb12;
		/// <summary>
		/// _udtb1 is declared after _udtb12 but backs UDTB1; UDTB and UDTB1 are two distinct
		/// fields, not two names for the same value.
		/// </summary>
		string _udtb1;
		/// <summary>
		/// Login and DNNLogin are separate fields, and SaveCustomer looks customers up by DNNLogin
		/// only, so a value set in Login alone does not find an existing record.
		/// </summary>
		string _Login;
		DateTime _uddate;
		string _comments;
		bool _Contact;
		string _fileUpload;
		bool _SubscriptionCancelled;
		System.DateTime _anniversaryDate;
		string _ipAddress;
		string _DNNLogin;
		string _CreditTerms;
		DateTime _dateCreated;
		int _tabModuleId;
		int _PortalID;
		/// <summary>
		/// The two record counts live on each customer object and default to 0; nothing in this
		/// class sets them.
		/// </summary>
		int _moreRecords;
		int _totalRecords;
		string _authCustomerID;
		
		#endregion

		#region Construtors
		public RegCustomerInfo()
		{ }
		#endregion

		#region Public Properties
		public int CustomerID
		{
			get{ return _CustomerID;}
			set{ _CustomerID = value;}
		}
		public string FirstName
		{
			get{ return _FirstName;}
			set{ _FirstName = value;}
		}
		public string LastName
		{
			get{ return _LastName;}
			set{ _LastName = value;}
		}
		public string Address1
		{
			get{ return _Address1;}
			set{ _Address1 = value;}
		}
		public string Address2
		{
			get{ return _Address2;}
			set{ _Address2 = value;}
		}
		public string City
		{
			get{ return _City;}
			set{ _City = value;}
		}
		public string State
		{
			get{ return _State;}
			set{ _State = value;}
		}
		public string StateText
		{
			get{ return _StateText;}
			set{ _StateText = value;}
		}
		public string Country
		{
			get{ return _Country;}
			set{ _Country = value;}
		}
		public string CountryText
		{
			get{ return _countryText;}
			set{ _countryText = value;}
		}
		public string Zip
		{
			get{ return _Zip;}
			set{ _Zip = value;}
		}
		public string HomePhone
		{
			get{ return _HomePhone;}
			set{ _HomePhone = value;}
		}
		public string CellPhone
		{
			get{ return _CellPhone;}
			set{ _CellPhone = value;}
		}
		public string WorkPhone
		{
			get{ return _WorkPhone;}
			set{ _WorkPhone = value;}
		}
		public string Fax
		{
			get{ return _Fax;}
			set{ _Fax = value;}
		}
		public string Email
		{
			get{ return _Email;}
			set{ _Email = value;}
		}
		public string Website
		{
			get{ return _Website;}
			set{ _Website = value;}
		}
		public string Password
		{
			get{ return _Password;}
			set{ _Password = value;}
		}
		public string CompanyName
		{
			get{ return _CompanyName;}
			set{ _CompanyName = value;}
		}
		public string TaxID
		{
			get{ return _TaxID;}
			set{ _TaxID = value;}
		}
		public string OwnerType
		{
			get{ return _OwnerType;}
			set{ _OwnerType = value;}
		}
		public string SignerFirstName
		{
			get{ return _SignerFirstName;}
			set{ _SignerFirstName = value;}
		}
		public string SignerLastName
		{
			get{ return _SignerLastName;}
			set{ _SignerLastName = value;}
		}
		public string AccountNo
		{
			get{ return _AccountNo;}
			set{ _AccountNo = value;}
		}
		public string MaskAccountNo
		{
			get{ return _MaskAccountNo;}
			set{ _MaskAccountNo = value;}
		}
		public string ABAExpire
		{
			get{ return _ABAExpire;}
			set{ _ABAExpire = value;}
		}
		public string BillingAdress
		{
			get{ return _BillingAdress;}
			set{ _BillingAdress = value;}
		}
		public string BillingZip
		{
			get{ return _BillingZip;}
			set{ _BillingZip = value;}
		}
		public string UDF
		{
			get{ return _udf;}
			set{ _udf = value;}
		}
		public string UDF2
		{
			get{ return _udf2;}
			set{ _udf2 = value;}
		}
		public string UDF3
		{
			get{ return _udf3;}
			set{ _udf3 = value;}
		}
		public string UDCB1
		{
			get{ return _udcb1;}
			set{ _udcb1 = value;}
		}
		public string UDCB2
		{
			get{ return _udcb2;}
			set{ _udcb2 = value;}
		}
		public string UDRB1
		{
			get{ return _udrb1;}
			set{ _udrb1 = value;}
		}
		public string UDRB2
		{
			get{ return _udrb2;}
			set{ _udrb2 = value;}
		}
		public string UDRB3
		{
			get{ return _udrb3;}
			set{ _udrb3 = value;}
		}
		public string UDTB
		{
			get{ return _udtb;}
			set{ _udtb = value;}
		}
		public string UDTB1
		{
			get{ return _udtb1;}
			set{ _udtb1 = value;}
		}
		public string UDTB2
		{
			get{ return _udtb2;}
			set{ _udtb2 = value;}
		}
		public string UDTB3
		{
			get{ return _udtb3;}
			set{ _udtb3 = value;}
		}
		public string UDTB4
		{
			get{ return _udtb4;}
			set{ _udtb4 = value;}
		}
		public string UDTB5
		{
			get{ return _udtb5;}
			set{ _udtb5 = value;}
		}
		public string UDTB6
		{
			get{ return _udtb6;}
			set{ _udtb6 = value;}
		}
		public string UDTB7
		{
			get{ return _udtb7;}
			set{ _udtb7 = value;}
		}
		public string UDTB8
		{
			get{ return _udtb8;}
			set{ _udtb8 = value;}
		}
		public string UDTB9
		{
			get{ return _udtb9;}
			set{ _udtb9 = value;}
		}
		public string UDTB10
		{
			get{ return _udtb10;}
			set{ _udtb10 = value;}
		}
		public string UDTB11
		{
			get{ return _udtb11;}
			set{ _udtb11 = value;}
		}
		public string UDTB12
		{
			get{ return _udtb12;}
			set{ _udtb12 = value;}
		}
		public string Comments
		{
			get{ return _comments;}
			set{ _comments = value;}
		}
		public bool Contact
		{
			get{ return _Contact;}
			set{ _Contact = value;}
		}
		public string FileUpload
		{
			get {return _fileUpload; }
			set { _fileUpload = value; }
		}
		/// <summary>
		/// Defaults to false like Contact, so a freshly built customer reads as not cancelled until
		/// something sets it.
		/// </summary>
		public bool SubscriptionCancelled
		{
			get{ return _SubscriptionCancelled;}
			set{ _SubscriptionCancelled = value;}
		}
		/// <summary>
		/// AnniversaryDate, UDDate and DateCreated are DateTime values that stay DateTime.MinValue
		/// until set.
		/// </summary>
		public DateTime AnniversaryDate
		{
			get {return _anniversaryDate; }
			set { _anniversaryDate = value; }
		}
		public DateTime UDDate
		{
			get{ return _uddate;}
			set{ _uddate = value;}
		}
		public int MoreRecords
		{
			get {return _moreRecords; }
			set { _moreRecords = value; }
		}
		public int TotalRecords
		{
			get {return _totalRecords; }
			set { _totalRecords = value; }
		}		
		public string IPAddress
		{
			get {return _ipAddress; }
			set { _ipAddress = value; }
		}
		/// <summary>
		/// In SaveCustomer, a null or empty DNNLogin skips the lookup and always creates a new
		/// customer record, so two saves with an empty login give two records. A login that matches
		/// returns the existing CustomerID without updating any other field.
		/// </summary>
		public string DNNLogin
		{
			get {return _DNNLogin; }
			set { _DNNLogin = value; }
		}
		public string CreditTerms
		{
			get {return _CreditTerms; }
			set { _CreditTerms = value; }
		}

		public string Login
		{
			get { return _Login;}
			set { _Login = value;}
		}

		public DateTime DateCreated
		{
			get	{ return _dateCreated; }
			set { _dateCreated = value; }
		}
		public int TabModuleId
		{
			get {return _tabModuleId; }
			set { _tabModuleId = value; }	
		}
		/// <summary>
		/// AddSubscription copies this into the subscription; it is not checked against the
		/// portalId that GiveRoles receives.
		/// </summary>
		public int PortalID
		{
			get {return _PortalID; }
			set { _PortalID = value; }	
		}
		/// <summary>
		/// Null until set, like every string property here.
		/// </summary>
		public string AuthCustomerID
		{
			get{ return _authCustomerID; }
			set { _authCustomerID = value; }
		}
		#endregion
	}
}
