/*
 * Defines plain data-holder classes that keep values in private fields and expose them through
 * paired get/set methods. TSE_Transaktionen instead uses properties, MySecurity auto-properties
 * and Frage public fields. No member computes, validates or converts anything: a setter stores
 * exactly the value it receives and the matching getter hands it back. State is therefore per
 * instance only, and there is no required call order. Every class except Frage carries
 * [Serializable], which lets field-based serializers copy each instance field, private ones
 * included, under the field's own name. Each TBL_ class adds an Error string that starts as empty
 * text, and four of them also a Funktion string.
 */
using System;
using System.Data.OleDb;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Windows.Forms;
using EscPosDrucker;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Security.Policy;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Remoting.Messaging;

namespace WcfServiceLibrary_AccessDB
{
    /// <summary>
    /// Frage has no [Serializable] and no accessors; both fields are public and preset, so a new
    /// instance holds frage = "all" and ID = 0 until a caller overwrites them.
    /// </summary>
    public class Frage
    {
        public string frage = "all";
        /// <summary>
        /// ID is a signed 64-bit value; a caller that sets only frage leaves it at 0.
        /// </summary>
        public Int64 ID = 0;
    }

    /// <summary>
    /// Every field starts with a non-null default, either empty text or 0, so a freshly built
    /// instance has no null members to serialize or read back.
    /// </summary>
    [Serializable]
    public class TSE_Transaktionen
    {
        /// <summary>
        /// Each property below ends in 1 because C# forbids a property and a field of the same
        /// class sharing one name. The unsuffixed names stay on the private fields, and those
        /// fields are what a field-based serializer writes, so renaming a field changes the
        /// serialized shape.
        /// </summary>
        private string Z_KASSE_ID = "";
        private string Z_ERSTELLUNG = "";
        /// <summary>
        /// The UInt64 fields cannot hold negatives: an unchecked cast of -1L stores
        /// 18446744073709551615, while a checked cast throws OverflowException.
        /// </summary>
        private UInt64 Z_NR = 0;
        /// <summary>
        /// BON_ID is text while the numbered TSE fields are UInt64, so it keeps leading zeros or
        /// separators that a number would drop, for example "0042" stays "0042" instead of becoming
        /// 42.
        /// </summary>
        private string BON_ID = "";
        private UInt64 TSE_ID = 0;
        private UInt64 TSE_TANR = 0;
        /// <summary>
        /// Start and end values are kept as strings, not DateTime, so no format is parsed or
        /// checked and the getter returns exactly the stored text.
        /// </summary>
        private string TSE_TA_START = "";
        private string TSE_TA_ENDE = "";
        private string TSE_TA_VORGANGSART = "";
        /// <summary>
        /// TSE_TA_SIGZ is numeric and TSE_TA_SIG is text; they are stored independently, and
        /// nothing here checks that one corresponds to the other.
        /// </summary>
        private UInt64 TSE_TA_SIGZ = 0;
        private string TSE_TA_SIG = "";
        private string TSE_TA_FEHLER = "";
        /// <summary>
        /// Held as one string with no length limit or structure imposed by this class.
        /// </summary>
        private string TSE_TA_VORGANGSDATEN = "";

        /// <summary>
        /// Each property pair is a straight pass-through; assigning null to a string property
        /// replaces the empty default with null, since no setter guards against it.
        /// </summary>
        public string Z_KASSE_ID1
        {
            get { return Z_KASSE_ID; }
            set { Z_KASSE_ID = value; }
        }
        public string Z_ERSTELLUNG1
        {
            get { return Z_ERSTELLUNG; }
            set { Z_ERSTELLUNG = value; }
        }
        /// <summary>
        /// Copying Z_NR1 into a signed long needs an explicit cast; values above
        /// 9223372036854775807 turn negative under an unchecked cast.
        /// </summary>
        public UInt64 Z_NR1
        {
            get { return Z_NR; }
            set { Z_NR = value; }
        }
        public string BON_ID1
        {
            get { return BON_ID; }
            set { BON_ID = value; }
        }
        public UInt64 TSE_ID1
        {
            get { return TSE_ID; }
            set { TSE_ID = value; }
        }
        public UInt64 TSE_TANR1
        {
            get { return TSE_TANR; }
            set { TSE_TANR = value; }
        }
        public string TSE_TA_START1
        {
            get { return TSE_TA_START; }
            set { TSE_TA_START = value; }
        }
        public string TSE_TA_ENDE1
        {
            get { return TSE_TA_ENDE; }
            set { TSE_TA_ENDE = value; }
        }
        public string TSE_TA_VORGANGSART1
        {
            get { return TSE_TA_VORGANGSART; }
            set { TSE_TA_VORGANGSART = value; }
        }
        public UInt64 TSE_TA_SIGZ1
        {
            get { return TSE_TA_SIGZ; }
            set { TSE_TA_SIGZ = value; }
        }
        public string TSE_TA_SIG1
        {
            get { return TSE_TA_SIG; }
            set { TSE_TA_SIG = value; }
        }
        public string TSE_TA_FEHLER1
        {
            get { return TSE_TA_FEHLER; }
            set { TSE_TA_FEHLER = value; }
        }
        public string TSE_TA_VORGANGSDATEN1
        {
            get { return TSE_TA_VORGANGSDATEN; }
            set { TSE_TA_VORGANGSDATEN = value; }
        }

    }

    /// <summary>
    /// Both auto-properties have no initializer, so they read null until set; anzahl is a string,
    /// so nothing here checks that it holds digits.
    /// </summary>
    [Serializable]
    public class MySecurity
    {
        public string firmenpass { get; set; }
        public string anzahl { get; set; }
    }

    /// <summary>
    /// Holds one Setting/Value pair as text; Setting, Value, Error and Funktion all start as empty
    /// strings, so every getter on a new instance returns "" rather than null.
    /// </summary>
    [Serializable]
    public class TBL_CONFIG
    {
        private string Setting = "";
        private string Value = "";
        private string Error = "";
        private string Funktion = "";

