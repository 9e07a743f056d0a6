namespace Valvilio.Modules.Common
{
    /// <summary>
    /// Values shared by the gateways. Internal, so that it does not clash with
    /// DotNetNuke.Common.Globals in the modules that import both namespaces.
    /// </summary>
    internal static class Globals
    {
        /// <summary>
        /// Values of a recurring product's RecurStartDateSetup
        /// </summary>
        public static class RecurStartDateSetup
        {
            public const string StartNow = "StartNow";
            public const string StartXDays = "StartXDays";
            public const string PreDefined = "PreDefined";
            public const string AnniversaryDate = "AnniversaryDate";
            public const string PromptUser = "PromptUser";
        }
    }
}
