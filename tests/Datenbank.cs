/*
 * Base class for the service tests. Every test starts from deleted test files and a database
 * rebuilt from the Kasse.sql script next to the test assembly. Sql runs a statement on that file
 * and returns the first column of the first row. Druck returns everything printed so far.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WcfServiceLibrary_AccessDB.Tests
{
    /// <summary>
    /// Each test starts on a fresh Test.db made from src/Kasse.sql and an empty Test.prn (the
    /// printer), the files that the test App.config names.
    /// </summary>
    public abstract class Datenbank
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this service and the constructor below
        /// are per test.
        /// </summary>
        protected readonly WcfService_AccessDB service = new WcfService_AccessDB();

        protected Datenbank()
        {
            // Test.db and Test.prn are fixed shared files, which is why parallel test runs are
            // turned off.
            File.Delete("Test.db");
            File.Delete("Test.prn");
            // Test.db is created on this first open, because the connection string here doesn't
            // set FailIfMissing.
            Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Kasse.sql")));
        }

        protected static object Sql(string sql)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=Test.db"))
            {
                connection.Open();
                using (SqliteCommand command = new SqliteCommand(sql, connection))
                {
                    return command.ExecuteScalar();
                }
            }
        }

        protected static string Druck()
        {
            // Returns an empty string when nothing has been printed, since Drucken creates the
            // file on the first print.
            return File.Exists("Test.prn") ? File.ReadAllText("Test.prn") : "";
        }

        protected static UpdateTBL_TISCH Tisch(string tischNr, string bonNr)
        {
            return new UpdateTBL_TISCH
            {
                EbeneID = "1", TischNr = tischNr, PersonalID = "1", BonNr = bonNr, ReservVon = "2026-12-13 00:00:00",
                ReservBis = "2026-12-13 00:00:00", ReservName = "", ReservKID = "", SettMode = "0", Aktive = "1",
                KundenNr = "0", KundenRabatt = "0", TischAlias = "0", KassenID = "1"
            };
        }

        /// <summary>
        /// Builds a line for till 1 with tax rates 19 and 7 in TpProdTax and TpProdTax2. Tests
        /// change only the fields they exercise.
        /// </summary>
        protected static UpdateTBL_TEMP Zeile(string terminalID, string bonNr, string name, string preis, string menge)
        {
            return new UpdateTBL_TEMP
            {
                TpProdID = "1", TpPLU = "100", TpKellnerID = "1", TpProdName = name, TpProdPrice = preis, TpProdTax = "19",
                TpProdVol = menge, TpDate = "2026-12-13 10:00:00", TpBonID = bonNr, TpCatID = "1", TpHHRabatt = "0",
                TpMode = "0", TpKeyID = "0", TpStorno = "False", TpBestellMode = "0", TpBestellPrint = "0", TpKundenNr = "0",
                TpBestellTalonPrint = "0", TpKundenRabatt = "0", TpZutaten = "", TpBeilage = "", TpSitzplatz = "1",
                TpProdAltPrice = "0", TpZutatenText = "", TpGang = "1", TpProdTax2 = "7", TpTerminalID = terminalID,
                TpKassenID = "1", TpEAN = "", Funktion = "update"
            };
        }
    }
}