        public string getSetting()
        {
            return Setting;
        }

        /// <summary>
        /// No check for empty or null input, so an instance never set is indistinguishable from one
        /// explicitly set to "".
        /// </summary>
        public void setSetting(string value)
        {
            Setting = value;
        }

        public string getValue()
        {
            return Value;
        }

        /// <summary>
        /// Value is always a string; a numeric setting such as 5 has to be formatted by the caller
        /// before setValue and parsed again after getValue.
        /// </summary>
        public void setValue(string value)
        {
            Value = value;
        }

        /// <summary>
        /// Error and Funktion live in the same object as the Setting/Value pair, so one instance
        /// can carry data and error text together.
        /// </summary>
        public string getError()
        {
            return Error;
        }

        public void setError(string value)
        {
            Error = value;
        }

        public string getFunktion()
        {
            return Funktion;
        }

        public void setFunktion(string value)
        {
            Funktion = value;
        }
    }

    /// <summary>
    /// Only Error and Funktion are preset here; the other strings start null and the Int64 and
    /// Double fields start 0, so new TBL_TISCHE().getReservName() returns null while getError()
    /// returns "".
    /// </summary>
    [Serializable]
    public class TBL_TISCHE
    {
        /// <summary>
        /// ID, EbeneID, TischNr and TischAlias are independent Int64 values; setting TischNr
        /// changes neither TischAlias nor ID.
        /// </summary>
        private Int64 ID;
        private Int64 EbeneID;
        private Int64 TischNr;
        private Int64 PersonalID;
        private Int64 BonNr;
        /// <summary>
        /// ReservVon, ReservBis and Datum are plain strings, so no date or time format is enforced
        /// and a ReservBis earlier than ReservVon is stored as given.
        /// </summary>
        private string ReservVon;
        private string ReservBis;
        private string ReservName;
        private string Datum;
        /// <summary>
        /// ReservKID is text while KundenNr is an Int64; the class keeps no link between them, so
        /// updating one leaves the other unchanged.
        /// </summary>
        private string ReservKID;
        private Int64 SettMode;
        private Int64 Aktive;
        private Int64 KundenNr;
        /// <summary>
        /// KundenRabatt is a binary Double, so decimal fractions are held approximately; for
        /// example 0.1 + 0.2 == 0.3 is false, and equality tests on computed values need a
        /// tolerance.
        /// </summary>
        private Double KundenRabatt;
        private Int64 TischAlias;
        /// <summary>
        /// KassenID is text while the other identifiers here are Int64, so it can hold leading
        /// zeros or letters that a number would lose.
        /// </summary>
        private string KassenID;
        private string Error = "";
        private string Funktion = "";

        //Standard get und set - Methoden
        public Int64 getID()
        {
            return ID;
        }

        public void setID(Int64 value)
        {
            ID = value;
        }

        public Int64 getEbeneID()
        {
            return EbeneID;
        }

        public void setEbeneID(Int64 value)
        {
            EbeneID = value;
        }

        public Int64 getTischNr()
        {
            return TischNr;
        }

        public void setTischNr(Int64 value)
        {
            TischNr = value;
        }

        public Int64 getPersonalID()
        {
            return PersonalID;
        }

        public void setPersonalID(Int64 value)
        {
            PersonalID = value;
        }

        public Int64 getBonNr()
        {
            return BonNr;
        }

        public void setBonNr(Int64 value)
        {
            BonNr = value;
        }

        public string getReservVon()
        {
            return ReservVon;
        }

        public void setReservVon(string value)
        {
            ReservVon = value;
        }

        public string getReservBis()
        {
            return ReservBis;
        }

        public void setReservBis(string value)
        {
            ReservBis = value;
        }

        public string getReservName()
        {
            return ReservName;
        }

        public void setReservName(string value)
        {
            ReservName = value;
        }

        public string getDatum()
        {
            return Datum;
        }

        public void setDatum(string value)
        {
            Datum = value;
        }

        public string getReservKID()
        {
            return ReservKID;
        }

        public void setReservKID(string value)
        {
            ReservKID = value;
        }

        /// <summary>
        /// The accessors are spelled getsettMode and setsettMode with a lowercase s while the field
        /// is SettMode; callers must use that exact spelling.
        /// </summary>
        public Int64 getsettMode()
        {
            return SettMode;
        }

        public void setsettMode(Int64 value)
        {
            SettMode = value;
        }

        /// <summary>
        /// Aktive is an Int64, not a bool, so any integer is accepted and this class treats no
        /// value specially.
        /// </summary>
        public Int64 getAktive()
        {
            return Aktive;
        }

        public void setAktive(Int64 value)
        {
            Aktive = value;
        }

        public Int64 getKundenNr()
        {
            return KundenNr;
        }

        public void setKundenNr(Int64 value)
        {
            KundenNr = value;
        }

        public Double getKundenRabatt()
        {
            return KundenRabatt;
        }

        public void setKundenRabatt(Double value)
        {
            KundenRabatt = value;
        }

        public Int64 getTischAlias()
        {
            return TischAlias;
        }

        public void setTischAlias(Int64 value)
        {
            TischAlias = value;
        }

        public String getKassenID()
        {
            return KassenID;
        }

        public void setKassenID(string value)
        {
            KassenID = value;
        }

        /// <summary>
        /// Error starts as "" and is changed only through setError; setError(null) replaces the
        /// empty text with null.
        /// </summary>
        public string getError()
        {
            return Error;
        }

        public void setError(string value)
        {
            Error = value;
        }
        public string getFunktion()
        {
            return Funktion;
        }

        public void setFunktion(string value)
        {
            Funktion = value;
        }
    }

