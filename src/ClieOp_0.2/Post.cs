using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ClieOp
{
    /// <summary>
    /// A transaction item, maps a bundle of <see cref="Transactierecord"/>, <see cref="Naambetalerrecord"/>/<see cref="Naambegunstigderecord"/>, 
    /// <see cref="Betalingskenmerkrecord"/> and <see cref="Omschrijvingsrecord"/> records.
    /// </summary>
    [Serializable]
    public class Post
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Post"/> class, for direct debit transactions.
        /// </summary>
        /// <param name="bedragEur">The amount in euros.</param>
        /// <param name="rekeningnummerbetaler">The <paramref name="naambetaler"/>'s account, a general number or a bank account if it has 9 digits or more.</param>
        /// <param name="naambetaler">The payer's name, used if the account number is a general number.</param>
        /// <param name="betalingskenmerk">The payment attribute for this transaction.</param>
        /// <exception cref="ArgumentException">Thrown when <paramref name="rekeningnummerbetaler"/> isn't a valid bank account.</exception>
        public Post(decimal bedragEur, long rekeningnummerbetaler, string naambetaler, string betalingskenmerk)
        {
            // Only the payer side is set here. The payee account stays 0 until Batch.AddPost fills
            // in the initiator.
            PostPaymentType = PaymentType.DirectDebit;
            BedragEur = bedragEur;
            Rekeningnummerbetaler = rekeningnummerbetaler;
            // Nine or more digits means a bank account, which must pass the check. Ten or more
            // digits always fails, because IsValidBankaccount accepts exactly nine. Shorter
            // numbers are general numbers and keep the payer name.
            if (Rekeningnummerbetaler.ToString(Ci).Length >= 9)
            {
                if (Utility.IsValidBankaccount(Rekeningnummerbetaler) != BankAccountCheckStatus.Valid)
                    throw new ArgumentOutOfRangeException("rekeningnummerbetaler",
                                                          string.Format(Ci, "Invalid account number {0}.", Rekeningnummerbetaler));
            }
            else
                _naambetaler = naambetaler;

            // "1002" only when a general number comes with a non-empty name. A bank account, or a
            // general number with an empty or null name, gives "1001" and no name record.
            _transactiesoort = string.IsNullOrEmpty(_naambetaler) ? "1001" : "1002";
            _betalingskenmerk = betalingskenmerk;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Post"/> class, for business payment transactions.
        /// </summary>
        /// <param name="bedragEur">The amount in euros.</param>
        /// <param name="rekeningnummerbegunstigde">The <paramref name="naambegunstigde"/>'s account, a general number or a bank account if it has 9 digits or more.</param>
        /// <param name="naambegunstigde">The payee's name, used if the account number is a general number.</param>
        /// <param name="betalingskenmerk">The payment attribute for this transaction.</param>
        /// <param name="paymentType">A business type (creditor or salary).</param>
        /// <exception cref="ArgumentException">Thrown when <paramref name="rekeningnummerbegunstigde"/> isn't a valid bank account.</exception>
        /// <exception cref="ArgumentException">Thrown when <paramref name="paymentType"/> is set to <see cref="Post.PaymentType.DirectDebit"/>.</exception>
        public Post(decimal bedragEur, long rekeningnummerbegunstigde, string naambegunstigde, string betalingskenmerk, PaymentType paymentType)
        {
            // Direct debits must use the four-argument constructor, which sets the payer side
            // instead.
            if (paymentType == PaymentType.DirectDebit)
                throw new ArgumentOutOfRangeException("paymentType", "Do not use this constructor for direct debit transactions.");

            PostPaymentType = paymentType;
            BedragEur = bedragEur;
            Rekeningnummerbegunstigde = rekeningnummerbegunstigde;
            // Same split as the direct debit constructor: only general numbers keep the name.
            if (Rekeningnummerbegunstigde.ToString(Ci).Length >= 9)
            {
                if (Utility.IsValidBankaccount(Rekeningnummerbegunstigde) != BankAccountCheckStatus.Valid)
                    throw new ArgumentOutOfRangeException("rekeningnummerbegunstigde",
                                                          string.Format(Ci, "Invalid account number {0}.", Rekeningnummerbegunstigde));
            }
            else
                _naambegunstigde = naambegunstigde;

            // Creditor payments use "0000" with a name and "0005" without. Salary payments use
            // "0003" with a name and "0008" without.
            _transactiesoort = PostPaymentType == PaymentType.CreditorBusinessPayment
                                   ? (
                                         string.IsNullOrEmpty(_naambegunstigde) ? "0005" : "0000")
                                   : (
                                         string.IsNullOrEmpty(_naambegunstigde) ? "0008" : "0003");
            _betalingskenmerk = betalingskenmerk;
        }

        /// <summary>
        /// The type of transaction.
        /// </summary>
        public enum PaymentType
        {
            /// <summary>
            /// Direct debit payment.
            /// </summary>
            DirectDebit,

            /// <summary>
            /// Business payment for creditors.
            /// </summary>
            CreditorBusinessPayment,

            /// <summary>
            /// Business payment for salary.
            /// </summary>
            SalaryBusinessPayment
        }

        /// <summary>
        /// The amount in euro cents.
        /// </summary>
        internal long Bedrag
        {
            get
            {
                // Rounds to whole cents with Math.Round's default banker's rounding, then scales:
                // 12.345 becomes 12.34, giving 1234, and 12.355 becomes 12.36, giving 1236. It is
                // computed on each read, so it follows later changes to BedragEur.
                return (long)(Math.Round(BedragEur, 2) * 100);
            }
        }

        /// <summary>
        /// The amount in euros.
        /// </summary>
        public decimal BedragEur { get; set; }

        /// <summary>
        /// Collection of description entries.
        /// </summary>
        public IList<string> Omschrijvingen
        {
            get
            {
                // Returns the live list. Only AddOmschrijving enforces the limit of four.
                return _omschrijvingen;
            }
        }

        /// <summary>
        /// The account's payee.
        /// </summary>
        internal long Rekeningnummerbegunstigde { get; set; }

        /// <summary>
        /// The account's payer.
        /// </summary>
        internal long Rekeningnummerbetaler { get; set; }

        /// <summary>
        /// The type of transactions this object represents.
        /// </summary>
        public PaymentType PostPaymentType { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the type of transaction is onzuiver: to a general number, with a name record.
        /// </summary>
        private bool TransactiesoortIsOnzuiver
        {
            get
            {
                // These are exactly the codes the constructors choose when a name was kept, so a
                // name record is written only when there is a name.
                return _transactiesoort == "0000" || _transactiesoort == "0003" || _transactiesoort == "1002";
            }
        }

        ///<summary>
        /// Adds a supplementary description for the type of transaction.
        ///</summary>
        ///<param name="omschrijving">The description to add.</param>
        ///<exception cref="ArgumentException">Thrown when more than four descriptions are added to this object.</exception>
        public void AddOmschrijving(string omschrijving)
        {
            // Each entry becomes one Omschrijvingsrecord.
            if (_omschrijvingen.Count >= 4)
                throw new ArgumentException("Cannot add `omschrijving'; maximum is 4.");
            _omschrijvingen.Add(omschrijving);
        }

        /// <summary>
        /// Returns a <see cref="string"/> representation of the object.
        /// </summary>
        /// <returns>A <see cref="string"/> representation of the object.</returns>
        public new string ToString()
        {
            var sb = new StringBuilder();
            // The side not given to the constructor is 0 unless Batch.AddPost filled it in, and it
            // is then written as ten zeros.
            sb.Append(new Transactierecord
                      {
                          Transactiesoort = _transactiesoort,
                          Bedrag = Bedrag,
                          Rekeningnummerbetaler = Rekeningnummerbetaler,
                          Rekeningnummerbegunstigde = Rekeningnummerbegunstigde
                      }.ToString());

            // The payer name record comes straight after the transaction record, before the
            // Betalingskenmerkrecord.
            if (TransactiesoortIsOnzuiver && PostPaymentType == PaymentType.DirectDebit)
                sb.Append(new Naambetalerrecord {Naambetaler = _naambetaler}.ToString());

            // Written for every Post. An empty Betalingskenmerk gives a blank field, and a null
            // one throws.
            sb.Append(new Betalingskenmerkrecord {Betalingskenmerk = _betalingskenmerk}.ToString());

            foreach (var omschrijving in Omschrijvingen)
                sb.Append(new Omschrijvingsrecord {Omschrijving = omschrijving}.ToString());

            // The payee name record comes last, after the descriptions.
            if (TransactiesoortIsOnzuiver && PostPaymentType != PaymentType.DirectDebit)
                sb.Append(new Naambegunstigderecord {Naambegunstigde = _naambegunstigde}.ToString());

            return sb.ToString();
        }

        #region Private members

        private static readonly CultureInfo Ci = CultureInfo.InvariantCulture;
        private readonly string _betalingskenmerk;
        private readonly string _transactiesoort;
        /// <summary>
        /// Defaults to "", so a Post built with a bank account reads as having no name.
        /// </summary>
        private readonly string _naambegunstigde = "";
        private readonly string _naambetaler = "";
        private readonly List<string> _omschrijvingen = new List<string>();

        #endregion
    }
}
