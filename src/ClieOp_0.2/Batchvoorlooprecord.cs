namespace ClieOp
{
    /// <summary>
    /// Batchvoorlooprecord, the beginning of a batch.
    /// </summary>
    internal class Batchvoorlooprecord : Record
    {
        /// <summary>
        /// Transactiegroep-indicatie van de transacties van de batch.
        /// </summary>
        internal string Transactiegroep
        {
            get
            {
                return (string)_transactiegroep.Value;
            }
            set
            {
                _transactiegroep.Value = value;
            }
        }

        /// <summary>
        /// Het volgnummer van deze batch.
        /// </summary>
        internal long Batchvolgnummer
        {
            get
            {
                return (long)_batchvolgnummer.Value;
            }
            set
            {
                _batchvolgnummer.Value = value;
            }
        }

        /// <summary>
        /// Het rekeningnummer van de opdrachtgever.
        /// </summary>
        internal long Rekeningnummeropdrachtgever
        {
            get
            {
                return (long)_rekeningnummeropdrachtgever.Value;
            }
            set
            {
                _rekeningnummeropdrachtgever.Value = value;
            }
        }

        /// <summary>
        /// De ISO-munt van de transacties van deze batch.
        /// </summary>
        internal string Aanleveringsmuntsoort
        {
            get
            {
                return (string)_aanleveringsmuntsoort.Value;
            }
            set
            {
                _aanleveringsmuntsoort.Value = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="string"/> representation of the object.
        /// </summary>
        /// <returns>A <see cref="string"/> representation of the object.</returns>
        internal new string ToString()
        {
            // 50 characters plus CRLF: 4+1+2+10+4+3+26. Every property must be set first, because
            // a Field whose Value is still null throws when formatted.
            return _recordcode + _variantcode + _transactiegroep + _rekeningnummeropdrachtgever + _batchvolgnummer + _aanleveringsmuntsoort + _filler + NewLine;
        }

        #region Private members

        /// <summary>
        /// Record code 10 is written zero-padded as "0010".
        /// </summary>
        private readonly Field _recordcode = new Field(FieldType.Type9, 4, 10);
        private readonly Field _variantcode = new Field(FieldType.TypeX, 1, "B");
        /// <summary>
        /// These fields are not readonly so the setters can change the struct's Value in place.
        /// </summary>
        private Field _transactiegroep = new Field(FieldType.TypeX, 2);
        private Field _rekeningnummeropdrachtgever = new Field(FieldType.Type9, 10);
        /// <summary>
        /// Four digits, so a sequence number above 9999 keeps only its last four digits.
        /// </summary>
        private Field _batchvolgnummer = new Field(FieldType.Type9, 4);
        private Field _aanleveringsmuntsoort = new Field(FieldType.TypeX, 3);
        private readonly Field _filler = new Field(FieldType.TypeX, 26, "");

        #endregion
    }
}