    /// <summary>
    /// The widest holder here. Only TpEAN, Error and Funktion are preset to empty text; every other
    /// string starts null, numbers start 0 and TpStorno starts false.
    /// </summary>
    [Serializable]
    public class TBL_TEMP
    {
        private Int64 ID;
        private Int64 TpProdID;
        /// <summary>
        /// TpPLU is a string, so a code like "00123" keeps its leading zeros, which the Int64
        /// fields around it would drop as 123.
        /// </summary>
        private string TpPLU;
        private Int64 TpKellnerID;
        private string TpProdName;
        /// <summary>
        /// TpProdPrice, TpProdAltPrice, TpProdTax and TpProdTax2 are independent Doubles; setting
        /// one never changes another, so any relation between them must be kept by the caller.
        /// </summary>
        private Double TpProdPrice;
        private Double TpProdTax;
        private Int64 TpProdVol;
        private string TpDate;
        /// <summary>
        /// TpBonID, TpCatID and TpKeyID are plain Int64 values with no range check, so 0 or
        /// negatives are stored like any other value.
        /// </summary>
        private Int64 TpBonID;
        private Int64 TpCatID;
        private Int64 TpHHRabatt;
        private Int64 TpMode;
        private Int64 TpKeyID;
        /// <summary>
        /// TpStorno is the only bool in this class; TpMode, TpBestellMode and the print fields are
        /// Int64, so they can carry more than two states.
        /// </summary>
        private bool TpStorno;
        private Int64 TpBestellMode;
        /// <summary>
        /// TpBestellPrint and TpBestellTalonPrint are separate Int64 fields; setting one leaves the
        /// other at its previous value.
        /// </summary>
        private Int64 TpBestellPrint;
        private Int64 TpKundenNr;
        private Int64 TpBestellTalonPrint;
        private double TpKundenRabatt;
        /// <summary>
        /// TpZutaten and TpZutatenText are separate strings; writing one leaves the other
        /// untouched.
        /// </summary>
        private string TpZutaten;
        private string TpBeilage;
        /// <summary>
        /// TpSitzplatz and TpGang are free strings, so any text, including empty or null, is
        /// accepted.
        /// </summary>
        private string TpSitzplatz;
        private double TpProdAltPrice;
        private string TpZutatenText;
        private string TpGang;
        private double TpProdTax2;
        /// <summary>
        /// TpTerminalID is an Int64 while TpKassenID is a string, so the two identifiers use
        /// different types and are never converted into each other here.
        /// </summary>
        private Int64 TpTerminalID;
        private string TpKassenID;
        /// <summary>
        /// Preset to empty text, unlike TpPLU, so getTpEAN on a new instance returns "" while
        /// getTpPLU returns null.
        /// </summary>
        private string TpEAN = "";
        private string Error = "";
        private string Funktion = "";

        //Standard get und set - Methoden
        public Int64 getID()
        {
            return ID;
        }

        public void setID(Int64 value)
        {
            ID = value;
        }

        public Int64 getTpProdID()
        {
            return TpProdID;
        }

        public void setTpProdID(Int64 value)
        {
            TpProdID = value;
        }

        public string getTpPLU()
        {
            return TpPLU;
        }

        public void setTpPLU(string value)
        {
            TpPLU = value;
        }

        public Int64 getTpKellnerID()
        {
            return TpKellnerID;
        }

        public void setTpKellnerID(Int64 value)
        {
            TpKellnerID = value;
        }

        public string getTpProdName()
        {
            return TpProdName;
        }

        public void setTpProdName(string value)
        {
            TpProdName = value;
        }

        public Double getTpProdPrice()
        {
            return TpProdPrice;
        }

        public void setTpProdPrice(Double value)
        {
            TpProdPrice = value;
        }

        public Double getTpProdTax()
        {
            return TpProdTax;
        }

        public void setTpProdTax(Double value)
        {
            TpProdTax = value;
        }

        public Int64 getTpProdVol()
        {
            return TpProdVol;
        }

        public void setTpProdVol(Int64 value)
        {
            TpProdVol = value;
        }

        public string getTpDate()
        {
            return TpDate;
        }

        public void setTpDate(string value)
        {
            TpDate = value;
        }

        public Int64 getTpBonID()
        {
            return TpBonID;
        }

        public void setTpBonID(Int64 value)
        {
            TpBonID = value;
        }

        public Int64 getTpCatID()
        {
            return TpCatID;
        }

        public void setTpCatID(Int64 value)
        {
            TpCatID = value;
        }

        /// <summary>
        /// TpHHRabatt is an Int64 while TpKundenRabatt is a Double, so the two values have
        /// different numeric types and cannot simply be swapped.
        /// </summary>
        public Int64 getTpHHRabatt()
        {
            return TpHHRabatt;
        }

        public void setTpHHRabatt(Int64 value)
        {
            TpHHRabatt = value;
        }

        public Int64 getTpMode()
        {
            return TpMode;
        }

        public void setTpMode(Int64 value)
        {
            TpMode = value;
        }

        public Int64 getTpKeyID()
        {
            return TpKeyID;
        }

        public void setTpKeyID(Int64 value)
        {
            TpKeyID = value;
        }

        public bool getTpStorno()
        {
            return TpStorno;
        }

        public void setTpStorno(bool value)
        {
            TpStorno = value;
        }

        public Int64 getTpBestellMode()
        {
            return TpBestellMode;
        }

        public void setTpBestellMode(Int64 value)
        {
            TpBestellMode = value;
        }

        public Int64 getTpBestellPrint()
        {
            return TpBestellPrint;
        }

        public void setTpBestellPrint(Int64 value)
        {
            TpBestellPrint = value;
        }

        public Int64 getTpKundenNr()
        {
            return TpKundenNr;
        }

        public void setTpKundenNr(Int64 value)
        {
            TpKundenNr = value;
        }

        public Int64 getTpBestellTalonPrint()
        {
            return TpBestellTalonPrint;
        }

        public void setTpBestellTalonPrint(Int64 value)
        {
            TpBestellTalonPrint = value;
        }
        /// <summary>
        /// The field is declared with lowercase double and the accessor with Double; both name the
        /// same type, so no conversion takes place.
        /// </summary>
        public Double getTpKundenRabatt()
        {
            return TpKundenRabatt;
        }

