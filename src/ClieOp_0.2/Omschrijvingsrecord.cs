namespace ClieOp
{
    /// <summary>
    /// Omschrijvingsrecord, describes the transaction.
    /// </summary>
    internal class Omschrijvingsrecord : Record
    {
        /// <summary>
        /// De omschrijving.
        /// </summary>
        internal string Omschrijving
        {
            get
            {
                return (string)_omschrijving.Value;
            }
            set
            {
                _omschrijving.Value = value;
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
            return _recordcode + _variantcode + _omschrijving + _filler + NewLine;
        }

        #region Private members

        /// <summary>
        /// Written as "0160". Each entry of Post.Omschrijvingen produces one of these.
        /// </summary>
        private readonly Field _recordcode = new Field(FieldType.Type9, 4, 160);
        private readonly Field _variantcode = new Field(FieldType.TypeX, 1, "A");
        private Field _omschrijving = new Field(FieldType.TypeX, 32);
        private readonly Field _filler = new Field(FieldType.TypeX, 13, "");

        #endregion
    }
}
