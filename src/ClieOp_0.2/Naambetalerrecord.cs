namespace ClieOp
{
    /// <summary>
    /// Naambetalerrecord, the sender for a transaction.
    /// </summary>
    internal class Naambetalerrecord : Record
    {
        /// <summary>
        /// Naam voor een transactie van de opdrachtgever als betaler.
        /// </summary>
        internal string Naambetaler
        {
            get
            {
                return (string)_naambetaler.Value;
            }
            set
            {
                _naambetaler.Value = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="string"/> representation of the object.
        /// </summary>
        /// <returns>A <see cref="string"/> representation of the object.</returns>
        internal new string ToString()
        {
            // 50 characters plus CRLF: 4+1+35+10. The name is filtered to the allowed characters
            // and cut to 35.
            return _recordcode + _variantcode + _naambetaler + _filler + NewLine;
        }

        #region Private members

        /// <summary>
        /// Written as "0110". Post emits this only for direct debits from a general number with a
        /// name, straight after the Transactierecord.
        /// </summary>
        private readonly Field _recordcode = new Field(FieldType.Type9, 4, 110);
        private readonly Field _variantcode = new Field(FieldType.TypeX, 1, "B");
        private Field _naambetaler = new Field(FieldType.TypeX, 35);
        private readonly Field _filler = new Field(FieldType.TypeX, 10, "");

        #endregion
    }
}
