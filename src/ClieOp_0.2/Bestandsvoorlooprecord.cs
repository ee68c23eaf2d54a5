namespace ClieOp
{
    /// <summary>
    /// Bestandsvoorlooprecord, the beginning of a file.
    /// </summary>
    internal class Bestandsvoorlooprecord : Record
    {
        /// <summary>
        /// Aanmaakdatum van het bestand.
        /// </summary>
        internal long Aanmaakdatumbestand
        {
            get
            {
                return (long) _aanmaakdatumbestand.Value;
            }
            set
            {
                _aanmaakdatumbestand.Value = value;
            }
        }

        /// <summary>
        /// Clearingcode van het verwerkend EFB-instituut of ingerichte VERIS-sub-sector.
        /// </summary>
        internal string Inzendersidentificatie
        {
            get
            {
                return (string)_inzendersidentificatie.Value;
            }
            set
            {
                _inzendersidentificatie.Value = value;
            }
        }

        /// <summary>
        /// In combinatie met de inzendersidentificatie moet dit veld uniek zijn voor elk bestand dat ingestuurd wordt.
        /// </summary>
        internal string Bestandsidentificatie
        {
            get
            {
                return (string)_bestandsidentificatie.Value;
            }
            set
            {
                _bestandsidentificatie.Value = value;
            }
        }

        /// <summary>
        /// Duplicaatcode voor het opsporen van dubbel ingezonden bestanden.
        /// </summary>
        internal long Duplicaatcode
        {
            get
            {
                return (long) _duplicaatcode.Value;
            }
            set
            {
                _duplicaatcode.Value = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="string"/> representation of the object.
        /// </summary>
        /// <returns>A <see cref="string"/> representation of the object.</returns>
        internal new string ToString()
        {
            // 50 characters plus CRLF: 4+1+6+8+5+4+1+21. The file name is fixed, and the other
            // four fields must be set before this is called.
            return _recordcode + _variantcode + _aanmaakdatumbestand + _bestandsnaam + _inzendersidentificatie + _bestandsidentificatie + _duplicaatcode + _filler + NewLine;
        }

        #region Private members

        private readonly Field _recordcode = new Field(FieldType.Type9, 4, 1);
        private readonly Field _variantcode = new Field(FieldType.TypeX, 1, "A");
        /// <summary>
        /// A ddMMyy number as returned by Utility.ClieOpDatum. The six-digit width restores a
        /// leading zero lost in parsing.
        /// </summary>
        private Field _aanmaakdatumbestand = new Field(FieldType.Type9, 6);
        private readonly Field _bestandsnaam = new Field(FieldType.TypeX, 8, "CLIEOP03");
        /// <summary>
        /// TypeX fields drop disallowed characters, pad with spaces and cut to length. Longer
        /// identifications are truncated to five and four characters.
        /// </summary>
        private Field _inzendersidentificatie = new Field(FieldType.TypeX, 5);
        private Field _bestandsidentificatie = new Field(FieldType.TypeX, 4);
        /// <summary>
        /// One digit, so a larger number keeps only its last digit.
        /// </summary>
        private Field _duplicaatcode = new Field(FieldType.Type9, 1);
        private readonly Field _filler = new Field(FieldType.TypeX, 21, "");

        #endregion
    }
}
