/*
 * Reads and writes database tables through OleDb, using SQL functions such as IIF, IsNull and
 * DateDiff. The get methods turn whole tables, or one row picked by ID, into lists of row objects.
 * The write methods insert, update or delete rows in TBL_TISCHE, TBL_TEMP, TBL_KUNDEN,
 * TBL_TERMINALE and TBL_GS. Each database method builds a new connection from the string fetched
 * once in the constructor, except that Update_TBL_TISCH can run on a connection handed in by
 * Reset_TBL_TEMP or DeleteBezahlte_TBL_TEMP, so its writes join their SQL-text transaction.
 * Readers report failure by putting the exception message on the first list element, and writers
 * return false. Values reach SQL either inlined through sqlLiteral, which passes only finite
 * numbers and booleans, or as positional ? parameters added by addParameter.
 */
using EscPosDrucker;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Globalization;

namespace WcfServiceLibrary_AccessDB
{
    /// <summary>
    /// Holds one connection string, a reference to the most recent connection, and a customer
    /// string list shared by getTBL_KUNDEN and getK_TBL. The get methods return list objects whose
    /// row 0 may carry an error text, while the write methods return bool, or an int code in
    /// updateTBL_TERMINALE.
    /// </summary>
    public class GetSetDatenAccessDB
    {
        #region Felddeklaration
        /// <summary>
        /// Set once by the constructor and reused by every method that creates its own
        /// OleDbConnection.
        /// </summary>
        string conString = "";
        /// <summary>
        /// Every method assigns this field before using it, either through a using block or from
        /// the connection passed to Update_TBL_TISCH, so no method reads a connection left over
        /// from another call.
        /// </summary>
        OleDbConnection connection = null;

        /// <summary>
        /// Filled only by getTBL_KUNDEN when frage is "K", and returned as the same list object by
        /// getK_TBL. A later "K" call assigns a new list here instead of clearing this one, so a
        /// list handed out earlier keeps its entries.
        /// </summary>
        List<K> KL = new List<K>(); //Kundenliste
        /// <summary>
        /// Placed between the fields of each customer string built in getTBL_KUNDEN. The field is
        /// public, so callers can read it to split those strings or assign another character before
        /// a call.
        /// </summary>
        public char chr = '°';
        #endregion

        #region Konstruktor
        public GetSetDatenAccessDB()
        {
            // No connection is opened here, so an unusable connection string only shows up when a
            // method opens a connection, and it then lands in that method's catch.
            EscPosDrucker.EscPosDrucker EPD = new EscPosDrucker.EscPosDrucker();
            conString = EPD.GetConnectionString();
        }
        #endregion

