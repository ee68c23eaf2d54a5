namespace ClieOp
{
    /// <summary>
    /// Naambegunstigderecord, the receiver for a transaction.
    /// </summary>
    internal class Naambegunstigderecord : Record
    {
        /// <summary>
        /// Naam voor een transactie van de opdrachtgever als begunstigde.
        /// </summary>
        internal string Naambegunstigde
        {
            get
            {
                return (string)_naambegunstigde.Value;
            }
            set
            {
                _naambegunstigde.Value = value;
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
            return _recordcode + _variantcode + _naambegunstigde + _filler + NewLine;
        }

        #region Private members

        /// <summary>
        /// Written as "0170". Post emits this only for business payments to a general number with a
        /// name, after the description records.
        /// </summary>
        private readonly Field _recordcode = new Field(FieldType.Type9, 4, 170);
        private readonly Field _variantcode = new Field(FieldType.TypeX, 1, "B");
        private Field _naambegunstigde = new Field(FieldType.TypeX, 35);
        private readonly Field _filler = new Field(FieldType.TypeX, 10, "");

        #endregion
    }
}