        public void setTpKundenRabatt(Double value)
        {
            TpKundenRabatt = value;
        }

        public string getTpZutaten()
        {
            return TpZutaten;
        }

        public void setTpZutaten(string value)
        {
            TpZutaten = value;
        }

        public string getTpBeilage()
        {
            return TpBeilage;
        }

        public void setTpBeilage(string value)
        {
            TpBeilage = value;
        }

        public string getTpSitzplatz()
        {
            return TpSitzplatz;
        }

        public void setTpSitzplatz(string value)
        {
            TpSitzplatz = value;
        }

        public Double getTpProdAltPrice()
        {
            return TpProdAltPrice;
        }

        public void setTpProdAltPrice(Double value)
        {
            TpProdAltPrice = value;
        }

        public string getTpZutatenText()
        {
            return TpZutatenText;
        }

        public void setTpZutatenText(string value)
        {
            TpZutatenText = value;
        }

        public string getTpGang()
        {
            return TpGang;
        }

        public void setTpGang(string value)
        {
            TpGang = value;
        }

        public Double getTpProdTax2()
        {
            return TpProdTax2;
        }

        public void setTpProdTax2(Double value)
        {
            TpProdTax2 = value;
        }

        public Int64 getTpTerminalID()
        {
            return TpTerminalID;
        }

        public void setTpTerminalID(Int64 value)
        {
            TpTerminalID = value;
        }

        public string getTpKassenID()
        {
            return TpKassenID;
        }

        public void setTpKassenID(string value)
        {
            TpKassenID = value;
        }

        public string getTpEAN()
        {
            return TpEAN;
        }

        public void setTpEAN(string value)
        {
            TpEAN = value;
        }
        public string getError()
        {
            return Error;
        }

        public void setError(string value)
        {
            Error = value;
        }
        public string getFunktion()
        {
            return Funktion;
        }

        public void setFunktion(string value)
        {
            Funktion = value;
        }
    }

    /// <summary>
    /// Holds one tax entry; only Error is preset, and there is no Funktion field, unlike
    /// TBL_CONFIG, TBL_TISCHE, TBL_TEMP and TBL_KUNDEN.
    /// </summary>
    [Serializable]
    public class TBL_TAX
    {
        private Int64 ID;
        /// <summary>
        /// Tax accepts any Double, zero and negatives included, and is stored without scaling or
        /// rounding.
        /// </summary>
        private Double Tax;
        /// <summary>
        /// Bez and Descr are separate strings that start null; Lang is an Int64 with no range
        /// check.
        /// </summary>
        private string Bez;
        private string Descr;
        private Int64 Lang;
        private string Error = "";
   
        //Standard get und set - Methoden
        public Int64 getID()
        {
            return ID;
        }

        public void setID(Int64 value)
        {
            ID = value;
        }

        public Double getTax()
        {
            return Tax;
        }

        public void setTax(Double value)
        {
            Tax = value;
        }

        public string getBez()
        {
            return Bez;
        }

        public void setBez(string value)
        {
            Bez = value;
        }

        public string getDescr()
        {
            return Descr;
        }

        public void setDescr(string value)
        {
            Descr = value;
        }

        public Int64 getLang()
        {
            return Lang;
        }

        public void setLang(Int64 value)
        {
            Lang = value;
        }

        public string getError()
        {
            return Error;
        }

        public void setError(string value)
        {
            Error = value;
        }
    }

    /// <summary>
    /// Holds four values plus Error; T_name and T_color start null, and TID and T_Nr start 0.
    /// </summary>
    [Serializable]
    public class TBL_TISCH_SETTINGS {
        private Int64 TID;
        private Int64 T_Nr;
        private string T_name;
        /// <summary>
        /// T_color is a string with no format check, so the getter returns whatever text was set.
        /// </summary>
        private string T_color;
        private string Error = "";

        //Standard get und set - Methoden
        public Int64 getTID()
        {
            return TID;
        }

        public void setTID(Int64 value)
        {
            TID = value;
        }

        public Int64 getT_Nr()
        {
            return T_Nr;
        }

        public void setT_Nr(Int64 value)
        {
            T_Nr = value;
        }

        public string getT_name()
        {
            return T_name;
        }

        public void setT_name(string value)
        {
            T_name = value;
        }

        public string getT_color()
        {
            return T_color;
        }

        public void setT_color(string value)
        {
            T_color = value;
        }

        public string getError()
        {
            return Error;
        }

        public void setError(string value)
        {
            Error = value;
        }
    }

    /// <summary>
    /// ZMMESSAGE and ZMDRAWER are Int32 while ZMID, ZMAKTIV and ZMBAR are Int64, so passing a
    /// 64-bit value to the Int32 setters needs an explicit cast.
    /// </summary>
    [Serializable]
   public  class TBL_ZAHLUNG {
        private Int64 ZMID;
        private string ZMNAME;
        private Int64 ZMAKTIV;
        private string ZMTEXT;
        private Int32 ZMMESSAGE;
        private Int32 ZMDRAWER;
        /// <summary>
        /// ZMBAR is an Int64 rather than a bool, so any integer can be stored.
        /// </summary>
        private Int64 ZMBAR;
        private string Error = "";

        public Int64 getZMID()
        {
            return ZMID;
        }

        public void setZMID(Int64 value)
        {
            ZMID = value;
        }

        public string getZMNAME()
        {
            return ZMNAME;
        }

        public void setZMNAME(string value)
        {
            ZMNAME = value;
        }

        public Int64 getZMAKTIV()
        {
            return ZMAKTIV;
        }

        public void setZMAKTIV(Int64 value)
        {
            ZMAKTIV = value;
        }

        public string getZMTEXT()
        {
            return ZMTEXT;
        }

        /// <summary>
        /// String and string name the same type, so this setter behaves like the other string
        /// setters.
        /// </summary>
        public void setZMTEXT(String value)
        {
            ZMTEXT = value;
        }

