namespace Valvilio.Modules.Gateway
{
    internal static class StringTool
    {
        /// <summary>
        /// The value cut to at most maxLength characters
        /// </summary>
        public static string Truncate(string value, int maxLength)
        {
            return value == null || value.Length <= maxLength ? value : value.Substring(0, maxLength);
        }
    }
}
