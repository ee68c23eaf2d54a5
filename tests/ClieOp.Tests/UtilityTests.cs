/*
 * Checks Utility's account tests and the padding, truncation and character conversion it applies
 * to ClieOp fields, and that the Post constructors refuse accounts those tests reject.
 */
using System;
using Xunit;

namespace ClieOp.Tests
{
    /// <summary>
    /// The account checks and field formatting of <see cref="Utility"/>, and the <see cref="Post"/> constructors that rest on them.
    /// </summary>
    public class UtilityTests
    {
        /// <summary>
        /// 123456789 passes the eleven test (weights 9 down to 1 give 165 = 15 × 11), while
        /// 123456788 fails it; the seven-digit 1234567 is not a bank account, yet IsValidAccount
        /// accepts it.
        /// </summary>
        [Theory]
        [InlineData(123456789, BankAccountCheckStatus.Valid, true)]
        [InlineData(123456788, BankAccountCheckStatus.InValid, false)]
        [InlineData(1234567, BankAccountCheckStatus.NotABankAccount, true)]
        public void AccountsAreCheckedByTheElevenTest(long rekening, BankAccountCheckStatus status, bool geldig)
        {
            Assert.Equal(status, Utility.IsValidBankaccount(rekening));
            Assert.Equal(geldig, Utility.IsValidAccount(rekening));
        }

        [Fact]
        public void PostConstructorsRefuseAnInvalidBankAccountOrDirectDebit()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => new Post(1m, 123456788, "", "K"));
            Assert.Throws<ArgumentOutOfRangeException>(
                () => new Post(1m, 123456788, "", "K", Post.PaymentType.SalaryBusinessPayment));
            // The five-argument constructor also refuses DirectDebit as its type, even with the
            // valid account 123456789.
            Assert.Throws<ArgumentOutOfRangeException>(
                () => new Post(1m, 123456789, "", "K", Post.PaymentType.DirectDebit));
        }

        [Fact]
        public void FieldsAreFormattedToClieOpRules()
        {
            // Diacritics are reduced to their base letters and '#' is dropped, leaving a single
            // space.
            Assert.Equal("Creme brulee 1", Utility.ClieOpAscii("Crème brûlée #1"));
            Assert.Equal("Cafe ", Utility.ClieOpString("Café", 5));
            Assert.Equal("Vere", Utility.ClieOpString("Vereniging", 4));
            // Numbers are zero-padded on the left, and values that are too long keep their
            // rightmost digits.
            Assert.Equal("00042", Utility.ClieOpNum("42", 5));
            Assert.Equal("4567", Utility.ClieOpNum("1234567", 4));
            // The ddMMyy date is returned as a number, so the day's leading zero is lost; the
            // batch record still prints it as 050127.
            Assert.Equal(50127, Utility.ClieOpDatum(new DateTime(2027, 1, 5)));
        }
    }
}
