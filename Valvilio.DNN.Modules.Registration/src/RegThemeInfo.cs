/*
 * Serializable pair of strings naming a theme color and its value, stored exactly as set with no
 * format check.
 */
using System;

namespace Valvilio.DNN.Modules.Registration
{
	[Serializable()]
	public class RegThemeInfo
	{
		private string _Color;
		private string _ColorValue;

		public RegThemeInfo()
		{
		}

		public string Color
		{
			get { return _Color; }
			set { _Color = value; }
		}

		public string ColorValue
		{
			get { return _ColorValue; }
			set { _ColorValue = value; }
		}
	}
}
