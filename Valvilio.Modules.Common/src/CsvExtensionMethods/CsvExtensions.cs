/*
 * Turns a string into a CSV field under RFC 4180. The text is wrapped in quotes, any embedded
 * quotes are doubled, and a comma or a newline is appended, so fields can be joined straight into
 * rows.
 */
using System;

namespace CsvExtensionMethods
{
    public static class CsvExtensions
    {
        public static string ToCsvComma(this string str)
        {
            return "\"" + str.RFC_4180_2_7() + "\",";
        }

        public static string ToCsvNewLine(this string str)
        {
            return "\"" + str.RFC_4180_2_7() + "\"" + Environment.NewLine;
        }

        private static string RFC_4180_2_7(this string str)
        {
            // Example: the text a"b becomes a""b.
            return str.Replace("\"", "\"\"");
        }
    }
}
