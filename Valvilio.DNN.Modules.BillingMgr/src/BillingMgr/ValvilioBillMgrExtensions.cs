/*
 * Provides static string and DataTable helpers for billing data. It strips text to filename-safe
 * characters, exports a DataTable as delimited text with every value quoted, and masks and
 * encrypts account numbers. The encryption key is built the same way as in
 * GatewayHelper.DecryptMyData, which must stay in step with it.
 */
using System;
using System.Text;
using System.Data;
using DotNetNuke.Common.Utilities;
using System.Configuration;

namespace Valvilio.DNN.Modules.BillingMgr
{
    public static class ValvilioBillMgrExtensions
    {
        /// <summary>
        /// Keeps ASCII letters, digits, '.' and '_': "my file-1.pdf" becomes "myfile1.pdf".
        /// Accented letters are removed too, and a null str throws when enumerated.
        /// </summary>
        public static string RemoveSpecialCharacters(string str)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in str)
            {
                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '.' || c == '_')
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }        

        public static string ToCSV(this DataTable table, string delimiter, bool includeHeader)
        {
            var result = new StringBuilder();

            if (includeHeader)
            {
                foreach (DataColumn column in table.Columns)
                {
                    result.Append(column.ColumnName);
                    result.Append(delimiter);
                }

                // Lowering Length by one drops exactly one character, the trailing delimiter when
                // it is a single character such as ","; Remove with count 0 changes nothing. A
                // table with no columns makes Length -1 and throws.
                result.Remove(--result.Length, 0);
                result.Append(Environment.NewLine);
            }

            foreach (DataRow row in table.Rows)
            {
                var arr = row.ItemArray;

                for (var i = 0; i < arr.Length; i++)
                {                    
                    var field = arr[i];

                    if (field is DBNull)
                    {
                        // A DBNull value becomes an empty, unquoted field.
                        result.Append(delimiter);
                    }
                    else
                    {
                        var s = field.ToString();
                        // Embedded quotes are doubled and the whole value is quoted: He said "hi"
                        // becomes "He said ""hi""".
                        s = s.Replace("\"", "\"\"");
                        s = "\"" + s + "\"";

                        result.Append(s + delimiter);  // quote all text fields
                    } 
                }
                result.Remove(--result.Length, 0);
                result.Append(Environment.NewLine);
            }

            return result.ToString();
        }

        public static string MaskAccountNumber(this string acctNo)
        {
            string ccMask = string.Empty;
            if (acctNo != null)
            {
                if (acctNo.Length > 4)
                {
                    // Keeps the first character and last four: "4111111111111111" becomes
                    // "4****1111". Values of four characters or fewer pass through unmasked, and
                    // null gives "".
                    ccMask = acctNo.Substring(0, 1) + "****" + acctNo.Substring(acctNo.Length-4, 4);
                }
                else
                {
                    ccMask = acctNo;
                }              
            }
            return ccMask;
        }

        public static string EncryptAcctNo(this string AcctNo)
        {
            string ccEncrypt = string.Empty;
            // Null or empty input returns "" rather than null.
            if (!string.IsNullOrEmpty(AcctNo))
            {
                Encryption objEnc = new Encryption();
                string StrCode = "ENCRYPTION_KEY_PLACEHOLDER";
                if (ConfigurationManager.AppSettings["EncryptionKeyPrefix"] != null)
                {
                    StrCode = ConfigurationManager.AppSettings["EncryptionKeyPrefix"] + StrCode;
                } 
                ccEncrypt = objEnc.EncryptData(StrCode, AcctNo);
            }
            return ccEncrypt;            
        }
    }
}
