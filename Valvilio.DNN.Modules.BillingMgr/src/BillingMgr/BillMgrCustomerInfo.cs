/*
 * Carries one billing customer's contact, login and account fields as plain get/set properties
 * over private fields, with no validation, formatting or lookup. BillMgrCustomer derives from it
 * and copies a subset of these values in its constructor. DataProvider.BillMgrAddCustomerAdmin
 * takes a whole instance, while its update members take the fields one by one. Strings start null,
 * ints 0 and bools false until set.
 */
using System.Web;
using DotNetNuke.Security;

namespace Valvilio.DNN.Modules.BillingMgr
{
	/// <summary>
	/// BillMgrCustomer adds IPAddress, AnniversaryDate and the CountryText and StateText aliases on
	/// top of this class.
	/// </summary>
	public class BillMgrCustomerInfo
	{
		/// <summary>
		/// Leaves every property at its default, so an empty instance has CustomerID 0.
		/// </summary>
		public BillMgrCustomerInfo()
		{
		}


		private string _CompanyName;
		public string CompanyName
		{
			get
			{ 
				return _CompanyName;
			}
			set
			{
				_CompanyName = value;
			}
		}
        private string _CustomerType;
		public string CustomerType
		{
			get
			{ 
				return _CustomerType;
			}
			set
			{
				_CustomerType = value;
			}
		}

		private string _FullName;
		/// <summary>
		/// UDTB is backed by _udtb, declared after this property. BillMgrUpdateCustomer receives it
		/// as its udtb argument, while UDTB2 and UDTB3 have no argument there.
		/// </summary>
		public string UDTB
		{
			get
			{ 
				return _udtb;
			}
			set
			{
				_udtb = value;
			}
		}

		private string _udtb;


		private string _udtb2;
		public string UDTB2
		{
			get
			{ 
				return _udtb2;
			}
			set
			{
				_udtb2 = value;
			}
		}
		private string _udtb3;
		public string UDTB3
		{
			get
			{ 
				return _udtb3;
			}
			set
			{
				_udtb3 = value;
			}
		}

		private string _udf;
		public string UDF
		{
			get
			{ 
				return _udf;
			}
			set
			{
				_udf = value;
			}
		}
		private string _comments;
		public string Comments
		{
			get
			{ 
				return _comments;
			}
			set
			{
				_comments = value;
			}
		}

		/// <summary>
		/// Defaults to false and is the value passed as contact to BillMgrUpdateCustomer.
		/// </summary>
		private bool _Contact;
		public bool Contact
		{
			get
			{ 
				return _Contact;
			}
			set
			{
				_Contact = value;
			}
		}
		
		/// <summary>
		/// TabModuleId and PortalID are not copied by BillMgrCustomer's constructor, so they stay 0
		/// on the derived object unless set afterwards.
		/// </summary>
		private int _tabModuleId;
		public int TabModuleId
		{
			get
			{ 
				return _tabModuleId;
			}
			set
			{
				_tabModuleId = value;
			}
		}
		
		/// <summary>
		/// Defaults to 0 and is the key passed as customerID to DataProvider's update and delete
		/// members.
		/// </summary>
		private int _CustomerID;
		public int CustomerID
		{
			get
			{ 
				return _CustomerID;
			}
			set
			{
				_CustomerID = value;
			}
		}
		private string _FirstName;
		public string FirstName
		{
			get
			{ 
				return _FirstName;
			}
			set
			{
				_FirstName = value;
			}
		}
		private string _LastName;
		public string LastName
		{
			get
			{ 
				return _LastName;
			}
			set
			{
				_LastName = value;
			}
		}
		private string _Address1;
		public string Address1
		{
			get
			{ 
				return _Address1;
			}
			set
			{
				_Address1 = value;
			}
		}
		private string _Address2;
		public string Address2
		{
			get
			{ 
				return _Address2;
			}
			set
			{
				_Address2 = value;
			}
		}
		private string _City;
		public string City
		{
			get
			{ 
				return _City;
			}
			set
			{
				_City = value;
			}
		}
		private string _State;
		public string State
		{
			get
			{ 
				return _State;
			}
			set
			{
				_State = value;
			}
		}
		private string _Country;
		public string Country
		{
			get
			{ 
				return _Country;
			}
			set
			{
				_Country = value;
			}
		}
		private string _Zip;
		public string Zip
		{
			get
			{ 
				return _Zip;
			}
			set
			{
				_Zip = value;
			}
		}
		private string _HomePhone;
		public string HomePhone
		{
			get
			{ 
				return _HomePhone;
			}
			set
			{
				_HomePhone = value;
			}
		}
		private string _CellPhone;
		public string CellPhone
		{
			get
			{ 
				return _CellPhone;
			}
			set
			{
				_CellPhone = value;
			}
		}
		private string _WorkPhone;
		public string WorkPhone
		{
			get
			{ 
				return _WorkPhone;
			}
			set
			{
				_WorkPhone = value;
			}
		}
		private string _Email;
		public string Email
		{
			get
			{ 
				return _Email;
			}
			set
			{
				_Email = value;
			}
		}
		/// <summary>
		/// Held as given; it is passed to BillMgrUpdateCustomer but not copied by BillMgrCustomer's
		/// constructor.
		/// </summary>
		private string _Password;
		public string Password
		{
			get
			{ 
				return _Password;
			}
			set
			{
				_Password = value;
			}
		}
		private string _DNNLogin;
		public string DNNLogin
		{
			get
			{ 
				return _DNNLogin;
			}
			set
			{
				_DNNLogin = value;
			}
		}
		
		private string _CreditTerms;
		public string CreditTerms
		{
			get
			{ 
				return _CreditTerms;
			}
			set
			{
				_CreditTerms = value;
			}
		}
		private bool _SubscriptionCancelled;
		public bool SubscriptionCancelled
		{
			get
			{ 
				return _SubscriptionCancelled;
			}
			set
			{
				_SubscriptionCancelled = value;
			}
		}
		/// <summary>
		/// Copied by BillMgrCustomer's constructor along with the contact fields.
		/// </summary>
		private string _authCustomerID;
		public string AuthCustomerID
		{
			get
			{ 
				return _authCustomerID;
			}
			set
			{
				_authCustomerID = value;
			}
		}
		private int _PortalID;
		public int PortalID
		{
			get
			{ 
				return _PortalID;
			}
			set
			{
				_PortalID = value;
			}
		}
		/// <summary>
		/// MoreRecords and TotalRecords are ints that default to 0 and are not copied by
		/// BillMgrCustomer.
		/// </summary>
		private int _moreRecords;
		public int MoreRecords
		{
			get
			{ 
				return _moreRecords;
			}
			set
			{
				_moreRecords = value;
			}
		}
		private int _totalRecords;
		public int TotalRecords
		{
			get
			{ 
				return _totalRecords;
			}
			set
			{
				_totalRecords = value;
			}
		}
	}
}