        public Int32 getZMMESSAGE()
        {
            return ZMMESSAGE;
        }

        public void setZMMESSAGE(Int32 value)
        {
            ZMMESSAGE = value;
        }

        public Int32 getZMDRAWER()
        {
            return ZMDRAWER;
        }

        public void setZMDRAWER(Int32 value)
        {
            ZMDRAWER = value;
        }

        public Int64 getZMBAR()
        {
            return ZMBAR;
        }

        public void setZMBAR(Int64 value)
        {
            ZMBAR = value;
        }

        /// <summary>
        /// Returns the stored Error, "" for a new instance; the String return type is identical to
        /// string.
        /// </summary>
        public String getError()
        {
            return Error;
        }

        public void setError(string value)
        {
            Error = value;
        }

    }

    /// <summary>
    /// Status and Aktiv are Int32 and the eleven UserSetting values are Int64. UserSetting9 to 11
    /// are declared after Aktiv, but declaration order has no effect on the accessors.
    /// </summary>
    [Serializable]
    public class TBL_PERSONAL
    {
        private Int64 PersonalID;
        /// <summary>
        /// Login and UserName are separate strings that start null; setting one does not fill the
        /// other.
        /// </summary>
        private string Login;
        private string Password;
        private Int64 UserSetting1;
        private Int64 UserSetting2;
        private Int64 UserSetting3;
        private Int64 UserSetting4;
        private Int64 UserSetting5;
        private Int64 UserSetting6;
        private Int64 UserSetting7;
        private Int64 UserSetting8;
        private string UserName;
        private Int32 Status;
        private Int32 Aktiv;
        private Int64 UserSetting9;
        /// <summary>
        /// TischColor is text and TischFree an Int64; neither is checked, so any string or integer
        /// is stored as given.
        /// </summary>
        private string TischColor;
        private Int64 TischFree;
        private Int64 UserSetting10;
        private Int64 UserSetting11;
        private string Error = "";

        //Standard get und set - Methoden
        public Int64 getPersonalID()
        {
            return PersonalID;
        }

        public void setPersonalID(Int64 value)
        {
            PersonalID = value;
        }

        public string getLogin()
        {
            return Login;
        }

        public void setLogin(string value)
        {
            Login = value;
        }

        public string getPassword()
        {
            return Password;
        }

        public void setPassword(string value)
        {
            Password = value;
        }

        public Int64 getUserSetting1()
        {
            return UserSetting1;
        }

        public void setUserSetting1(Int64 value)
        {
            UserSetting1 = value;
        }

        public Int64 getUserSetting2()
        {
            return UserSetting2;
        }

        public void setUserSetting2(Int64 value)
        {
            UserSetting2 = value;
        }

        public Int64 getUserSetting3()
        {
            return UserSetting3;
        }

        public void setUserSetting3(Int64 value)
        {
            UserSetting3 = value;
        }

        public Int64 getUserSetting4()
        {
            return UserSetting4;
        }

        public void setUserSetting4(Int64 value)
        {
            UserSetting4 = value;
        }

        public Int64 getUserSetting5()
        {
            return UserSetting5;
        }

        public void setUserSetting5(Int64 value)
        {
            UserSetting5 = value;
        }

        public Int64 getUserSetting6()
        {
            return UserSetting6;
        }

        public void setUserSetting6(Int64 value)
        {
            UserSetting6 = value;
        }

        public Int64 getUserSetting7()
        {
            return UserSetting7;
        }

        public void setUserSetting7(Int64 value)
        {
            UserSetting7 = value;
        }

        public Int64 getUserSetting8()
        {
            return UserSetting8;
        }

        public void setUserSetting8(Int64 value)
        {
            UserSetting8 = value;
        }

        public string getUserName()
        {
            return UserName;
        }

        public void setUserName(string value)
        {
            UserName = value;
        }

        /// <summary>
        /// Status is Int32, so a 64-bit value read elsewhere must be cast before setStatus.
        /// </summary>
        public Int32 getStatus()
        {
            return Status;
        }

        public void setStatus(Int32 value)
        {
            Status = value;
        }

        public Int32 getAktiv()
        {
            return Aktiv;
        }

        public void setAktiv(Int32 value)
        {
            Aktiv = value;
        }

        public Int64 getUserSetting9()
        {
            return UserSetting9;
        }

        public void setUserSetting9(Int64 value)
        {
            UserSetting9 = value;
        }
        //Standard get und set - Methoden
        public string getTischColor()
        {
            return TischColor;
        }

        public void setTischColor(string value)
        {
            TischColor = value;
        }

        public Int64 getTischFree()
        {
            return TischFree;
        }

        public void setTischFree(Int64 value)
        {
            TischFree = value;
        }

        public Int64 getUserSetting10()
        {
            return UserSetting10;
        }

        public void setUserSetting10(Int64 value)
        {
            UserSetting10 = value;
        }

        public Int64 getUserSetting11()
        {
            return UserSetting11;
        }

        public void setUserSetting11(Int64 value)
        {
            UserSetting11 = value;
        }

        public string getError()
        {
            return Error;
        }

        public void setError(string value)
        {
            Error = value;
        }
    }

    /// <summary>
    /// Knummer is a string while ID and oKID are Int64, so values such as "007" keep their leading
    /// zeros; KRabatt is the only Double.
    /// </summary>
    [Serializable]
    public class TBL_KUNDEN
    {
        private Int64 ID;
        private string Knummer;
        private string KFirma;
        private string KName;
        private string KStrasse;
        private string KPLZ;
        private string KOrt;
        private string KKarte;
        /// <summary>
        /// KRabatt is stored as given, so zero, negative or very large Doubles pass through
        /// unchanged.
        /// </summary>
        private Double KRabatt;
        private string KComment;
        /// <summary>
        /// KDatum and KGeburtstag are strings, so no date is parsed or validated and an empty
        /// string is a valid stored value.
        /// </summary>
        private string KDatum;
        private string KGeburtstag;
        /// <summary>
        /// oKID is a second Int64 identifier beside ID; the two are stored independently and this
        /// class never keeps them in step.
        /// </summary>
        private Int64 oKID;
        private string Error = "";
        private string Funktion = "";

