/*
 * Tests payment through the service. The constructor opens table 5 with bon 5, holding 2 × Cola at
 * 3.5 and 1 × Wasser at 2.25. The Zahlen helper splits this into Cola to pay and Wasser left on
 * the table. Each test then checks the database through GET_ calls and raw SQL, and checks the
 * printer output through Druck.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace WcfServiceLibrary_AccessDB.Tests
{
    /// <summary>Balance and interim bills, paying with a printed bill, and splitting a table.</summary>
    public class ZahlenTests : Datenbank
    {
        public ZahlenTests()
        {
            service.Update_TBL_TISCH(Tisch("5", "5"));
            service.Update_TBL_TEMP(Zeile("101", "5", "Cola", "3.5", "2"));
            service.Update_TBL_TEMP(Zeile("102", "5", "Wasser", "2.25", "1"));
        }

        /// <summary>
        /// funktion chooses the job and zahlenBon is the bon of the paid part. The rest stays on
        /// table 5 with bon 5. The fifth Zeile argument is a count, since Cola at 3.5 prints as 2 x
        /// Cola and is stored as 7.0.
        /// </summary>
        Zahlen Zahlen(string funktion, string zahlenBon)
        {
            return new Zahlen
            {
                PrintFunktion = funktion, Zahlung = "Bar", ZahlungID = "1", ImHaus = "true", KundenMenge = "2", TischMode = "0",
                ZahlenTBL_TISCH = Tisch("5", zahlenBon), RestTBL_TISCH = Tisch("5", "5"),
                ZahlenTBL_TEMP = new List<UpdateTBL_TEMP> { Zeile("101", "5", "Cola", "3.5", "2") },
                RestTBL_TEMP = new List<UpdateTBL_TEMP> { Zeile("102", "5", "Wasser", "2.25", "1") }
            };
        }

        [Theory]
        [InlineData("Saldo", "SALDO")]
        [InlineData("ZWS", "ZWISCHENRECHNUNG")]
        public void Saldo_und_Zwischenrechnung_drucken_und_markieren(string funktion, string titel)
        {
            // Only the function and the rest of table 5 are passed in. The total, 9.25, is 2 × 3.5
            // + 2.25.
            Assert.True(service.SaldoZWS(new Zahlen { PrintFunktion = funktion, RestTBL_TISCH = Tisch("5", "5") }));

            // ESC @ initialises the printer ahead of the title and the bon line.
            Assert.StartsWith("\u001b@" + titel + "\nBon 5\n", Druck());
            Assert.Contains("2 x Cola", Druck());
            Assert.Contains("9.25", Druck());
            // Both rows stay in place and are marked, each TpBestellPrint now equal to its count,
            // 2 and 1.
            Assert.Equal(new long[] { 2, 1 }, service.GET_TBL_TEMP("all", "1").Select(t => t.getTpBestellPrint()));
        }

        [Fact]
        public void Bondrucken_speichert_druckt_und_raeumt_auf()
        {
            Assert.True(service.ZahlenDrucken(Zahlen("Bondrucken", "99999")));

            // Receipt 1 holds only the paid Cola line, 2 × 3.5 = 7.0, even though the paid part
            // came in as bon 99999.
            Assert.Equal("1 5 Cola 7.0", Sql("SELECT BON_NR || ' ' || TISCH_NR || ' ' || PROD_NAME || ' ' || BETRAG FROM TBL_BON"));
            Assert.Contains("Bon-Nr. 00001\nTisch 5\n", Druck());
            Assert.Contains("Zahlung: Bar", Druck());
            // The receipt ends with the ESC/POS cut command GS V.
            Assert.EndsWith("\u001dV\u0001", Druck());
            // Only Wasser is left, still on bon 5, and table 5 keeps bon 5.
            Assert.Equal("102 5", string.Join(";", service.GET_TBL_TEMP("all", "1").Select(t => t.getTpTerminalID() + " " + t.getTpBonID())));
            Assert.Equal("5", string.Join(";", service.GET_TBL_TISCHE("all", "1").Select(t => t.getBonNr())));
        }

        [Fact]
        public void Bewirtungsbeleg()
        {
            Assert.True(service.ZahlenDrucken(Zahlen("Bewirtungsbeleg", "99999")));

            Assert.Contains("Bon-Nr. 00001", Druck());
            Assert.Contains("BEWIRTUNGSBELEG", Druck());
            Assert.Contains("Unterschrift:", Druck());
        }

        [Fact]
        public void Fehler_beim_Zahlen_wird_zurueckgerollt_und_gemeldet()
        {
            Zahlen zeileFalsch = Zahlen("Bondrucken", "99999");
            // A comma decimal in a paid line's price makes the call fail, and so does one in the
            // rest table's discount.
            zeileFalsch.ZahlenTBL_TEMP[0].TpProdPrice = "3,5";
            Assert.False(service.ZahlenDrucken(zeileFalsch));
            Zahlen tischFalsch = Zahlen("Bondrucken", "99999");
            tischFalsch.RestTBL_TISCH.KundenRabatt = "2,5";
            Assert.False(service.ZahlenDrucken(tischFalsch));

            // Neither failed call leaves a trace. Both rows are still on bon 5 and TBL_BON is
            // empty.
            Assert.Equal("101 5;102 5", string.Join(";", service.GET_TBL_TEMP("all", "1").OrderBy(t => t.getTpTerminalID()).Select(t => t.getTpTerminalID() + " " + t.getTpBonID())));
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM TBL_BON"));
        }

        [Fact]
        public void Tisch_splitten_verschiebt_ohne_Druck()
        {
            Zahlen zahlen = Zahlen("TischSplitten", "7");
            // Splitting moves the paid Cola to table 7 with bon 7 and leaves Wasser on bon 5.
            // Nothing is printed and no receipt is stored.
            zahlen.ZahlenTBL_TISCH.TischNr = "7";
            Assert.True(service.ZahlenDrucken(zahlen));

            Assert.Equal("101 7;102 5", string.Join(";", service.GET_TBL_TEMP("all", "1").OrderBy(t => t.getTpTerminalID()).Select(t => t.getTpTerminalID() + " " + t.getTpBonID())));
            Assert.Equal("5 5;7 7", string.Join(";", service.GET_TBL_TISCHE("all", "1").Select(t => t.getTischNr() + " " + t.getBonNr())));
            Assert.Equal("", Druck());
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM TBL_BON"));
        }
    }
}
