/*
 * Serializable settings record carrying PortalID and TabModuleID, holding a GavaToken with its
 * EnableGava switch, a TestMode flag, two list-box strings and billing terms text.
 */
using System;

namespace Valvilio.DNN.Modules.Registration
{
	[Serializable()]
	public class RegSettingsInfo
	{
		/// <summary>
		/// GavaToken and EnableGava are stored independently; the class does not check that a token
		/// exists when the flag is true.
		/// </summary>
		private string _gavaToken;
		private bool _enableGava;
		private bool _testMode;
		private string _step1ListBox;
		private string _confListBox;
		private string _billingTerms;
		private int _portalID;
		private int _tabModuleID;

		public RegSettingsInfo()
		{
		}

		public string GavaToken
		{
			get { return _gavaToken; }
			set { _gavaToken = value; }
		}

		public bool EnableGava
		{
			get { return _enableGava; }
			set { _enableGava = value; }
		}

		public bool TestMode
		{
			get { return _testMode; }
			set { _testMode = value; }
		}

		public string Step1ListBox
		{
			get { return _step1ListBox; }
			set { _step1ListBox = value; }
		}

		public string ConfListBox
		{
			get { return _confListBox; }
			set { _confListBox = value; }
		}

		public string BillingTerms
		{
			get { return _billingTerms; }
			set { _billingTerms = value; }
		}

		public int TabModuleID
		{
			get { return _tabModuleID; }
			set { _tabModuleID = value; }
		}

		public int PortalID
		{
			get { return _portalID; }
			set { _portalID = value; }
		}
	}
}