        //Standard get und set - Methoden
        public Int64 getID()
        {
            return ID;
        }

        public void setID(Int64 value)
        {
            ID = value;
        }

        public string getKnummer()
        {
            return Knummer;
        }

        public void setKnummer(string value)
        {
            Knummer = value;
        }

        public string getKFirma()
        {
            return KFirma;
        }

        public void setKFirma(string value)
        {
            KFirma = value;
        }

        public string getKName()
        {
            return KName;
        }

        public void setKName(string value)
        {
            KName = value;
        }

        public string getKStrasse()
        {
            return KStrasse;
        }

        public void setKStrasse(string value)
        {
            KStrasse = value;
        }

        public string getKPLZ()
        {
            return KPLZ;
        }

        public void setKPLZ(string value)
        {
            KPLZ = value;
        }

        public string getKOrt()
        {
            return KOrt;
        }

        public void setKOrt(string value)
        {
            KOrt = value;
        }

        public string getKKarte()
        {
            return KKarte;
        }

        public void setKKarte(string value)
        {
            KKarte = value;
        }

        public Double getKRabatt()
        {
            return KRabatt;
        }

        public void setKRabatt(Double value)
        {
            KRabatt = value;
        }

        public string getKComment()
        {
            return KComment;
        }

        public void setKComment(string value)
        {
            KComment = value;
        }

        public string getKDatum()
        {
            return KDatum;
        }

        public void setKDatum(string value)
        {
            KDatum = value;
        }

        public string getKGeburtstag()
        {
            return KGeburtstag;
        }

        public void setKGeburtstag(string value)
        {
            KGeburtstag = value;
        }

        public Int64 getoKID()
        {
            return oKID;
        }

        public void setoKID(Int64 value)
        {
            oKID = value;
        }

        public string getError()
        {
            return Error;
        }

        public void setError(string value)
        {
            Error = value;
        }
        /// <summary>
        /// Funktion starts as "" and, like Error, is changed only through its setter.
        /// </summary>
        public string getFunktion()
        {
            return Funktion;
        }

        public void setFunktion(string value)
        {
            Funktion = value;
        }
    }

    /// <summary>
    /// E_ID has the same name as the key field in TBL_TISCH_EBENE, but nothing in this class links
    /// the two, so matching them is left to the caller.
    /// </summary>
    [Serializable]
    public class TBL_EBENE_DETAILS
    {
        private Int64 ED_ID;
        private Int64 E_ID;
        private string ED_TEXT;
        private string ED_NAME;
        /// <summary>
        /// ED_FARBE, ED_NAME and ED_TEXT are free strings that start null.
        /// </summary>
        private string ED_FARBE;
        /// <summary>
        /// ED_OID is an Int64 stored independently of ED_ID and E_ID.
        /// </summary>
        private Int64 ED_OID;
        private string Error = "";

        public Int64 getED_ID()
        {
            return ED_ID;
        }

        public void setED_ID(Int64 value)
        {
            ED_ID = value;
        }

        public Int64 getE_ID()
        {
            return E_ID;
        }

        public void setE_ID(Int64 value)
        {
            E_ID = value;
        }

        public string getED_TEXT()
        {
            return ED_TEXT;
        }

        public void setED_TEXT(string value)
        {
            ED_TEXT = value;
        }

        public string getED_NAME()
        {
            return ED_NAME;
        }

        public void setED_NAME(string value)
        {
            ED_NAME = value;
        }

        public string getED_FARBE()
        {
            return ED_FARBE;
        }

        public void setED_FARBE(string value)
        {
            ED_FARBE = value;
        }

        public Int64 getED_OID()
        {
            return ED_OID;
        }

        public void setED_OID(Int64 value)
        {
            ED_OID = value;
        }

        public string getError()
        {
            return Error;
        }

        public void setError(string value)
        {
            Error = value;
        }
    }

    /// <summary>
    /// E_WIDTH and E_HEIGHT are Doubles while the other numeric fields are Int64; only Error is
    /// preset, so the remaining strings start null.
    /// </summary>
    [Serializable]
    public class TBL_TISCH_EBENE
    {
        private Int64 E_ID;
        private string E_NAME;
        private string E_FARBE;
        /// <summary>
        /// E_BILD is a string and E_BILDMODE a separate Int64; setting one does not touch the
        /// other.
        /// </summary>
        private string E_BILD;
        /// <summary>
        /// E_SORT is just a stored Int64; this class does no sorting, so ordering by it is up to
        /// whoever reads the objects.
        /// </summary>
        private Int64 E_SORT;
        private Int64 E_MODE;
        private Int64 E_TAXMODE;
        private string E_TEXT;
        private string E_PERSONAL;
        private Int64 E_BILDMODE;
        private Double E_WIDTH;
        private Double E_HEIGHT;
        private Int64 E_OID;
        private Int64 E_AKTIV;
        private string Error = "";

        public Int64 getE_ID()
        {
            return E_ID;
        }

        public void setE_ID(Int64 value)
        {
            E_ID = value;
        }

        public string getE_NAME()
        {
            return E_NAME;
        }

        public void setE_NAME(string value)
        {
            E_NAME = value;
        }

        public string getE_FARBE()
        {
            return E_FARBE;
        }

        public void setE_FARBE(string value)
        {
            E_FARBE = value;
        }

        public string getE_BILD()
        {
            return E_BILD;
        }

        public void setE_BILD(string value)
        {
            E_BILD = value;
        }

        public Int64 getE_SORT()
        {
            return E_SORT;
        }

        public void setE_SORT(Int64 value)
        {
            E_SORT = value;
        }

        public Int64 getE_MODE()
        {
            return E_MODE;
        }

        public void setE_MODE(Int64 value)
        {
            E_MODE = value;
        }

