/*
 * Wraps one string Value, read and set with no checks.
 */
using System.Xml.Serialization;


namespace Valvilio.Modules.Gateway.EwayRapid
{
	public class Option
	{
		private string _Value;

		public string Value
		{
			get { return _Value; }
			set { _Value = value; }
		}

		public Option()
		{
		}
	}
}
