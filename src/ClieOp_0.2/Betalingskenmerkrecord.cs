namespace ClieOp
{
    /// <summary>
    /// Betalingskenmerkrecord, the payment feature.
    /// </summary>
    internal class Betalingskenmerkrecord : Record
    {
        /// <summary>
        /// De unieke aanduiding van een transactie.
        /// </summary>
        internal string Betalingskenmerk
        {
            get
            {
                return (string)_betalingskenmerk.Value;
            }
            set
            {
                _betalingskenmerk.Value = value;
            }
        }
        
        /// <summary>
        /// Returns a <see cref="string"/> representation of the object.
        /// </summary>
        /// <returns>A <see cref="string"/> representation of the object.</returns>
        internal new string ToString()
        {
            // 50 characters plus CRLF: 4+1+16+29. A Betalingskenmerk longer than 16 characters
            // after filtering is cut off. A null one throws here.
            return _recordcode + _variantcode + _betalingskenmerk + _filler + NewLine;
        }

        #region Private members

        /// <summary>
        /// Record code 150 is written as "0150".
        /// </summary>
        private readonly Field _recordcode = new Field(FieldType.Type9, 4, 150);
        private readonly Field _variantcode = new Field(FieldType.TypeX, 1, "A");
        private Field _betalingskenmerk = new Field(FieldType.TypeX, 16);
        private readonly Field _filler = new Field(FieldType.TypeX, 29, "");

        #endregion
    }
}
