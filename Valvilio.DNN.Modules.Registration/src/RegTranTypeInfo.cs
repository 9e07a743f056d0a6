/*
 * Serializable lookup record pairing a TranTypeID with its TranType name within a portal;
 * RegTranHeaderInfo carries a TranTypeID of the same name and type.
 */
using System;

namespace Valvilio.DNN.Modules.Registration
{
	[Serializable()]
	public class RegTranTypeInfo
	{
		private int _TranTypeID;
		private string _TranType;
		private int _PortalID;

		public RegTranTypeInfo()
		{
		}

		public int TranTypeID
		{
			get { return _TranTypeID; }
			set { _TranTypeID = value; }
		}

		public string TranType
		{
			get { return _TranType; }
			set { _TranType = value; }
		}

		public int PortalID
		{
			get { return _PortalID; }
			set { _PortalID = value; }
		}
	}
}
