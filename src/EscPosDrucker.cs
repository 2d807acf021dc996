/*
 * Turns the order data in the database into printed receipts and a stored receipt journal. Suchen
 * fills the shared bon list with a bill's open lines from TBL_TEMP. Bonspeichern then writes that
 * list into TBL_BON, and Offen prints it as a running bill, so both need a prior Suchen on the
 * same instance. Beleg rebuilds a stored receipt from TBL_BON with its total and a tax breakdown
 * per rate, and every print path ends in Drucken. Failures come back as false or null, except in
 * Bonspeichern, which lets exceptions through.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.OleDb;
using System.IO;
using System.Text;
using WcfServiceLibrary_AccessDB;

namespace EscPosDrucker
{
    /// <summary>
    /// The POS's receipt printer: loads a bon's open lines as the current receipt, keeps the receipt
    /// journal TBL_BON, and prints ESC/POS (ESC @, the text lines, a cut) appended to the appSettings
    /// Drucker path.
    /// </summary>
    public class EscPosDrucker
    {
        #region Felddeklaration
        /// <summary>
        /// Suchen replaces this list, while Bonspeichern and Offen only read it. If Suchen fails
        /// midway, the list holds only the rows read so far.
        /// </summary>
        List<TBL_TEMP> bon = new List<TBL_TEMP>(); //aktueller Bon
        /// <summary>
        /// Paper width in characters. Zeile right-aligns amounts to it, and the separator lines are
        /// this many dashes.
        /// </summary>
        const int breite = 42;
        #endregion

        #region Einstellungen
        /// <summary>
        /// Every database method here opens its own connection with this string and disposes it
        /// through using.
        /// </summary>
        public string GetConnectionString()
        {
            return ConfigurationManager.AppSettings["ConnectionString"];
        }

        /// <summary>
        /// How many Android terminals the device licence allows. No licence can be had here, so no
        /// terminal is allowed; no setting, file or date changes that.
        /// </summary>
        public int GetNumberAndroidDewices()
        {
            return 0;
        }
        #endregion

        #region Bon
        /// <summary>
        /// Replaces bon with the open lines of bill bonNr, ordered by tpGang, tpSitzplatz, tpDate
        /// and ID. Rows whose tpKassenID is NULL match any kassenID. It returns false on any
        /// failure, including a non-numeric bonNr, because Convert.ToInt64 throws inside the try.
        /// </summary>
        public bool Suchen(string bonNr, string kassenID)
        {
            bon = new List<TBL_TEMP>();
            try
            {
                using (OleDbConnection connection = new OleDbConnection(GetConnectionString()))
                {
                    connection.Open();
                    // IIF with IsNULL turns NULL columns into '' or 0, so the typed GetString and
                    // GetDouble calls below don't meet NULL.
                    string sql = "select IIF(IsNULL(tpProdName),'',tpProdName),IIF(IsNULL(tpProdPrice),0,tpProdPrice),IIF(IsNULL(tpProdVol),0,tpProdVol),";
                    sql += " IIF(IsNULL(tpProdTax),0,tpProdTax),IIF(IsNULL(tpProdTax2),0,tpProdTax2) ";
                    sql += " from TBL_TEMP where tpBonID=? AND (tpKassenID=? OR tpKassenID IS NULL)";
                    sql += " ORDER BY tpGang ASC, tpSitzplatz ASC, tpDate ASC, ID ASC";
                    using (OleDbCommand command = new OleDbCommand(sql, connection))
                    {
                        command.Parameters.AddWithValue("?", Convert.ToInt64(bonNr));
                        command.Parameters.AddWithValue("?", kassenID);
                        using (OleDbDataReader rd = command.ExecuteReader())
                        {
                            while (rd.Read())
                            {
                                TBL_TEMP T = new TBL_TEMP();
                                T.setTpProdName(rd.GetString(0));
                                T.setTpProdPrice(rd.GetDouble(1));
                                // Convert.ToInt64 accepts whatever numeric type the column yields
                                // and rounds a fractional quantity to the nearest even integer, so
                                // 2.5 becomes 2.
                                T.setTpProdVol(Convert.ToInt64(rd[2]));
                                T.setTpProdTax(rd.GetDouble(3));
                                T.setTpProdTax2(rd.GetDouble(4));
                                bon.Add(T);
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
        /// Writes each line of bon as one TBL_BON row under a new receipt number and returns that
        /// number. With an empty bon nothing is inserted, yet the number is still returned, and the
        /// next call gets the same number again.
        /// </summary>
        public string Bonspeichern(string bonNr, string tischNr, string kassenID, int tischMode, int kundenMenge,
            string zahlung, string zahlungID, bool imHaus, string last)
        {
            using (OleDbConnection connection = new OleDbConnection(GetConnectionString()))
            {
                connection.Open();
                // An empty table makes MAX return NULL, so numbering starts at 1. Otherwise the
                // number is the highest plus one, e.g. 41 gives 42.
                int nr = 1;
                using (OleDbCommand command = new OleDbCommand("select MAX(BON_NR) from TBL_BON", connection))
                {
                    using (OleDbDataReader rd = command.ExecuteReader())
                    {
                        if (rd.Read() && !(rd[0] is DBNull))
                            nr = Convert.ToInt32(rd[0]) + 1;
                    }
                }
                // All rows of one receipt share this timestamp, stored as text, which Beleg later
                // prints unchanged.
                string datum = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                foreach (TBL_TEMP T in bon)
                {
                    string sql = "insert into TBL_BON (BON_NR,BON_DATUM,TISCH_NR,KASSEN_ID,TISCH_MODE,KUNDEN_MENGE,ZAHLUNG,";
                    sql += "ZAHLUNG_ID,IM_HAUS,PROD_NAME,PROD_VOL,PROD_PRICE,PROD_TAX,BETRAG) values(?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
                    // Parameters bind by position, so this array must follow the column list. With
                    // imHaus the row stores TpProdTax, otherwise TpProdTax2. BETRAG is price times
                    // quantity rounded to cents, e.g. 3.5 × 3 = 10.50.
                    object[] werte = { nr, datum, tischNr, kassenID, tischMode, kundenMenge, zahlung, zahlungID, imHaus,
                        T.getTpProdName(), T.getTpProdVol(), T.getTpProdPrice(), imHaus ? T.getTpProdTax() : T.getTpProdTax2(),
                        Math.Round(T.getTpProdPrice() * T.getTpProdVol(), 2) };
                    using (OleDbCommand commandUpdate = new OleDbCommand(sql, connection))
                    {
                        foreach (object wert in werte)
                            commandUpdate.Parameters.AddWithValue("?", wert);
                        commandUpdate.ExecuteNonQuery();
                    }
                }
                return nr.ToString();
            }
        }
        #endregion

        #region Drucken
        /// <summary>
        /// Returns false if receipt nr can't be read, isn't in TBL_BON, or can't be printed.
        /// </summary>
        public bool BonDrucken(string nr)
        {
            List<string> zeilen = Beleg(nr);
            return zeilen != null && Drucken(zeilen);
        }

        /// <summary>
        /// Prints the stored receipt and then a form block of headings, each followed by blank
        /// lines left for handwriting.
        /// </summary>
        public bool Bewirtungsbeleg(string nr)
        {
            List<string> zeilen = Beleg(nr);
            if (zeilen == null)
                return false;
            zeilen.AddRange(new string[] { "", "BEWIRTUNGSBELEG", "", "Bewirtete Personen:", "", "", "Anlass der Bewirtung:", "", "",
                "Ort, Datum:", "", "", "Unterschrift:", "", "" });
            return Drucken(zeilen);
        }

        /// <summary>
        /// Saldo and Zwischenrechnung differ only in heading. Both reload bon, so a later
        /// Bonspeichern saves exactly these lines.
        /// </summary>
        public bool Saldo(string bonNr, string kassenID)
        {
            return Offen("SALDO", bonNr, kassenID);
        }

        public bool Zwischenrechnung(string bonNr, string kassenID)
        {
            return Offen("ZWISCHENRECHNUNG", bonNr, kassenID);
        }

        /// <summary>
        /// Builds the cancellation slip straight from the request, without reading the database.
        /// The Zutaten and Beilage lines appear only when those fields are non-empty.
        /// </summary>
        public bool PrintStornoOrder(UpdateTBL_TEMP temp)
        {
            List<string> zeilen = new List<string> { "STORNO", "Bon " + temp.TpBonID, temp.TpProdVol + " x " + temp.TpProdName };
            if (!string.IsNullOrEmpty(temp.TpZutaten))
                zeilen.Add("Zutaten: " + temp.TpZutaten);
            if (!string.IsNullOrEmpty(temp.TpBeilage))
                zeilen.Add("Beilage: " + temp.TpBeilage);
            return Drucken(zeilen);
        }

        /// <summary>Receipt nr from TBL_BON as printed lines; null if it isn't there.</summary>
        List<string> Beleg(string nr)
        {
            List<string> zeilen = new List<string>();
            try
            {
                using (OleDbConnection connection = new OleDbConnection(GetConnectionString()))
                {
                    connection.Open();
                    string sql = "select TISCH_NR,BON_DATUM,PROD_VOL,PROD_NAME,BETRAG,PROD_TAX,ZAHLUNG from TBL_BON where BON_NR=? order by ID";
                    using (OleDbCommand command = new OleDbCommand(sql, connection))
                    {
                        // A non-numeric nr makes Convert.ToInt32 throw, and the catch turns that
                        // into null, the same result as a missing receipt.
                        command.Parameters.AddWithValue("?", Convert.ToInt32(nr));
                        using (OleDbDataReader rd = command.ExecuteReader())
                        {
                            double summe = 0;
                            // Gross amount per tax rate, sorted so rates print in ascending order.
                            // Because the keys are doubles, only exactly equal rates are grouped
                            // together.
                            SortedDictionary<double, double> steuer = new SortedDictionary<double, double>();
                            string zahlung = "";
                            while (rd.Read())
                            {
                                // The header is taken from the first row only, since every row of
                                // a receipt carries the same table and date.
                                if (zeilen.Count == 0)
                                    zeilen.AddRange(new string[] { "Bon-Nr. " + nr, "Tisch " + rd.GetString(0), "Datum " + rd.GetString(1), "" });
                                double betrag = rd.GetDouble(4), satz = rd.GetDouble(5);
                                zeilen.Add(Zeile(Convert.ToInt64(rd[2]) + " x " + rd.GetString(3), betrag));
                                summe += betrag;
                                steuer[satz] = (steuer.ContainsKey(satz) ? steuer[satz] : 0) + betrag;
                                // The payment of the last row wins. Bonspeichern writes the same
                                // value into every row.
                                zahlung = rd.GetString(6);
                            }
                            if (zeilen.Count == 0)
                                return null;
                            zeilen.Add(new string('-', breite));
                            zeilen.Add(Zeile("SUMME", Math.Round(summe, 2)));
                            foreach (KeyValuePair<double, double> s in steuer)
                            {
                                double brutto = Math.Round(s.Value, 2);
                                zeilen.Add(Zeile("MwSt " + s.Key + " % Brutto", brutto));
                                // The tax contained in a gross amount is gross × rate / (100 +
                                // rate), e.g. 119.00 at 19 % gives 19.00.
                                zeilen.Add(Zeile("  darin MwSt", Math.Round(brutto * s.Key / (100 + s.Key), 2)));
                            }
                            zeilen.Add("");
                            zeilen.Add("Zahlung: " + zahlung);
                        }
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            return zeilen;
        }

        /// <summary>
        /// Totals price × quantity per line, rounded as Bonspeichern does. An empty bill still
        /// prints the heading and a SUMME of 0.00.
        /// </summary>
        bool Offen(string titel, string bonNr, string kassenID)
        {
            if (!Suchen(bonNr, kassenID))
                return false;
            List<string> zeilen = new List<string> { titel, "Bon " + bonNr, "" };
            double summe = 0;
            foreach (TBL_TEMP T in bon)
            {
                double betrag = Math.Round(T.getTpProdPrice() * T.getTpProdVol(), 2);
                zeilen.Add(Zeile(T.getTpProdVol() + " x " + T.getTpProdName(), betrag));
                summe += betrag;
            }
            zeilen.Add(new string('-', breite));
            zeilen.Add(Zeile("SUMME", Math.Round(summe, 2)));
            return Drucken(zeilen);
        }

        /// <summary>
        /// Pads the text so the amount ends at column breite: 'SUMME' with '10.50' gets 36
        /// characters of text, a space and the amount, 42 in all. Longer text is not cut. The
        /// amount uses the current culture's decimal separator.
        /// </summary>
        string Zeile(string text, double betrag)
        {
            string b = betrag.ToString("0.00");
            return text.PadRight(breite - b.Length - 1) + " " + b;
        }

        /// <summary>
        /// Opens the Drucker path in append mode for each job, so successive printouts follow one
        /// another. Any I/O error, or a missing setting, gives false.
        /// </summary>
        bool Drucken(List<string> zeilen)
        {
            try
            {
                using (FileStream drucker = new FileStream(ConfigurationManager.AppSettings["Drucker"], FileMode.Append))
                {
                    byte[] init = { 0x1B, 0x40 }; //ESC @
                    // Four line feeds follow the text before the cut. Characters missing from code
                    // page 437 are encoded as '?'.
                    byte[] text = Encoding.GetEncoding(437).GetBytes(string.Join("\n", zeilen) + "\n\n\n\n");
                    byte[] schnitt = { 0x1D, 0x56, 0x01 }; //GS V: Teilschnitt
                    drucker.Write(init, 0, init.Length);
                    drucker.Write(text, 0, text.Length);
                    drucker.Write(schnitt, 0, schnitt.Length);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets an active voucher's remaining value only while its stored GS_PRICE still equals
        /// gsPrice. This makes two redemptions from the same old balance unable to both succeed.
        /// number may match either GS_NAME or GS_CODE. The method returns true only when a row
        /// changed.
        /// </summary>
        public bool restGSSave(string number, string gsPrice, string gsRestPrice)
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(GetConnectionString()))
                {
                    connection.Open();
                    string sql = "UPDATE TBL_GS SET GS_PRICE = ? WHERE GS_STATUS = 1 AND (GS_NAME = ? OR GS_CODE = ?) AND GS_PRICE = ?";
                    using (OleDbCommand commandUpdate = new OleDbCommand(sql, connection))
                    {
                        foreach (string wert in new string[] { gsRestPrice, number, number, gsPrice })
                            commandUpdate.Parameters.AddWithValue("?", wert);
                        return commandUpdate.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
