/*
 * Queues label-print requests to a label printing web service for warehouse documents. The
 * constructor that takes a connection reads two configuration values, probes the service, maps the
 * document type to a code and loads trigger rows for that code to decide whether add or change
 * events print. It then creates the printing client, user settings and printer name. If the keys
 * are empty or the probe fails, StatusConnect stays false and every print method returns without
 * sending anything. The PrintAfterAddDoc overloads build request data from a configured query,
 * from direct arguments or from a business item header, and all of them pass it to
 * PrintingItemLabel, which sends the request on a background task. Result columns or header fields
 * outside a fixed list of standard names travel as dynamic parameters.
 */
using CylaLia.LabelPrinting.WebApiClient;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.Printer.Interface;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using WebApiData = CylaLia.LabelPrinting.WebApiData;
using CylaLia.LabelPrinting.WebApiData;
using System.Threading.Tasks;
using BaseLayer = CylaLia.BaseLayer;
using System.Threading;
using CylaLia.Connection;
using CylaLia.Base.CustomConfig;
using CylaLia.Base.Extensions;
using CylaLia.Core2.DI.Database;
using DiBaseLayer = CylaLia.BaseLayer.DI;

namespace CylaLia.WebAPI.Model.Printer
{
    /// <summary>
    /// Holds one document type's print settings. Instances built with the connection constructor do
    /// their own setup. Instances built with the other constructor only carry a mapped type and
    /// user, so their print calls do nothing.
    /// </summary>
    public class Printer : IPrinter
    {
        #region fields

        /// <summary>
        /// Trigger rows whose U_WMS value decides add and change printing. They are filled in the
        /// constructor and read only by SetStatusPrinter.
        /// </summary>
        private List<SimpleBusinessItem> listRowsEventTrigerForWMS;
        /// <summary>
        /// Row i of a print query waits i times this many milliseconds before it is queued, and the
        /// waits add up. With three rows the waits are 0, 500 and 1000 ms, so the third row is
        /// queued about 1500 ms after the first.
        /// </summary>
        private const int SleepBeteweenTasks = 500;

        /// <summary>
        /// Comes from the configuration flag; the service probe and all printing setup run only
        /// when it is true.
        /// </summary>
        public bool IncludedPrinterWMS { get; private set; }

        /// <summary>
        /// True when adds should print, set by trigger rows, printAlways, checkTrigger false or the
        /// direct-argument overload. Once true it stays true for this instance.
        /// </summary>
        public bool StatusAdd { get; private set; }
        /// <summary>
        /// True when changes should print; when StatusAdd is false it also makes PrintAfterAddDoc
        /// choose the update query.
        /// </summary>
        public bool StatusChange { get; private set; }
        public bool StatusSend { get; private set; }
        /// <summary>
        /// Created only after a successful probe; before that it is null, but the StatusConnect
        /// checks keep it from being used.
        /// </summary>
        public PrintingClient _printingClient { get; set; }
        private string PrinterName { get; set; }
        /// <summary>
        /// Set true only by TestConnectNorraZo on a successful response, and checked first by every
        /// print method.
        /// </summary>
        public bool StatusConnect { get; private set; }

        private string WebAdressNorraZo { get; set; }
        /// <summary>
        /// Static, so all instances share one logger; each run of the connection constructor
        /// assigns it again.
        /// </summary>
        private static NLog.Logger _log { get; set; }
        /// <summary>
        /// Sent as the requester with every print request and template lookup.
        /// </summary>
        private string Requester = "WMS";
        /// <summary>
        /// Holds the code produced by SetValueDocumentType. It keys the trigger lookup, the query
        /// lookup and the template request, and it is the transactionType of every print request.
        /// </summary>
        private string DocumentType { get; set; }
        private IUserPrinter UserPrinter { get; set; }
        private WMSConnection _WMSConnection { get; set; }
        private string SelectedTemplate { get; set; }
        /// <summary>
        /// Filters query rows by their Header flag. It keeps the enum default when the probe fails.
        /// </summary>
        private PrinterDataType PrinterDataType { get; set; }
        /// <summary>
        /// Name and value pairs that become named parameters of the configured print query.
        /// </summary>
        private BusinessProperties RawValues { get; set; }

        #endregion fields

        #region contructors

