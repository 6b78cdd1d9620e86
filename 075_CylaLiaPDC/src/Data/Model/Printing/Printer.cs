/*
 * Sends label print requests for documents to a label-printing web service, once configuration
 * supplies the service address and a test call to it succeeds. The connecting constructor maps a
 * document name to an object-type code, loads the trigger rows stored for that code, builds the
 * printing client and chooses the printer name. StatusConnect is set only by TestConnectNorraZo,
 * and every print path checks it first. PrintAfterAddDoc reads a SQL template for the type, fills
 * in the document key, runs it and hands each usable row to PrintingItemLabel, which posts one
 * request on a background task; it then waits for all of them. Exceptions on these paths are
 * caught and logged.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.LabelPrinting.WebApiClient;
using CylaLia.LabelPrinting.WebApiData;
using CylaLia.PDC.Data.Configurations;
using CylaLia.PDC.Data.Model.Printing.Interfaces;
using CylaLia.WebAPI.Model.Printer;
using CylaLia.WebAPI.Model.Printer.Interface;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace CylaLia.PDC.Data.Model.Printing
{
    /// <summary>
    /// Instances differ by constructor: only the single-argument one tests the connection, loads
    /// triggers and creates the client.
    /// </summary>
    public class Printer : IPrinter
    {
        #region Properties
        public PrintingClient _printingClient { get; set; }
        /// <summary>
        /// Becomes true as soon as both configuration address values are non-empty, even when the
        /// connection test that follows fails.
        /// </summary>
        public bool IncludedPrinterPDC { get; private set; }
        /// <summary>
        /// SetStatusPrinter sets this and StatusChange from the loaded trigger rows, and only ever
        /// to true.
        /// </summary>
        public bool StatusAdd { get; private set; }
        public bool StatusChange { get; private set; }
        /// <summary>
        /// Each print task writes this, so after several concurrent requests it holds the value
        /// from whichever task wrote last.
        /// </summary>
        public bool StatusSend { get; private set; }

        private string PrinterName { get; set; }
        /// <summary>
        /// Only TestConnectNorraZo sets this, and only to true; while it is false,
        /// PrintingItemLabel and PrintAfterAddDoc send nothing.
        /// </summary>
        private bool StatusConnect { get; set; }
        private string WebAdressNorraZo { get; set; }
        /// <summary>
        /// Static, so every instance shares it; only the connecting constructor assigns it.
        /// </summary>
        private static Logger _log { get; set; }
        /// <summary>
        /// Code produced by SetValueDocumentType; it filters both lookup queries and is sent as the
        /// request's document type.
        /// </summary>
        private string DocumentType { get; set; }
        private IUserPrinter UserPrinter { get; set; }
        #endregion
        #region Fields
        /// <summary>
        /// Sent as the requester on every print request.
        /// </summary>
        private string Requester = "PDC";
        /// <summary>
        /// U_PDC values of the trigger rows for DocumentType, read by SetStatusPrinter.
        /// </summary>
        private List<string> listRowsEventTrigerForPDC = new List<string>();
        #endregion

        #region Constructors
        /// <summary>
        /// Stores only the mapped type and the given user printer; no connection test runs, so
        /// StatusConnect stays false and the print methods send nothing for an instance built here.
        /// </summary>
        public Printer(string documentType, IUserPrinter userPrinter)
        {
            SetValueDocumentType(documentType);
            UserPrinter = userPrinter;
        }

        public Printer(string documentType)
        {
            try
            {

                _log = LogManager.GetLogger("CylaLia PDC Server");
                Configuration configuration = BaseModel.Configuration;
                #region Activation Printing

                // Printing is enabled only when both the check value (as text) and the address are
                // non-empty; otherwise the instance stays inactive and no error is logged.
                if (!string.IsNullOrEmpty(configuration.CommonCheckWebAdressNorraZo.ToString()) &&
                    !string.IsNullOrEmpty(configuration.CommonWebAdressNorraZo))
                {
                    IncludedPrinterPDC = true;
                    WebAdressNorraZo = configuration.CommonWebAdressNorraZo;
                    // StatusConnect is set only by a successful TestConnectNorraZo, so the
                    // triggers, client and printer name are loaded only when the service answered.
                    if (IncludedPrinterPDC && TestConnectNorraZo(WebAdressNorraZo))
                    {
                        // The mapping must come before the trigger query, which filters on
                        // DocumentType; an unmapped name leaves it null.
                        SetValueDocumentType(documentType);
                        #region Add to Cache List with mode work Printer
                        // Single quotes in the code are doubled so the value stays one SQL string
                        // literal.
                        dynamic getlistRowsEventTrigerForPDC = BaseModel.AppEngineClient.Commands.GetQueryResult<object>($@"SELECT 
                                                                                                        ""U_PDC""
                                                                                                    FROM
                                                                                                        ""@CT_LP_ETRG""
                                                                                                    WHERE
                                                                                                        ""U_ObjectType"" = '{DocumentType?.Replace("'", "''")}'").Result;
                        // Each dynamic row exposes its U_PDC column as an object with a Value.
                        foreach (var item in getlistRowsEventTrigerForPDC)
                        {
                            listRowsEventTrigerForPDC.Add((item.U_PDC.Value));
                        }
                        #endregion
                        SetStatusPrinter();
                        // UserPrinter is created before SetPrinterName runs, because that method
                        // may read PrinterNameInSAP from it.
                        UserPrinter = new UserPrinter();
                        string webApiAdress = WebAdressNorraZo.StartsWith("http", StringComparison.CurrentCultureIgnoreCase) ? WebAdressNorraZo : $"http://{WebAdressNorraZo}";
                        _printingClient = new PrintingClient(webApiAdress);
                        PrinterName = SetPrinterName(configuration.SelectedPrinter);
                    }

                    // Also reached when the check value is set but the test failed, so the log
                    // shows why nothing prints.
                    if (!StatusConnect)
                        _log.Error("Printer Messsage log - Printer is not available.");
                }
                #endregion
            }
            catch (Exception ex)
            {
                _log.Error("Printer Messsage log || Printer Class contructor - " + ex.Message);
            }

        }
        #endregion

        #region  Methods
        /// <summary>
        /// Does nothing while StatusConnect is false and returns a completed task; otherwise runs
        /// one InsertARequest on the thread pool, and the returned task finishes without faulting
        /// because errors are caught inside it.
        /// </summary>
        public Task PrintingItemLabel(string itemCode, double quantity, string distNumber, string supplierBatch,
            DateTime expiryDate, DateTime vendorMnfDate, double weight, string UoM, string cardCode,
            List<DictionaryKeyValue> lista, int docKey, int subDocKey, string header, string transactionType, string documentType)
        {
            if (StatusConnect)
                return Task.Run(() =>
                {
                    try
                    {
                        // The class-level DocumentType and the documentType argument are passed as
                        // two separate values.
                        var statusrequest = _printingClient.InsertARequest(UserPrinter.CompanyName, PrinterName, DocumentType, Requester,
                            UserPrinter.EmployeeId, UserPrinter.UserId, documentType, docKey, subDocKey, cardCode, distNumber, header, itemCode, quantity, UoM, weight, "", "C", lista);
                        StatusSend = true;
                        _log.Error("Request drukarki poszedl {0},{1}", StatusSend.ToString(), statusrequest);
                    }
                    catch (Exception ex)
                    {
                        StatusSend = false;
                        _log.Error("Printer Messsage log || PrinterItemLabel - " + ex.Message);
                    }
                });
            else
                return Task.FromResult(0);
        }
        /// <summary>
        /// Needs StatusConnect; the per-type template comes from the request-query table and may
        /// hold the placeholder that the document key replaces.
        /// </summary>
        public void PrintAfterAddDoc(int docKey, string docKeyString = "")
        {
            try
            {
                if (StatusConnect)
                {
                    string getAddQuery = "";
                    dynamic GetValueFromQuery = BaseModel.AppEngineClient.Commands.GetQueryResult<object>($@"SELECT
                                                                                                    ""U_AddQuery""
                                                                                                FROM
                                                                                                    ""@CT_LP_RQRY""
                                                                                                WHERE
                                                                                                    ""U_TransactionType"" = N'{DocumentType?.Replace("'", "''")}'").Result;

                    // When several template rows match, the last one read wins.
                    foreach (dynamic item in GetValueFromQuery)
                    {
                        getAddQuery = item.U_AddQuery.Value;
                    }
                    if (!string.IsNullOrEmpty(getAddQuery))
                    {
                        // With docKey 125 and docKeyString empty, the placeholder becomes "125";
                        // with docKey 0 and docKeyString "A'1", it becomes "A''1".
                        if (docKey != 0 && String.IsNullOrEmpty(docKeyString))
                        {
                            getAddQuery = getAddQuery.Replace("@list_of_cols_val_tab_del", docKey.ToString());
                        }
                        else
                        {
                            getAddQuery = getAddQuery.Replace("@list_of_cols_val_tab_del", docKeyString?.Replace("'", "''"));
                        }
                        var getExtrafield = new List<Tuple<string, Type>>();
                        List<Task> tasks = new List<Task>();
                        DateTime ExpDate = new DateTime(1, 1, 1);
                        DateTime VenDate = new DateTime(1, 1, 1);

                        // Column names and types of the same query decide which columns become
                        // extra fields.
                        List<ColumnInformation> colInformation = BaseModel.AppEngineClient.Commands.GetColumnsType(new QueryModel
                        { Query = getAddQuery }).Result;

                        // The variable is reused to hold the result rows of the filled template.
                        GetValueFromQuery = BaseModel.AppEngineClient.Commands.GetQueryResult<object>(getAddQuery).Result;
                        #region GetExtraField from Column Name
                        // Every column not in the reserved list becomes an extra field, keeping
                        // its reported type name.
                        for (int i = 0; i < colInformation.Count(); i++)
                        {
                            if (IsExtraFields(colInformation[i].Name))
                            {
                                getExtrafield.Add(new Tuple<string, Type>(colInformation[i].Name, colInformation[i].Type));
                            }
                        }
                        #endregion
                        foreach (var item in GetValueFromQuery)
                        {
                            List<DictionaryKeyValue> ListExtraField = new List<DictionaryKeyValue>();
                            foreach (var extarfield in getExtrafield)
                            {
                                DictionaryKeyValue addExtra = new DictionaryKeyValue();
                                addExtra.ParameterKey = extarfield.Item1.ToString();
                                addExtra.ParameterType = extarfield.Item2.Name.ToString();
                                #region GetExtraValue from Query
                                // Values are matched to extra fields by column name, ignoring
                                // case; a field left unmatched keeps no value.
                                foreach (var param in (dynamic)item)
                                {
                                    if ((extarfield.Item1).Equals(param.Name, StringComparison.CurrentCultureIgnoreCase))
                                    { addExtra.ParameterValue = param.Value; }
                                }
                                #endregion
                                ListExtraField.Add(addExtra);
                            }
                            string getItemCode = item.ItemCode.Value;
                            string getDistNumber = item.DistNumber.Value;
                            double getQuantity = BaseModel.GetDouble(item.Quantity.Value, 0d);
                            double getWeight = BaseModel.GetDouble(item.Weight.Value, 0d);
                            string getUoM = item.UoM.Value;
                            // int.Parse throws on a non-numeric sub key; the outer catch then
                            // stops the remaining rows and skips the wait, while tasks already
                            // started keep running.
                            int getDocSubKey = int.Parse(item.DocumentSubKey.Value);
                            string getHeader = item.Header.Value;
                            string getTransactionType = item.TransactionType.Value;
                            string getDocType = item.DocumentType.Value;
                            string getCardCode = item.CardCode.Value;
                            // A row whose item code, batch number or card code equals "empty" is
                            // skipped and sends no request.
                            if (getItemCode != "empty" && getDistNumber != "empty" && getCardCode != "empty")
                            {
                                Task t = PrintingItemLabel(getItemCode, getQuantity, getDistNumber, "", ExpDate, VenDate, getWeight, getUoM, getCardCode, ListExtraField, docKey, getDocSubKey, getHeader, getTransactionType, getDocType);
                                tasks.Add(t);
                            }
                        }
                        // Blocks until every started request ends; since each task catches its own
                        // errors, this wait does not throw for them.
                        Task.WaitAll(tasks.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error("Printer Messsage log || Printer Class contructor - " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns false for the 16 reserved column names regardless of case, so "itemcode" is not
        /// an extra field.
        /// </summary>
        private bool IsExtraFields(string colname)
        {
            return !(new string[] { "CompanyDatabase", "Printer", "TransactionType", "Requester", "EmpID", "UserSign", "DocumentType", "DocumentKey", "DocumentSubKey", "ItemCode", "Weight", "DistNumber", "CardCode", "Header", "Quantity", "UoM"}).Contains(colname, StringComparer.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Returns true and sets StatusConnect when a GET to the status endpoint with requestID=0
        /// answers with a success code; a malformed address, a network error or a non-success
        /// status logs and returns false.
        /// </summary>
        public bool TestConnectNorraZo(string _webAdressNorraZo)
        {
            try
            {
                var client = new HttpClient();
                string webApiAdress =  _webAdressNorraZo.StartsWith("http", StringComparison.CurrentCultureIgnoreCase) ? _webAdressNorraZo : $"http://{_webAdressNorraZo}";
                if (Uri.TryCreate(webApiAdress, UriKind.Absolute, out Uri baseUri))
                {
                    client.BaseAddress = baseUri;
                    // The relative path is resolved against BaseAddress, so a base path whose last
                    // segment lacks a trailing slash has that segment replaced.
                    client
                   .GetAsync("api/LabelPrint/CheckRequestStatus?requestID=0").Result.EnsureSuccessStatusCode();
                    StatusConnect = true;
                    return true;
                }
                else
                {
                    _log.Error("Printer Messsage log || Test Connect failed  - Check is WebAdress incorrect");
                    return false;
                }
                
            }
            catch (Exception ex)
            {
                _log.Error("Printer Messsage log || Test Connect failed - " + ex.Message, ex);
                return false;
            }
        }
        /// <summary>
        /// Matches "Add" and "OnChange" exactly, with case counted; other trigger values are
        /// ignored.
        /// </summary>
        private void SetStatusPrinter()
        {
            foreach (var item in listRowsEventTrigerForPDC)
            {
                if (item == "Add")
                {
                    StatusAdd = true;
                }
                else if (item == "OnChange")
                {
                    StatusChange = true;
                }
            }
        }
        /// <summary>
        /// When the SAP user-settings flag is exactly true, the user's SAP printer name replaces
        /// the configured one.
        /// </summary>
        private string SetPrinterName(string printerName)
        {
            return BaseModel.Configuration.CommonPrinterNameForUserSettingsInSAP == true ? UserPrinter.PrinterNameInSAP : printerName;
        }
        /// <summary>
        /// A name not listed leaves DocumentType unchanged; "PickReceiptLine" and "CTPFPickReceipt"
        /// map to the same code.
        /// </summary>
        private void SetValueDocumentType(string documentType)
        {
            switch (documentType)
            {
                case "GoodsReceiptPO":
                    DocumentType = "20";
                    break;
                case "StorageUnit":
                    DocumentType = "CT_WMS_OSTU";
                    break;
                case "SUItem":
                    DocumentType = "CT_WMS_STU1";
                    break;
                case "Item":
                    DocumentType = "WMS_Item";
                    break;
                case "Delivery":
                    DocumentType = "15";
                    break;
                case "GoodsIssue":
                    DocumentType = "60";
                    break;
                case "PickOrder":
                    DocumentType = "40";
                    break;
                case "StockTransfer":
                    DocumentType = "67";
                    break;
                //CTPF
                case "AdditonalBatchDetails":
                    DocumentType = "CT_PF_ADDITONALBATCH";
                    break;
                case "PickReceiptLine":
                    DocumentType = "CT_PF_PICKRECEIPT";
                    break;
                //WMS SAP OBJECT
                case "BatchSerialInfoSAP":
                    DocumentType = "CT_WMS_BATCHSERIALINFOSAP";
                    break;
                case "SAPProductionReceipt":
                    DocumentType = "CT_WMS_SAPPRODUCTIONRECEIPT";
                    break;
                case "ItemInfoDetails":
                    DocumentType = "CT_WMS_ITEMINFODETAILS";
                    break;
                //PDC
                case "TimeTempEntry":
                    DocumentType = "CT_PF_TIMETEMPENTRY";
                    break;
                case "TimeBooking":
                    DocumentType = "CT_PF_OPERTIMEREC";
                    break;
                case "OperationProperties":
                    DocumentType = "CT_PDC_OPERATIONPROP";
                    break;
                case "ItemDetailsProperties":
                    DocumentType = "CT_PDC_ITEMDETAILSPROP";
                    break;
                case "ResourceProperties":
                    DocumentType = "CT_PDC_RESOURCEPROP";
                    break;
                case "ToolsProperties":
                    DocumentType = "CT_PDC_TOOLSPROP";
                    break;
                case "CTPFPickReceipt":
                    DocumentType = "CT_PF_PICKRECEIPT";
                    break;
            }
        }
        #endregion
    }
}
