using System;

namespace Valvilio.DNN.Modules.Registration
{
	/// <summary>
	/// A conditional role rule of a product: when the buyer holds the roles RoleIDs (Operator 0 = all of them, 1 = any),
	/// Action (0 = add, 1 = remove) applies to the roles AffectedRoleIDs.
	/// </summary>
	public class ConditionalDNNRole
	{
		public int[] RoleIDs { get; set; }

		public short Operator { get; set; }

		public short Action { get; set; }

		public int[] AffectedRoleIDs { get; set; }
	}
}