        #region GET Methoden
        /// <summary>
        /// Returns SETTING/VALUE pairs for a fixed set of setting names. Any frage other than "all"
        /// returns an empty list without touching the database. VALUE is read without an IsNull
        /// guard, so a row with a null VALUE throws and ends the read, and the message is then
        /// attached as described at the catch.
        /// </summary>
        public List<TBL_CONFIG> get_TBL_CONFIG(Frage frage)
        {
            List<TBL_CONFIG> TBL_CONFIGL = new List<TBL_CONFIG>();
            try
            {
                // Equals throws on a null frage.frage. The NullReferenceException is caught below
                // and comes back as an error row rather than as an empty list.
                if (frage.frage.Equals("all"))
                {
                    // The connection is created inside using, so it is disposed before the catch
                    // runs even when the query throws.
                    using (connection = new OleDbConnection(conString))
                    {
                        // A newly constructed connection is closed, so this check opens it every
                        // time. The same guard recurs in each method that follows.
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }
                        // Setting names not listed in the IN clause are never returned, so a new
                        // setting has to be added to this list before callers can see it.
                        string sql = "select [SETTING],[VALUE] ";
                        sql += " from TBL_CONFIG ";
                        // The names must match the stored SETTING text, including the
                        // parenthesised unit suffixes such as (msec).
                        sql += "where SETTING IN ('ProgramStart', 'DBReadInterval(msec)', 'TischFunktion',";
                        sql += "'SitzView', 'GangView', 'KassenID', 'TerminalID','KassenHttpTimeout(msec)',";
                        sql += "'TischMenge','TColorActUser', 'TAktivColorAktuellUser','TColorOtherUser',";
                        sql += "'TColorFree', 'TColorOtherKasse','DemoVersion','GS')";
                        using (OleDbCommand command = new OleDbCommand(sql, connection))
                        {
                            using (OleDbDataReader rd = command.ExecuteReader())
                            {
                                // The query has no ORDER BY, so rows arrive in whatever order the
                                // provider returns them.
                                while (rd.Read())
                                {
                                    TBL_CONFIG Z = new TBL_CONFIG();
                                    // Both columns are read with GetString, which converts
                                    // nothing, so SETTING and VALUE must be text columns. Numeric
                                    // settings reach callers as text and are parsed there.
                                    Z.setSetting(rd.GetString(0));
                                    Z.setValue(rd.GetString(1));
                                    TBL_CONFIGL.Add(Z);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // This error convention is shared by every list getter. If nothing was read yet, a
                // blank object carrying only the message is returned. Otherwise the rows read
                // before the failure are kept and the message goes onto row 0. A one-element list
                // can therefore be one real row or just an error, so callers inspect element 0.
                if (TBL_CONFIGL.Count == 0)
                {
                    TBL_CONFIG Z = new TBL_CONFIG();
                    Z.setError(e.Message);
                    TBL_CONFIGL.Add(Z);
                }
                else
                {
                    TBL_CONFIGL[0].setError(e.Message);
                }
            }
            return TBL_CONFIGL;
        }

        /// <summary>
        /// Only the table name "TBL_KUNDEN" does anything. Any other tbl, including the default
        /// empty string, gets a new empty list. For "TBL_KUNDEN" it calls getTBL_KUNDEN only for
        /// its effect on KL and returns that field itself, not a copy. With frage "K" this holds
        /// one joined string per customer. With any other frage, KL keeps whatever an earlier call
        /// left in it.
        /// </summary>
        public List<K> getK_TBL(Frage frage, string tbl = "")
        {
            List<K> KLr = new List<K>();
            if (tbl == "TBL_KUNDEN")
            {
                getTBL_KUNDEN(frage);
                KLr = KL;
            }
            return KLr;
        }
        /// <summary>
        /// Loads every TBL_TEMP row when frage is "all"; any other value gives an empty list. Each
        /// column except ID is wrapped in IIF(IsNull(...)), so the typed reads below meet 0, '',
        /// False or a fixed timestamp string instead of a database null. Reader indexes 0 to 29
        /// follow the SELECT list one to one, so inserting or moving a column means renumbering
        /// every read after it.
        /// </summary>
        public List<TBL_TEMP> getTBL_TEMP(Frage frage)
        {
            List<TBL_TEMP> TMPL = new List<TBL_TEMP>();
            try
            {
                if (frage.frage.Equals("all"))
                {
                    using (connection = new OleDbConnection(conString))
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }
                        // ID is the only column without a null fallback. A null ID would reach
                        // Convert.ToInt64 as DBNull, which throws and turns the result into an
                        // error row.
                        string sql = "select ID,IIF(IsNULL(tpProdID),0,tpProdID),IIF(IsNull(tpPLU),'',tpPLU),IIF(IsNull(tpKellnerID),0,tpKellnerID), ";
                        sql += " IIF(IsNULL(tpProdName),'',tpProdName),IIF(IsNULL(tpProdPrice),0,tpProdPrice),IIF(IsNULL(tpProdTax),0,tpProdTax), ";
                        sql += " IIF(IsNULL(tpProdVol),0,tpProdVol),IIF(IsNULL(tpDate),'0001-01-01 00:00:00',tpDate),IIF(IsNULL(tpBonID),0,tpBonID), ";
                        sql += " IIF(IsNULL(tpCatID),0,tpCatID),IIF(IsNULL(tpHHRabatt),0,tpHHRabatt),IIF(IsNULL(tpMode),0,tpMode), ";
                        sql += " IIF(IsNULL(tpKeyID),0,tpKeyID),IIF(IsNULL(tpStorno),False,tpStorno),IIF(IsNULL(tpBestellMode),0,tpBestellMode), ";
                        sql += " IIF(IsNULL(tpBestellPrint),0,tpBestellPrint),IIF(IsNULL(tpKundenNr),0,tpKundenNr),IIF(IsNULL(tpBestellTalonPrint),0,tpBestellTalonPrint), ";
                        sql += " IIF(IsNULL(tpKundenRabatt),0,tpKundenRabatt),IIF(IsNULL(tpZutaten),'',tpZutaten),IIF(IsNULL(tpBeilage),'',tpBeilage), ";
                        sql += " IIF(IsNULL(tpSitzplatz),'',tpSitzplatz),IIF(IsNULL(tpProdAltPrice),0,tpProdAltPrice),IIF(IsNULL(tpZutatenText),'',tpZutatenText), ";
                        sql += " IIF(IsNULL(tpGang),'',tpGang),IIF(IsNULL(tpProdTax2),0,tpProdTax2),IIF(IsNULL(tpTerminalID),0,tpTerminalID),";
                        sql += " IIF(IsNull(tpKassenID),'0',tpKassenID),IIF(IsNULL(tpEAN),'',tpEAN) ";
                        sql += " from TBL_TEMP ";
                        // Rows sharing tpGang and tpSitzplatz come out ordered by tpDate, and ID
                        // breaks ties between equal dates.
                        sql += " ORDER BY tpGang ASC, tpSitzplatz ASC, tpDate ASC, ID ASC";
                        using (OleDbCommand command = new OleDbCommand(sql, connection))
                        {
                            using (OleDbDataReader rd = command.ExecuteReader())
                            {
                                while (rd.Read())
                                {
                                    TBL_TEMP T = new TBL_TEMP();
                                    // Integer-like columns go through Convert.ToInt64, which
                                    // accepts whatever numeric type the provider returns.
                                    // GetString and GetDouble perform no conversion, so the
                                    // columns read with them must already be text or double, or
                                    // the read throws InvalidCastException.
                                    T.setID(Convert.ToInt64(rd[0]));
                                    T.setTpProdID(Convert.ToInt64(rd[1]));
                                    T.setTpPLU(rd.GetString(2));
                                    T.setTpKellnerID(Convert.ToInt64(rd[3]));
                                    T.setTpProdName(rd.GetString(4));
                                    T.setTpProdPrice(rd.GetDouble(5));
                                    T.setTpProdTax(rd.GetDouble(6));
                                    T.setTpProdVol(Convert.ToInt64(rd[7]));
                                    // The DateTime, or the fallback string converted by
                                    // Convert.ToDateTime, is stored as text in the yyyy-MM-dd
                                    // HH:mm:ss pattern, so callers get a string rather than a
                                    // DateTime.
                                    T.setTpDate(Convert.ToDateTime(rd[8]).ToString("yyyy-MM-dd HH:mm:ss"));
                                    T.setTpBonID(Convert.ToInt64(rd[9]));
                                    T.setTpCatID(Convert.ToInt64(rd[10]));
                                    T.setTpHHRabatt(Convert.ToInt64(rd[11]));
                                    T.setTpMode(Convert.ToInt64(rd[12]));
                                    T.setTpKeyID(Convert.ToInt64(rd[13]));
                                    // A null tpStorno becomes False. Convert.ToBoolean also
                                    // accepts a numeric value, where any non-zero number becomes
                                    // true.
                                    T.setTpStorno(Convert.ToBoolean(rd[14]));
                                    T.setTpBestellMode(Convert.ToInt64(rd[15]));
                                    T.setTpBestellPrint(Convert.ToInt64(rd[16]));
                                    T.setTpKundenNr(Convert.ToInt64(rd[17]));
                                    T.setTpBestellTalonPrint(Convert.ToInt64(rd[18]));
                                    T.setTpKundenRabatt(rd.GetDouble(19));
                                    T.setTpZutaten(rd.GetString(20));
                                    T.setTpBeilage(rd.GetString(21));
                                    T.setTpSitzplatz(rd.GetString(22));
                                    T.setTpProdAltPrice(rd.GetDouble(23));
                                    T.setTpZutatenText(rd.GetString(24));
                                    T.setTpGang(rd.GetString(25));
                                    T.setTpProdTax2(rd.GetDouble(26));
                                    T.setTpTerminalID(Convert.ToInt64(rd[27]));
                                    // The fallback for tpKassenID is the text '0' because the
                                    // column is read with GetString. updateTBL_TEMP_SALDO also
                                    // matches rows whose tpKassenID is the text '0'.
                                    T.setTpKassenID(rd.GetString(28));
                                    T.setTpEAN(rd.GetString(29));
                                    TMPL.Add(T);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (TMPL.Count == 0)
                {
                    TBL_TEMP T = new TBL_TEMP();
                    T.setError(e.Message);
                    TMPL.Add(T);
                }
                else
                {
                    TMPL[0].setError(e.Message);
                }
            }
            return TMPL;
        }
        /// <summary>
        /// For frage "all", returns the tax rows whose UST_SCHLUESSEL is 1, 2 or 5, in key order.
        /// tax is read as a double, bez and descr as text, and land as an integer passed to
        /// setLang.
        /// </summary>
        public List<TBL_TAX> getTBL_TAX(Frage frage)
        {
            List<TBL_TAX> TAXSL = new List<TBL_TAX>();
            try
            {
                if (frage.frage.Equals("all"))
                {
                    using (connection = new OleDbConnection(conString))
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }
                        string sql = "select IIF(IsNULL(UST_SCHLUESSEL),0,UST_SCHLUESSEL),IIF(IsNULL(tax),0,tax),IIF(IsNull(bez),'',bez),IIF(IsNull(descr),'',descr),IIF(IsNull(land),0,land) ";
                        sql += " from TBL_TAX ";
                        // Any other key is filtered out here, so a row with key 3 never reaches
                        // callers even though it is in the table.
                        sql += " where UST_SCHLUESSEL in (1,2,5) ";
                        sql += " order by UST_SCHLUESSEL";
                        using (OleDbCommand command = new OleDbCommand(sql, connection))
                        {
                            using (OleDbDataReader rd = command.ExecuteReader())
                            {
                                while (rd.Read())
                                {
                                    TBL_TAX T = new TBL_TAX();
                                    // The key column is widened to Int64 for setID. Its fallback
                                    // of 0 cannot occur in practice, because a null key fails the
                                    // IN filter above.
                                    T.setID(Convert.ToInt64(rd[0]));
                                    T.setTax(rd.GetDouble(1));
                                    T.setBez(rd.GetString(2));
                                    T.setDescr(rd.GetString(3));
                                    T.setLang(Convert.ToInt64(rd[4]));
                                    TAXSL.Add(T);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (TAXSL.Count == 0)
                {
                    TBL_TAX T = new TBL_TAX();
                    T.setError(e.Message);
                    TAXSL.Add(T);
                }
                else
                {
                    TAXSL[0].setError(e.Message);
                }
            }
            return TAXSL;
        }
        /// <summary>
        /// Returns every TBL_TISCH_SETTINGS row ordered by tID when frage is "all". tID is not
        /// null-guarded, unlike the other three columns, so a null tID makes Convert.ToInt64 throw.
        /// </summary>
        public List<TBL_TISCH_SETTINGS> getTBL_TISCH_SETTINGS(Frage frage)
        {
            List<TBL_TISCH_SETTINGS> TISCHSL = new List<TBL_TISCH_SETTINGS>();
            try
            {
                if (frage.frage.Equals("all"))
                {
                    using (connection = new OleDbConnection(conString))
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }
                        string sql = "select tID,IIF(IsNULL(t_Nr),0,t_Nr),IIF(IsNull(t_name),'',t_name),IIF(IsNull(t_color),'',t_color) ";
                        sql += " from TBL_TISCH_SETTINGS order by tID";
                        using (OleDbCommand command = new OleDbCommand(sql, connection))
                        {
                            using (OleDbDataReader rd = command.ExecuteReader())
                            {
                                while (rd.Read())
                                {
                                    TBL_TISCH_SETTINGS T = new TBL_TISCH_SETTINGS();
                                    T.setTID(Convert.ToInt64(rd[0]));
                                    // t_Nr falls back to 0, and t_name and t_color fall back to
                                    // empty strings, so a half-filled row still produces an
                                    // object.
                                    T.setT_Nr(Convert.ToInt64(rd[1]));
                                    T.setT_name(rd.GetString(2));
                                    T.setT_color(rd.GetString(3));
                                    TISCHSL.Add(T);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (TISCHSL.Count == 0)
                {
                    TBL_TISCH_SETTINGS T = new TBL_TISCH_SETTINGS();
                    T.setError(e.Message);
                    TISCHSL.Add(T);
                }
                else
                {
                    TISCHSL[0].setError(e.Message);
                }
            }
            return TISCHSL;
        }

        /// <summary>
        /// Unlike most getters, this one runs for any frage. "all" returns every row, and any other
        /// value filters on ZMID = frage.ID. frage.ID passes through sqlLiteral, so it must render
        /// as a finite number or a boolean. An ID such as "x" raises FormatException, which comes
        /// back as an error row rather than as an empty list.
        /// </summary>
        public List<TBL_ZAHLUNG> getTBL_ZAHLUNG(Frage frage)
        {
            List<TBL_ZAHLUNG> ZML = new List<TBL_ZAHLUNG>();
            try
            {
                using (connection = new OleDbConnection(conString))
                {
                    if (connection.State != System.Data.ConnectionState.Open)
                    {
                        connection.Open();
                    }
                    string sql = "select ZMID,IIF(IsNULL(ZMNAME),'',ZMNAME),IIF(IsNull(ZMAKTIV),0,ZMAKTIV),IIF(IsNull(ZMTEXT),'',ZMTEXT),IIF(IsNull(ZMMESSAGE),0,ZMMESSAGE), ";
                    sql += " IIF(IsNULL(ZMDRAWER),0,ZMDRAWER),IIF(IsNull(ZMBAR),0,ZMBAR) ";
                    sql += " from TBL_ZAHLUNG ";
                    if (!frage.frage.Equals("all"))
                    {
                        // Example: with frage.ID 3 the statement ends in "where ZMID=3 order by
                        // ZMID". A double 3.0 also renders as 3, because sqlLiteral formats with
                        // the invariant culture.
                        sql += " where ZMID=" + sqlLiteral(frage.ID);
                    }
                    sql += " order by ZMID";
                    using (OleDbCommand command = new OleDbCommand(sql, connection))
                    {
                        using (OleDbDataReader rd = command.ExecuteReader())
                        {
                            while (rd.Read())
                            {
                                TBL_ZAHLUNG Z = new TBL_ZAHLUNG();
                                Z.setZMID(Convert.ToInt64(rd[0]));
                                Z.setZMNAME(rd.GetString(1));
                                Z.setZMAKTIV(Convert.ToInt64(rd[2]));
                                Z.setZMTEXT(rd.GetString(3));
                                // ZMMESSAGE and ZMDRAWER are narrowed to int. Convert.ToInt32
                                // throws OverflowException for values outside the int range, which
                                // ends the read with an error on row 0.
                                Z.setZMMESSAGE(Convert.ToInt32(rd[4]));
                                Z.setZMDRAWER(Convert.ToInt32(rd[5]));
                                Z.setZMBAR(Convert.ToInt64(rd[6]));
                                ZML.Add(Z);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (ZML.Count == 0)
                {
                    TBL_ZAHLUNG Z = new TBL_ZAHLUNG();
                    Z.setError(e.Message);
                    ZML.Add(Z);
                }
                else
                {
                    ZML[0].setError(e.Message);
                }
            }
            return ZML;
        }
        /// <summary>
        /// Same shape as getTBL_ZAHLUNG: "all" returns every category, and anything else filters on
        /// ID through sqlLiteral. Here frage.frage is compared with !=, so a null frage.frage
        /// counts as not "all" and filters by ID, whereas the Equals calls in the other methods
        /// would throw on null.
        /// </summary>
        public List<TBL_KATEGORIEN> getTBL_KATEGORIEN(Frage frage)
        {
            List<TBL_KATEGORIEN> KATL = new List<TBL_KATEGORIEN>();
            try
            {
                using (connection = new OleDbConnection(conString))
                {
                    if (connection.State != System.Data.ConnectionState.Open)
                    {
                        connection.Open();
                    }
                    // Index and Mode fall back to 0 and are narrowed to int below. Catname and
                    // Catcolor fall back to empty strings.
                    string sql = "select ID,IIF(IsNULL(Catname),'',Catname),IIF(IsNull(Catcolor),'',Catcolor),IIF(IsNull(Index),0,Index),IIF(IsNull(Mode),0,Mode) ";
                    sql += " from TBL_KATEGORIEN ";
                    if (frage.frage != "all")
                        sql += " where ID=" + sqlLiteral(frage.ID);
                    sql += " order by ID";
                    using (OleDbCommand command = new OleDbCommand(sql, connection))
                    {
                        using (OleDbDataReader rd = command.ExecuteReader())
                        {
                            while (rd.Read())
                            {
                                TBL_KATEGORIEN K = new TBL_KATEGORIEN();
                                K.setID(Convert.ToInt64(rd[0]));
                                K.setCatname(rd.GetString(1));
                                K.setCatcolor(rd.GetString(2));
                                K.setIndex(Convert.ToInt32(rd[3]));
                                K.setMode(Convert.ToInt32(rd[4]));
                                KATL.Add(K);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (KATL.Count == 0)
                {
                    TBL_KATEGORIEN K = new TBL_KATEGORIEN();
                    K.setError(e.Message);
                    KATL.Add(K);
                }
                else
                {
                    KATL[0].setError(e.Message);
                }
            }

            return KATL;
        }

        /// <summary>
        /// Loads every article ordered by ID when frage is "all". Each row is converted inside its
        /// own try, so a row that fails to convert is dropped silently and reading continues. Only
        /// failures of the connection, the query or the reader itself reach the outer catch and
        /// produce an error. The list can therefore be shorter than the table with no error text
        /// anywhere.
        /// </summary>
        public List<TBL_ARTIKEL> getTBL_ARTIKEL(Frage frage)
        {
            List<TBL_ARTIKEL> ARTIKELL = new List<TBL_ARTIKEL>();
            try
            {
                if (frage.frage.Equals("all"))
                {
                    using (connection = new OleDbConnection(conString))
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }
                        // PriceHH, Price, ProdTax, Bestand and ProdTax2 are read with GetDouble,
                        // so these columns must be double-typed for a row to survive the inner
                        // try.
                        string sql = "select ID,IIF(IsNULL(PLU),'',PLU),IIF(IsNULL(PriceHH),0,PriceHH),IIF(IsNull(ProdName),'',ProdName),IIF(IsNull(CatID),0,CatID), ";
                        sql += "IIF(IsNULL(Price),0,Price),IIF(IsNull(ProdTaxID),0,ProdTaxID),IIF(IsNull(ProdTax),0,ProdTax),IIF(IsNull(ProdColor),'',ProdColor), ";
                        sql += "IIF(IsNULL(SortID),0,SortID),IIF(IsNull(Beilage),False,Beilage),IIF(IsNull(Bestand),0,Bestand),IIF(IsNull(TaxMode),0,TaxMode), ";
                        sql += "IIF(IsNULL(ProdTax2),0,ProdTax2),IIF(IsNull(OID),0,OID),IIF(IsNull(Aktiv_Update),0,Aktiv_Update)";
                        sql += " from TBL_ARTIKEL order by ID";
                        using (OleDbCommand command = new OleDbCommand(sql, connection))
                        {
                            using (OleDbDataReader rd = command.ExecuteReader())
                            {
                                while (rd.Read())
                                {
                                    // Example: if row 5 of 10 holds a Price that is not a double,
                                    // GetDouble throws, row 5 is skipped, and the caller receives
                                    // 9 rows with no error set.
                                    try
                                    {
                                        TBL_ARTIKEL A = new TBL_ARTIKEL();
                                        A.setID(Convert.ToInt64(rd[0]));
                                        A.setPLU(rd.GetString(1));
                                        A.setPriceHH(rd.GetDouble(2));
                                        A.setProdName(rd.GetString(3));
                                        A.setCatID(Convert.ToInt64(rd[4]));
                                        A.setPrice(rd.GetDouble(5));
                                        A.setProdTaxID(Convert.ToInt64(rd[6]));
                                        A.setProdTax(rd.GetDouble(7));
                                        A.setProdColor(rd.GetString(8));
                                        A.setSortID(Convert.ToInt64(rd[9]));
                                        // A null Beilage falls back to False, and a numeric value
                                        // converts to true when non-zero.
                                        A.setBeilage(Convert.ToBoolean(rd[10]));
                                        A.setBestand(rd.GetDouble(11));
                                        A.setTaxMode(Convert.ToInt64(rd[12]));
                                        A.setProdTax2(rd.GetDouble(13));
                                        A.setOID(Convert.ToInt64(rd[14]));
                                        A.setAktiv_Update(Convert.ToInt64(rd[15]));
                                        ARTIKELL.Add(A);
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (ARTIKELL.Count == 0)
                {
                    TBL_ARTIKEL A = new TBL_ARTIKEL();
                    A.setError(e.Message);
                    ARTIKELL.Add(A);
                }
                else
                {
                    ARTIKELL[0].setError(e.Message);
                }
            }
            return ARTIKELL;
        }
        /// <summary>
        /// Returns all TBL_ZUTATEN rows in ID order when frage is "all". The four price columns are
        /// read as doubles, and ArtikelMode and zOrID as 64-bit integers.
        /// </summary>
        public List<TBL_ZUTATEN> getTBL_ZUTATEN(Frage frage)
        {
            List<TBL_ZUTATEN> ZUTATENL = new List<TBL_ZUTATEN>();
            try
            {
                if (frage.frage.Equals("all"))
                {
                    using (connection = new OleDbConnection(conString))
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }
                        // Each price column has its own 0 fallback, so a missing price reaches
                        // callers as 0 and is indistinguishable from a real zero price.
                        string sql = "select ID,IIF(IsNULL(Zutaten),'',Zutaten),IIF(IsNull(Preis1),0,Preis1),IIF(IsNull(Preis2),0,Preis2),IIF(IsNull(Preis3),0,Preis3),IIF(IsNull(Preis4),0,Preis4),IIF(IsNull(ArtikelMode),0,ArtikelMode),IIF(IsNull(zOrID),0,zOrID) ";
                        sql += " from TBL_ZUTATEN order by ID";
                        using (OleDbCommand command = new OleDbCommand(sql, connection))
                        {
                            using (OleDbDataReader rd = command.ExecuteReader())
                            {
                                while (rd.Read())
                                {
                                    TBL_ZUTATEN Z = new TBL_ZUTATEN();
                                    Z.setID(Convert.ToInt64(rd[0]));
                                    Z.setZutaten(rd.GetString(1));
                                    Z.setPreis1(rd.GetDouble(2));
                                    Z.setPreis2(rd.GetDouble(3));
                                    Z.setPreis3(rd.GetDouble(4));
                                    Z.setPreis4(rd.GetDouble(5));
                                    Z.setArtikelMode(Convert.ToInt64(rd[6]));
                                    Z.setZOrID(Convert.ToInt64(rd[7]));
                                    ZUTATENL.Add(Z);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (ZUTATENL.Count == 0)
                {
                    TBL_ZUTATEN Z = new TBL_ZUTATEN();
                    Z.setError(e.Message);
                    ZUTATENL.Add(Z);
                }
                else
                {
                    ZUTATENL[0].setError(e.Message);
                }
            }
            return ZUTATENL;
        }
        /// <summary>
        /// Returns all TBL_BEILAGE rows in ID order when frage is "all". The text falls back to an
        /// empty string, and SortID and bOrID fall back to 0.
        /// </summary>
        public List<TBL_BEILAGE> getTBL_BEILAGE(Frage frage)
        {
            List<TBL_BEILAGE> BEILAGEL = new List<TBL_BEILAGE>();
            try
            {
                if (frage.frage.Equals("all"))
                {
                    using (connection = new OleDbConnection(conString))
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }
                        string sql = "select ID,IIF(IsNULL(Beilage),'',Beilage),IIF(IsNull(SortID),0,SortID),IIF(IsNull(bOrID),0,bOrID) ";
                        sql += " from TBL_BEILAGE order by ID";
                        using (OleDbCommand command = new OleDbCommand(sql, connection))
                        {
                            using (OleDbDataReader rd = command.ExecuteReader())
                            {
                                while (rd.Read())
                                {
                                    TBL_BEILAGE B = new TBL_BEILAGE();
                                    B.setID(Convert.ToInt64(rd[0]));
                                    B.setBeilage(rd.GetString(1));
                                    B.setSortID(Convert.ToInt64(rd[2]));
                                    B.setBOrID(Convert.ToInt64(rd[3]));
                                    BEILAGEL.Add(B);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (BEILAGEL.Count == 0)
                {
                    TBL_BEILAGE B = new TBL_BEILAGE();
                    B.setError(e.Message);
                    BEILAGEL.Add(B);
                }
                else
                {
                    BEILAGEL[0].setError(e.Message);
                }
            }
            return BEILAGEL;
        }
        /// <summary>
        /// Returns all TBL_HAPPYHOUR rows in ID order when frage is "all". ZeitVon and ZeitBis are
        /// full date-time values converted to yyyy-MM-dd HH:mm:ss text, so the date part travels
        /// with the time. Wochentag and CatID are read as integers, and Rabatt as a double.
        /// </summary>
        public List<TBL_HAPPYHOUR> getTBL_HAPPYHOUR(Frage frage)
        {
            List<TBL_HAPPYHOUR> HAPPYHOURL = new List<TBL_HAPPYHOUR>();
            try
            {
                if (frage.frage.Equals("all"))
                {
                    using (connection = new OleDbConnection(conString))
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }
                        string sql = "select ID,IIF(IsNULL(CatID),0,CatID),IIF(IsNull(Wochentag),0,Wochentag),IIF(IsNull(ZeitVon),'0001-01-01 00:00:00',ZeitVon),IIF(IsNull(ZeitBis),'0001-01-01 00:00:00',ZeitBis),IIF(IsNull(Rabatt),0,Rabatt) ";
                        sql += " from TBL_HAPPYHOUR order by ID";
                        using (OleDbCommand command = new OleDbCommand(sql, connection))
                        {
                            using (OleDbDataReader rd = command.ExecuteReader())
                            {
                                while (rd.Read())
                                {
                                    TBL_HAPPYHOUR H = new TBL_HAPPYHOUR();
                                    H.setID(Convert.ToInt64(rd[0]));
                                    H.setCatID(Convert.ToInt64(rd[1]));
                                    H.setWochentag(Convert.ToInt64(rd[2]));
                                    // A null ZeitVon or ZeitBis arrives as the fixed fallback
                                    // timestamp string, which Convert.ToDateTime parses before it
                                    // is formatted again.
                                    H.setZeitVon(Convert.ToDateTime(rd[3]).ToString("yyyy-MM-dd HH:mm:ss"));
                                    H.setZeitBis(Convert.ToDateTime(rd[4]).ToString("yyyy-MM-dd HH:mm:ss"));
                                    H.setRabatt(rd.GetDouble(5));
                                    HAPPYHOURL.Add(H);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (HAPPYHOURL.Count == 0)
                {
                    TBL_HAPPYHOUR H = new TBL_HAPPYHOUR();
                    H.setError(e.Message);
                    HAPPYHOURL.Add(H);
                }
                else
                {
                    HAPPYHOURL[0].setError(e.Message);
                }
            }
            return HAPPYHOURL;
        }
        /// <summary>
        /// Returns all TBL_TISCH_EBENE rows in E_ID order when frage is "all". E_FARBE falls back
        /// to a fixed numeric string rather than the empty string the other text columns use.
        /// E_WIDTH and E_HEIGHT are read with GetDouble, so they must be double-typed columns.
        /// </summary>
        public List<TBL_TISCH_EBENE> getTBL_TISCH_EBENE(Frage frage)
        {
            List<TBL_TISCH_EBENE> EBENEL = new List<TBL_TISCH_EBENE>();
            try
            {
                if (frage.frage.Equals("all"))
                {
                    using (connection = new OleDbConnection(conString))
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }
                        string sql = "select E_ID,IIF(IsNULL(E_NAME),'',E_NAME),IIF(IsNULL(E_FARBE),'12632256',E_FARBE),IIF(IsNULL(E_BILD),'',E_BILD),IIF(IsNull(E_Sort),0,E_Sort),";
                        sql += " IIF(IsNull(E_MODE),0,E_MODE),IIF(IsNull(E_TAXMODE),0,E_TAXMODE),IIF(IsNULL(E_TEXT),'',E_TEXT),IIF(IsNULL(E_PERSONAL),'',E_PERSONAL), ";
                        sql += " IIF(IsNull(E_BILDMODE),0,E_BILDMODE),IIF(IsNull(E_WIDTH),0,E_WIDTH),IIF(IsNULL(E_HEIGHT),0,E_HEIGHT),IIF(IsNULL(E_OID),0,E_OID),IIF(IsNULL(E_AKTIV),0,E_AKTIV) ";
                        sql += " from TBL_TISCH_EBENE order by E_ID";
                        using (OleDbCommand command = new OleDbCommand(sql, connection))
                        {
                            using (OleDbDataReader rd = command.ExecuteReader())
                            {
                                while (rd.Read())
                                {
                                    TBL_TISCH_EBENE E = new TBL_TISCH_EBENE();
                                    E.setE_ID(Convert.ToInt64(rd[0]));
                                    E.setE_NAME(rd.GetString(1));
                                    E.setE_FARBE(rd.GetString(2));
                                    E.setE_BILD(rd.GetString(3));
                                    E.setE_SORT(Convert.ToInt64(rd[4]));
                                    E.setE_MODE(Convert.ToInt64(rd[5]));
                                    E.setE_TAXMODE(Convert.ToInt64(rd[6]));
                                    E.setE_TEXT(rd.GetString(7));
                                    E.setE_PERSONAL(rd.GetString(8));
                                    E.setE_BILDMODE(Convert.ToInt64(rd[9]));
                                    // GetDouble does no conversion, so an integer-typed E_WIDTH or
                                    // E_HEIGHT column would throw here and end the read with an
                                    // error.
                                    E.setE_WIDTH(rd.GetDouble(10));
                                    E.setE_HEIGHT(rd.GetDouble(11));
                                    E.setE_OID(Convert.ToInt64(rd[12]));
                                    E.setE_AKTIV(Convert.ToInt64(rd[13]));
                                    EBENEL.Add(E);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (EBENEL.Count == 0)
                {
                    TBL_TISCH_EBENE E = new TBL_TISCH_EBENE();
                    E.setError(e.Message);
                    EBENEL.Add(E);
                }
                else
                {
                    EBENEL[0].setError(e.Message);
                }
            }
            return EBENEL;
        }

        /// <summary>
        /// Returns all TBL_EBENE_DETAILS rows in ED_ID order when frage is "all". Each row carries
        /// E_ID, which links it to a row from getTBL_TISCH_EBENE. Nothing here checks that the
        /// linked E_ID exists, and a null E_ID becomes 0.
        /// </summary>
        public List<TBL_EBENE_DETAILS> getTBL_EBENE_DETAILS(Frage frage)
        {
            List<TBL_EBENE_DETAILS> DETAILSL = new List<TBL_EBENE_DETAILS>();
            try
            {
                if (frage.frage.Equals("all"))
                {
                    using (connection = new OleDbConnection(conString))
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }
                        string sql = "select ED_ID,IIF(IsNull(E_ID),0,E_ID),IIF(IsNULL(ED_TEXT),'',ED_TEXT),IIF(IsNULL(ED_NAME),'',ED_NAME),";
                        sql += " IIF(IsNULL(ED_FARBE),'',ED_FARBE),IIF(IsNULL(ED_OID),0,ED_OID)";
                        sql += " from TBL_EBENE_DETAILS order by ED_ID";
                        using (OleDbCommand command = new OleDbCommand(sql, connection))
                        {
                            using (OleDbDataReader rd = command.ExecuteReader())
                            {
                                while (rd.Read())
                                {
                                    TBL_EBENE_DETAILS D = new TBL_EBENE_DETAILS();
                                    D.setED_ID(Convert.ToInt64(rd[0]));
                                    D.setE_ID(Convert.ToInt64(rd[1]));
                                    D.setED_TEXT(rd.GetString(2));
                                    D.setED_NAME(rd.GetString(3));
                                    D.setED_FARBE(rd.GetString(4));
                                    D.setED_OID(Convert.ToInt64(rd[5]));
                                    DETAILSL.Add(D);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (DETAILSL.Count == 0)
                {
                    TBL_EBENE_DETAILS D = new TBL_EBENE_DETAILS();
                    D.setError(e.Message);
                    DETAILSL.Add(D);
                }
                else
                {
                    DETAILSL[0].setError(e.Message);
                }
            }
            return DETAILSL;
        }
        /// <summary>
        /// Serves two output forms from one query over every customer ordered by ID. With frage
        /// "all" it returns TBL_KUNDEN objects. With "K" it returns an empty list and instead
        /// refills KL with one joined string per customer, which getK_TBL hands out. Any other
        /// frage still opens the connection and reads every row but produces nothing, and its
        /// errors are dropped, because the catch handles only "all" and "K".
        /// </summary>
        public List<TBL_KUNDEN> getTBL_KUNDEN(Frage frage)
        {
            List<TBL_KUNDEN> KDAL = new List<TBL_KUNDEN>();
            if (frage.frage.Equals("K"))
            {
                // KL is replaced before the query, so strings from an earlier "K" call never mix
                // with this call's entries. A failed call still leaves KL holding only this call's
                // partial results or its error.
                this.KL = new List<K>();
            }
            try
            {
                using (connection = new OleDbConnection(conString))
                {
                    if (connection.State != System.Data.ConnectionState.Open)
                    {
                        connection.Open();
                    }
                    // Every column except ID gets a fallback, and the two date columns get the
                    // fixed timestamp string, so both branches below can read them without null
                    // checks.
                    string sql = "select ID,IIF(IsNull(Knummer),'',Knummer),IIF(IsNULL(KFirma),'',KFirma),IIF(IsNULL(KName),'',KName),";
                    sql += " IIF(IsNULL(KStrasse),'',KStrasse),IIF(IsNULL(KPLZ),'',KPLZ),IIF(IsNULL(KOrt),'',KOrt),IIF(IsNULL(KKarte),'',KKarte),";
                    sql += " IIF(IsNULL(KRabatt),0,KRabatt),IIF(IsNULL(KComment),'',KComment),IIF(IsNULL(KDatum),'0001-01-01 00:00:00',KDatum),";
                    sql += "IIF(IsNULL(KGeburtstag),'0001-01-01 00:00:00',KGeburtstag),IIF(IsNull(oKID),0,oKID)";
                    sql += " from TBL_KUNDEN order by ID";
                    using (OleDbCommand command = new OleDbCommand(sql, connection))
                    {
                        using (OleDbDataReader rd = command.ExecuteReader())
                        {
                            while (rd.Read())
                            {
                                // The mode is tested for each row inside the shared reader loop.
                                // Only one branch runs during a given call, because frage.frage
                                // does not change while reading.
                                if (frage.frage.Equals("all"))
                                {
                                    TBL_KUNDEN TBL_KUNDEN = new TBL_KUNDEN();
                                    TBL_KUNDEN.setID(Convert.ToInt64(rd[0]));
                                    TBL_KUNDEN.setKnummer(rd.GetString(1));
                                    TBL_KUNDEN.setKFirma(rd.GetString(2));
                                    TBL_KUNDEN.setKName(rd.GetString(3));
                                    TBL_KUNDEN.setKStrasse(rd.GetString(4));
                                    TBL_KUNDEN.setKPLZ(rd.GetString(5));
                                    TBL_KUNDEN.setKOrt(rd.GetString(6));
                                    TBL_KUNDEN.setKKarte(rd.GetString(7));
                                    TBL_KUNDEN.setKRabatt(rd.GetDouble(8));
                                    TBL_KUNDEN.setKComment(rd.GetString(9));
                                    TBL_KUNDEN.setKDatum(Convert.ToDateTime(rd[10]).ToString("yyyy-MM-dd HH:mm:ss"));
                                    TBL_KUNDEN.setKGeburtstag(Convert.ToDateTime(rd[11]).ToString("yyyy-MM-dd HH:mm:ss"));
                                    TBL_KUNDEN.setoKID(Convert.ToInt64(rd[12]));
                                    KDAL.Add(TBL_KUNDEN);
                                }else if(frage.frage.Equals("K"))
                                {
                                    // The 13 columns are concatenated in SELECT order with chr
                                    // between them and no trailing separator, giving 12
                                    // separators. Splitting on chr therefore gives 13 parts, as
                                    // long as no text column itself contains the separator
                                    // character.
                                    string k = "";
                                    k += Convert.ToInt64(rd[0]).ToString() + this.chr;//Interne ID
                                    k += rd.GetString(1) + this.chr;//Kundennummer
                                    k += rd.GetString(2) + this.chr;//Firmenname
                                    k += rd.GetString(3) + this.chr;//Kundenname
                                    k += rd.GetString(4) + this.chr;//Strasse
                                    k += rd.GetString(5) + this.chr;//PLZ
                                    k += rd.GetString(6) + this.chr;//Ort
                                    k += rd.GetString(7) + this.chr;//Kundenkarte
                                    // Rabatt is converted with the current culture, so 2.5 appears
                                    // as 2.5 or as 2,5 depending on the machine's settings.
                                    k += rd.GetDouble(8).ToString() + this.chr;//Rabatt
                                    k += rd.GetString(9) + this.chr;//Kommentar
                                    k += Convert.ToDateTime(rd[10]).ToString("yyyy-MM-dd HH:mm:ss") + this.chr;//Erstellungsdatum
                                    k += Convert.ToDateTime(rd[11]).ToString("yyyy-MM-dd HH:mm:ss") + this.chr;//Geburtsdatum 
                                    // oKID is the last field, which is why it is the only one
                                    // without a separator appended.
                                    k += Convert.ToInt64(rd[12]).ToString();
                                    K kr = new K();
                                    kr.setS(k);
                                    this.KL.Add(kr);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // In "all" mode the error follows the shared convention and goes onto KDAL.
                if (frage.frage.Equals("all"))
                {
                    if (KDAL.Count == 0)
                    {
                        TBL_KUNDEN TBL_KUNDEN = new TBL_KUNDEN();
                        TBL_KUNDEN.setError(e.Message);
                        KDAL.Add(TBL_KUNDEN);
                    }
                    else
                    {
                        KDAL[0].setError(e.Message);
                    }
                }else if (frage.frage.Equals("K"))
                {
                    // In "K" mode the message is passed through setS into KL, either as the only
                    // entry or in place of entry 0. Entries read before the failure stay in
                    // positions 1 onward, and the returned KDAL stays empty.
                    if (this.KL.Count == 0)
                    {
                        K kr = new K();
                        kr.setS(e.Message);
                        this.KL.Add(kr);
                    }
                    else
                    {
                        K kr = new K();
                        kr.setS(e.Message);
                        this.KL[0] = kr;
                    }
                }
            }
            return KDAL;
        }

        /// <summary>
        /// Returns only rows with aktiv = 1 and TrainingMode = 0, ordered by PersonalID, and only
        /// when frage is "all". Because the WHERE clause compares raw columns, a row with a null
        /// aktiv or a null TrainingMode does not match and is left out, even though the SELECT
        /// guards aktiv against null.
        /// </summary>
        public List<TBL_PERSONAL> getTBL_PERSONAL(Frage frage)
        {
            List<TBL_PERSONAL> PERSONALL = new List<TBL_PERSONAL>();
            try
            {
                if (frage.frage.Equals("all"))
                {
                    using (connection = new OleDbConnection(conString))
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }
                        // Login, Password and UserName fall back to empty strings, and the eleven
                        // UserSetting columns fall back to 0. Reader indexes below follow this
                        // order, with UserName at 11 and UserSetting9 to 11 after the status
                        // columns.
                        string sql = "select PersonalID,IIF(IsNull(Login),'',Login),IIF(IsNULL(Password),'',Password),";
                        sql += " IIF(IsNULL(UserSetting1),0,UserSetting1),IIF(IsNULL(UserSetting2),0,UserSetting2),IIF(IsNULL(UserSetting3),0,UserSetting3),";
                        sql += " IIF(IsNULL(UserSetting4),0,UserSetting4),IIF(IsNULL(UserSetting5),0,UserSetting5),IIF(IsNULL(UserSetting6),0,UserSetting6),";
                        sql += " IIF(IsNULL(UserSetting7),0,UserSetting7),IIF(IsNULL(UserSetting8),0,UserSetting8),IIF(IsNULL(UserName),'',UserName),";
                        sql += " IIF(IsNULL(Status),0,Status),IIF(IsNULL(aktiv),0,aktiv),IIF(IsNULL(UserSetting9),0,UserSetting9),";
                        sql += " IIF(IsNULL(tischColor),'',tischColor),IIF(IsNULL(tischFree),0,tischFree),IIF(IsNULL(UserSetting10),0,UserSetting10),";
                        sql += " IIF(IsNULL(UserSetting11),0,UserSetting11)";
                        sql += " from TBL_PERSONAL ";
                        sql += " WHERE aktiv = 1 and TrainingMode = 0 ";
                        sql += " order by PersonalID";
                        using (OleDbCommand command = new OleDbCommand(sql, connection))
                        {
                            using (OleDbDataReader rd = command.ExecuteReader())
                            {
                                while (rd.Read())
                                {
                                    TBL_PERSONAL P = new TBL_PERSONAL();
                                    P.setPersonalID(Convert.ToInt64(rd[0]));
                                    P.setLogin(rd.GetString(1));
                                    P.setPassword(rd.GetString(2));
                                    P.setUserSetting1(Convert.ToInt64(rd[3]));
                                    P.setUserSetting2(Convert.ToInt64(rd[4]));
                                    P.setUserSetting3(Convert.ToInt64(rd[5]));
                                    P.setUserSetting4(Convert.ToInt64(rd[6]));
                                    P.setUserSetting5(Convert.ToInt64(rd[7]));
                                    P.setUserSetting6(Convert.ToInt64(rd[8]));
                                    P.setUserSetting7(Convert.ToInt64(rd[9]));
                                    P.setUserSetting8(Convert.ToInt64(rd[10]));
                                    P.setUserName(rd.GetString(11));
                                    // Status and aktiv are narrowed to int, so values outside the
                                    // int range throw OverflowException and end the read.
                                    P.setStatus(Convert.ToInt32(rd[12]));
                                    P.setAktiv(Convert.ToInt32(rd[13]));
                                    P.setUserSetting9(Convert.ToInt64(rd[14]));
                                    P.setTischColor(rd.GetString(15));
                                    P.setTischFree(Convert.ToInt64(rd[16]));
                                    P.setUserSetting10(Convert.ToInt64(rd[17]));
                                    P.setUserSetting11(Convert.ToInt64(rd[18]));
                                    PERSONALL.Add(P);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (PERSONALL.Count == 0)
                {
                    TBL_PERSONAL P = new TBL_PERSONAL();
                    P.setError(e.Message);
                    PERSONALL.Add(P);
                }
                else
                {
                    PERSONALL[0].setError(e.Message);
                }
            }
            return PERSONALL;
        }

        /// <summary>
        /// Returns all TBL_TISCHE rows in ID order when frage is "all". The three reservation and
        /// Datum timestamps become yyyy-MM-dd HH:mm:ss text, KundenRabatt is read as a double, and
        /// KassenID as a string.
        /// </summary>
        public List<TBL_TISCHE> getTBL_TISCHE(Frage frage)
        {
            List<TBL_TISCHE> TISCHEL = new List<TBL_TISCHE>();
            try
            {
                if (frage.frage.Equals("all"))
                {
                    using (connection = new OleDbConnection(conString))
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }
                        string sql = "select ID,IIF(IsNULL(EbeneID),0,EbeneID),IIF(IsNULL(TischNr),0,TischNr),IIF(IsNULL(PersonalID),0,PersonalID),IIF(IsNull(BonNr),0,BonNr),";
                        // ReservVon, ReservBis and Datum share the fixed fallback timestamp
                        // string, and ReservKID falls back to an empty string.
                        sql += " IIF(IsNull(ReservVon),'0001-01-01 00:00:00',ReservVon),IIF(IsNull(ReservBis),'0001-01-01 00:00:00',ReservBis),IIF(IsNULL(ReservName),'',ReservName),IIF(IsNull(Datum),'0001-01-01 00:00:00',Datum), ";
                        sql += " IIF(IsNull(ReservKID),'',ReservKID),IIF(IsNull(settMode),0,settMode),IIF(IsNULL(aktive),0,aktive),IIF(IsNULL(KundenNr),0,KundenNr),IIF(IsNULL(KundenRabatt),0,KundenRabatt), ";
                        sql += " IIF(IsNull(TischAlias),0,TischAlias),IIF(IsNull(KassenID),0,KassenID) ";
                        sql += " from TBL_TISCHE order by ID";
                        using (OleDbCommand command = new OleDbCommand(sql, connection))
                        {
                            using (OleDbDataReader rd = command.ExecuteReader())
                            {
                                while (rd.Read())
                                {
                                    TBL_TISCHE TG = new TBL_TISCHE();
                                    TG.setID(Convert.ToInt64(rd[0]));
                                    TG.setEbeneID(Convert.ToInt64(rd[1]));
                                    TG.setTischNr(Convert.ToInt64(rd[2]));
                                    TG.setPersonalID(Convert.ToInt64(rd[3]));
                                    TG.setBonNr(Convert.ToInt64(rd[4]));
                                    TG.setReservVon(Convert.ToDateTime(rd[5]).ToString("yyyy-MM-dd HH:mm:ss"));
                                    TG.setReservBis(Convert.ToDateTime(rd[6]).ToString("yyyy-MM-dd HH:mm:ss"));
                                    TG.setReservName(rd.GetString(7));
                                    TG.setDatum(Convert.ToDateTime(rd[8]).ToString("yyyy-MM-dd HH:mm:ss"));
                                    TG.setReservKID(rd.GetString(9));
                                    TG.setsettMode(Convert.ToInt64(rd[10]));
                                    TG.setAktive(Convert.ToInt64(rd[11]));
                                    TG.setKundenNr(Convert.ToInt64(rd[12]));
                                    TG.setKundenRabatt(rd.GetDouble(13));
                                    TG.setTischAlias(Convert.ToInt64(rd[14]));
                                    TG.setKassenID(rd.GetString(15));
                                    TISCHEL.Add(TG);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (TISCHEL.Count == 0)
                {
                    TBL_TISCHE TG = new TBL_TISCHE();
                    TG.setError(e.Message);
                    TISCHEL.Add(TG);
                }
                else
                {
                    TISCHEL[0].setError(e.Message);
                }
            }

            return TISCHEL;
        }
        #endregion

        #region SET Methoden
        /// <summary>
        /// Writes the TBL_TISCHE rows identified by the pair BonNr and KassenID. With "update" it
        /// inserts a row when the pair is absent and otherwise updates every row with that pair;
        /// with "delete" it removes them. A null connection1 makes it open and close its own
        /// connection, while a passed connection is used and left open, so the transaction methods
        /// keep these writes inside their transaction. Returns false on any exception, including a
        /// FormatException from sqlLiteral.
        /// </summary>
        public bool Update_TBL_TISCH(UpdateTBL_TISCH tisch, Frage frage, OleDbConnection connection1)
        {
            bool newC = false;
            try
            {
                // newC records ownership: only a connection created here is closed by this method.
                if (connection1 == null)
                {
                    connection1 = new OleDbConnection(conString);
                    newC = true;
                }
                // From here on the method works through the field, which now refers to the
                // caller's connection when one was given.
                this.connection = connection1;
                if (connection.State != System.Data.ConnectionState.Open)
                {
                    connection.Open();
                }
                string sql = "";
                List<object> werte = new List<object>();
                // Datum on the passed object is overwritten before any SQL is built, so both
                // insert and update store the time of this call, and the caller's object carries
                // the same stamp afterwards.
                tisch.Datum = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (frage.frage.Equals("update"))
                {
                    // BonNr is inlined through sqlLiteral and KassenID is bound to the single ?
                    // parameter. vorh becomes true when at least one matching row exists.
                    sql = "select ID from TBL_TISCHE where BonNr=" + sqlLiteral(tisch.BonNr) + " and KassenID= ?";
                    bool vorh = false;
                    using (OleDbCommand command = new OleDbCommand(sql, connection))
                    {
                        addParameter(command, tisch.KassenID);
                        using (OleDbDataReader rd = command.ExecuteReader())
                        {
                            vorh = rd.Read();
                        }
                    }
                    if (!vorh)
                    {
                        sql = "insert into TBL_TISCHE (EbeneID,TischNr,PersonalID,BonNr,ReservVon,";
                        sql += "ReservBis,ReservName,Datum,ReservKID,settMode,aktive,KundenNr,KundenRabatt,";
                        sql += "TischAlias,KassenID) values(";
                        // Numeric fields are inlined through sqlLiteral, and the six text-like
                        // fields use ? placeholders. OleDb binds ? parameters by position, so the
                        // values below must stay in the order ReservVon, ReservBis, ReservName,
                        // Datum, ReservKID, KassenID.
                        sql += sqlLiteral(tisch.EbeneID) + "," + sqlLiteral(tisch.TischNr) + ",";
                        sql += sqlLiteral(tisch.PersonalID) + "," + sqlLiteral(tisch.BonNr) + ",?,";
                        sql += "?,?,?,";
                        sql += "?," + sqlLiteral(tisch.SettMode) + "," + sqlLiteral(tisch.Aktive) + ",";
                        sql += sqlLiteral(tisch.KundenNr) + "," + sqlLiteral(tisch.KundenRabatt) + "," + sqlLiteral(tisch.TischAlias) + ",";
                        sql += "?";
                        sql += ")";
                        werte.AddRange(new object[] { tisch.ReservVon, tisch.ReservBis, tisch.ReservName, tisch.Datum, tisch.ReservKID, tisch.KassenID });
                    }
                    else {
                        // The update uses the same six parameters in the same order as the insert.
                        // KassenID comes last because its ? sits in the WHERE clause after the
                        // five SET placeholders.
                        sql = "update TBL_TISCHE set EbeneID=" + sqlLiteral(tisch.EbeneID);
                        sql += ",TischNr=" + sqlLiteral(tisch.TischNr) + ",PersonalID=" + sqlLiteral(tisch.PersonalID);
                        sql += ",ReservVon=?";
                        sql += ",ReservBis=?,ReservName=?";
                        sql += ",Datum=?,ReservKID=?,settMode=" + sqlLiteral(tisch.SettMode);
                        sql += ",aktive=" + sqlLiteral(tisch.Aktive) + ",KundenNr=" + sqlLiteral(tisch.KundenNr) + ",KundenRabatt=" + sqlLiteral(tisch.KundenRabatt);
                        sql += ",TischAlias=" + sqlLiteral(tisch.TischAlias);
                        sql += " where BonNr=" + sqlLiteral(tisch.BonNr) + " and KassenID= ?";
                        werte.AddRange(new object[] { tisch.ReservVon, tisch.ReservBis, tisch.ReservName, tisch.Datum, tisch.ReservKID, tisch.KassenID });
                    }
                }
                else if (frage.frage.Equals("delete"))
                {
                    // The delete binds only KassenID, so werte holds one entry.
                    sql = "delete from TBL_TISCHE WHERE BonNr=" + sqlLiteral(tisch.BonNr) + " and KassenID= ?";
                    werte.Add(tisch.KassenID);
                }
                using (OleDbCommand commandUpdate = new OleDbCommand())
                {
                    commandUpdate.CommandText = sql;
                    commandUpdate.Connection = connection;
                    // werte is passed as an array, so each element becomes one parameter in list
                    // order.
                    addParameter(commandUpdate, werte.ToArray());
                    commandUpdate.ExecuteNonQuery();
                }
                // A borrowed connection is not closed here, because the calling transaction method
                // still owns it and issues its COMMIT or ROLLBACK on it.
                if (newC)
                    connection.Close();
            }
            catch (Exception)
            {
                // On failure only a connection created here is closed. A borrowed connection stays
                // open so the caller can still send its rollback on it.
                if ((newC) && (connection1 != null))
                    connection1.Close();
                return false;
            }
            // The second Close after the one above does no harm, because Close may be called on an
            // already closed OleDbConnection without an exception.
            if ((newC) && (connection1 != null))
                connection1.Close();
            return true;
        }

        /// <summary>
        /// Copies tpProdVol into tpBestellPrint for every TBL_TEMP row whose tpBonID and
        /// tpKellnerID equal zahlen.RestTBL_TISCH's BonNr and PersonalID, and whose tpKassenID
        /// equals that object's KassenID or the text '0'. Rows with a null tpKassenID are not
        /// touched, unlike in the TBL_TEMP writes below, which also accept IS NULL. Returns false
        /// on any exception, including a null RestTBL_TISCH.
        /// </summary>
        public bool updateTBL_TEMP_SALDO(Zahlen zahlen)
        {
            try
            {
                using (connection = new OleDbConnection(conString))
                {
                    if (connection.State != System.Data.ConnectionState.Open)
                    {
                        connection.Open();
                    }
                    string sql = "UPDATE TBL_TEMP SET ";
                    sql += " tpBestellPrint = tpProdVol ";
                    // BonNr and PersonalID are inlined through sqlLiteral, so a value that is not
                    // numeric or boolean aborts the statement before anything is written.
                    sql += " WHERE tpBonID = " + sqlLiteral(zahlen.RestTBL_TISCH.BonNr) + " AND ";
                    sql += " tpKellnerID = " + sqlLiteral(zahlen.RestTBL_TISCH.PersonalID) + " AND (";
                    sql += " tpKassenID = ? OR ";
                    sql += " tpKassenID = '0')";
                    using (OleDbCommand commandUpdate = new OleDbCommand())
                    {
                        commandUpdate.CommandText = sql;
                        commandUpdate.Connection = connection;
                        addParameter(commandUpdate, zahlen.RestTBL_TISCH.KassenID);
                        commandUpdate.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Saves or removes TBL_TEMP lines and keeps TBL_GS in step when TpPLU is "GSA" and TpEAN
        /// is not empty. With "update", any row with the same tpTerminalID and a matching or null
        /// tpKassenID selects the update branch, which then rewrites all such rows, not just one.
        /// With "delete", lines are removed by terminal, bon and kassen ID. Other frage values do
        /// nothing and return true. No transaction wraps the statements.
        /// </summary>
        public bool Update_TBL_TEMP(UpdateTBL_TEMP temp, Frage frage)
        {
            try
            {
                using (connection = new OleDbConnection(conString))
                {
                    if (connection.State != System.Data.ConnectionState.Open)
                    {
                        connection.Open();
                    }
                    if (frage.frage.Equals("update"))
                    {
                        // Example: with TpTerminalID 4 and TpKassenID "2", this matches rows where
                        // tpTerminalID=4 and tpKassenID is '2' or null.
                        string sql = "select ID from TBL_TEMP where tpTerminalID=" + sqlLiteral(temp.TpTerminalID) + " AND (tpKassenID=? OR tpKassenID IS NULL)";
                        bool vorh = false;
                        using (OleDbCommand command = new OleDbCommand(sql, connection))
                        {
                            addParameter(command, temp.TpKassenID);
                            using (OleDbDataReader rd = command.ExecuteReader())
                            {
                                vorh = rd.Read();
                            }
                        }
                        object[] werte;
                        if (!vorh)
                        {
                            sql = "insert into TBL_TEMP (tpProdID,tpPLU,tpKellnerID, ";
                            sql += " tpProdName,tpProdPrice,tpProdTax, ";
                            sql += " tpProdVol,tpDate,tpBonID, ";
                            sql += " tpCatID,tpHHRabatt,tpMode, ";
                            sql += " tpKeyID,tpStorno,tpBestellMode, ";
                            sql += " tpBestellPrint,tpKundenNr,tpBestellTalonPrint, ";
                            sql += " tpKundenRabatt,tpZutaten,tpBeilage, ";
                            sql += " tpSitzplatz,tpProdAltPrice,tpZutatenText, ";
                            sql += " tpGang,tpProdTax2,tpTerminalID,tpKassenID,tpEAN) values(";
                            // IDs, prices, taxes, volume and flags are inlined through sqlLiteral,
                            // so any that does not render as a finite number or a boolean makes
                            // the call return false before anything is written. The ten text-like
                            // values go in as ? parameters.
                            sql += sqlLiteral(temp.TpProdID) + ",?,";
                            sql += sqlLiteral(temp.TpKellnerID) + ",?," + sqlLiteral(temp.TpProdPrice) + ",";
                            sql += sqlLiteral(temp.TpProdTax) + "," + sqlLiteral(temp.TpProdVol) + ",?,";
                            sql += sqlLiteral(temp.TpBonID) + "," + sqlLiteral(temp.TpCatID) + "," + sqlLiteral(temp.TpHHRabatt) + ",";
                            // TpStorno as a bool renders as True or False, because
                            // Convert.ToString gives that text and bool.TryParse accepts it in
                            // sqlLiteral.
                            sql += sqlLiteral(temp.TpMode) + "," + sqlLiteral(temp.TpKeyID) + "," + sqlLiteral(temp.TpStorno) + ",";
                            sql += sqlLiteral(temp.TpBestellMode) + "," + sqlLiteral(temp.TpBestellPrint) + "," + sqlLiteral(temp.TpKundenNr) + ",";
                            sql += sqlLiteral(temp.TpBestellTalonPrint) + "," + sqlLiteral(temp.TpKundenRabatt) + ",?,";
                            sql += "?,?," + sqlLiteral(temp.TpProdAltPrice) + ",";
                            sql += "?,?," + sqlLiteral(temp.TpProdTax2) + ",";
                            sql += sqlLiteral(temp.TpTerminalID) + ",?,?";
                            sql += ")";
                            // The insert parameters follow the column list: TpPLU, TpProdName,
                            // TpDate, TpZutaten, TpBeilage, TpSitzplatz, TpZutatenText, TpGang,
                            // then TpKassenID ninth and TpEAN tenth.
                            werte = new object[] { temp.TpPLU, temp.TpProdName, temp.TpDate, temp.TpZutaten, temp.TpBeilage,
                                temp.TpSitzplatz, temp.TpZutatenText, temp.TpGang, temp.TpKassenID, temp.TpEAN };
                        }
                        else
                        {
                            sql = "update TBL_TEMP set tpProdID=" + sqlLiteral(temp.TpProdID) + ",tpPLU=?,tpKellnerID=" + sqlLiteral(temp.TpKellnerID) + ", ";
                            sql += " tpProdName=?,tpProdPrice=" + sqlLiteral(temp.TpProdPrice) + ",tpProdTax=" + sqlLiteral(temp.TpProdTax) + ", ";
                            sql += " tpProdVol=" + sqlLiteral(temp.TpProdVol) + ",tpDate=?,tpBonID=" + sqlLiteral(temp.TpBonID) + ", ";
                            sql += " tpCatID=" + sqlLiteral(temp.TpCatID) + ",tpHHRabatt=" + sqlLiteral(temp.TpHHRabatt) + ",tpMode=" + sqlLiteral(temp.TpMode) + ", ";
                            sql += " tpKeyID=" + sqlLiteral(temp.TpKeyID) + ",tpStorno=" + sqlLiteral(temp.TpStorno) + ",tpBestellMode=" + sqlLiteral(temp.TpBestellMode) + ", ";
                            sql += " tpBestellPrint=" + sqlLiteral(temp.TpBestellPrint) + ",tpKundenNr=" + sqlLiteral(temp.TpKundenNr) + ",tpBestellTalonPrint=" + sqlLiteral(temp.TpBestellTalonPrint) + ", ";
                            sql += " tpKundenRabatt=" + sqlLiteral(temp.TpKundenRabatt) + ",tpZutaten=?,tpBeilage=?, ";
                            sql += " tpSitzplatz=?,tpProdAltPrice=" + sqlLiteral(temp.TpProdAltPrice) + ",tpZutatenText=?, ";
                            sql += " tpGang=?,tpProdTax2=" + sqlLiteral(temp.TpProdTax2) + ",tpEAN=?";
                            sql += " WHERE tpTerminalID=" + sqlLiteral(temp.TpTerminalID) + " AND (tpKassenID=? OR tpKassenID IS NULL)";
                            // For the update, TpEAN comes ninth and TpKassenID tenth, because
                            // tpEAN=? is the last SET placeholder and the kassen ID belongs to the
                            // WHERE clause.
                            werte = new object[] { temp.TpPLU, temp.TpProdName, temp.TpDate, temp.TpZutaten, temp.TpBeilage,
                                temp.TpSitzplatz, temp.TpZutatenText, temp.TpGang, temp.TpEAN, temp.TpKassenID };
                        }
                        using (OleDbCommand commandUpdate = new OleDbCommand())
                        {
                            commandUpdate.CommandText = sql;
                            commandUpdate.Connection = connection;
                            addParameter(commandUpdate, werte);
                            commandUpdate.ExecuteNonQuery();
                        }

                        // This check runs after the TBL_TEMP statement has executed. A null TpPLU
                        // or TpEAN throws here, so the call returns false although the line was
                        // already saved.
                        if (temp.TpPLU.Equals("GSA")&&temp.TpEAN.Length>0) {
                            // GS_STATUS is set to 2 and GS_LDATE to the current time, written into
                            // the SQL as a quoted text literal rather than as a parameter.
                            string SQL_UP = "UPDATE TBL_GS SET GS_STATUS = 2, GS_LDATE = '"+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"',";
                            SQL_UP += "  GS_LUSER = "+sqlLiteral(temp.TpTerminalID)+", GS_LUSERNAME = ?";
                            SQL_UP += " WHERE GS_NAME = ?";
                            using (OleDbCommand commandUpdate = new OleDbCommand())
                            {
                                commandUpdate.CommandText = SQL_UP;
                                commandUpdate.Connection = connection;
                                // The two ? parameters receive TpTerminalID for GS_LUSERNAME and
                                // TpEAN for GS_NAME, in that order, while GS_LUSER gets
                                // TpTerminalID inlined.
                                addParameter(commandUpdate, temp.TpTerminalID, temp.TpEAN);
                                commandUpdate.ExecuteNonQuery();
                            }
                        }
                    }
                    else if (frage.frage.Equals("delete"))
                    {
                        // Example: terminal 4, bon 17 and kassen ID "2" delete that terminal's
                        // lines of bon 17 stored under '2' or a null tpKassenID.
                        string sql = "delete from TBL_TEMP   WHERE  tpTerminalID=" + sqlLiteral(temp.TpTerminalID) + " AND tpBonID= " + sqlLiteral(temp.TpBonID);
                        sql += " AND (tpKassenID=? OR tpKassenID IS NULL)";
                        using (OleDbCommand commandUpdate = new OleDbCommand())
                        {
                            commandUpdate.CommandText = sql;
                            commandUpdate.Connection = connection;
                            addParameter(commandUpdate, temp.TpKassenID);
                            commandUpdate.ExecuteNonQuery();
                        }
                        // In the delete branch the TBL_GS row whose GS_NAME equals TpEAN is
                        // removed outright, whereas the update branch only changes its status.
                        if (temp.TpPLU.Equals("GSA") && temp.TpEAN.Length > 0)
                        {
                            sql = "delete from TBL_GS WHERE  GS_NAME=?";
                            using (OleDbCommand commandUpdate = new OleDbCommand())
                            {
                                commandUpdate.CommandText = sql;
                                commandUpdate.Connection = connection;
                                addParameter(commandUpdate, temp.TpEAN);
                                commandUpdate.ExecuteNonQuery();
                            }
                        }
                    }
                }

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rewrites the TBL_TEMP lines of two bons inside one transaction opened and ended by SQL
        /// text on a single connection. ZahlenTBL_TEMP lines are stored under ZahlenTBL_TISCH.BonNr
        /// and RestTBL_TEMP lines under their own TpBonID. The TBL_TISCHE rows of both bons are
        /// then upserted or deleted through Update_TBL_TISCH on the same connection. Returns true
        /// only after COMMIT was sent; an exception inside rolls back and returns false.
        /// </summary>
        public bool Reset_TBL_TEMP(Zahlen zahlen)
        {
            List<UpdateTBL_TEMP> UT = zahlen.ZahlenTBL_TEMP;
            List<UpdateTBL_TEMP> RT = zahlen.RestTBL_TEMP;
            UpdateTBL_TISCH UTi = zahlen.ZahlenTBL_TISCH;
            UpdateTBL_TISCH RTi = zahlen.RestTBL_TISCH;
            try
            {
                using (connection = new OleDbConnection(conString))
                {
                    if (connection.State != System.Data.ConnectionState.Open)
                    {
                        connection.Open();
                    }
                    string sql = "";
                    bool vorh = false;
                    try
                    {
                        // The transaction is opened by sending BEGIN TRANSACTION as command text,
                        // and every later command, including those inside Update_TBL_TISCH, is
                        // sent on this same connection object.
                        sql += " BEGIN TRANSACTION ";
                        using (OleDbCommand commandUpdate = new OleDbCommand())
                        {
                            commandUpdate.CommandText = sql;
                            commandUpdate.Connection = connection;
                            commandUpdate.ExecuteNonQuery();
                        }
                        // Outside "TischSplitten", the lines with tpBonID 99999 for
                        // ZahlenTBL_TISCH's kassen ID, or a null one, are deleted first. A null
                        // PrintFunktion throws here and leads to the rollback branch.
                        if (!zahlen.PrintFunktion.Equals("TischSplitten"))
                        {
                            sql = "delete from TBL_TEMP   WHERE  tpBonID= 99999";
                            sql += " AND (tpKassenID=? OR tpKassenID IS NULL)";
                            using (OleDbCommand commandUpdate = new OleDbCommand())
                            {
                                commandUpdate.CommandText = sql;
                                commandUpdate.Connection = connection;
                                addParameter(commandUpdate, UTi.KassenID);
                                commandUpdate.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            // With "TischSplitten", nothing is deleted at this step. vorh records
                            // whether ZahlenTBL_TISCH's bon already has lines, and it is taken
                            // before any delete or insert below, so it reflects the state at the
                            // start of the transaction.
                            sql = "select ID from TBL_TEMP where tpBonID=" + sqlLiteral(UTi.BonNr) + " AND (tpKassenID=? OR tpKassenID IS NULL)";

                            using (OleDbCommand command = new OleDbCommand(sql, connection))
                            {
                                addParameter(command, UTi.KassenID);
                                using (OleDbDataReader rd = command.ExecuteReader())
                                {
                                    vorh = rd.Read();
                                }
                            }
                        }
                        // All lines of the RestTBL_TISCH bon are deleted before both lists are
                        // inserted, so RestTBL_TEMP replaces that bon's lines rather than adding
                        // to them.
                        sql = "delete from TBL_TEMP   WHERE  tpBonID= " + sqlLiteral(RTi.BonNr);
                        sql += " AND (tpKassenID=? OR tpKassenID IS NULL)";
                        using (OleDbCommand commandUpdate = new OleDbCommand())
                        {
                            commandUpdate.CommandText = sql;
                            commandUpdate.Connection = connection;
                            addParameter(commandUpdate, RTi.KassenID);
                            commandUpdate.ExecuteNonQuery();
                        }
                        // Each ZahlenTBL_TEMP line is inserted with the same column list and
                        // parameter order as Update_TBL_TEMP's insert.
                        foreach (UpdateTBL_TEMP T in UT)
                        {
                            sql = "insert into TBL_TEMP (tpProdID,tpPLU,tpKellnerID, ";
                            sql += " tpProdName,tpProdPrice,tpProdTax, ";
                            sql += " tpProdVol,tpDate,tpBonID, ";
                            sql += " tpCatID,tpHHRabatt,tpMode, ";
                            sql += " tpKeyID,tpStorno,tpBestellMode, ";
                            sql += " tpBestellPrint,tpKundenNr,tpBestellTalonPrint, ";
                            sql += " tpKundenRabatt,tpZutaten,tpBeilage, ";
                            sql += " tpSitzplatz,tpProdAltPrice,tpZutatenText, ";
                            sql += " tpGang,tpProdTax2,tpTerminalID,tpKassenID,tpEAN) values(";
                            sql += sqlLiteral(T.TpProdID) + ",?,";
                            sql += sqlLiteral(T.TpKellnerID) + ",?," + sqlLiteral(T.TpProdPrice) + ",";
                            sql += sqlLiteral(T.TpProdTax) + "," + sqlLiteral(T.TpProdVol) + ",?,";
                            // tpBonID is forced to ZahlenTBL_TISCH.BonNr whatever TpBonID the line
                            // carried. Example: a line with TpBonID 12 and ZahlenTBL_TISCH.BonNr
                            // 15 is stored under bon 15.
                            sql += sqlLiteral(zahlen.ZahlenTBL_TISCH.BonNr) + "," + sqlLiteral(T.TpCatID) + "," + sqlLiteral(T.TpHHRabatt) + ",";
                            sql += sqlLiteral(T.TpMode) + "," + sqlLiteral(T.TpKeyID) + "," + sqlLiteral(T.TpStorno) + ",";
                            sql += sqlLiteral(T.TpBestellMode) + "," + sqlLiteral(T.TpBestellPrint) + "," + sqlLiteral(T.TpKundenNr) + ",";
                            sql += sqlLiteral(T.TpBestellTalonPrint) + "," + sqlLiteral(T.TpKundenRabatt) + ",?,";
                            sql += "?,?," + sqlLiteral(T.TpProdAltPrice) + ",";
                            sql += "?,?," + sqlLiteral(T.TpProdTax2) + ",";
                            sql += sqlLiteral(T.TpTerminalID) + ",?,?";
                            sql += ")";
                            using (OleDbCommand commandUpdate = new OleDbCommand())
                            {
                                commandUpdate.CommandText = sql;
                                commandUpdate.Connection = connection;
                                addParameter(commandUpdate, T.TpPLU, T.TpProdName, T.TpDate, T.TpZutaten, T.TpBeilage,
                                    T.TpSitzplatz, T.TpZutatenText, T.TpGang, T.TpKassenID, T.TpEAN);
                                commandUpdate.ExecuteNonQuery();
                            }
                        }
                        // RestTBL_TEMP lines keep their own TpBonID, unlike the loop above.
                        foreach (UpdateTBL_TEMP T in RT)
                        {
                            sql = "insert into TBL_TEMP (tpProdID,tpPLU,tpKellnerID, ";
                            sql += " tpProdName,tpProdPrice,tpProdTax, ";
                            sql += " tpProdVol,tpDate,tpBonID, ";
                            sql += " tpCatID,tpHHRabatt,tpMode, ";
                            sql += " tpKeyID,tpStorno,tpBestellMode, ";
                            sql += " tpBestellPrint,tpKundenNr,tpBestellTalonPrint, ";
                            sql += " tpKundenRabatt,tpZutaten,tpBeilage, ";
                            sql += " tpSitzplatz,tpProdAltPrice,tpZutatenText, ";
                            sql += " tpGang,tpProdTax2,tpTerminalID,tpKassenID,tpEAN) values(";
                            sql += sqlLiteral(T.TpProdID) + ",?,";
                            sql += sqlLiteral(T.TpKellnerID) + ",?," + sqlLiteral(T.TpProdPrice) + ",";
                            sql += sqlLiteral(T.TpProdTax) + "," + sqlLiteral(T.TpProdVol) + ",?,";
                            sql += sqlLiteral(T.TpBonID) + "," + sqlLiteral(T.TpCatID) + "," + sqlLiteral(T.TpHHRabatt) + ",";
                            sql += sqlLiteral(T.TpMode) + "," + sqlLiteral(T.TpKeyID) + "," + sqlLiteral(T.TpStorno) + ",";
                            sql += sqlLiteral(T.TpBestellMode) + "," + sqlLiteral(T.TpBestellPrint) + "," + sqlLiteral(T.TpKundenNr) + ",";
                            sql += sqlLiteral(T.TpBestellTalonPrint) + "," + sqlLiteral(T.TpKundenRabatt) + ",?,";
                            sql += "?,?," + sqlLiteral(T.TpProdAltPrice) + ",";
                            sql += "?,?," + sqlLiteral(T.TpProdTax2) + ",";
                            sql += sqlLiteral(T.TpTerminalID) + ",?,?";
                            sql += ")";
                            using (OleDbCommand commandUpdate = new OleDbCommand())
                            {
                                commandUpdate.CommandText = sql;
                                commandUpdate.Connection = connection;
                                addParameter(commandUpdate, T.TpPLU, T.TpProdName, T.TpDate, T.TpZutaten, T.TpBeilage,
                                    T.TpSitzplatz, T.TpZutatenText, T.TpGang, T.TpKassenID, T.TpEAN);
                                commandUpdate.ExecuteNonQuery();
                            }
                        }

                        // w tracks the TBL_TISCHE writes. It starts true, so an empty
                        // RestTBL_TEMP, which skips the first write, does not block the commit.
                        bool w = true;
                        Frage frage = new Frage();
                        // The RestTBL_TISCH row is upserted only when rest lines exist. With none,
                        // its TBL_TISCHE row is left as it was.
                        if (RT.Count > 0)
                        {
                            frage.frage = "update";
                            w = Update_TBL_TISCH(RTi, frage, connection);
                        }

                        // vorh can only be true with "TischSplitten" and existing lines, and in
                        // that case ZahlenTBL_TISCH's row is not written. Otherwise it is upserted
                        // when ZahlenTBL_TEMP has lines and deleted when that list is empty.
                        // Example: two rest lines, no ZahlenTBL_TEMP lines, not splitting: the
                        // rest row is updated, then ZahlenTBL_TISCH's row is deleted.
                        if ((w) && (!vorh))
                        {
                            if (UT.Count > 0)
                            {
                                frage.frage = "update";
                                w = Update_TBL_TISCH(UTi, frage, connection);
                            }
                            else
                            {
                                frage.frage = "delete";
                                w = Update_TBL_TISCH(UTi, frage, connection);
                            }
                        }

                        // A false result from Update_TBL_TISCH does not throw, so the choice
                        // between commit and rollback is made here and covers the deletes and
                        // inserts above as well.
                        if (w)
                            sql = " COMMIT TRANSACTION ";
                        else
                            sql = " ROLLBACK TRANSACTION ";

                        using (OleDbCommand commandUpdate = new OleDbCommand())
                        {
                            commandUpdate.CommandText = sql;
                            commandUpdate.Connection = connection;
                            commandUpdate.ExecuteNonQuery();
                        }
                        // The rollback has already been sent, so the method returns false without
                        // reaching the final return true.
                        if (!w)
                            return false;
                    }
                    catch (Exception)
                    {
                        // Any exception inside the transaction sends ROLLBACK on the same
                        // connection. If that command throws too, the outer catch still turns it
                        // into false.
                        sql = " ROLLBACK TRANSACTION ";
                        using (OleDbCommand commandUpdate = new OleDbCommand())
                        {
                            commandUpdate.CommandText = sql;
                            commandUpdate.Connection = connection;
                            commandUpdate.ExecuteNonQuery();
                        }
                        return false;
                    }
                }

            }
            catch (Exception)
            {
                // Reached when opening the connection fails or the rollback itself throws; no
                // transaction command is sent from here.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Within one SQL-text transaction on a single connection, first deletes the tpBonID 99999
        /// lines for ZahlenTBL_TISCH's kassen ID when ZahlenTBL_TEMP is not empty. Then it deletes
        /// ZahlenTBL_TISCH's row from TBL_TISCHE through Update_TBL_TISCH. Lines stored under
        /// ZahlenTBL_TISCH.BonNr itself are not touched. It commits when the table delete succeeds;
        /// otherwise it rolls back and returns false.
        /// </summary>
        public bool DeleteBezahlte_TBL_TEMP(Zahlen zahlen)
        {
            List<UpdateTBL_TEMP> UT = zahlen.ZahlenTBL_TEMP;
            UpdateTBL_TISCH UTi = zahlen.ZahlenTBL_TISCH;
            try
            {
                using (connection = new OleDbConnection(conString))
                {
                    if (connection.State != System.Data.ConnectionState.Open)
                    {
                        connection.Open();
                    }
                    string sql = "";
                    try
                    {
                        sql += " BEGIN TRANSACTION ";
                        using (OleDbCommand commandUpdate = new OleDbCommand())
                        {
                            commandUpdate.CommandText = sql;
                            commandUpdate.Connection = connection;
                            commandUpdate.ExecuteNonQuery();
                        }
                        // With an empty ZahlenTBL_TEMP the 99999 lines stay, and only the
                        // TBL_TISCHE row is removed.
                        if (UT.Count > 0)
                        {
                            sql = "delete from TBL_TEMP   WHERE  tpBonID= 99999";
                            sql += " AND (tpKassenID=? OR tpKassenID IS NULL)";
                            using (OleDbCommand commandUpdate = new OleDbCommand())
                            {
                                commandUpdate.CommandText = sql;
                                commandUpdate.Connection = connection;
                                addParameter(commandUpdate, zahlen.ZahlenTBL_TISCH.KassenID);
                                commandUpdate.ExecuteNonQuery();
                            }
                        }
                        bool w = true;
                        Frage frage = new Frage();
                        frage.frage = "delete";
                        // Update_TBL_TISCH also stamps UTi.Datum with the current time, even
                        // though the row is being deleted.
                        w = Update_TBL_TISCH(UTi, frage, connection);
                        
                        if (w)
                            sql = " COMMIT TRANSACTION ";
                        else
                            sql = " ROLLBACK TRANSACTION ";

                        using (OleDbCommand commandUpdate = new OleDbCommand())
                        {
                            commandUpdate.CommandText = sql;
                            commandUpdate.Connection = connection;
                            commandUpdate.ExecuteNonQuery();
                        }
                        if (!w)
                            return false;
                    }
                    catch (Exception)
                    {
                        // As in Reset_TBL_TEMP, an exception sends ROLLBACK on the same
                        // connection, and a failure of that command is caught by the outer catch.
                        sql = " ROLLBACK TRANSACTION ";
                        using (OleDbCommand commandUpdate = new OleDbCommand())
                        {
                            commandUpdate.CommandText = sql;
                            commandUpdate.Connection = connection;
                            commandUpdate.ExecuteNonQuery();
                        }
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Inserts or updates a customer keyed by Knummer when frage is "update"; any other frage
        /// does nothing and returns true. In both cases kunde.oKID is set on the passed object, to
        /// the existing row's ID when found or to MAX(ID)+1 for a new customer. Only the insert
        /// writes that value to the oKID column.
        /// </summary>
        public bool Update_TBL_KUNDEN(UpdateTBL_KUNDEN kunde, Frage frage)
        {
            try
            {
                using (connection = new OleDbConnection(conString))
                {
                    if (connection.State != System.Data.ConnectionState.Open)
                    {
                        connection.Open();
                    }
                    if (frage.frage.Equals("update"))
                    {
                        // Knummer is the lookup key, bound as a text parameter, so a customer
                        // number not yet present leads to the insert branch.
                        string sql = "select ID from TBL_KUNDEN where Knummer=?";
                        bool vorh = false;
                        using (OleDbCommand command = new OleDbCommand(sql, connection))
                        {
                            addParameter(command, kunde.Knummer);
                            using (OleDbDataReader rd = command.ExecuteReader())
                            {
                                vorh = rd.Read();
                                // GetInt32 does no conversion, so ID must be a 32-bit integer
                                // column; another type throws and the call returns false.
                                if (vorh)
                                    kunde.oKID = rd.GetInt32(0).ToString();
                            }
                        }
                        object[] werte;
                        if (!vorh)
                        {
                            sql = " select MAX(ID) FROM TBL_KUNDEN";
                            using (OleDbCommand command = new OleDbCommand(sql, connection))
                            {
                                using (OleDbDataReader rd = command.ExecuteReader())
                                { 
                                    rd.Read();
                                    // An empty table yields DBNull and thus 1, and a largest ID of
                                    // 41 yields 42. The ID column is not part of the insert below,
                                    // so only oKID receives this number.
                                    int id = (rd[0] is DBNull ? 0 : rd.GetInt32(0)) + 1;
                                    kunde.oKID = id.ToString();
                                }
                            }
                            sql = "insert into TBL_KUNDEN (Knummer,KFirma,KName, ";
                            sql += " KStrasse,KPLZ,KOrt, ";
                            sql += " KKarte,KRabatt,KComment, ";
                            sql += " KDatum,KGeburtstag,oKID";
                            sql += ") values(";
                            sql += "?,?,";
                            sql += "?,?,?,";
                            sql += "?,?," + sqlLiteral(kunde.KRabatt) + ",";
                            sql += "?,?,?,";
                            // oKID is appended as raw text without sqlLiteral; in this branch it
                            // holds the integer string computed just above.
                            sql += kunde.oKID;
                            sql +=")";
                            // The parameter order follows the ? marks: Knummer, KFirma, KName,
                            // KStrasse, KPLZ, KOrt, KKarte, then KComment, KDatum, KGeburtstag
                            // around the inlined KRabatt.
                            werte = new object[] { kunde.Knummer, kunde.KFirma, kunde.KName, kunde.KStrasse, kunde.KPLZ,
                                kunde.KOrt, kunde.KKarte, kunde.KComment, kunde.KDatum, kunde.KGeburtstag };
                        }
                        else
                        {
                            sql = "update TBL_KUNDEN set KFirma=?,KName=?, ";
                            sql += " KStrasse=?,KPLZ=?,KOrt=?, ";
                            sql += " KKarte=?,KRabatt=" + sqlLiteral(kunde.KRabatt) + ",KComment=?, ";
                            sql += " KDatum=?,KGeburtstag=?";
                            sql += " WHERE Knummer=?";
                            // Knummer moves to the end because its ? is in the WHERE clause, after
                            // the nine SET placeholders.
                            werte = new object[] { kunde.KFirma, kunde.KName, kunde.KStrasse, kunde.KPLZ, kunde.KOrt,
                                kunde.KKarte, kunde.KComment, kunde.KDatum, kunde.KGeburtstag, kunde.Knummer };
                        }
                        using (OleDbCommand commandUpdate = new OleDbCommand())
                        {
                            commandUpdate.CommandText = sql;
                            commandUpdate.Connection = connection;
                            addParameter(commandUpdate, werte);
                            commandUpdate.ExecuteNonQuery();
                        }
                    }
                }

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Registers tname for user tuserid in TBL_TERMINALE, subject to a capacity of anzahl rows,
        /// and returns an int code. tischnr is stored as T_NR on insert.
        /// </summary>
        public int updateTBL_TERMINALE(string tname, int tuserid, int anzahl, int tischnr)
        {
            // Return codes: 5 for a full table or any failure, 6 when another T_NAME for the same
            // user was updated within the last 60 seconds, and 9 after the row for tname was
            // inserted.
            int rduptdTisch = 5;
            int Anzahl = 6;
            int rdTisch = 9;
            try
            {
                int col = 0;
                using (connection = new OleDbConnection(conString))
                {
                    // Opened without a state check, since the connection was just created. A
                    // failure here returns 5 through the catch.
                    connection.Open();
                    string sql = "select count(*)";
                    sql += " from TBL_TERMINALE ";
                    sql += " where T_NAME<>? AND T_USERID=" + tuserid.ToString();
                    // DateDiff('s', UP_Datum, Now()) is a row's age in seconds, so only rows
                    // touched in the last minute count. Example: tuserid 3 and tname "A" with a
                    // row ("B", 3) stamped 20 seconds ago give col 1, and the method returns 6
                    // without changing anything.
                    sql += " AND DateDiff('s',[UP_Datum],Now()) < 60";
                    using (OleDbCommand command = new OleDbCommand(sql, connection))
                    {
                        addParameter(command, tname);
                        using (OleDbDataReader rd = command.ExecuteReader())
                        {
                            while (rd.Read())
                            {
                                col = rd.GetInt32(0);
                            }
                            // Returning inside the using blocks still disposes the reader, the
                            // command and the connection.
                            if (col > 0) return Anzahl;
                        }
                    }
                    // Removes this name's old row, any row for the same user under another name,
                    // and every row older than 24 hours, before the capacity is counted.
                    sql = "delete from TBL_TERMINALE ";
                    sql += " where (T_NAME=? OR T_USERID=" + tuserid.ToString() + ") ";
                    sql += " OR DateDiff('h',[UP_Datum],Now()) > 24";
                    using (OleDbCommand commandUpdate = new OleDbCommand())
                    {
                        commandUpdate.CommandText = sql;
                        commandUpdate.Connection = connection;
                        addParameter(commandUpdate, tname);
                        commandUpdate.ExecuteNonQuery();
                    }
                    // Counts every row left after the cleanup, whatever user or name it belongs
                    // to.
                    sql = "select count(*)";
                    sql += " from TBL_TERMINALE ";
                    col = 0;
                    using (OleDbCommand command = new OleDbCommand(sql, connection))
                    {
                        using (OleDbDataReader rd = command.ExecuteReader())
                        {
                            while (rd.Read())
                            {
                                col = rd.GetInt32(0);
                            }
                            // anzahl is the capacity. With anzahl 4 and 4 rows left the method
                            // returns 5 and inserts nothing; with 3 rows left it inserts and
                            // returns 9.
                            if (col >= anzahl)
                                return rduptdTisch;
                            else if (col < anzahl)
                            {
                                sql = "insert into TBL_TERMINALE (T_NAME,T_USERID,UP_DATUM,T_NR";
                                sql += ") values(";
                                sql += "?," + tuserid.ToString();
                                // UP_DATUM is written as a quoted literal of the application's
                                // local time, which later calls compare against the database's
                                // Now() in the DateDiff checks.
                                sql += ",'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'," + tischnr.ToString();
                                sql += ")";
                                using (OleDbCommand commandUpdate = new OleDbCommand())
                                {
                                    commandUpdate.CommandText = sql;
                                    commandUpdate.Connection = connection;
                                    addParameter(commandUpdate, tname);
                                    commandUpdate.ExecuteNonQuery();
                                }
                                return rdTisch;
                            }
                        }
                    }
                }
            }
            catch (Exception) { return rduptdTisch; }
            return rduptdTisch;
        }

        /// <summary>
        /// Looks up a TBL_GS entry with GS_STATUS 1 whose GS_NAME or GS_CODE equals number, and
        /// returns its GS_PRICE as text with two decimals. "0" is returned when no entry matches
        /// and also when anything fails, so callers get the same value in both cases.
        /// </summary>
        public string get_TBL_GS(string number) {
            try
            {
                using (connection = new OleDbConnection(conString))
                {
                    if (connection.State != System.Data.ConnectionState.Open)
                    {
                        connection.Open();
                    }
                    string sql = "select IIF(IsNULL(GS_PRICE),0,GS_PRICE) ";
                    sql += " from TBL_GS ";
                    sql += " where GS_STATUS = 1 AND (GS_NAME = ? OR GS_CODE = ?)";

                    using (OleDbCommand command = new OleDbCommand(sql, connection))
                    {
                        // The same value fills both ? placeholders, first the one for GS_NAME and
                        // then the one for GS_CODE.
                        addParameter(command, number, number);
                        using (OleDbDataReader rd = command.ExecuteReader())
                        {
                            string retPrice = "0";
                            while (rd.Read())
                            {
                                try { 
                                    // The first row that converts wins. 12.5 becomes 12.50, or
                                    // 12,50 under a culture with a decimal comma, since formatting
                                    // uses the current culture. A row whose price is not
                                    // double-typed is skipped, and the next row is tried.
                                    retPrice = rd.GetDouble(0).ToString("0.00");
                                    return retPrice;
                                }
                                catch (Exception)
                                {
                                    retPrice = "0";
                                }
                            }
                            // Reached when no row matched, or when every matching row failed to
                            // convert.
                            return retPrice;
                        }
                    }
                }
            }
            catch (Exception) { }
            return "0";
        }

        /// <summary>
        /// Adds one positional parameter per value, in argument order, each converted to text with
        /// Convert.ToString under the current culture, where a null value becomes an empty string.
        /// OleDb ignores the "?" name and binds by position, so the values must be listed in the
        /// same order as the ? marks in the command text. Numbers and dates reach the database as
        /// culture-formatted text.
        /// </summary>
        private void addParameter(OleDbCommand command, params object[] werte)
        {
            foreach (object wert in werte)
            {
                // Every parameter is added as a string, so the database converts it to the
                // column's type. A number like 2.5 arrives as 2,5 under a comma culture.
                command.Parameters.AddWithValue("?", Convert.ToString(wert));
            }
        }

        /// <summary>
        /// Renders a value for direct insertion into SQL text and is used for numeric and boolean
        /// fields.
        /// </summary>
        private string sqlLiteral(object wert)
        {
            // The invariant culture keeps a dot as the decimal separator, so 3.5 renders as 3.5 on
            // every machine. A null argument becomes an empty string here.
            string text = Convert.ToString(wert, CultureInfo.InvariantCulture);
            double zahl;
            bool wahr;
            // Example inputs: 3.5, 12 and a large double written as 1E+20 pass as numbers, and
            // true passes as the text True. "abc", an empty string, null and NaN all fail both
            // checks.
            if ((double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out zahl) && !double.IsNaN(zahl) && !double.IsInfinity(zahl))
                || bool.TryParse(text, out wahr))
            {
                // The accepted text is returned unchanged, so exponent forms and a leading sign
                // stay as written.
                return text;
            }
            // The FormatException is caught by the calling method, which then returns false or an
            // error row.
            throw new FormatException();
        }
        #endregion
    }

}
