/*
 * Declares the web API that the host publishes over HTTP with JSON responses. Reads are GET
 * operations whose arguments arrive as query-string parameters. Writes are POST operations that
 * take one JSON object in the request body and report success as a bool.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace WcfServiceLibrary_AccessDB
{
    /// <summary>
    /// Program hosts WcfService_AccessDB with WebServiceHost, and that class serves this contract.
    /// </summary>
    [ServiceContract]
    public interface IWcfService_AccessDB
    {
        #region GET Methoden
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        int GET_TERMINALE(string tname, string tuserid, string tischnr);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        List<TBL_CONFIG> GET_TBL_CONFIG(string config, string id);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        string GET_TBL_GS(string number);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        List<TBL_KATEGORIEN> GET_TBL_KATEGORIEN(string bestellungen, string id);

        /// <summary>
        /// The tests call the list getters with 'all' as the first argument and a till ID as the
        /// second.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        List<TBL_ARTIKEL> GET_TBL_ARTIKEL(string bestellungen, string kassenid);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        List<TBL_ZUTATEN> GET_TBL_ZUTATEN(string bestellungen, string kassenid);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        List<TBL_BEILAGE> GET_TBL_BEILAGE(string bestellungen, string kassenid);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        List<TBL_HAPPYHOUR> GET_TBL_HAPPYHOUR(string bestellungen, string kassenid);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        List<TBL_TISCH_EBENE> GET_TBL_TISCH_EBENE(string bestellungen, string kassenid);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        List<TBL_EBENE_DETAILS> GET_TBL_EBENE_DETAILS(string bestellungen, string kassenid);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        List<TBL_KUNDEN> GET_TBL_KUNDEN(string bestellungen, string kassenid);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        List<K> GET_K_KUNDEN(string bestellungen, string kassenid);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        List<TBL_PERSONAL> GET_TBL_PERSONAL(string bestellungen, string kassenid);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        List<TBL_ZAHLUNG> GET_TBL_ZAHLUNG(string bestellungen, string id);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        List<TBL_TISCH_SETTINGS> GET_TBL_TISCH_SETTINGS(string bestellungen, string kassenid);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        List<TBL_TAX> GET_TBL_TAX(string bestellungen, string kassenid);

        /// <summary>
        /// In the tests this returns the open order lines saved through Update_TBL_TEMP, and
        /// nothing once they are deleted.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        List<TBL_TEMP> GET_TBL_TEMP(string bestellungen, string kassenid);

        /// <summary>
        /// Lists the open tables. A table saved with Aktive '0' no longer appears.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        List<TBL_TISCHE> GET_TBL_TISCHE(string bestellungen, string kassenid);

        /// <summary>
        /// Declared as GET, so its three values travel in the query string, although it changes a
        /// voucher's balance.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        bool RESTGSSave(string number, string gsPrice, string gsRestPrice);
        #endregion

        #region SET Methoden
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool Update_TBL_TISCH(UpdateTBL_TISCH tisch);

        /// <summary>
        /// With Funktion 'update', a repeated save of the same line changes it instead of adding a
        /// second one, and 'delete' removes it. Deleting a line whose TpBestellPrint is set prints
        /// a STORNO slip. A line with TpPLU 'GSA' marks the voucher named in TpEAN as sold, and
        /// deleting that line removes the voucher.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool Update_TBL_TEMP(UpdateTBL_TEMP temp);

        /// <summary>
        /// Saving an unknown Knummer adds a customer with the next ID. Saving a known Knummer
        /// updates that customer in place.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool Update_TBL_KUNDEN(UpdateTBL_KUNDEN kunde);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool SaldoZWS(Zahlen zahlen);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool ZahlenDrucken(Zahlen zahlen);
        #endregion
    }
}
