/*
 * Holds one settable string property, Whatever, and has no behavior.
 */
namespace Valvilio.DNN.Modules.MerchantConsole
{
    public class CustomEntity
    {
        public string Whatever { get; set; }
    }
}
