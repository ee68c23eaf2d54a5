namespace ClieOp
{
    /// <summary>
    /// Opdrachtgeverrecord, defines the initiator for the batch.
    /// </summary>
    internal class Opdrachtgeverrecord : Record
    {
        /// <summary>
        /// Aanduiding op welk deel van de opdracht de AA-naam betrekking heeft.
        /// </summary>
        internal long Nawcode
        {
            get
            {
                return (long)_nawcode.Value;
            }
            set
            {
                _nawcode.Value = value;
            }
        }

        /// <summary>
        /// De gewenste verwerkingsdatum van de opdracht.
        /// </summary>
        internal long Gewensteverwerkingsdatum
        {
            get
            {
                return (long)_gewensteverwerkingsdatum.Value;
            }
            set
            {
                _gewensteverwerkingsdatum.Value = value;
            }
        }

        /// <summary>
        /// De naam van de opdrachtgever.
        /// </summary>
        internal string Naamopdrachtgever
        {
            get
            {
                return (string)_naamopdrachtgever.Value;
            }
            set
            {
                _naamopdrachtgever.Value = value;
            }
        }

        /// <summary>
        /// Bestemmings- of teststatus van de opdracht.
        /// </summary>
        internal string Testcode
        {
            get
            {
                return (string)_testcode.Value;
            }
            set
            {
                _testcode.Value = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="string"/> representation of the object.
        /// </summary>
        /// <returns>A <see cref="string"/> representation of the object.</returns>
        internal new string ToString()
        {
            // 50 characters plus CRLF: 4+1+1+6+35+1+2. All four properties must be set first,
            // because a null Value throws when formatted.
            return _recordcode + _variantcode + _nawcode + _gewensteverwerkingsdatum + _naamopdrachtgever + _testcode + _filler + NewLine;
        }

        #region Private members

        private readonly Field _recordcode = new Field(FieldType.Type9, 4, 30);
        private readonly Field _variantcode = new Field(FieldType.TypeX, 1, "B");
        /// <summary>
        /// One digit. Batch always sets 1.
        /// </summary>
        private Field _nawcode = new Field(FieldType.Type9, 1);
        /// <summary>
        /// A ddMMyy number. The six-digit width gives a five-digit value its leading 0 back.
        /// </summary>
        private Field _gewensteverwerkingsdatum = new Field(FieldType.Type9, 6);
        private Field _naamopdrachtgever = new Field(FieldType.TypeX, 35);
        /// <summary>
        /// One character. Batch always passes "P", and a longer string would be cut to its first
        /// character.
        /// </summary>
        private Field _testcode = new Field(FieldType.TypeX, 1);
        private readonly Field _filler = new Field(FieldType.TypeX, 2, "");

        #endregion
    }
}