        /// <summary>
        /// Sets up nothing but the mapped document type and the user, so StatusConnect stays false.
        /// A null documentType throws from the Equals call in SetValueDocumentType.
        /// </summary>
        public Printer(string documentType, IUserPrinter userPrinter)
        {
            SetValueDocumentType(documentType);
            UserPrinter = userPrinter;
        }

        /// <summary>
        /// Runs the full setup. The order matters: the document type must be mapped before the
        /// trigger query, the triggers loaded before the flags are set, and the user created before
        /// the printer name is chosen.
        /// </summary>
        public Printer(string documentType, WMSConnection WMSConnection, string printerName = "", bool printAlways = false, PrinterDataType printerDataType = PrinterDataType.All, BusinessProperties rawValues = null)
        {
            try
            {
                _log = LogManager.GetLogger("CylaLia WMS Server");
                _WMSConnection = WMSConnection;
                RawValues = rawValues;
                //Reader db
                var configReader = CustomConfigurationManager.GetReader(WMSConnection);
                // Both keys must hold a value. If either is empty the block is skipped, nothing is
                // set up and no error is logged.
                if (!string.IsNullOrEmpty(configReader.ReadValue("CommonCheckWebAdressNorraZo")) && !string.IsNullOrEmpty(configReader.ReadValue("CommonWebAdressNorraZo")))
                {
                    IncludedPrinterWMS = configReader.ReadBoolValue("CommonCheckWebAdressNorraZo");

                    WebAdressNorraZo = configReader.ReadValue("CommonWebAdressNorraZo");
                    // The probe runs only when the flag is true, and a successful probe also sets
                    // StatusConnect as a side effect.
                    if (IncludedPrinterWMS && TestConnectNorraZo(WebAdressNorraZo))
                    {
                        SetValueDocumentType(documentType);
                        int recordCount;
                        // Single quotes in the code are doubled so the value stays inside the SQL
                        // literal.
                        listRowsEventTrigerForWMS = _WMSConnection.ExecuteList($"SELECT \"U_WMS\" FROM \"@CT_LP_ETRG\" WHERE \"U_ObjectType\" = '{(DocumentType ?? string.Empty).Replace("'", "''")}'", out recordCount);
                        SetStatusPrinter(printAlways);
                        // Must come before SetPrinterName, which can read the printer name from
                        // this object.
                        UserPrinter = new UserPrinter(_WMSConnection);
                        _printingClient = new PrintingClient(WebAdressNorraZo);
                        PrinterDataType = printerDataType;
                        SetPrinterName(printerName);
                    }
                    // Logs when the flag is off or the probe failed, since neither sets
                    // StatusConnect.
                    if (!StatusConnect)
                        _log.Error($"Printer Messsage log - Printer is not available.");
                }
            }
            catch (Exception ex)
            {
                _log.Error($"Printer Messsage log || Printer Class contructor - {ex.Message}");
                // Rethrows with the same message and keeps the original as the inner exception, so
                // callers still see the failure after it is logged.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Replaces the parameters used by later PrintAfterAddDoc(int, ...) calls; null means no
        /// extra parameters are added.
        /// </summary>
        public void SetRawValues(BusinessProperties rawValues)
        {
            RawValues = rawValues;
        }

        #endregion contructors

        #region public methods

        /// <summary>
        /// Returns a running task that posts one request when connected and either flag is set,
        /// otherwise an already finished task. Failures inside the task are only logged, so callers
        /// waiting on it never see an exception. The request always carries status "C", empty
        /// remarks and DocumentType as its transaction type.
        /// </summary>
        public Task PrintingItemLabel(string itemCode, double quantity, string distNumber, string supplierBatch, DateTime expiryDate, DateTime vendorMnfDate, double weight, string UoM, string cardCode, List<DictionaryKeyValue> lista, int docKey, int subDocKey, string header, string transactionType, string documentType, string whsCode = "", string branch = "", string printerName = "")
        {
            if (StatusConnect)
            {
                if (StatusAdd || StatusChange)
                {
                    return Task.Run(() =>
               {
                   try
                   {
                       // A non-empty printerName argument wins; otherwise the instance PrinterName
                       // is used.
                       _printingClient.InsertARequest(
                companyDB: this.UserPrinter.CompanyName,
                printer: !string.IsNullOrEmpty(printerName) ? printerName : this.PrinterName,
                transactionType: DocumentType,
                requester: this.Requester,
                empID: UserPrinter.EmployeeId,
                userSign: UserPrinter.UserId,
                docType: documentType,
                docKey: docKey,
                docSubKey: subDocKey,
                cardCode: cardCode,
                distNumber: distNumber,
                header: header,
                itemCode: itemCode,
                quantity: quantity,
                uom: UoM,
                weight: weight,
                remarks: "",
                status: "C",
                whsCode: whsCode,
                branch: branch,
                dynamicParameters: lista
                );
                   }
                   catch (Exception ex)
                   {
                       _log.Error($"Printer Messsage log || PrinterItemLabel - {ex.Message}");
                   }
               });
                }
            }
            // A finished task lets callers add the result to their task list and wait on it in the
            // same way whether or not anything was sent.
            return Task.FromResult(0);
        }

        /// <summary>
        /// Blocking version of PrintingItemLabel. It always uses the instance PrinterName and logs
        /// any failure instead of throwing.
        /// </summary>
        public void PrintingItemLabelWithoutTask(string itemCode, double quantity, string distNumber, string supplierBatch,
        DateTime expiryDate, DateTime vendorMnfDate, double weight, string UoM, string cardCode,
        List<DictionaryKeyValue> lista, int docKey, int subDocKey, string header, string transactionType, string documentType,
        string whsCode = "", string branch = "")
        {
            if (StatusConnect)
            {
                if (StatusAdd || StatusChange)
                {
                    try
                    {
                        _printingClient.InsertARequest(
                     companyDB: this.UserPrinter.CompanyName,
                     printer: PrinterName,
                     transactionType: DocumentType,
                     requester: Requester,
                     empID: UserPrinter.EmployeeId,
                     userSign: UserPrinter.UserId,
                     docType: documentType,
                     docKey: docKey,
                     docSubKey: subDocKey,
                     cardCode: cardCode,
                     distNumber: distNumber,
                     header: header,
                     itemCode: itemCode,
                     quantity: quantity,
                     uom: UoM,
                     weight: weight,
                     remarks: "",
                     status: "C",
                     whsCode: whsCode,
                     branch: branch,
                     dynamicParameters: lista
                     );
                    }
                    catch (Exception ex)
                    {
                        _log.Error($"Printer Messsage log || PrinterItemLabel - {ex.Message}");
                    }
                }
            }
        }

        /// <summary>
        /// Prints every row of the add or update query configured for DocumentType. Passing
        /// checkTrigger false turns StatusAdd on for this call and for all later calls on this
        /// instance. Any failure is logged, not thrown.
        /// </summary>
        public void PrintAfterAddDoc(int docKey, string docKeyString = "", int numberOfCopies = 1, bool checkTrigger = true)
        {
            try
            {
                if (!checkTrigger)
                    StatusAdd = true;
                if (StatusConnect)
                {
                    if (StatusAdd || StatusChange)
                    {
                        // The add query is chosen whenever StatusAdd is true. For example, if only
                        // the change trigger is set, StatusAdd is false, StatusChange is true and
                        // U_UpdateQuery is read.
                        string getRepPrintQuery = _WMSConnection.ExecuteScalar<string>($"SELECT \"{(StatusAdd ? "U_AddQuery" : "U_UpdateQuery")}\" FROM \"@CT_LP_RQRY\" WHERE \"U_TransactionType\" = N'{(DocumentType ?? string.Empty).Replace("'", "''")}' ");

                        // When no query is configured for this type, nothing prints.
                        if (!string.IsNullOrEmpty(getRepPrintQuery))
                        {
                            var queryManager = new CylaLia.Core2.DI.Database.QueryManager();

                            queryManager.CommandText = getRepPrintQuery;

                            if (RawValues != null)
                            {
                                foreach (var item in RawValues)
                                {
                                    queryManager.AddParameter(item.Name, item.Value);
                                }
                            }

                            // The number is used only when it is non-zero and no string key is
                            // given; otherwise the string is bound even if it is empty. For
                            // example, docKey 0 with docKeyString "" binds "".
                            if (docKey != 0 && string.IsNullOrEmpty(docKeyString))
                            {
                                queryManager.AddParameter("list_of_cols_val_tab_del", docKey);
                            }
                            else
                            {
                                queryManager.AddParameter("list_of_cols_val_tab_del", docKeyString);
                            }
                            var extraColumn = new List<Tuple<string, Type>>();
                            var tasks = new List<Task>();
                            DateTime expiryDate = new DateTime(1, 1, 1);
                            DateTime vendorMnfDate = new DateTime(1, 1, 1);
                            //Extract Query
                            using (var recordSet = queryManager.Execute(_WMSConnection.Token))
                            {
                                // Columns not in the standard list become extra columns, each with
                                // a .NET type taken from its field type.
                                for (int i = 0; i < recordSet.Fields.Count; i++)
                                {
                                    if (IsExtraFields(recordSet.Fields.Item(i).Name))
                                    {
                                        extraColumn.Add(new Tuple<string, Type>(recordSet.Fields.Item(i).Name, GetTypeByColumn(recordSet.Fields.Item(i).Type)));
                                    }
                                }

                                // The flag is read once per call, and when it is set the query
                                // must return a Printer column.
                                var getPrinterFromSAPTable = CustomConfigurationManager.GetReader(_WMSConnection).ReadBoolValue("CommonGetPrinterNameFromSQLQueryInNorraZoTransaction");
                                for (int i = 0; i < recordSet.RecordCount; i++)
                                {
                                    string header = Convert.ToString(recordSet.Fields.Item("Header").Value);
                                    // Header "Y" (any case) marks a header row. Header mode skips
                                    // item rows and Items mode skips header rows, while All keeps
                                    // every row.
                                    bool isHeaderRow = header.EqualsICIC("Y");
                                    var printerName = this.PrinterName;
                                    // Header mode keeps only rows marked "Y", and Items mode keeps
                                    // only the others. MoveNext must come before continue, or the
                                    // record set would not advance and later iterations would read
                                    // the skipped row again.
                                    if (
                                        (PrinterDataType == PrinterDataType.Header && !isHeaderRow) ||
                                        (PrinterDataType == PrinterDataType.Items && isHeaderRow)
                                        )
                                    { recordSet.MoveNext(); continue; }

                                    if (getPrinterFromSAPTable)
                                    {
                                        string printerNameRS = Convert.ToString(recordSet.Fields.Item("Printer").Value);
                                        // A Printer value of "Printer" in any case keeps the
                                        // instance name; any other value, even an empty one,
                                        // replaces it.
                                        if (!printerNameRS.Equals("Printer", StringComparison.InvariantCultureIgnoreCase))
                                            printerName = printerNameRS;
                                    }

                                    List<DictionaryKeyValue> listExtraPrintValue = new List<DictionaryKeyValue>();
                                    foreach (var item in extraColumn)
                                    {
                                        // Values are sent as strings, and the type name is the
                                        // short .NET name such as "DateTime", "Int32", "Double" or
                                        // "String".
                                        var v = new DictionaryKeyValue { ParameterKey = item.Item1, ParameterType = item.Item2.Name, ParameterValue = Convert.ToString(recordSet.Fields.Item(item.Item1).Value) };
                                        listExtraPrintValue.Add(v);
                                    }
                                    // With a string key, each row reads its own numeric key from
                                    // the DocumentKey column.
                                    if (!string.IsNullOrEmpty(docKeyString))
                                    {
                                        docKey = Convert.ToInt32(recordSet.Fields.Item("DocumentKey").Value);
                                    }
                                    // These columns are required. If one is missing, the exception
                                    // goes to the outer catch, the remaining rows are skipped and
                                    // WaitAll is not reached, but tasks already started keep
                                    // running.
                                    var itemCode = Convert.ToString(recordSet.Fields.Item("ItemCode").Value);
                                    var quantity = Convert.ToDouble(recordSet.Fields.Item("Quantity").Value);
                                    var distNumber = Convert.ToString(recordSet.Fields.Item("DistNumber").Value);
                                    var weight = Convert.ToDouble(recordSet.Fields.Item("Weight").Value);
                                    var UoM = Convert.ToString(recordSet.Fields.Item("UoM").Value);
                                    var subDocKey = Convert.ToInt32(recordSet.Fields.Item("DocumentSubKey").Value);
                                    var transactionType = Convert.ToString(recordSet.Fields.Item("TransactionType").Value);
                                    var dt = Convert.ToString(recordSet.Fields.Item("DocumentType").Value);
                                    var cardCode = Convert.ToString(recordSet.Fields.Item("CardCode").Value);
                                    string whsCode = "";
                                    // WhsCode and Branch are optional; if the column is missing,
                                    // the lookup throws and the value falls back to "".
                                    try
                                    {
                                        whsCode = Convert.ToString(recordSet.Fields.Item("WhsCode").Value);
                                    }
                                    catch (Exception)
                                    {
                                        whsCode = "";
                                    }
                                    string branch = "";
                                    try
                                    {
                                        branch = Convert.ToString(recordSet.Fields.Item("Branch").Value);
                                    }
                                    catch (Exception)
                                    {
                                        branch = "";
                                    }
                                    foreach (var it in listExtraPrintValue)
                                    {
                                        _log.Trace(it.ParameterValue + " - " + it.ParameterKey);
                                    }

                                    // Copies are sent as an extra parameter only when more than
                                    // one is requested; 1 or less sends none.
                                    if (numberOfCopies > 1)
                                        listExtraPrintValue.Add(new DictionaryKeyValue() { ParameterKey = "NumberOfCopiesAutoManage", ParameterValue = numberOfCopies.ToString(), ParameterType = "Integer" });
                                    // A template set by SetTemplate is sent with every row of this
                                    // call.
                                    if (!string.IsNullOrEmpty(SelectedTemplate))
                                        listExtraPrintValue.Add(new DictionaryKeyValue() { ParameterKey = "SelectedTemplateAutoManage", ParameterValue = SelectedTemplate, ParameterType = "String" });

                                    // Spaces out requests by row index; the first row waits 0 ms.
                                    Thread.Sleep(i * SleepBeteweenTasks);
                                    var task = PrintingItemLabel(
                                    itemCode: itemCode, quantity: quantity, distNumber: distNumber, supplierBatch: ""
                                    , expiryDate: expiryDate, vendorMnfDate: vendorMnfDate, weight: weight, UoM: UoM, cardCode: cardCode
                                    , lista: listExtraPrintValue, docKey: docKey, subDocKey: subDocKey,
                                    header: header, transactionType: transactionType, documentType: dt, whsCode: whsCode, branch: branch, printerName: printerName

                                    );
                                    tasks.Add(task);
                                    recordSet.MoveNext();
                                }
                            }
                            // Blocks until every queued request finishes. Because
                            // PrintingItemLabel swallows its own errors, this does not throw for
                            // failed requests.
                            Task.WaitAll(tasks.ToArray());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex, ex.Message);
            }
        }

        private bool IsHana()
        {
            return _WMSConnection.IsHana;
        }

        /// <summary>
        /// Sends one request from direct arguments with no trigger or query lookup. It turns
        /// StatusAdd on for good and passes an empty printer name, so the instance PrinterName is
        /// used.
        /// </summary>
        public void PrintAfterAddDoc(string itemCode, double quantity, string distNumber, string supplierBatch, double weight, string uoM, string cardCode, List<DictionaryKeyValue> listParameter, int docKey, int subDocKey, string header, string transactionType, string documentType, string whsCode = "", string branch = "")
        {
            try
            {
                if (StatusConnect)
                {
                    StatusAdd = true;
                    var tasks = new List<Task>();
                    var task = PrintingItemLabel(itemCode, quantity, distNumber, "", new DateTime(), new DateTime(), weight, uoM, cardCode, listParameter, docKey, subDocKey, header, transactionType, documentType, whsCode, branch, "");
                    tasks.Add(task);
                    Task.WaitAll(tasks.ToArray());
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Sends one request built from a business item header, using the printer name given by the
        /// caller. Only StatusConnect and the trigger flags decide whether it sends; any failure is
        /// logged, not thrown.
        /// </summary>
        public void PrintAfterAddDoc(BusinessItem.BusinessItem value, WMSConnection conn, string documentType, string printerName)
        {
            try
            {
                if (StatusConnect)
                {
                    if (StatusAdd
                        || StatusChange)
                    {
                        var database = value.Header.GetValue<string>("companyDatabase");
                        var itemCode = value.Header.GetValue<string>("itemCode");
                        var itemName = value.Header.GetValue<string>("itemName");
                        var itmsGrpCod = value.Header.GetValue<string>("itemGroup");
                        var distNumber = value.Header.GetValue<string>("distNumber");
                        var weight = value.Header.GetValue<double>("weight");
                        var cardGroup = value.Header.GetValue<string>("cardGroup");
                        var quantity = value.Header.GetValue<double>("quantity");
                        var uom = value.Header.GetValue<string>("uom");
                        var whsCode = value.Header.GetValue<string>("whsCode");
                        var branch = value.Header.GetValue<string>("branch");
                        var template = value.Header.GetValue<string>("templateCode");
                        var transactionType = value.Header.GetValue<string>("transactionType");
                        int documentKey = value.Header.GetValue<int>("documentKey");
                        int documentSubKey = value.Header.GetValue<int>("documentSubKey");
                        var empID = value.Header.GetValue<int>("empID");
                        var userSign = value.Header.GetValue<int>("userSign");
                        // A missing or empty header is treated as "Y", which makes it a header row.
                        var header = string.IsNullOrEmpty(value.Header.GetValue<string>("header")) ? "Y" : value.Header.GetValue<string>("header");
                        if (string.IsNullOrEmpty(database))
                            database = conn.DatabaseName;

                        if (userSign == -1)
                        {
                            conn.ExecuteScalar<int>("SELECT \"USERID\" FROM \"OUSR\" WHERE \"USER_CODE\" = '" + (conn.UserName ?? string.Empty).Replace("'", "''") + "'");
                        }

                        // This check runs after the header has been read. The exception goes to
                        // the catch below, so the caller sees only a log entry and nothing prints.
                        if (string.IsNullOrEmpty(documentType))
                        {
                            throw new Exception("DocumentType is not specified");
                        }

                        List<WebApiData.DictionaryKeyValue> dynamicParameters = new List<WebApiData.DictionaryKeyValue>();
                        // Non-standard header fields become dynamic parameters. Here the type is
                        // the full name, for example "System.String", not the short name used by
                        // the query path. A null field value throws and nothing prints.
                        value.Header.ForEach(v =>
                        {
                            if (IsExtraFields(v.Name))
                            {
                                dynamicParameters.Add(new WebApiData.DictionaryKeyValue { ParameterKey = v.Name, ParameterValue = v.Value.ToString(), ParameterType = v.Value.GetType().ToString() });
                            }
                        }
                        );

                        var tasks = new List<Task>();
                        // The header's cardGroup value is sent as the card code.
                        var task = PrintingItemLabel(itemCode, quantity, distNumber, "", new DateTime(), new DateTime(), weight, uom, cardGroup, dynamicParameters, documentKey, documentSubKey, header, transactionType, documentType, whsCode, branch, printerName);
                        tasks.Add(task);
                        Task.WaitAll(tasks.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Maps record-set field types to .NET types for parameter type names: dates to DateTime,
        /// numeric to int, float to double, and memo and every other type to string.
        /// </summary>
        private Type GetTypeByColumn(DiBaseLayer.BoFieldTypes typ)
        {
            switch (typ)
            {
                case DiBaseLayer.BoFieldTypes.db_Date: return typeof(DateTime);
                case DiBaseLayer.BoFieldTypes.db_Numeric: return typeof(int);
                case DiBaseLayer.BoFieldTypes.db_Float: return typeof(double);
                case DiBaseLayer.BoFieldTypes.db_Memo: return typeof(string);
                default: return typeof(string);
            }
        }

        /// <summary>
        /// The match ignores case, so a column named "itemcode" counts as standard; any name not in
        /// the list is treated as extra and sent as a dynamic parameter.
        /// </summary>
        private bool IsExtraFields(string colname)
        {
            return !(new[] { "CompanyDatabase", "Printer", "TransactionType", "Requester",
                "EmpID", "UserSign", "DocumentType", "DocumentKey", "DocumentSubKey", "ItemCode", "ItemGroup", "Weight", "DistNumber","CardCode","Header", "Quantity","UoM", "PrinterName","CardGroup","Branch","WhsCode"
                    }.Contains(colname, StringComparer.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Sends a status request for request ID 0 and treats any success status as reachable. The
        /// path is relative, so under standard Uri rules a base address without a trailing slash
        /// loses its last segment. A network error or a failure status returns false without
        /// logging; only an address that cannot be parsed is logged.
        /// </summary>
        private bool TestConnectNorraZo(string _webAdressNorraZo)
        {
            try
            {
                HttpClient client = new HttpClient();
                if (Uri.TryCreate(_webAdressNorraZo, UriKind.Absolute, out Uri result))
                {
                    client.BaseAddress = result;
                    client.GetAsync("api/LabelPrint/CheckRequestStatus?requestID=0").Result
                        .EnsureSuccessStatusCode();
                    StatusConnect = true;
                    return true;
                }
                else
                {
                    _log.Error($"Printer Messsage log || Test Connect failed  - Check is WebAdress incorrect");
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Lists the print service's templates for this company and DocumentType. It replaces
        /// UserPrinter with a fresh one on each call. On any failure it logs the error and returns
        /// the items collected so far, which may be an empty list.
        /// </summary>
        public List<SimpleBusinessItem> GetTemplates()
        {
            var listResult = new List<SimpleBusinessItem>();
            try
            {
                HttpClient client = new HttpClient();
                this.UserPrinter = new UserPrinter(_WMSConnection);
                if (Uri.TryCreate(WebAdressNorraZo, UriKind.Absolute, out Uri result))
                {
                    client.BaseAddress = result;
                    string dbName = this.UserPrinter.CompanyName;
                    string path =
                            $"api/LabelPrint/GetTemplates?databaseName={WebUtility.UrlEncode(dbName)}&requester={Requester}&transactionType={WebUtility.UrlEncode(DocumentType)}";

                    HttpResponseMessage response = client.GetAsync(path).Result;
                    response.EnsureSuccessStatusCode();
                    var Strjson = response.Content.ReadAsStringAsync().Result;

                    // A JSON null body gives a null list, which throws in ForEach and ends in the
                    // catch with an empty result.
                    var str = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(Strjson);
                    str.ForEach(line =>
                    {
                        // Each entry is split on ';'. Part 1 becomes FldValue, part 2 becomes Desc
                        // and part 0 is not used, so "a;b;c" gives FldValue "b" and Desc "c". An
                        // entry with fewer than three parts throws and stops the loop.
                        var seporedValue = line.Split(';');
                        var simpleBusinessItem = new SimpleBusinessItem();
                        simpleBusinessItem.Header.Add(new BusinessProperty() { Name = "FldValue", Value = seporedValue[1] });
                        simpleBusinessItem.Header.Add(new BusinessProperty() { Name = "Desc", Value = seporedValue[2] });
                        listResult.Add(simpleBusinessItem);
                        return;
                    }
                    );
                    return listResult;
                }
                else
                {
                    _log.Error($"Printer Messsage log || Test Connect failed  - Check is WebAdress incorrect");
                    return listResult;
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex, ex.Message);
                return listResult;
            }
        }

        /// <summary>
        /// printAlways turns on both flags. Otherwise each trigger row of "Add" or "OnChange" (in
        /// any case) turns on its flag, and other values are ignored. With no rows both flags stay
        /// false, so printing happens only where a method forces StatusAdd.
        /// </summary>
        private void SetStatusPrinter(bool printAlways = false)
        {
            if (printAlways)
            {
                StatusAdd = true;
                StatusChange = true;
            }
            else
            {
                foreach (var item in listRowsEventTrigerForWMS)
                {
                    if (item.Header["U_WMS"].ToString().Equals("Add", StringComparison.InvariantCultureIgnoreCase))
                    { StatusAdd = true; }
                    else if (item.Header["U_WMS"].ToString().Equals("OnChange", StringComparison.InvariantCultureIgnoreCase))
                    { StatusChange = true; }
                }
            }
        }

        /// <summary>
        /// When the configuration flag is set, the name comes from the user settings object and the
        /// printerName argument is ignored. This needs UserPrinter to be assigned first.
        /// </summary>
        private void SetPrinterName(string printerName)
        {
            if (CustomConfigurationManager.GetReader(_WMSConnection).ReadBoolValue("CommonPrinterNameForUserSettingsInSAP"))
            {
                PrinterName = UserPrinter.PrinterNameInSAP;
            }
            else
            {
                PrinterName = printerName;
            }
        }

        /// <summary>
        /// Turns document names into the codes used by the trigger, query and request lookups. The
        /// match ignores case, and any name not listed is kept unchanged. Catch-weight names mostly
        /// map to themselves, so a lower-case input comes back in the listed casing; for example
        /// "20_catchweight" becomes "20_CatchWeight".
        /// </summary>
        private void SetValueDocumentType(string documentType)
        {
            DocumentType = documentType;
            if (documentType.Equals("GoodsReceiptPO", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "20";
            }
            else if (documentType.Equals("GoodsReceipt", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "59";
            }
            else if (documentType.Equals("StorageUnit", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "CT_WMS_OSTU";
            }
            else if (documentType.Equals("SUItem", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "CT_WMS_STU1";
            }
            else if (documentType.Equals("Item", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "WMS_Item";
            }
            else if (documentType.Equals("Delivery", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "15";
            }
            else if (documentType.Equals("GoodsIssue", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "60";
            }
            else if (documentType.Equals("StockTransfer", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "67";
            }
            else if (documentType.Equals("AdditonalBatchDetails", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "CT_PF_ADDITONALBATCH";
            }
            else if (documentType.Equals("PickOrder", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "CT_PF_PICKORDER";
            }
            else if (documentType.Equals("PickReceiptLine", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "CT_PF_PICKRECEIPT";
            }
            else if (documentType.Equals("BatchSerialInfoSAP", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "CT_WMS_BATCHSERIALINFOSAP";
            }
            else if (documentType.Equals("SerialInfoSAP", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "CT_WMS_SERIALINFOSAP";
            }
            else if (documentType.Equals("SAPProductionReceipt", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "CT_WMS_SAPPRODUCTIONRECEIPT";
            }
            else if (documentType.Equals("ItemInfoDetails", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "CT_WMS_ITEMINFODETAILS";
            }
            else if (documentType.Equals("Draft", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "112";
            }
            else if (documentType.Equals("SerializationDocStorageUnit", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "CT_SR_ODSU";
            }
            else if (documentType.Equals("Return", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "16";
            }
            else if (documentType.Equals("ReturnPO", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "21";
            }
            else if (documentType.Equals("InventoryTransferRequest", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "1250000001";
            }
            else if (documentType.Equals("PickAndPack", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "156";
            }

            //CatchWeight
            else if (documentType.Equals("20_CatchWeight", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "20_CatchWeight";
            }
            else if (documentType.Equals("59_CatchWeight", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "59_CatchWeight";
            }
            else if (documentType.Equals("16_CatchWeight", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "16_CatchWeight";
            }
            else if (documentType.Equals("21_CatchWeight", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "21_CatchWeight";
            }
            else if (documentType.Equals("67_CatchWeight", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "67_CatchWeight";
            }
            else if (documentType.Equals("60_CatchWeight", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "60_CatchWeight";
            }
            else if (documentType.Equals("15_CatchWeight", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "15_CatchWeight";
            }
            else if (documentType.Equals("156_CatchWeight", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "156_CatchWeight";
            }
            else if (documentType.Equals("156_CatchWeight", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "156_CatchWeight";
            }
            else if (documentType.Equals("CT_PF_PICKORDER_CatchWeight", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "CT_PF_PICKORDER_CatchWeight";
            }
            else if (documentType.Equals("CT_PF_PICKRECEIPT_CatchWeight", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "CT_PF_PICKRECEIPT_CatchWeight";
            }
            else if (documentType.Equals("SAPProductionReceipt_CatchWeight", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "CT_WMS_SAPPRODUCTIONRECEIPT_CatchWeight";
            }
            else if (documentType.Equals("CT_WMS_SAPPRODUCTIONISSUE_CatchWeight", StringComparison.InvariantCultureIgnoreCase))
            {
                DocumentType = "CT_WMS_SAPPRODUCTIONISSUE_CatchWeight";
            }
        }

        /// <summary>
        /// Stores a template that PrintAfterAddDoc(int, ...) adds to every row's parameters; null
        /// or empty sends no template.
        /// </summary>
        public void SetTemplate(string template)
        {
            SelectedTemplate = template;
        }
        #endregion public methods
    }
}
