// Stand-in for the Authorize.Net SDK: the environments a request is run against and the switch that lets a test approve.
namespace AuthorizeNet
{
    /// <summary>
    /// The service a request would go to. The stand-in opens no connection, so it only names it.
    /// </summary>
    public class Environment
    {
        public static readonly Environment SANDBOX = new Environment("SANDBOX");
        public static readonly Environment PRODUCTION = new Environment("PRODUCTION");

        private readonly string _name;

        private Environment(string name)
        {
            _name = name;
        }

        public override string ToString()
        {
            return _name;
        }
    }

    /// <summary>
    /// How the stand-in answers. By default every request fails as it does for an unknown merchant;
    /// only a test sets Approve, and the controllers then answer as for an accepted merchant.
    /// </summary>
    public static class StandIn
    {
        public static bool Approve { get; set; }
    }
}
