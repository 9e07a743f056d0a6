/*
 * Shared processing for gateways whose service returns an object array of "name||value" strings.
 * Subclasses make the actual call in ProcessTransaction, and Process parses each entry into a
 * PaymentStatus. Entries without "||" are ignored, and names not listed in the switch are skipped.
 */
using System;
using Valvilio.Modules.Gateway.MyGate;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    internal abstract class MyGateDirectGatewayBase : ValvilioDirectGateway
    {
        protected abstract object[] ProcessTransaction(Common.IAccount account);

        public override Common.PaymentStatus Process(Common.ICustomer customer, Common.IAccount account)
        {
            var result = new Common.PaymentStatus();
            object[] resultString = ProcessTransaction(account);
            // foreach casts every element to String, so an element that is not a string throws
            // InvalidCastException.
            foreach (String returnValue in resultString)
            {
                var pos = returnValue.IndexOf("||");
                if (pos >= 0)
                {
                    var name = returnValue.Substring(0, pos);
                    var value = returnValue.Substring(pos + 2);
                    switch (name)
                    {
                        case "Result":
                            // Any Result other than "-1" counts as approved, for example "0" or
                            // "1".
                            result.Success = (value != "-1");
                            result.Status = result.Success ? "APPROVED" : "DECLINED";
                            break;
                        case "TransactionIndex":
                            result.TransID = value;
                            break;
                        case "AuthorisationID":
                            result.AuthCode = value;
                            break;
                        // Entries are applied in order, so an Error entry forces failure even when
                        // an earlier Result set success.
                        case "Error":
                            result.Success = false;
                            if (string.IsNullOrEmpty(value) == false)
                            {
                                var seps = new[] { "||" };
                                // The error value is itself "||"-separated and its third part
                                // becomes the notes: "a||b||c" gives "c". Fewer than three parts
                                // makes the index throw.
                                var r = value.Trim().Split(seps, StringSplitOptions.None);
                                result.Notes = r[2];
                            }
                            break;
                    }
                }
            }
            return result;
        }
    }
}
