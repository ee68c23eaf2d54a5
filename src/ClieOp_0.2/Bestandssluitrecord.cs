namespace ClieOp
{
    /// <summary>
    /// Bestandssluitrecord, the end of a file.
    /// </summary>
    internal class Bestandssluitrecord : Record
    {
        /// <summary>
        /// Returns a <see cref="string"/> representation of the object.
        /// </summary>
        /// <returns>A <see cref="string"/> representation of the object.</returns>
        internal new string ToString()
        {
            // Fixed content: "9999", "A" and 45 spaces make 50 characters before the CRLF.
            return _recordcode + _variantcode + _filler + NewLine;
        }

        #region Private members

        private readonly Field _recordcode = new Field(FieldType.Type9, 4, 9999);
        private readonly Field _variantcode = new Field(FieldType.TypeX, 1, "A");
        private readonly Field _filler = new Field(FieldType.TypeX, 45, "");

        #endregion
    }
}
