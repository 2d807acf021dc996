/*
 * Covers terminal registration in TBL_TERMINALE through GET_TERMINALE and
 * GetSetDatenAccessDB.updateTBL_TERMINALE, checking both the returned codes and the rows left
 * afterwards.
 */
using Xunit;

namespace WcfServiceLibrary_AccessDB.Tests
{
    /// <summary>Terminal registration, behind the device licence.</summary>
    public class TerminalTests : Datenbank
    {
        [Fact]
        public void Ohne_Lizenz_kein_Terminal()
        {
            // Without a licence, user IDs 0 and 4 get back 3 and 5, and no row is written.
            Assert.Equal(3, service.GET_TERMINALE("T1", "0", "1"));
            Assert.Equal(5, service.GET_TERMINALE("T1", "4", "1"));
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM TBL_TERMINALE"));
        }

        [Fact]
        public void Anmelden_mit_Geraetezahl()
        {
            GetSetDatenAccessDB daten = new GetSetDatenAccessDB();
            // Alt was last seen two days ago and is gone by the end. T3, asked for after T1 and T2
            // with 2 as the third argument, gets 5 and is not stored.
            Sql("INSERT INTO TBL_TERMINALE VALUES ('Alt',9,datetime('now','localtime','-2 days'),1)");

            Assert.Equal(9, daten.updateTBL_TERMINALE("T1", 4, 2, 1));
            Assert.Equal(6, daten.updateTBL_TERMINALE("T2", 4, 2, 1));
            Assert.Equal(9, daten.updateTBL_TERMINALE("T1", 4, 2, 3));
            Assert.Equal(9, daten.updateTBL_TERMINALE("T2", 5, 2, 1));
            Assert.Equal(5, daten.updateTBL_TERMINALE("T3", 6, 2, 1));
            Assert.Equal("T1 4 3;T2 5 1", Sql("SELECT GROUP_CONCAT(T_NAME || ' ' || T_USERID || ' ' || T_NR, ';') FROM TBL_TERMINALE"));
        }
    }
}
