namespace Valvilio.Modules.Gateway.ARB
{
    /// <summary>
    /// Outcome of a subscription update at the gateway
    /// </summary>
    public class ArbResult
    {
        public bool Success { get; set; }
    }
}