        public Int64 getE_TAXMODE()
        {
            return E_TAXMODE;
        }

        public void setE_TAXMODE(Int64 value)
        {
            E_TAXMODE = value;
        }

        public string getE_TEXT()
        {
            return E_TEXT;
        }

        public void setE_TEXT(string value)
        {
            E_TEXT = value;
        }

        public string getE_PERSONAL()
        {
            return E_PERSONAL;
        }

        public void setE_PERSONAL(string value)
        {
            E_PERSONAL = value;
        }

        public Int64 getE_BILDMODE()
        {
            return E_BILDMODE;
        }

        public void setE_BILDMODE(Int64 value)
        {
            E_BILDMODE = value;
        }

        public Double getE_WIDTH()
        {
            return E_WIDTH;
        }

        public void setE_WIDTH(Double value)
        {
            E_WIDTH = value;
        }

        public Double getE_HEIGHT()
        {
            return E_HEIGHT;
        }

        /// <summary>
        /// The parameter uses lowercase double, the same type as the Double field, so the value is
        /// stored unchanged.
        /// </summary>
        public void setE_HEIGHT(double value)
        {
            E_HEIGHT = value;
        }

        public Int64 getE_OID()
        {
            return E_OID;
        }

        public void setE_OID(Int64 value)
        {
            E_OID = value;
        }

        public Int64 getE_AKTIV()
        {
            return E_AKTIV;
        }

        public void setE_AKTIV(Int64 value)
        {
            E_AKTIV = value;
        }

        public string getError()
        {
            return Error;
        }

        public void setError(string value)
        {
            Error = value;
        }
    }

    /// <summary>
    /// ZeitVon and ZeitBis are strings and Wochentag is an Int64 with no range check, so a
    /// Wochentag of 9 or a ZeitBis earlier than ZeitVon is stored without complaint.
    /// </summary>
    [Serializable]
    public class TBL_HAPPYHOUR
    {
        private Int64 ID;
        /// <summary>
        /// CatID is a plain Int64; nothing here checks that it matches any TBL_KATEGORIEN ID.
        /// </summary>
        private Int64 CatID;
        private Int64 Wochentag;
        private string ZeitVon;
        private string ZeitBis;
        /// <summary>
        /// Rabatt is a Double accepted as given, negatives included.
        /// </summary>
        private Double Rabatt;
        private string Error = "";

        public Int64 getID()
        {
            return ID;
        }

        public void setID(Int64 value)
        {
            ID = value;
        }

        public Int64 getCatID()
        {
            return CatID;
        }

        public void setCatID(Int64 value)
        {
            CatID = value;
        }

        public Int64 getWochentag()
        {
            return Wochentag;
        }

        public void setWochentag(Int64 value)
        {
            Wochentag = value;
        }

        public string getZeitVon()
        {
            return ZeitVon;
        }

        public void setZeitVon(string value)
        {
            ZeitVon = value;
        }

        public string getZeitBis()
        {
            return ZeitBis;
        }

        public void setZeitBis(string value)
        {
            ZeitBis = value;
        }

        public Double getRabatt()
        {
            return Rabatt;
        }

        public void setRabatt(Double value)
        {
            Rabatt = value;
        }

        public string getError()
        {
            return Error;
        }

        public void setError(string value)
        {
            Error = value;
        }
    }

    /// <summary>
    /// SortID and BOrID are plain Int64 values; this class performs no ordering itself, and only
    /// Error is preset.
    /// </summary>
    [Serializable]
    public class TBL_BEILAGE
    {
        private Int64 ID;
        private string Beilage;
        private Int64 SortID;
        private Int64 BOrID;
        private string Error = "";

        public Int64 getID()
        {
            return ID;
        }

        public void setID(Int64 value)
        {
            ID = value;
        }

        public string getBeilage()
        {
            return Beilage;
        }

        public void setBeilage(string value)
        {
            Beilage = value;
        }

        public Int64 getSortID()
        {
            return SortID;
        }

        public void setSortID(Int64 value)
        {
            SortID = value;
        }

        public Int64 getBOrID()
        {
            return BOrID;
        }

        public void setBOrID(Int64 value)
        {
            BOrID = value;
        }

        public string getError()
        {
            return Error;
        }

        public void setError(string value)
        {
            Error = value;
        }
    }

    /// <summary>
    /// Preis1 to Preis4 are four separate Doubles that all start 0; nothing here chooses among
    /// them, and ArtikelMode is just another stored Int64.
    /// </summary>
    [Serializable]
    public class TBL_ZUTATEN
    {
        private Int64 ID;
        private string Zutaten;
        private Double Preis1;
        private Double Preis2;
        private Double Preis3;
        private Double Preis4;
        private Int64 ArtikelMode;
        /// <summary>
        /// ZOrID is stored as given with no check against other identifiers.
        /// </summary>
        private Int64 ZOrID;
        private string Error = "";

        public Int64 getID()
        {
            return ID;
        }

        public void setID(Int64 value)
        {
            ID = value;
        }

        public string getZutaten()
        {
            return Zutaten;
        }

        public void setZutaten(string value)
        {
            Zutaten = value;
        }

        public Double getPreis1()
        {
            return Preis1;
        }

        public void setPreis1(Double value)
        {
            Preis1 = value;
        }

        public Double getPreis2()
        {
            return Preis2;
        }

        public void setPreis2(Double value)
        {
            Preis2 = value;
        }

        public Double getPreis3()
        {
            return Preis3;
        }

        public void setPreis3(Double value)
        {
            Preis3 = value;
        }

        public Double getPreis4()
        {
            return Preis4;
        }

        public void setPreis4(Double value)
        {
            Preis4 = value;
        }

        public Int64 getArtikelMode()
        {
            return ArtikelMode;
        }

        public void setArtikelMode(Int64 value)
        {
            ArtikelMode = value;
        }

        public Int64 getZOrID()
        {
            return ZOrID;
        }

        public void setZOrID(Int64 value)
        {
            ZOrID = value;
        }

