/*
 * Each test inserts rows with raw SQL, reads them back through one of the service's GET_ methods
 * and compares the getter output, often joined into one string so that a single assertion covers
 * several columns. A first argument of "all" returns every row. An empty first argument with an ID
 * returns only that row, as the category and payment tests show. The tests also fix which rows are
 * filtered out and what comes back for columns left NULL or not inserted.
 */
using System.Linq;
using Xunit;

namespace WcfServiceLibrary_AccessDB.Tests
{
    /// <summary>What a terminal loads: settings, menu, floor plan, staff, payment methods, customers, tables.</summary>
    public class LesenTests : Datenbank
    {
        [Fact]
        public void Einstellungen_nur_die_fuer_Terminals()
        {
            // Only KassenID comes back, because the Intern setting is left out of what terminals
            // receive.
            Sql("INSERT INTO TBL_CONFIG VALUES ('KassenID','1'),('Intern','x')");
            TBL_CONFIG c = Assert.Single(service.GET_TBL_CONFIG("all", "0"));
            Assert.Equal("KassenID=1", c.getSetting() + "=" + c.getValue());
        }

        [Fact]
        public void Kategorien_alle_und_eine()
        {
            Sql("INSERT INTO TBL_KATEGORIEN (Catname,Catcolor,[Index],Mode) VALUES ('Getränke','blau',3,1),('Speisen','rot',4,0)");
            Assert.Equal(new[] { "Getränke", "Speisen" }, service.GET_TBL_KATEGORIEN("all", "0").Select(k => k.getCatname()));
            // An empty first argument with ID 2 returns just the second inserted row, Speisen,
            // with Index 4.
            TBL_KATEGORIEN eine = Assert.Single(service.GET_TBL_KATEGORIEN("", "2"));
            Assert.Equal("Speisen", eine.getCatname());
            Assert.Equal(4, eine.getIndex());
        }

        [Fact]
        public void Artikel()
        {
            Sql("INSERT INTO TBL_ARTIKEL (PLU,ProdName,CatID,Price,ProdTax,ProdTax2,Beilage) VALUES ('100','Cola',1,3.5,19,7,True)");
            TBL_ARTIKEL a = Assert.Single(service.GET_TBL_ARTIKEL("all", "1"));
            // The Beilage column was inserted as True, and getBeilage prints it as True, so it
            // reads back as a boolean.
            Assert.Equal("Cola 3.5 19 7 True", a.getProdName() + " " + a.getPrice() + " " + a.getProdTax() + " " + a.getProdTax2() + " " + a.getBeilage());
        }

        [Fact]
        public void Zutaten()
        {
            Sql("INSERT INTO TBL_ZUTATEN (Zutaten,Preis1,Preis4,ArtikelMode) VALUES ('Käse',0.5,0.8,2)");
            TBL_ZUTATEN z = Assert.Single(service.GET_TBL_ZUTATEN("all", "1"));
            Assert.Equal("Käse 0.5 0.8 2", z.getZutaten() + " " + z.getPreis1() + " " + z.getPreis4() + " " + z.getArtikelMode());
        }

        [Fact]
        public void Beilagen()
        {
            Sql("INSERT INTO TBL_BEILAGE (Beilage,SortID) VALUES ('Pommes',2)");
            TBL_BEILAGE b = Assert.Single(service.GET_TBL_BEILAGE("all", "1"));
            Assert.Equal("Pommes 2", b.getBeilage() + " " + b.getSortID());
        }

        [Fact]
        public void Happy_Hours()
        {
            Sql("INSERT INTO TBL_HAPPYHOUR (CatID,Wochentag,ZeitVon,ZeitBis,Rabatt) VALUES (1,5,'2026-01-01 17:00:00',NULL,10)");
            TBL_HAPPYHOUR h = Assert.Single(service.GET_TBL_HAPPYHOUR("all", "1"));
            // ZeitBis was NULL and comes back as the minimum date, 0001-01-01 00:00:00.
            Assert.Equal("5 2026-01-01 17:00:00 0001-01-01 00:00:00 10", h.getWochentag() + " " + h.getZeitVon() + " " + h.getZeitBis() + " " + h.getRabatt());
        }

        [Fact]
        public void Steuern_nur_Schluessel_1_2_5()
        {
            Sql("INSERT INTO TBL_TAX VALUES (1,19,'A','Normal',49),(2,7,'B','Ermäßigt',49),(3,0,'C','Frei',49)");
            // Key 3 is left out, so only the rates of keys 1 and 2, 19 and 7, are returned.
            Assert.Equal(new[] { 19.0, 7.0 }, service.GET_TBL_TAX("all", "1").Select(t => t.getTax()));
        }

