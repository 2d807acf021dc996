/*
 * Calls the service object directly, without HTTP, and checks the effects through its getters, raw
 * SQL on the test database and the printer file. Requests come from the Zeile and Tisch helpers in
 * the base class, which also gives each test a fresh database.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WcfServiceLibrary_AccessDB.Tests
{
    /// <summary>Order lines, vouchers sold as lines, tables and customers saved from a terminal.</summary>
    public class BestellungTests : Datenbank
    {
        [Fact]
        public void Zeile_anlegen_aendern_loeschen()
        {
            Assert.True(service.Update_TBL_TEMP(Zeile("101", "5", "Cola", "3.5", "2")));
            // The same request saved again with quantity 3 changes the existing line, so exactly
            // one line is left.
            Assert.True(service.Update_TBL_TEMP(Zeile("101", "5", "Cola", "3.5", "3")));
            TBL_TEMP t = Assert.Single(service.GET_TBL_TEMP("all", "1"));
            Assert.Equal("Cola 3 3.5 5 1", t.getTpProdName() + " " + t.getTpProdVol() + " " + t.getTpProdPrice() + " " + t.getTpBonID() + " " + t.getTpKassenID());

            UpdateTBL_TEMP loeschen = Zeile("101", "5", "Cola", "3.5", "3");
            loeschen.Funktion = "delete";
            Assert.True(service.Update_TBL_TEMP(loeschen));
            Assert.Empty(service.GET_TBL_TEMP("all", "1"));
            // Deleting a line that was never printed prints nothing.
            Assert.Equal("", Druck());
        }

        [Fact]
        public void Gedruckte_Zeile_loeschen_druckt_Storno()
        {
            Application.DoEvents();
            UpdateTBL_TEMP zeile = Zeile("101", "5", "Cola", "3.5", "2");
            // A non-zero TpBestellPrint marks the line as printed, so deleting it prints a STORNO
            // slip.
            zeile.TpBestellPrint = "2";
            zeile.TpZutaten = "Eis";
            service.Update_TBL_TEMP(zeile);
            zeile.Funktion = "delete";

            Assert.True(service.Update_TBL_TEMP(zeile));
            Assert.Empty(service.GET_TBL_TEMP("all", "1"));
            // The slip shows bill, quantity and name, plus Zutaten because it is set. Beilage is
            // empty, so it is left out.
            Assert.Contains("STORNO\nBon 5\n2 x Cola\nZutaten: Eis\n", Druck());
            Assert.DoesNotContain("Beilage", Druck());
        }

        [Fact]
        public void Gutschein_als_Zeile_verkaufen_und_loeschen()
        {
            // Selling this voucher as a GSA line sets its status to 2 and GS_LUSER to the terminal
            // ID. Deleting the line removes the voucher row.
            Sql("INSERT INTO TBL_GS (GS_NAME,GS_PRICE,GS_STATUS) VALUES ('4001',25,0)");
            UpdateTBL_TEMP zeile = Zeile("103", "5", "Gutschein", "25", "1");
            zeile.TpPLU = "GSA";
            zeile.TpEAN = "4001";

            Assert.True(service.Update_TBL_TEMP(zeile));
            Assert.Equal("2 103", Sql("SELECT GS_STATUS || ' ' || GS_LUSER FROM TBL_GS"));
            zeile.Funktion = "delete";
            Assert.True(service.Update_TBL_TEMP(zeile));
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM TBL_GS"));
        }

        [Fact]
        public void Tisch_oeffnen_aendern_schliessen()
        {
            // Aktive '1' opens table 5 on bill 5, a second save changes PersonalID, and Aktive '0'
            // closes the table.
            UpdateTBL_TISCH tisch = Tisch("5", "5");
            Assert.True(service.Update_TBL_TISCH(tisch));
            tisch.PersonalID = "2";
            Assert.True(service.Update_TBL_TISCH(tisch));
            TBL_TISCHE t = Assert.Single(service.GET_TBL_TISCHE("all", "1"));
            Assert.Equal("5 5 2", t.getTischNr() + " " + t.getBonNr() + " " + t.getPersonalID());

            tisch.Aktive = "0";
            Assert.True(service.Update_TBL_TISCH(tisch));
            Assert.Empty(service.GET_TBL_TISCHE("all", "1"));
        }

        [Fact]
        public void Kunde_neu_und_bekannt_speichern()
        {
            // K1 keeps ID 1 through its update, and the new K2 gets ID 2.
            UpdateTBL_KUNDEN kunde = new UpdateTBL_KUNDEN
            {
                Knummer = "K1", KFirma = "", KName = "Meier", KStrasse = "", KPLZ = "", KOrt = "", KKarte = "", KRabatt = "2.5",
                KComment = "", KDatum = "2026-12-13 00:00:00", KGeburtstag = "2000-01-01 00:00:00", Funktion = "update"
            };
            Assert.True(service.Update_TBL_KUNDEN(kunde));
            kunde.Knummer = "K2";
            kunde.KName = "Neu";
            Assert.True(service.Update_TBL_KUNDEN(kunde));
            kunde.Knummer = "K1";
            kunde.KName = "Meier-Neu";
            Assert.True(service.Update_TBL_KUNDEN(kunde));

            Assert.Equal(new[] { "K1 Meier-Neu 1", "K2 Neu 2" },
                service.GET_TBL_KUNDEN("all", "1").Select(k => k.getKnummer() + " " + k.getKName() + " " + k.getoKID()));
        }
    }
}
