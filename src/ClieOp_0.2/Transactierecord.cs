namespace ClieOp
{
    /// <summary>
    /// Transactierecord, represents a transaction.
    /// </summary>
    internal class Transactierecord : Record
    {
        /// <summary>
        /// Betalingskenmerk en soort van de betreffende transactie.
        /// </summary>
        internal string Transactiesoort
        {
            get
            {
                return (string)_transactiesoort.Value;
            }
            set
            {
                _transactiesoort.Value = value;
            }
        }

        /// <summary>
        /// Het bedrag van de post in eurocenten.
        /// </summary>
        internal long Bedrag
        {
            get
            {
                return (long)_bedrag.Value;
            }
            set
            {
                _bedrag.Value = value;
            }
        }

        /// <summary>
        /// Het rekeningnummer van de betaler.
        /// </summary>
        internal long Rekeningnummerbetaler
        {
            get
            {
                return (long)_rekeningnummerbetaler.Value;
            }
            set
            {
                _rekeningnummerbetaler.Value = value;
            }
        }

        /// <summary>
        /// Het rekeningnummer van de begunstigde.
        /// </summary>
        internal long Rekeningnummerbegunstigde
        {
            get
            {
                return (long)_rekeningnummerbegunstigde.Value;
            }
            set
            {
                _rekeningnummerbegunstigde.Value = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="string"/> representation of the object.
        /// </summary>
        /// <returns>A <see cref="string"/> representation of the object.</returns>
        internal new string ToString()
        {
            // 50 characters plus CRLF: 4+1+4+12+10+10+9.
            return _recordcode + _variantcode + _transactiesoort + _bedrag + _rekeningnummerbetaler + _rekeningnummerbegunstigde + _filler + NewLine;
        }

        #region Private members

        /// <summary>
        /// Record code 100 is written as "0100".
        /// </summary>
        private readonly Field _recordcode = new Field(FieldType.Type9, 4, 100);
        private readonly Field _variantcode = new Field(FieldType.TypeX, 1, "A");
        private Field _transactiesoort = new Field(FieldType.TypeX, 4);
        /// <summary>
        /// Amount in cents in 12 digits. A larger amount keeps only its last 12 digits.
        /// </summary>
        private Field _bedrag = new Field(FieldType.Type9, 12);
        /// <summary>
        /// Account 0 is written as ten zeros.
        /// </summary>
        private Field _rekeningnummerbetaler = new Field(FieldType.Type9, 10);
        private Field _rekeningnummerbegunstigde = new Field(FieldType.Type9, 10);
        private readonly Field _filler = new Field(FieldType.TypeX, 9, "");

        #endregion
    }
}
