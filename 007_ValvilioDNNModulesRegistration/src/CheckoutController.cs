namespace Valvilio.DNN.Modules.Registration
{
	/// <summary>
	/// Has no members yet; it only gives checkout logic a class to live in.
	/// </summary>
	public class CheckoutController
	{
		public CheckoutController()
		{
		}
	}
}