        [Fact]
        public void Ebenen_und_ihre_Details()
        {
            Sql("INSERT INTO TBL_TISCH_EBENE (E_NAME,E_WIDTH,E_AKTIV) VALUES ('Saal',800.5,1); INSERT INTO TBL_EBENE_DETAILS (E_ID,ED_NAME) VALUES (1,'Theke')");
            TBL_TISCH_EBENE e = Assert.Single(service.GET_TBL_TISCH_EBENE("all", "1"));
            // E_FARBE is not inserted yet reads back as 12632256, and the width keeps its
            // fraction, 800.5.
            Assert.Equal("Saal 800.5 12632256", e.getE_NAME() + " " + e.getE_WIDTH() + " " + e.getE_FARBE());
            TBL_EBENE_DETAILS d = Assert.Single(service.GET_TBL_EBENE_DETAILS("all", "1"));
            Assert.Equal("1 Theke", d.getE_ID() + " " + d.getED_NAME());
        }

        [Fact]
        public void Tisch_Einstellungen()
        {
            Sql("INSERT INTO TBL_TISCH_SETTINGS (t_Nr,t_name,t_color) VALUES (3,'Fenster','255')");
            TBL_TISCH_SETTINGS t = Assert.Single(service.GET_TBL_TISCH_SETTINGS("all", "1"));
            Assert.Equal("3 Fenster 255", t.getT_Nr() + " " + t.getT_name() + " " + t.getT_color());
        }

        [Fact]
        public void Personal_nur_aktiv_und_nicht_im_Training()
        {
            Sql("INSERT INTO TBL_PERSONAL (Login,UserName,aktiv,TrainingMode) VALUES ('anna','Anna',1,0),('tom','Tom',1,1),('eva','Eva',0,0)");
            // Tom is active but in training and Eva is inactive, so Anna is the only one returned.
            Assert.Equal("Anna", Assert.Single(service.GET_TBL_PERSONAL("all", "1")).getUserName());
        }

        [Fact]
        public void Zahlungsarten_alle_und_eine()
        {
            Sql("INSERT INTO TBL_ZAHLUNG (ZMNAME,ZMAKTIV,ZMBAR) VALUES ('Bar',1,1),('EC',1,0)");
            Assert.Equal(new[] { "Bar", "EC" }, service.GET_TBL_ZAHLUNG("all", "0").Select(z => z.getZMNAME()));
            Assert.Equal("EC", Assert.Single(service.GET_TBL_ZAHLUNG("", "2")).getZMNAME());
        }

        [Fact]
        public void Kunden_als_Datensatz_und_als_Zeichenkette()
        {
            Sql("INSERT INTO TBL_KUNDEN (Knummer,KName,KRabatt,KDatum,oKID) VALUES ('K1','Meier',5,'2026-01-02 03:04:05',1)");
            TBL_KUNDEN k = Assert.Single(service.GET_TBL_KUNDEN("all", "1"));
            Assert.Equal("K1 Meier 5 2026-01-02 03:04:05", k.getKnummer() + " " + k.getKName() + " " + k.getKRabatt() + " " + k.getKDatum());
            // GET_K_KUNDEN returns each customer as one string with its fields joined by °. The ID
            // comes first, then empty fields for unset text columns, KRabatt 5, KDatum, the
            // minimum date for an unset date, and oKID 1 last.
            Assert.Equal("1°K1°°Meier°°°°°5°°2026-01-02 03:04:05°0001-01-01 00:00:00°1", Assert.Single(service.GET_K_KUNDEN("all", "1")).getS());
        }

        [Fact]
        public void Kunden_als_Zeichenkette_Fehler_steht_vorn()
        {
            Sql("INSERT INTO TBL_KUNDEN (Knummer,KName,KDatum) VALUES ('K1','Meier',NULL),('K2','Kaputt','kein Datum')");
            // K2's KDatum cannot be read as a date, so instead of two records the call returns a
            // single entry without any ° separator.
            Assert.DoesNotContain("°", Assert.Single(service.GET_K_KUNDEN("all", "1")).getS());
        }

        [Fact]
        public void Tische()
        {
            Sql("INSERT INTO TBL_TISCHE (EbeneID,TischNr,BonNr,ReservName,aktive,KassenID) VALUES (1,5,7,'Meier',1,'1')");
            TBL_TISCHE t = Assert.Single(service.GET_TBL_TISCHE("all", "1"));
            // Datum is not inserted and reads back as the minimum date, and the text KassenID '1'
            // prints as 1.
            Assert.Equal("5 7 Meier 0001-01-01 00:00:00 1", t.getTischNr() + " " + t.getBonNr() + " " + t.getReservName() + " " + t.getDatum() + " " + t.getKassenID());
        }
    }
}
