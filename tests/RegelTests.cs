/*
 * Pins two rules. Update calls given a non-numeric number answer false and write nothing. The
 * printer class numbers receipts upward and picks the tax rate from its in-house flag.
 */
using Xunit;

namespace WcfServiceLibrary_AccessDB.Tests
{
    /// <summary>Rules the jobs rest on: numbers in SQL, and the receipt journal.</summary>
    public class RegelTests : Datenbank
    {
        [Fact]
        public void Nicht_numerische_Nummer_antwortet_false()
        {
            // A count and a table bon number that carry SQL text are both refused, and both tables
            // stay empty.
            Assert.False(service.Update_TBL_TEMP(Zeile("101", "5", "Cola", "3.5", "2 OR 1=1")));
            Assert.False(service.Update_TBL_TISCH(Tisch("5", "5; DELETE FROM TBL_TEMP")));
            Assert.Empty(service.GET_TBL_TEMP("all", "1"));
            Assert.Empty(service.GET_TBL_TISCHE("all", "1"));
        }

        [Fact]
        public void Bonspeichern_zaehlt_weiter_und_nimmt_ausser_Haus_die_zweite_Steuer()
        {
            Sql("INSERT INTO TBL_TEMP (tpProdName,tpProdPrice,tpProdVol,tpProdTax,tpProdTax2,tpBonID,tpKassenID) VALUES ('Kaffee',0.1,3,19,7,99999,'1')");
            EscPosDrucker.EscPosDrucker drucker = new EscPosDrucker.EscPosDrucker();
            drucker.Suchen("99999", "1");

            // With false the row gets the second rate, 7, as receipt 1. With true it gets 19 as
            // receipt 2. BETRAG is 3 × 0.1 = 0.3 in both.
            Assert.Equal("1", drucker.Bonspeichern("99999", "5", "1", 0, 1, "Bar", "1", false, "0"));
            Assert.Equal("2", drucker.Bonspeichern("99999", "5", "1", 0, 1, "Bar", "1", true, "0"));
            Assert.Equal("1 7.0 0.3;2 19.0 0.3", Sql("SELECT GROUP_CONCAT(BON_NR || ' ' || PROD_TAX || ' ' || BETRAG, ';') FROM TBL_BON"));
        }
    }
}
