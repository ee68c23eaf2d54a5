namespace ClieOp
{
    /// <summary>
    /// Vasteomschrijvingsrecord, optional fixed description, appears before an Opdrachtgeverrecord.
    /// </summary>
    internal class Vasteomschrijvingsrecord : Record
    {
        /// <summary>
        /// De vaste omschrijving.
        /// </summary>
        internal string Vasteomschrijving
        {
            get
            {
                return (string)_vasteomschrijving.Value;
            }
            set
            {
                _vasteomschrijving.Value = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="string"/> representation of the object.
        /// </summary>
        /// <returns>A <see cref="string"/> representation of the object.</returns>
        internal new string ToString()
        {
            // 50 characters plus CRLF: 4+1+32+13. The description is filtered and cut to 32
            // characters.
            return _recordcode + _variantcode + _vasteomschrijving + _filler + NewLine;
        }

        #region Private members

        /// <summary>
        /// Written as "0020". Batch writes at most four of these, between the batch header and the
        /// Opdrachtgeverrecord.
        /// </summary>
        private readonly Field _recordcode = new Field(FieldType.Type9, 4, 20);
        private readonly Field _variantcode = new Field(FieldType.TypeX, 1, "A");
        private Field _vasteomschrijving = new Field(FieldType.TypeX, 32);
        private readonly Field _filler = new Field(FieldType.TypeX, 13, "");

        #endregion
    }
}
