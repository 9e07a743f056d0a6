/*
 * Member and sale prices with status and role, passed to IVariant.ApplyDiscount.
 */
namespace Valvilio.Modules.Common
{
	public interface IDiscount
	{
		decimal MemberPrice { get; set; }
		decimal SalePrice { get; set; }

		string LifecycleStatus { get; set; }
		string RoleName { get; set; }
	}
}