        public string getError()
        {
            return Error;
        }

        public void setError(string value)
        {
            Error = value;
        }
    }

    /// <summary>
    /// The setters take parameters named like the fields, so this. is needed; without it, ID = ID
    /// would assign the parameter to itself and leave the field at its old value.
    /// </summary>
    [Serializable]
    public class TBL_KATEGORIEN
    {
        private Int64 ID;
        private string Catname;
        /// <summary>
        /// Catname and Catcolor start null; only Error is preset.
        /// </summary>
        private string Catcolor;
        private Int32 Index;
        private Int32 Mode;
        private string Error = "";

        public Int64 getID()
        {
            return ID;
        }

        public void setID(Int64 ID)
        {
            this.ID = ID;
        }

        public string getCatname()
        {
            return Catname;
        }

        public void setCatname(String Catname)
        {
            this.Catname = Catname;
        }

        public string getCatcolor()
        {
            return Catcolor;
        }

        public void setCatcolor(String Catcolor)
        {
            this.Catcolor = Catcolor;
        }

        /// <summary>
        /// Index is stored as Int32 and widened implicitly to Int64 on return, so the getter never
        /// loses information.
        /// </summary>
        public Int64 getIndex()
        {
            return Index;
        }

        /// <summary>
        /// Accepts only Int32, so a long such as 3000000000 needs a cast, and an unchecked cast
        /// stores -1294967296.
        /// </summary>
        public void setIndex(Int32 Index)
        {
            this.Index = Index;
        }

        public Int32 getMode()
        {
            return Mode;
        }

        public void setMode(Int32 Mode)
        {
            this.Mode = Mode;
        }

        public string getError()
        {
            return Error;
        }

        public void setError(string value)
        {
            Error = value;
        }
    }

    /// <summary>
    /// Price and PriceHH are separate Doubles, and ProdTaxID, ProdTax and ProdTax2 are stored
    /// independently, so changing ProdTaxID never updates ProdTax; keeping them consistent is the
    /// caller's job.
    /// </summary>
    [Serializable]
    public class TBL_ARTIKEL
    {
        private Int64 ID;
        /// <summary>
        /// PLU is a string, so leading zeros survive, unlike the Int64 ID.
        /// </summary>
        private string PLU;
        private Double PriceHH;
        private string ProdName;
        private Int64 CatID;
        private Double Price;
        private Int64 ProdTaxID;
        private Double ProdTax;
        private string ProdColor;
        private Int64 SortID;
        /// <summary>
        /// Beilage is a bool here, whereas in TBL_BEILAGE the same name is a string field, so
        /// values cannot be copied across without conversion.
        /// </summary>
        private bool Beilage;
        /// <summary>
        /// Bestand is a Double, so fractional values such as 2.5 and negative values are stored as
        /// given.
        /// </summary>
        private Double Bestand;
        private Int64 TaxMode;
        private Double ProdTax2;
        private Int64 OID;
        /// <summary>
        /// Aktiv_Update is an Int64, not a bool, so any integer is kept as set.
        /// </summary>
        private Int64 Aktiv_Update;
        private string Error = "";

        // Getter- und Setter-Methoden für jede Eigenschaft
        public Int64 getID()
        {
            return ID;
        }

        public void setID(Int64 ID)
        {
            this.ID = ID;
        }

        public string getPLU()
        {
            return PLU;
        }

        public void setPLU(String PLU)
        {
            this.PLU = PLU;
        }

        public Double getPriceHH()
        {
            return PriceHH;
        }

        public void setPriceHH(Double PriceHH)
        {
            this.PriceHH = PriceHH;
        }

        public string getProdName()
        {
            return ProdName;
        }

        public void setProdName(String ProdName)
        {
            this.ProdName = ProdName;
        }

        public Int64 getCatID()
        {
            return CatID;
        }

        public void setCatID(Int64 CatID)
        {
            this.CatID = CatID;
        }

        public Double getPrice()
        {
            return Price;
        }

        public void setPrice(Double Price)
        {
            this.Price = Price;
        }

        public Int64 getProdTaxID()
        {
            return ProdTaxID;
        }

        public void setProdTaxID(Int64 ProdTaxID)
        {
            this.ProdTaxID = ProdTaxID;
        }

        public Double getProdTax()
        {
            return ProdTax;
        }

        public void setProdTax(Double ProdTax)
        {
            this.ProdTax = ProdTax;
        }

        public string getProdColor()
        {
            return ProdColor;
        }

        public void setProdColor(String ProdColor)
        {
            this.ProdColor = ProdColor;
        }

        public Int64 getSortID()
        {
            return SortID;
        }

        public void setSortID(Int64 SortID)
        {
            this.SortID = SortID;
        }

        public bool getBeilage()
        {
            return Beilage;
        }

        public void setBeilage(bool Beilage)
        {
            this.Beilage = Beilage;
        }

        public Double getBestand()
        {
            return Bestand;
        }

        public void setBestand(Double Bestand)
        {
            this.Bestand = Bestand;
        }

        public Int64 getTaxMode()
        {
            return TaxMode;
        }

        public void setTaxMode(Int64 TaxMode)
        {
            this.TaxMode = TaxMode;
        }

        public Double getProdTax2()
        {
            return ProdTax2;
        }

        public void setProdTax2(Double ProdTax2)
        {
            this.ProdTax2 = ProdTax2;
        }

        public Int64 getOID()
        {
            return OID;
        }

        public void setOID(Int64 OID)
        {
            this.OID = OID;
        }

        public Int64 getAktiv_Update()
        {
            return Aktiv_Update;
        }

        public void setAktiv_Update(Int64 Aktiv_Update)
        {
            this.Aktiv_Update = Aktiv_Update;
        }

        /// <summary>
        /// As in every TBL_ class, Error starts as empty text and is changed only through setError.
        /// </summary>
        public string getError()
        {
            return Error;
        }

        public void setError(string value)
        {
            Error = value;
        }
    }
}
