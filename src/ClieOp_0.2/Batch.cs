using System;
using System.Collections.Generic;
using System.Text;

namespace ClieOp
{
    /// <summary>
    /// A batch of Posts, maps <see cref="Batchvoorlooprecord"/>, <see cref="Vasteomschrijvingsrecord"/>,
    /// <see cref="Opdrachtgeverrecord"/>, <see cref="Batchsluitrecord"/> and all <see cref="Post"/>'s.
    /// </summary>
    [Serializable]
    public class Batch
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Batch"/> class.
        /// </summary>
        /// <param name="rekeningnummeropdrachtgever">The bank account of the initiator of this batch.</param>
        /// <param name="gewensteverwerkingsdatum">The desired processing date of this batch.</param>
        /// <param name="naamopdrachtgever">The name of the initiator of this batch.</param>
        public Batch(long rekeningnummeropdrachtgever, DateTime gewensteverwerkingsdatum, string naamopdrachtgever)
        {
            // The initiator account is also the default payer or payee that AddPost fills into
            // Posts.
            _rekeningnummeropdrachtgever = rekeningnummeropdrachtgever;
            // Stored as a ddMMyy number. A day below 10 loses its leading zero here, and the
            // six-digit field of the Opdrachtgeverrecord pads it back.
            _gewensteverwerkingsdatum = Utility.ClieOpDatum(gewensteverwerkingsdatum);
            _naamopdrachtgever = naamopdrachtgever;
        }

        /// <summary>
        /// Every batch is written with these fixed values, so the currency is always EUR.
        /// </summary>
        private const string Aanleveringsmuntsoort = "EUR";
        private const long Nawcode = 1;
        private const string Testcode = "P";

        /// <summary>
        /// The sequence number of this batch.
        /// </summary>
        internal long Batchvolgnummer { get; set; }

        /// <summary>
        /// Transactions in this batch will have this type.
        /// </summary>
        internal TransactionFileType TransactionFileType { get; set; }

        /// <summary>
        /// String representation of this batch's transaction type.
        /// </summary>
        private string Transactiegroep
        {
            get
            {
                // "10" for direct debit and "00" for both business payment kinds.
                // TransactionFileType starts as DirectDebit, the enum's zero value, until it is
                // set.
                return TransactionFileType == TransactionFileType.DirectDebit ? "10" : "00";
            }
        }
        
        /// <summary>
        /// Collection of <see cref="Post"/> objects in this batch.
        /// </summary>
        public IList<Post> Posten
        {
            get
            {
                // Returns the live list. Posts added through it are written by ToString, but they
                // skip AddPost's checks and are left out of the batch totals.
                return _posten;
            }
        }

        /// <summary>
        /// Collection of supplementary fixed descriptions for this batch.
        /// </summary>
        public IList<string> Vasteomschrijvingen
        {
            get
            {
                return _vasteomschrijvingen;
            }
        }

        /// <summary>
        /// Adds a <see cref="Post"/> to this batch.
        /// </summary>
        /// <param name="post">The Post to add.</param>
        /// <exception cref="ArgumentException">Thrown when more than 9,999 transactions are added to this batch.</exception>
        /// <exception cref="ArgumentException">Thrown when <paramref name="post"/> is a business payment and this object is a direct debit batch.</exception>
        /// <exception cref="ArgumentException">Thrown when <paramref name="post"/> is a direct debit and this object is a business payment batch.</exception>
        public void AddPost(Post post)
        {
            // All checks run before anything changes, so a rejected Post leaves both the batch and
            // the Post as they were.
            if (_posten.Count >= 9999)
                throw new ArgumentException("Cannot add `Post'; maximum is 9999.");

            if (post.PostPaymentType != Post.PaymentType.DirectDebit && TransactionFileType == TransactionFileType.DirectDebit)
                throw new ArgumentException("Cannot add business payment transaction to direct debit batch.");

            if (post.PostPaymentType == Post.PaymentType.DirectDebit && TransactionFileType != TransactionFileType.DirectDebit)
                throw new ArgumentException("Cannot add direct debit transaction to business payment batch.");

            // An account of 0 means none was given. A direct debit then pays into the initiator's
            // account, and a business payment is paid from it. This changes the Post passed in,
            // and it happens before the totals so the sums include the filled-in account.
            if (post.Rekeningnummerbegunstigde == 0 && post.PostPaymentType == Post.PaymentType.DirectDebit)
                post.Rekeningnummerbegunstigde = _rekeningnummeropdrachtgever;

            if (post.Rekeningnummerbetaler == 0 && post.PostPaymentType != Post.PaymentType.DirectDebit)
                post.Rekeningnummerbetaler = _rekeningnummeropdrachtgever;

            // Bring it up to date..
            _totaalbedrag += post.Bedrag;
            // Totals build up as Posts are added, so they reflect each Post's amount and accounts
            // at that moment. The same Post added twice counts twice. The account sum goes into a
            // ten-digit field, so only its last ten digits appear.
            _totaalrekeningnummers += post.Rekeningnummerbetaler;
            _totaalrekeningnummers += post.Rekeningnummerbegunstigde;
            _aantalposten++;

            _posten.Add(post);
        }

        /// <summary>
        /// Adds a supplementary description for this batch.
        /// </summary>
        /// <param name="vasteomschrijving">The description to add.</param>
        /// <exception cref="ArgumentException">Thrown when more than four descriptions are added to this object.</exception>
        public void AddVasteomschrijving(string vasteomschrijving)
        {
            if (_vasteomschrijvingen.Count >= 4)
                throw new ArgumentException("Cannot add `Vasteomschrijving'; maximum is 4.");

            _vasteomschrijvingen.Add(vasteomschrijving);
        }

        /// <summary>
        /// Returns a <see cref="string"/> representation of the object.
        /// </summary>
        /// <returns>A <see cref="string"/> representation of the object.</returns>
        public new string ToString()
        {
            var sb = new StringBuilder();

            // Record order: batch header, fixed descriptions, initiator record, Posts, batch
            // trailer.
            sb.Append(new Batchvoorlooprecord
                      {
                          Aanleveringsmuntsoort = Aanleveringsmuntsoort,
                          Batchvolgnummer = Batchvolgnummer,
                          Rekeningnummeropdrachtgever = _rekeningnummeropdrachtgever,
                          Transactiegroep = Transactiegroep
                      }.ToString());

            foreach (var omschrijving in Vasteomschrijvingen)
                sb.Append(new Vasteomschrijvingsrecord() {Vasteomschrijving = omschrijving}.ToString());

            sb.Append(new Opdrachtgeverrecord
                      {
                          Gewensteverwerkingsdatum = _gewensteverwerkingsdatum,
                          Naamopdrachtgever = _naamopdrachtgever,
                          Nawcode = Nawcode,
                          Testcode = Testcode
                      }.ToString());

            foreach (var post in Posten)
                sb.Append(post.ToString());

            // Totals come from AddPost's running sums, not from the Posten list.
            sb.Append(new Batchsluitrecord
                      {
                          Aantalposten = _aantalposten,
                          Totaalbedrag = _totaalbedrag,
                          Totaalrekeningnummers = _totaalrekeningnummers
                      }.ToString());

            return sb.ToString();
        }

        #region Private members

        private readonly long _gewensteverwerkingsdatum;
        private readonly string _naamopdrachtgever;
        private readonly long _rekeningnummeropdrachtgever;
        private readonly List<string> _vasteomschrijvingen = new List<string>();
        private readonly List<Post> _posten = new List<Post>();
        private long _aantalposten;
        private long _totaalbedrag;
        private long _totaalrekeningnummers;

        #endregion
    }
}
