using System;
using System.IO;
using ClieOp;

namespace ClieOpExample
{
    /// <summary>
    /// Writes a direct-debit ClieOp03 file to the path given as the first argument and prints it.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            var bestand = new Bestand("ABC12");
            var batch = new Batch(123456789, DateTime.Today.AddDays(1), "Vereniging De Example");
            bestand.AddBatch(batch); // before its posts: the batch takes its transaction type from the file
            batch.AddVasteomschrijving("Contributie 2027");

            var post = new Post(25.00m, 987654306, "", "LID-0001");
            post.AddOmschrijving("Lidnummer 0001");
            batch.AddPost(post);

            // Seven digits is not a bank account for the eleven test, but it is accepted as an
            // account.
            post = new Post(12.50m, 1234567, "J. de Vries", "LID-0002");
            post.AddOmschrijving("Lidnummer 0002");
            batch.AddPost(post);

            // Empty names and short accounts show that a name record appears only for the second
            // post.
            bestand.WriteToFile(args[0]);
            Console.Write(File.ReadAllText(args[0]));
        }
    }
}
