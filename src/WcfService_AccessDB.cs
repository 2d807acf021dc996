/*
 * Exposes a WCF service whose operations read lists of table rows, update table, order-item and
 * customer records, and trigger receipt printing. Every operation builds its own
 * GetSetDatenAccessDB and, where printing is needed, its own EscPosDrucker, so nothing is kept on
 * the service object between calls. Clients send data in the DataContract classes below, whose
 * members are all strings; numbers and booleans are converted only where an operation uses them.
 * Payment runs through ZahlenDrucken (reset items, save a bon, print, delete paid items) and
 * SaldoZWS (print, then update items). Deleting an already printed order item prints a
 * cancellation before the database changes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Windows.Forms;
using EscPosDrucker;
using System.Data.OleDb;
using System.Collections.Concurrent;


namespace WcfServiceLibrary_AccessDB
{
    /// <summary>
    /// Payment request. ZahlenTBL_TISCH and ZahlenTBL_TEMP describe the part being paid,
    /// RestTBL_TISCH and RestTBL_TEMP what stays on the table. TischMode and KundenMenge must parse
    /// as Int32, and ImHaus as a Boolean ("True"/"False"), when ZahlenDrucken saves a bon.
    /// </summary>
    [DataContract]
    public class Zahlen
    {
        [DataMember]
        public string PrintFunktion { get; set; }
        [DataMember]
        public string Zahlung { get; set; }
        [DataMember]
        public string ZahlungID { get; set; }
        [DataMember]
        public string ImHaus { get; set; }
        [DataMember]
        public string KundenMenge { get; set; }
        [DataMember]
        public string TischMode { get; set; }
        [DataMember]
        public UpdateTBL_TISCH ZahlenTBL_TISCH { get; set; }
        [DataMember]
        public UpdateTBL_TISCH RestTBL_TISCH { get; set; }
        /// <summary>
        /// ZahlenDrucken checks only this list's count before saving and printing a bon, so it must
        /// not be null on that path.
        /// </summary>
        [DataMember]
        public List<UpdateTBL_TEMP> ZahlenTBL_TEMP { get; set; }
        [DataMember]
        public List<UpdateTBL_TEMP> RestTBL_TEMP { get; set; }
    }

    /// <summary>
    /// Table record sent by clients; Update_TBL_TISCH reads Aktive to decide between update and
    /// delete.
    /// </summary>
    [DataContract]
    public class UpdateTBL_TISCH
    {
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public string EbeneID { get; set; }
        [DataMember]
        public string TischNr { get; set; }
        [DataMember]
        public string PersonalID { get; set; }
        [DataMember]
        public string BonNr { get; set; }
        [DataMember]
        public string ReservVon { get; set; }
        [DataMember]
        public string ReservBis { get; set; }
        [DataMember]
        public string ReservName { get; set; }
        [DataMember]
        public string Datum { get; set; }
        [DataMember]
        public string ReservKID { get; set; }
        [DataMember]
        public string SettMode { get; set; }
        /// <summary>
        /// "1" makes Update_TBL_TISCH update and "0" makes it delete; any other value leaves the
        /// request mode unset.
        /// </summary>
        [DataMember]
        public string Aktive { get; set; }
        [DataMember]
        public string KundenNr { get; set; }
        [DataMember]
        public string KundenRabatt { get; set; }
        [DataMember]
        public string TischAlias { get; set; }
        [DataMember]
        public string KassenID { get; set; }
        [DataMember]
        public string Error { get; set; }
        [DataMember]
        public string Funktion { get; set; }
    }

    /// <summary>
    /// Single order-item record; Update_TBL_TEMP reads Funktion and TpBestellPrint, and the whole
    /// object is handed to the cancellation printout.
    /// </summary>
    [DataContract]
    public class UpdateTBL_TEMP
    {
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public string TpProdID { get; set; }
        [DataMember]
        public string TpPLU { get; set; }
        [DataMember]
        public string TpKellnerID { get; set; }
        [DataMember]
        public string TpProdName { get; set; }
        [DataMember]
        public string TpProdPrice { get; set; }
        [DataMember]
        public string TpProdTax { get; set; }
        [DataMember]
        public string TpProdVol { get; set; }
        [DataMember]
        public string TpDate { get; set; }
        [DataMember]
        public string TpBonID { get; set; }
        [DataMember]
        public string TpCatID { get; set; }
        [DataMember]
        public string TpHHRabatt { get; set; }
        [DataMember]
        public string TpMode { get; set; }
        [DataMember]
        public string TpKeyID { get; set; }
        [DataMember]
        public string TpStorno { get; set; }
        [DataMember]
        public string TpBestellMode { get; set; }
        /// <summary>
        /// Any value other than "0" makes a delete in Update_TBL_TEMP print a cancellation first.
        /// </summary>
        [DataMember]
        public string TpBestellPrint { get; set; }
        [DataMember]
        public string TpKundenNr { get; set; }
        [DataMember]
        public string TpBestellTalonPrint { get; set; }
        [DataMember]
        public string TpKundenRabatt { get; set; }
        [DataMember]
        public string TpZutaten { get; set; }
        [DataMember]
        public string TpBeilage { get; set; }
        [DataMember]
        public string TpSitzplatz { get; set; }
        [DataMember]
        public string TpProdAltPrice { get; set; }
        [DataMember]
        public string TpZutatenText { get; set; }
        [DataMember]
        public string TpGang { get; set; }
        [DataMember]
        public string TpProdTax2 { get; set; }
        [DataMember]
        public string TpTerminalID { get; set; }
        [DataMember]
        public string TpKassenID { get; set; }
        [DataMember]
        public string TpEAN { get; set; }
        [DataMember]
        public string Error { get; set; }
        [DataMember]
        public string Funktion { get; set; }
    }

    /// <summary>
    /// Customer record for Update_TBL_KUNDEN; only Funktion is read by the service itself.
    /// </summary>
    [DataContract]
    public class UpdateTBL_KUNDEN
    {
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public string Knummer { get; set; }
        [DataMember]
        public string KFirma { get; set; }
        [DataMember]
        public string KName { get; set; }
        [DataMember]
        public string KStrasse { get; set; }
        [DataMember]
        public string KPLZ { get; set; }
        [DataMember]
        public string KOrt { get; set; }
        [DataMember]
        public string KKarte { get; set; }
        [DataMember]
        public string KRabatt { get; set; }
        [DataMember]
        public string KComment { get; set; }
        [DataMember]
        public string KDatum { get; set; }
        [DataMember]
        public string KGeburtstag { get; set; }
        [DataMember]
        public string oKID { get; set; }
        [DataMember]
        public string Error { get; set; }
        [DataMember]
        public string Funktion { get; set; }
    }
    /// <summary>
    /// Service implementation; each method is independent and shares no fields.
    /// </summary>
    public class WcfService_AccessDB : IWcfService_AccessDB
    {
        /// <summary>
        /// Returns a status code: with tuserid "0" it only reports whether devices are connected (4
        /// if at least one, 3 if none); otherwise it returns whatever updateTBL_TERMINALE reports.
        /// Any exception, including a null tuserid or a non-numeric tischnr, yields 2.
        /// </summary>
        public int GET_TERMINALE(string tname, string tuserid, string tischnr)
        {
            try
            {
                EscPosDrucker.EscPosDrucker escPosDrucker = new EscPosDrucker.EscPosDrucker();
                GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
                int x;

                // The device count is turned into a string here and parsed back to int below, so a
                // failed parse lands in the outer or inner catch.
                string NrDev = escPosDrucker.GetNumberAndroidDewices().ToString();

                // Example: tuserid "0" with a count of 2 returns 4 without touching the database.
                if (tuserid.Equals("0"))
                {
                    try
                    {
                        int anzahl = Convert.ToInt32(NrDev);
                        if (anzahl > 0)
                        {
                            return 4;
                        }
                        else
                        {
                            return 3;
                        }
                    }
                    catch (Exception)
                    {

                    }

                    // Reached only when the inner parse of NrDev throws.
                    return 2; //2= exception beim abfragen der terminale.
                }

                // tuserid and tischnr must be numeric here or Convert.ToInt32 throws and the outer
                // catch returns 2.
                x = getSetDatenAccessDB.updateTBL_TERMINALE(tname, Convert.ToInt32(tuserid), Convert.ToInt32(NrDev), Convert.ToInt32(tischnr));

                return x;
            }
            catch (Exception)
            {

                // A catch-all, so printer and database failures both look the same to the client.
                return 2;
            }
        }

        /// <summary>
        /// Asks for all config rows with frage "all" and the given ID; a non-numeric id throws
        /// FormatException out of this method because nothing catches it.
        /// </summary>
        public List<TBL_CONFIG> GET_TBL_CONFIG(string config, string id)
        {
            GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
            Frage frage = new Frage();

            frage.frage = "all";
            frage.ID = Convert.ToInt64(id);

            List<TBL_CONFIG> list = getSetDatenAccessDB.get_TBL_CONFIG(frage);

            return list;
        }

        public string GET_TBL_GS(string number)
        {
            GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();

            string x = getSetDatenAccessDB.get_TBL_GS(number);

            return x;
        }

        /// <summary>
        /// With bestellungen "all" the Frage is passed as constructed; any other value sets an
        /// empty frage and the parsed ID, so id must be numeric in that case.
        /// </summary>
        public List<TBL_KATEGORIEN> GET_TBL_KATEGORIEN(string bestellungen, string id)
        {
            GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
            Frage frage = new Frage();

            if (bestellungen != "all")
            {
                frage.frage = "";
                frage.ID = Convert.ToInt64(id);
            }

            List<TBL_KATEGORIEN> list = getSetDatenAccessDB.getTBL_KATEGORIEN(frage);

            return list;
        }
        /// <summary>
        /// This and the following list getters pass a freshly constructed Frage with no fields set,
        /// so the rows returned depend only on how the data layer treats that default request;
        /// bestellungen and kassenid play no part here.
        /// </summary>
        public List<TBL_ARTIKEL> GET_TBL_ARTIKEL(string bestellungen, string kassenid)
        {
            GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
            Frage frage = new Frage();

            List<TBL_ARTIKEL> list = getSetDatenAccessDB.getTBL_ARTIKEL(frage);

            return list;
        }

        public List<TBL_ZUTATEN> GET_TBL_ZUTATEN(string bestellungen, string kassenid)
        {
            GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
            Frage frage = new Frage();

            List<TBL_ZUTATEN> list = getSetDatenAccessDB.getTBL_ZUTATEN(frage);

            return list;
        }

        public List<TBL_BEILAGE> GET_TBL_BEILAGE(string bestellungen, string kassenid)
        {
            GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
            Frage frage = new Frage();

            List<TBL_BEILAGE> list = getSetDatenAccessDB.getTBL_BEILAGE(frage);

            return list;
        }

        public List<TBL_HAPPYHOUR> GET_TBL_HAPPYHOUR(string bestellungen, string kassenid)
        {
            GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
            Frage frage = new Frage();

            List<TBL_HAPPYHOUR> list = getSetDatenAccessDB.getTBL_HAPPYHOUR(frage);

            return list;
        }



        public List<TBL_TISCH_EBENE> GET_TBL_TISCH_EBENE(string bestellungen, string kassenid)
        {
            GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
            Frage frage = new Frage();

            List<TBL_TISCH_EBENE> list = getSetDatenAccessDB.getTBL_TISCH_EBENE(frage);

            return list;
        }


        public List<TBL_EBENE_DETAILS> GET_TBL_EBENE_DETAILS(string bestellungen, string kassenid)
        {
            GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
            Frage frage = new Frage();

            List<TBL_EBENE_DETAILS> list = getSetDatenAccessDB.getTBL_EBENE_DETAILS(frage);

            return list;
        }

        public List<TBL_KUNDEN> GET_TBL_KUNDEN(string bestellungen, string kassenid)
        {
            GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
            Frage frage = new Frage();

            List<TBL_KUNDEN> list = getSetDatenAccessDB.getTBL_KUNDEN(frage);

            return list;
        }

        /// <summary>
        /// Reads through the generic getK_TBL with mode "K" against the TBL_KUNDEN table name.
        /// </summary>
        public List<K> GET_K_KUNDEN(string bestellungen, string kassenid)
        {
            GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
            Frage frage = new Frage();

            frage.frage = "K";

            List<K> list = getSetDatenAccessDB.getK_TBL(frage, "TBL_KUNDEN");

            return list;
        }

        public List<TBL_PERSONAL> GET_TBL_PERSONAL(string bestellungen, string kassenid)
        {
            GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
            Frage frage = new Frage();

            List<TBL_PERSONAL> list = getSetDatenAccessDB.getTBL_PERSONAL(frage);

            return list;
        }

        /// <summary>
        /// Same switch as GET_TBL_KATEGORIEN: "all" passes the default Frage, anything else filters
        /// by the numeric id.
        /// </summary>
        public List<TBL_ZAHLUNG> GET_TBL_ZAHLUNG(string bestellungen, string id)
        {
            GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
            Frage frage = new Frage();

            if (bestellungen != "all")
            {
                frage.frage = "";
                frage.ID = Convert.ToInt64(id);
            }

            List<TBL_ZAHLUNG> list = getSetDatenAccessDB.getTBL_ZAHLUNG(frage);

            return list;
        }


        public List<TBL_TISCH_SETTINGS> GET_TBL_TISCH_SETTINGS(string bestellungen, string kassenid)
        {
            GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
            Frage frage = new Frage();

            List<TBL_TISCH_SETTINGS> list = getSetDatenAccessDB.getTBL_TISCH_SETTINGS(frage);

            return list;
        }

        public List<TBL_TAX> GET_TBL_TAX(string bestellungen, string kassenid)
        {
            GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
            Frage frage = new Frage();

            List<TBL_TAX> list = getSetDatenAccessDB.getTBL_TAX(frage);

            return list;
        }

        public List<TBL_TEMP> GET_TBL_TEMP(string bestellungen, string kassenid)
        {
            GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
            Frage frage = new Frage();

            List<TBL_TEMP> list = getSetDatenAccessDB.getTBL_TEMP(frage);

            return list;
        }
        public List<TBL_TISCHE> GET_TBL_TISCHE(string bestellungen, string kassenid)
        {
            GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
            Frage frage = new Frage();

            List<TBL_TISCHE> list = getSetDatenAccessDB.getTBL_TISCHE(frage);

            return list;
        }

        /// <summary>
        /// Maps Aktive to an update or delete request and returns the data layer's result, or false
        /// if it throws. A null tisch throws before the try block.
        /// </summary>
        public bool Update_TBL_TISCH(UpdateTBL_TISCH tisch)
        {
            bool x = false;
            Frage frage = new Frage();

            if (tisch.Aktive == "1")
                frage.frage = "update";
            else if (tisch.Aktive == "0")
                frage.frage = "delete";


            try
            {
                GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
                // The third argument is passed as null.
                x = getSetDatenAccessDB.Update_TBL_TISCH(tisch, frage, null);
            }
            catch (Exception)
            {

                x = false;
            }


            return x;
        }

        /// <summary>
        /// Updates or deletes an order item and returns the data layer's result; failures inside
        /// the database call give false.
        /// </summary>
        public bool Update_TBL_TEMP(UpdateTBL_TEMP temp)
        {
            bool x = false;
            Frage frage = new Frage();

            // Funktion is read outside the try block, so a null Funktion throws to the caller
            // instead of returning false.
            if (temp.Funktion.Equals("update"))
                frage.frage = "update";
            else if (temp.Funktion.Equals("delete"))
            {
                frage.frage = "delete";

                // The cancellation is printed before the row is deleted, while temp still holds
                // the item's data; printer errors here are not caught.
                if (!temp.TpBestellPrint.Equals("0"))
                {
                    EscPosDrucker.EscPosDrucker escPosDrucker = new EscPosDrucker.EscPosDrucker();
                    escPosDrucker.PrintStornoOrder(temp);
                    // Pauses about a second, pumping messages, before the database call.
                    Wait(1000);
                }
            }

            try
            {
                GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
                x = getSetDatenAccessDB.Update_TBL_TEMP(temp, frage);
            }
            catch (Exception)
            {

                x = false;
            }


            return x;
        }

        /// <summary>
        /// Only Funktion "update" sets a request mode; the result is the data layer's or false on
        /// an exception.
        /// </summary>
        public bool Update_TBL_KUNDEN(UpdateTBL_KUNDEN kunde)
        {
            bool x = false;
            Frage frage = new Frage();

            if (kunde.Funktion.Equals("update"))
                frage.frage = "update";

            try
            {
                GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
                x = getSetDatenAccessDB.Update_TBL_KUNDEN(kunde, frage);
            }
            catch (Exception)
            {

                x = false;
            }


            return x;
        }

        /// <summary>
        /// Prints a balance ("Saldo") or an interim bill ("ZWS") for RestTBL_TISCH's BonNr and
        /// KassenID, then updates the items. It returns true whenever no exception escapes, and
        /// nothing here catches one.
        /// </summary>
        public bool SaldoZWS(Zahlen zahlen)
        {

            EscPosDrucker.EscPosDrucker escPosDrucker = new EscPosDrucker.EscPosDrucker();

            string funktion = zahlen.PrintFunktion;

            // Any other PrintFunktion skips printing but still runs the item update below.
            if (funktion.Equals("Saldo"))
            {
                escPosDrucker.Saldo(zahlen.RestTBL_TISCH.BonNr, zahlen.RestTBL_TISCH.KassenID);
            }
            else if (funktion.Equals("ZWS"))
            {
                escPosDrucker.Zwischenrechnung(zahlen.RestTBL_TISCH.BonNr, zahlen.RestTBL_TISCH.KassenID);
            }

            // Runs after printing, so the printout reflects the items before this update.
            GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
            getSetDatenAccessDB.updateTBL_TEMP_SALDO(zahlen);

            return true;
        }

        /// <summary>
        /// Settles a payment: resets the item rows, and unless the request is a table split, saves
        /// a bon for the paid items, prints it and removes the paid rows. Returns the result of the
        /// last database step or false on any exception; an exception after Reset_TBL_TEMP still
        /// returns false although the reset has already run.
        /// </summary>
        public bool ZahlenDrucken(Zahlen zahlen)
        {
            bool x = false;
            try
            {

                GetSetDatenAccessDB getSetDatenAccessDB = new GetSetDatenAccessDB();
                x = getSetDatenAccessDB.Reset_TBL_TEMP(zahlen);

                // For "TischSplitten" the result is just that of Reset_TBL_TEMP; no bon is saved
                // or printed.
                if (!zahlen.PrintFunktion.Equals("TischSplitten"))
                {
                    // Nothing is saved or printed when the reset failed or no items are being
                    // paid.
                    if (x && zahlen.ZahlenTBL_TEMP.Count > 0)
                    {
                        EscPosDrucker.EscPosDrucker escPosDrucker = new EscPosDrucker.EscPosDrucker();
                        escPosDrucker.Suchen("99999", zahlen.ZahlenTBL_TISCH.KassenID);

                        // Uses the table number from RestTBL_TISCH but the register ID from
                        // ZahlenTBL_TISCH. Convert.ToBoolean accepts only "True"/"False" (any
                        // case), so ImHaus "1" throws and the method returns false.
                        string nr = escPosDrucker.Bonspeichern("99999", zahlen.RestTBL_TISCH.TischNr, zahlen.ZahlenTBL_TISCH.KassenID, Convert.ToInt32(zahlen.TischMode), Convert.ToInt32(zahlen.KundenMenge), zahlen.Zahlung, zahlen.ZahlungID, Convert.ToBoolean(zahlen.ImHaus), "0");

                        // Left-pads the bon number to five digits, e.g. "42" becomes "00042";
                        // longer numbers are kept as they are.
                        while (nr.Length < 5)
                        {
                            nr = "0" + nr;

                        }

                        // Other PrintFunktion values print nothing here but still delete the paid
                        // rows.
                        if (zahlen.PrintFunktion.Equals("Bondrucken"))
                            escPosDrucker.BonDrucken(nr);
                        else if (zahlen.PrintFunktion.Equals("Bewirtungsbeleg"))
                            escPosDrucker.Bewirtungsbeleg(nr);

                        // The return value now reflects this deletion rather than the reset.
                        x = getSetDatenAccessDB.DeleteBezahlte_TBL_TEMP(zahlen);
                    }
                }

            }
            catch (Exception)
            {
                // Covers null lists or tables, failed conversions, and printer or database errors
                // alike.
                x = false;
            }

            return x;
        }

        /// <summary>
        /// Passes the voucher values to the printer component and turns any exception into false.
        /// </summary>
        public bool RESTGSSave(string number, string gsPrice, string gsRestPrice)
        {
            try
            {
                EscPosDrucker.EscPosDrucker escPosDrucker = new EscPosDrucker.EscPosDrucker();
                return escPosDrucker.restGSSave(number, gsPrice, gsRestPrice);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Blocks the calling thread for roughly the given time while pumping Windows messages.
        /// Zero or negative values return at once without starting the timer.
        /// </summary>
        public void Wait(int milliseconds)
        {
            System.Windows.Forms.Timer timer1 = new System.Windows.Forms.Timer();
            if (milliseconds == 0 || milliseconds < 0) return;

            timer1.Interval = milliseconds;
            timer1.Enabled = true;
            timer1.Start();

            // The handler disables the timer on its first tick, which ends the loop below; this
            // Forms timer ticks only while messages on this thread are pumped.
            timer1.Tick += (s, e) =>
            {
                timer1.Enabled = false;
                timer1.Stop();
            };

            // DoEvents processes pending messages, including the timer's tick, so the loop spins
            // until that tick arrives, e.g. about 1000 ms for Wait(1000).
            while (timer1.Enabled)
            {
                Application.DoEvents();
            }
        }
    }

}
