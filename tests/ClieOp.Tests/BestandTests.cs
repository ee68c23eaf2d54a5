/*
 * Builds ClieOp03 files in memory with Bestand, Batch and Post, then checks the text that
 * Bestand.ToString returns, record by record. Records checks that each record is 50 characters
 * closed by CRLF and splits the text into records. Codes reduces each record to its five-character
 * code, and AddBatch adds a batch for account 123456789 on Verwerkingsdatum to a file. Each test
 * adds its batch to a file before adding posts. The tests compare record order, leading fields,
 * totals, limits and refusals for direct-debit and business-payment files.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace ClieOp.Tests
{
    /// <summary>
    /// The files that <see cref="Bestand"/>, <see cref="Batch"/> and <see cref="Post"/> write together.
    /// </summary>
    public class BestandTests
    {
        /// <summary>
        /// Invariant culture keeps the "dd" and "ddMMyy" strings in the identification test
        /// independent of the machine's culture.
        /// </summary>
        private static readonly CultureInfo Ci = CultureInfo.InvariantCulture;
        private static readonly DateTime Verwerkingsdatum = new DateTime(2027, 1, 5);

        /// <summary>
        /// Splits a file into its records, each of 50 characters and closed by CRLF.
        /// </summary>
        private static string[] Records(string bestand)
        {
            Assert.EndsWith("\r\n", bestand);
            // Only the final CRLF is stripped before splitting, so a doubled CRLF would give an
            // empty record and fail the length check below.
            var records = bestand.Substring(0, bestand.Length - 2).Split("\r\n");
            Assert.All(records, record => Assert.Equal(50, record.Length));
            return records;
        }

        private static string[] Codes(string[] records)
        {
            // The first five characters of a record are its code, such as "0100A", which opens
            // each post.
            return records.Select(record => record.Substring(0, 5)).ToArray();
        }

        private static Batch AddBatch(Bestand bestand)
        {
            var batch = new Batch(123456789, Verwerkingsdatum, "Vereniging");
            bestand.AddBatch(batch);
            return batch;
        }

        [Fact]
        public void DirectDebitFileHoldsItsRecordsAndTotals()
        {
            var bestand = new Bestand("ABC12");
            var batch = AddBatch(bestand);
            batch.AddPost(new Post(25m, 987654306, "", "LID-0001"));
            batch.AddPost(new Post(12.5m, 1234567, "J. de Vries", "LID-0002"));

            var records = Records(bestand.ToString());

            // The default file gives, per post, 0100A then 0150A, and a 0110B only for the post
            // that has a name.
            Assert.Equal(new[] {"0001A", "0010B", "0030B", "0100A", "0150A", "0100A", "0110B", "0150A", "9990A", "9999A"},
                         Codes(records));
            // After the code, "10" marks the default file type (business files give "00"),
            // followed by the batch account padded to ten digits, batch number 0001 and the
            // currency.
            Assert.StartsWith("0010B1001234567890001EUR", records[1]);
            // "050127" is Verwerkingsdatum as ddMMyy, followed by the batch name padded with
            // spaces.
            Assert.StartsWith("0030B1050127Vereniging ", records[2]);
            // Transactiesoort 1001, 25.00 as 2500 cents in 12 digits, the paying account, then the
            // batch account; the second post, with a seven-digit account, gets 1002.
            Assert.StartsWith("0100A1001" + "000000002500" + "0987654306" + "0123456789", records[3]);
            Assert.StartsWith("0150ALID-0001 ", records[4]);
            Assert.StartsWith("0100A1002" + "000000001250" + "0001234567" + "0123456789", records[5]);
            Assert.StartsWith("0110BJ. de Vries ", records[6]);
            // Totals: 2500 + 1250 = 3750 cents; 987654306 + 1234567 + 2 × 123456789 = 1235802451,
            // the sum of both account fields of every post; and a count of 2 posts.
            Assert.StartsWith("9990A" + "000000000000003750" + "1235802451" + "0000002", records[8]);
        }

        [Fact]
        public void BusinessPaymentFilePaysFromTheBatchAccountAndNamesThePayeeLast()
        {
            var bestand = new Bestand("ABC12", TransactionFileType.BusinessPayments);
            var batch = AddBatch(bestand);
            batch.AddPost(new Post(100m, 987654306, "", "FACT-1", Post.PaymentType.CreditorBusinessPayment));
            var salaris = new Post(2500.10m, 1234567, "Piet Pieters", "SAL-01", Post.PaymentType.SalaryBusinessPayment);
            salaris.AddOmschrijving("Salaris december");
            batch.AddPost(salaris);

            var records = Records(bestand.ToString());

            // The payee name follows the post's 0160A description as a 0170B record, and no 0110B
            // appears.
            Assert.Equal(new[] {"0001A", "0010B", "0030B", "0100A", "0150A", "0100A", "0150A", "0160A", "0170B", "9990A", "9999A"},
                         Codes(records));
            Assert.StartsWith("0010B00", records[1]);
            // Business posts put the batch account before the payee account, the reverse of the
            // direct-debit order; a creditor payment to a bank account is 0005, a salary to the
            // seven-digit account is 0003.
            Assert.StartsWith("0100A0005" + "000000010000" + "0123456789" + "0987654306", records[3]);
            Assert.StartsWith("0100A0003" + "000000250010" + "0123456789" + "0001234567", records[5]);
            Assert.StartsWith("0170BPiet Pieters ", records[8]);
            // 10000 + 250010 = 260010 cents; the account sum matches the direct-debit test because
            // the same four account fields appear.
            Assert.StartsWith("9990A" + "000000000000260010" + "1235802451" + "0000002", records[9]);
        }

        /// <summary>
        /// Together with the test above: creditor gives 0005 for a bank account and 0000 for a
        /// seven-digit one; salary gives 0008 and 0003.
        /// </summary>
        [Theory]
        [InlineData(Post.PaymentType.CreditorBusinessPayment, 1234567, "0000", "0170B")]
        [InlineData(Post.PaymentType.SalaryBusinessPayment, 987654306, "0008", "9990A")]
        public void BusinessTransactiesoortFollowsPaymentTypeAndAccount(Post.PaymentType soort, long rekening,
                                                                        string transactiesoort, string naVerwerking)
        {
            var bestand = new Bestand("ABC12", TransactionFileType.BusinessPayments);
            AddBatch(bestand).AddPost(new Post(1m, rekening, "Piet Pieters", "KENMERK", soort));

            var records = Records(bestand.ToString());

            Assert.Equal("0100A" + transactiesoort, records[3].Substring(0, 9));
            // The creditor payment to 1234567 gets a 0170B name record after its kenmerk, but the
            // salary payment to 987654306 gets none, though both carry a name.
            Assert.Equal(naVerwerking, records[5].Substring(0, 5));
        }

        [Fact]
        public void DescriptionsFollowTheirBatchAndPost()
        {
            var bestand = new Bestand("ABC12");
            var batch = AddBatch(bestand);
            batch.AddVasteomschrijving("Contributie");
            batch.AddVasteomschrijving("2027");
            var post = new Post(25m, 987654306, "", "LID-0001");
            post.AddOmschrijving("Lidnummer 0001");
            batch.AddPost(post);

            var records = Records(bestand.ToString());

            // Each fixed description becomes one 0020A record between 0010B and 0030B, in the
            // order added; a post description becomes a 0160A after that post's 0150A.
            Assert.Equal(new[] {"0001A", "0010B", "0020A", "0020A", "0030B", "0100A", "0150A", "0160A", "9990A", "9999A"},
                         Codes(records));
            // Comparing whole records also checks left alignment and space filling to 50
            // characters.
            Assert.Equal("0020AContributie".PadRight(50), records[2]);
            Assert.Equal("0020A2027".PadRight(50), records[3]);
            Assert.Equal("0160ALidnummer 0001".PadRight(50), records[7]);
        }

        [Fact]
        public void AtMostFourDescriptionsEach()
        {
            var batch = new Batch(123456789, Verwerkingsdatum, "Vereniging");
            var post = new Post(25m, 987654306, "", "LID-0001");
            // Four of each are accepted, and the fifth raises ArgumentException even though the
            // batch belongs to no file.
            for (var i = 0; i < 4; i++)
            {
                batch.AddVasteomschrijving("Vast " + i);
                post.AddOmschrijving("Omschrijving " + i);
            }

            Assert.Throws<ArgumentException>(() => batch.AddVasteomschrijving("Vijfde"));
            Assert.Throws<ArgumentException>(() => post.AddOmschrijving("Vijfde"));
        }

        [Fact]
        public void WriteToFileWritesWhatToStringReturns()
        {
            var bestand = new Bestand("ABC12");
            AddBatch(bestand).AddPost(new Post(25m, 987654306, "", "LID-0001"));
            // A random name in the temp directory; the finally block deletes the file even when
            // the assertion fails.
            var pad = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            try
            {
                bestand.WriteToFile(pad);
                // The file holds exactly the ToString text as ASCII bytes, with no byte-order mark
                // or other bytes added.
                Assert.Equal(Encoding.ASCII.GetBytes(bestand.ToString()), File.ReadAllBytes(pad));
            }
            finally
            {
                File.Delete(pad);
            }
        }

        [Fact]
        public void FileIdentificationDefaultsToCreationDayAndSequenceNumber()
        {
            var vandaag = DateTime.Today;
            var dag = vandaag.ToString("dd", Ci);

            var standaard = Records(new Bestand("ABC12").ToString())[0];
            var tweede = new Bestand("ABC12") {Bestandssvolgnummer = 2};
            var eigen = Records(new Bestand("ABC12") {Bestandsidentificatie = "X001"}.ToString())[0];

            // The header holds the creation date from DateTime.Today, "CLIEOP03", the sender code
            // given to the constructor, the default identification of day of month plus sequence
            // "01", and a final "1".
            Assert.Equal("0001A" + vandaag.ToString("ddMMyy", Ci) + "CLIEOP03ABC12" + dag + "01" + "1", standaard.TrimEnd());
            Assert.Equal(dag + "02", tweede.Bestandsidentificatie);
            // Offset 11 skips the code and date; the 18 characters cover CLIEOP03, ABC12, the
            // four-character identification and the final digit, so the explicit
            // Bestandsidentificatie replaces the default.
            Assert.Equal("CLIEOP03ABC12X0011", eigen.Substring(11, 18));
        }

        [Fact]
        public void PostOfTheWrongKindForItsBatchIsRefused()
        {
            var incasso = AddBatch(new Bestand("ABC12"));
            var betalingen = AddBatch(new Bestand("ABC12", TransactionFileType.BusinessPayments));

            // A direct-debit batch refuses a business post, and a business batch refuses a Post
            // made without a payment type.
            Assert.Throws<ArgumentException>(() => incasso.AddPost(
                new Post(1m, 987654306, "", "K", Post.PaymentType.CreditorBusinessPayment)));
            Assert.Throws<ArgumentException>(() => betalingen.AddPost(new Post(1m, 987654306, "", "K")));
        }

        [Fact]
        public void AmountsRoundToCents()
        {
            var bestand = new Bestand("ABC12");
            AddBatch(bestand).AddPost(new Post(12.346m, 987654306, "", "LID-0001"));

            var records = Records(bestand.ToString());

            // 12.346 rounds to 12.35, written as 1235 cents in the post amount (offset 9, 12
            // digits) and in the batch total (offset 5, 18 digits).
            Assert.Equal("000000001235", records[3].Substring(9, 12));
            Assert.Equal("000000000000001235", records[5].Substring(5, 18));
        }

        [Fact]
        public void TenThousandthPostOrBatchIsRefused()
        {
            var bestand = new Bestand("ABC12");
            var batch = AddBatch(bestand);
            // One batch from AddBatch plus 9998 here makes 9999 batches; the loop below fills one
            // batch with 9999 posts.
            for (var i = 1; i < 9999; i++)
                bestand.AddBatch(new Batch(123456789, Verwerkingsdatum, "Vereniging"));
            for (var i = 0; i < 9999; i++)
                batch.AddPost(new Post(1m, 987654306, "", "K"));

            // Both the 10000th batch in a file and the 10000th post in a batch raise
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => bestand.AddBatch(new Batch(123456789, Verwerkingsdatum, "Vereniging")));
            Assert.Throws<ArgumentException>(() => batch.AddPost(new Post(1m, 987654306, "", "K")));
        }
    }
}
