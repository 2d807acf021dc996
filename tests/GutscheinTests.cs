/*
 * Checks voucher handling in TBL_GS: a look-up by code or by name returns the price with two
 * decimals, and RESTGSSave replaces the stored price with the remainder passed as its third
 * argument.
 */
using Xunit;

namespace WcfServiceLibrary_AccessDB.Tests
{
    /// <summary>Vouchers: look-up by name or code, and saving what is left of them.</summary>
    public class GutscheinTests : Datenbank
    {
        public GutscheinTests()
        {
            // Runs before each test, since xUnit builds a new instance per test. GS1 has status 1
            // and GS2 has status 2.
            Sql("INSERT INTO TBL_GS (GS_NAME,GS_CODE,GS_PRICE,GS_STATUS) VALUES ('GS1','C1',20,1),('GS2','C2',30,2)");
        }

        [Fact]
        public void Gutschein_abfragen_und_Rest_speichern()
        {
            Assert.Equal("20.00", service.GET_TBL_GS("C1"));
            Assert.True(service.RESTGSSave("GS1", "20.00", "12.5"));
            Assert.Equal("12.50", service.GET_TBL_GS("GS1"));
        }

        [Fact]
        public void Nicht_aktiver_oder_geaenderter_Gutschein_weder_gefunden_noch_geaendert()
        {
            Assert.Equal("0", service.GET_TBL_GS("GS2"));
            Assert.False(service.RESTGSSave("GS2", "30", "10"));
            // C1 is passed with an old price of 25, but 20 is stored, and the call is refused.
            Assert.False(service.RESTGSSave("C1", "25", "10"));
            Assert.Equal("20.0 30.0", Sql("SELECT GROUP_CONCAT(GS_PRICE, ' ') FROM TBL_GS"));
        }
    }
}
