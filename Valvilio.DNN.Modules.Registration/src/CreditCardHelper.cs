using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Valvilio.Modules.Common;

namespace Valvilio.DNN.Modules.Registration
{
    /// <summary>
    /// Checks a card number against the card types the store accepts: the number ranges of each type
    /// and the Luhn check digit.
    /// </summary>
    public static class CreditCardHelper
    {
        private static readonly Dictionary<CreditCardType, string> CardPatterns = new Dictionary<CreditCardType, string>
        {
            { CreditCardType.Visa, "4[0-9]{12}(?:[0-9]{3})?" },
            { CreditCardType.MasterCard, "(?:5[1-5][0-9]{2}|222[1-9]|22[3-9][0-9]|2[3-6][0-9]{2}|27[01][0-9]|2720)[0-9]{12}" },
            { CreditCardType.Amex, "3[47][0-9]{13}" },
            { CreditCardType.Discover, "6(?:011|5[0-9]{2})[0-9]{12}" },
            { CreditCardType.DinnersClub, "3(?:0[0-5]|[68][0-9])[0-9]{11}" },
            { CreditCardType.JCB, "(?:2131|1800|35[0-9]{3})[0-9]{11}" },
            { CreditCardType.UnionPay, "62[0-9]{14,17}" },
            { CreditCardType.enRoute, "(?:2014|2149)[0-9]{11}" }
        };

        /// <summary>
        /// One regular expression that matches a number (digits only) of any of the given card types;
        /// it serves the page's validator too.
        /// </summary>
        public static string GetCreditCardTypesRegex(CreditCardType[] cardTypes)
        {
            return "^(?:" + string.Join("|", cardTypes.Distinct().Select(t => CardPatterns[t])) + ")$";
        }

        /// <summary>
        /// True when the number, spaces and dashes left out, belongs to an accepted card type and its
        /// check digit is right.
        /// </summary>
        public static bool IsValidCreditCard(string cardNumber, CreditCardType[] cardTypes)
        {
            string number = (cardNumber ?? string.Empty).Replace(" ", string.Empty).Replace("-", string.Empty);
            return cardTypes.Length > 0 && Regex.IsMatch(number, GetCreditCardTypesRegex(cardTypes)) && PassesLuhn(number);
        }

        private static bool PassesLuhn(string number)
        {
            int sum = 0;
            bool doubleIt = false;
            for (int i = number.Length - 1; i >= 0; i--)
            {
                int digit = number[i] - '0';
                if (doubleIt)
                {
                    digit *= 2;
                    if (digit > 9)
                    {
                        digit -= 9;
                    }
                }
                sum += digit;
                doubleIt = !doubleIt;
            }
            return sum % 10 == 0;
        }
    }
}
