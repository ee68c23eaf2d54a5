namespace ClieOp
{
    /// <summary>
    /// Batchsluitrecord, the end of a batch.
    /// </summary>
    internal class Batchsluitrecord : Record
    {
        /// <summary>
        /// Het totaalbedrag van alle transacties in de batch.
        /// </summary>
        internal long Totaalbedrag
        {
            get
            {
                return (long)_totaalbedrag.Value;
            }
            set
            {
                _totaalbedrag.Value = value;
            }
        }

        /// <summary>
        /// De som  van de gehele getallen die op de correcte wijze voorkomen als rekeningnummerbetaler en/of rekeningnummerbegunstigde.
        /// </summary>
        internal long Totaalrekeningnummers
        {
            get
            {
                return (long)_totaalrekeningnummers.Value;
            }
            set
            {
                _totaalrekeningnummers.Value = value;
            }
        }

        /// <summary>
        /// Het aantal posten in de batch.
        /// </summary>
        internal long Aantalposten
        {
            get
            {
                return (long)_aantalposten.Value;
            }
            set
            {
                _aantalposten.Value = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="string"/> representation of the object.
        /// </summary>
        /// <returns>A <see cref="string"/> representation of the object.</returns>
        internal new string ToString()
        {
            // One line of 50 characters plus CRLF: 4+1+18+10+7+10.
            return _recordcode + _variantcode + _totaalbedrag + _totaalrekeningnummers + _aantalposten + _filler + NewLine;
        }

        #region Private members

        /// <summary>
        /// Type9 fields are zero-padded on the left and cut to their rightmost digits when too
        /// long. An eleven-digit account sum therefore keeps only its last ten digits.
        /// </summary>
        private readonly Field _recordcode = new Field(FieldType.Type9, 4, 9990);
        private readonly Field _variantcode = new Field(FieldType.TypeX, 1, "A");
        private Field _totaalbedrag = new Field(FieldType.Type9, 18);
        /// <summary>
        /// Not readonly, because Field is a mutable struct and the property setter changes its
        /// Value in place.
        /// </summary>
        private Field _totaalrekeningnummers = new Field(FieldType.Type9, 10);
        private Field _aantalposten = new Field(FieldType.Type9, 7);
        private readonly Field _filler = new Field(FieldType.TypeX, 10, "");

        #endregion
    }
}
