using System;
using System.Globalization;
using System.Text;

namespace ClieOp
{
    /// <summary>
    /// Static class that houses various universally usable helper methods.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Returns a stripped-down version of the string containing only ClieOp-allowed ASCII characters.
        /// </summary>
        /// <remarks>
        /// Common accented characters will be stripped of their accents instead of being filtered completely.
        /// </remarks>
        /// <param name="str">The string to strip.</param>
        /// <returns>The stripped-down string.</returns>
        public static string ClieOpAscii(string str)
        {
            var sb = new StringBuilder();
            // FormD splits an accented letter into its base letter and a combining mark. The mark
            // is not in AllowedCharacters and is dropped, so "é" becomes "e". Letters without a
            // decomposition, such as "ß", are removed entirely. str must not be null.
            var normStr = str.Normalize(NormalizationForm.FormD); // Split accented chars into char + combining diacritical
            for (var i = 0; i < normStr.Length; i++)
            {
                var c = normStr[i];
                if (Array.IndexOf(AllowedCharacters, c) >= 0)
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns <paramref name="str"/> as an ASCII string of <paramref name="len"/> length.
        /// </summary>
        /// <param name="str">The string to use.</param>
        /// <param name="len">The length of the resulting string.</param>
        /// <returns>An ASCII string of length <paramref name="len"/>.</returns>
        public static string ClieOpString(string str, int len)
        {
            // Filters first, then pads with spaces and cuts, so the result is always exactly len
            // characters: "Café" with 6 gives "Cafe  ".
            return ClieOpAscii(str).PadRight(len).Substring(0, len);
        }

        /// <summary>
        /// Returns <paramref name="num"/> as a string of <paramref name="len"/> length with 0's prepended.
        /// </summary>
        /// <param name="num">The number to use.</param>
        /// <param name="len">The length of the resulting string.</param>
        /// <returns>A string of <paramref name="num"/> and <paramref name="len"/> length.</returns>
        public static string ClieOpNum(string num, int len)
        {
            // The custom format with len zeros pads to at least len digits, and the next line
            // keeps the rightmost len, so overflow loses the high digits. num must parse as a
            // long.
            var s = string.Format(Ci, "{0:" + new string('0', len) + "}", long.Parse(num, Ci));
            return s.Length <= len ? s : s.Substring(s.Length - len, len);
        }

        /// <summary>
        /// Returns <paramref name="date"/> as a Datum type, ddmmyy format.
        /// </summary>
        /// <param name="date">The date to use.</param>
        /// <returns><paramref name="date"/> as a Datum type, ddmmyy format.</returns>
        public static long ClieOpDatum(DateTime date)
        {
            // Parsing ddMMyy as a long drops the leading zero of days below 10. The six-digit
            // Type9 fields it is written into restore it.
            return long.Parse(string.Format(Ci, "{0:ddMMyy}", date), Ci);
        }

        /// <summary>
        /// Returns the current date as a Datum type, ddmmyy format.
        /// </summary>
        /// <returns>The current date as a Datum type, ddmmyy format.</returns>
        public static long ClieOpDatum()
        {
            return ClieOpDatum(DateTime.Today);
        }

        /// <summary>
        /// Returns the validity status of <paramref name="account"/> as a bank account.
        /// </summary>
        /// <param name="account">The account to check.</param>
        /// <returns>The validity status of <paramref name="account"/> as a bank account.</returns>
        public static BankAccountCheckStatus IsValidBankaccount(long account)
        {
            var strNum = account.ToString(Ci);
            // Exactly nine digits only. A long drops leading zeros, so an account starting with 0
            // counts as NotABankAccount.
            if (strNum.Length != 9)
                return BankAccountCheckStatus.NotABankAccount;

            long sum = 0;
            // Digit weights run from 9 down to 1, and the sum must divide by 11. For 123456789:
            // 9+16+21+24+25+24+21+16+9 = 165 = 15×11, so it is valid.
            for (var i = 0; i < 9; i++)
                sum += int.Parse(strNum.Substring(i, 1), Ci) * (9 - i);

            return sum % 11 != 0 ? BankAccountCheckStatus.InValid : BankAccountCheckStatus.Valid;
        }

        /// <summary>
        /// Returns whether <paramref name="account"/> checks out as general number, or as a valid bank account.
        /// </summary>
        /// <remarks>
        /// Will be replaced by IsValidBankaccount() when ClieOp 0.4 becomes effective.
        /// </remarks>
        /// <param name="account">The account to check.</param>
        /// <returns>Whether <paramref name="account"/> checks out as general number, or as a valid bank account.</returns>
        public static bool IsValidAccount(long account)
        {
            // Fewer than nine digits passes as a general number without a check. Ten or more
            // digits always fails.
            return account.ToString(Ci).Length < 9 ||
                   IsValidBankaccount(account) == BankAccountCheckStatus.Valid;
        }

        #region Private members

        /// <summary>
        /// Allowed ClieOp characters.
        /// </summary>
        private static readonly char[] AllowedCharacters =
            "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789 .()+&$*:;-/,%?@='\""
            .ToCharArray();

        /// <summary>
        /// Static invariant culture info object.
        /// </summary>
        private static readonly CultureInfo Ci = CultureInfo.InvariantCulture;

        #endregion
    }
}
