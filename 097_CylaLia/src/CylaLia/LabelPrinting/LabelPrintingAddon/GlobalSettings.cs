/*
 * Holds the session state of the label printing add-on for SAP Business One: the logged-on user,
 * their default printer, employee, printing server address, the DI company and a query set that
 * matches the database type. SBO_Application must be assigned before SetInfo runs. SetInfo fills
 * the values in dependency order, loads triggers and transaction types, and then starts a
 * background thread that reloads triggers on a timer. GetAddQuery and GetUpdateQuery read a
 * per-transaction-type SQL text from the database, insert the document key, run it, and turn each
 * result row into a RequestFields plus parallel lists of that row's extra columns. Triggers is
 * shared between that thread and UI callers and is guarded by a static lock.
 */
using CylaLia.LabelPrinting.LabelPrintingAddon.Data;
using CylaLia.LabelPrinting.LabelPrintingAddon.Queries;
using CylaLia.LabelPrinting.LabelPrintingAddon.Tools;
using CylaLia.LabelPrinting.WebApiData;
using Ninject;
using SAPbobsCOM;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;

namespace CylaLia.LabelPrinting.LabelPrintingAddon
{
    public class GlobalSettings : IDisposable
    {
        private IKernel kernel;
        /// <summary>
        /// Static, so it is shared by all instances. GetTriggersList holds it across its
        /// clear-and-refill, and CurrentUserTriggers takes it, so readers never see the dictionary
        /// half loaded.
        /// </summary>
        private static readonly object m_oPadLock = new object();
        /// <summary>
        /// Keys are 1-based load positions (Count + 1 at insert time), not database keys. They
        /// restart at 1 on every reload because the dictionary is cleared first.
        /// </summary>
        public readonly ConcurrentDictionary<int, TriggersModel> Triggers;

        /// <summary>
        /// Dynamic parameter values longer than this are cut. A 150-character value keeps its first
        /// 100 characters and is then trimmed.
        /// </summary>
        private const int MAX_LENGTH_VALUE_DETAILS = 100;
        /// <summary>
        /// Serves both as the column name read from the query result and as a literal placeholder
        /// value. A row whose printer equals "Printer" in any case does not override the caller's
        /// printer code.
        /// </summary>
        private const string PRINTER = "Printer";

        /// <summary>
        /// Returns triggers for the current employee plus those whose Employee is "-666". For
        /// example, EmployeeID 12 matches "12" and "-666". The result is a new list built under the
        /// lock, so callers can iterate it without holding the lock.
        /// </summary>
        public List<TriggersModel> CurrentUserTriggers
        {
            get
            {
                lock (m_oPadLock)
                {
                    return Triggers.Where(c => (c.Value.Employee == EmployeeID.ToString() || c.Value.Employee == "-666"))
                        .Select(d => d.Value)
                        .ToList();
                }
            }
        }

        /// <summary>
        /// Threshold in seconds that ProcessCheckThread compares against its stopwatch before
        /// reloading triggers.
        /// </summary>
        private int refreshrate = 10;

        /// <summary>
        /// Created by the constructor, started once at the end of SetInfo and aborted by Dispose.
        /// </summary>
        private Thread TriggerCheckThread;
        private SAPbobsCOM.Company diCompany;

        /// <summary>
        /// Read under _locker. It stays null until SetInfo assigns diCompany, so every query method
        /// needs SetInfo to have run first.
        /// </summary>
        public SAPbobsCOM.Company DICompany
        {
            get
            {
                lock (_locker)
                {
                    return diCompany;
                }
            }
        }

        public string UserName { get; private set; }
        public string UserSettingsName { get; private set; }
        public string UserPrinter { get; private set; }
        public string EmployeePrinter { get; private set; }
        public string WebAddress { get; private set; }
        public bool Log_Application_FormDataEvent { get; private set; }
        /// <summary>
        /// SetInfo sets this to -666 when the user is "manager" or the lookup fails, and
        /// GetEmployeeCode then skips its query.
        /// </summary>
        public int UserID { get; private set; }
        public int EmployeeID { get; private set; }

        /// <summary>
        /// Chosen in SetInfo from the DI company's server type: HANA queries for HANA, SQL queries
        /// otherwise.
        /// </summary>
        public IQueries Queries { get; private set; }

        public List<TransactionTypes> TTypes;

        /// <summary>
        /// Projects TTypes, so it needs GetTransactionTypes to have filled that list first.
        /// </summary>
        public List<string> FormTypes => TTypes.Select(c => c.FormType).ToList();

        /// <summary>
        /// Must be assigned before SetInfo, which reads the user name and the DI company from it.
        /// Dispose releases it.
        /// </summary>
        public SAPbouiCOM.Application SBO_Application;
        private object _locker = new object();

        public NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Only creates the reload thread; SetInfo starts it.
        /// </summary>
        public GlobalSettings(IKernel kernel)
        {
            this.kernel = kernel;
            Triggers = new ConcurrentDictionary<int, TriggersModel>();
            TriggerCheckThread = new Thread(ProcessCheckThread);
        }

        /// <summary>
        /// Runs the settings-name lookup first because the printer lookup is keyed by
        /// UserSettingsName. Both lookups need UserName and Queries, which SetInfo sets beforehand.
        /// </summary>
        public void LoadDefaultPrinter()
        {
            UserSettingsName = GetUserSettingsName();
            UserPrinter = GetUserPrinterFromSettings();
        }

        public void SetInfo()
        {
            UserName = SBO_Application.Company.UserName;

            // Takes the DI company from the running UI session instead of opening a separate
            // connection.
            diCompany = SBO_Application.Company.GetDICompany() as SAPbobsCOM.Company;
            if (diCompany.DbServerType == BoDataServerTypes.dst_HANADB)
                Queries = new HANAQueries();
            else
                Queries = new SQLQueries();
            // The order here matters. GetUserCode needs UserName and Queries, and GetEmployeeCode
            // returns early when UserID is still -666, so it must run after GetUserCode.
            UserID = GetUserCode();
            LoadDefaultPrinter();
            EmployeeID = GetEmployeeCode();
            WebAddress = GetWebAddress();
            Log_Application_FormDataEvent = IsLogApplicationFormDataEvent();
            logger.Info($"UserID [{UserID}] UserSettingsName [{UserSettingsName}], UserPrinter [{UserPrinter}], EmployeeID [{EmployeeID}], WebAddress [{WebAddress}]");
            GetTriggersList();
            GetTransactionTypes();
            // Started last so the first trigger load has already finished. A second SetInfo call
            // on the same instance would try to start the thread again, and Thread.Start then
            // throws ThreadStateException.
            TriggerCheckThread.Start();
        }

        /// <summary>
        /// Has no exit condition; Dispose stops it through Abort. It wakes every 10 seconds and
        /// reloads triggers once the stopwatch shows more than refreshrate seconds. Exceptions from
        /// the reload are caught inside GetTriggersList, so they don't end the loop.
        /// </summary>
        public void ProcessCheckThread()
        {
            var sw = new Stopwatch();
            sw.Start();
            while (true)
            {
                // The stopwatch restarts after each reload, so the interval is measured from the
                // last reload, not from the thread start.
                if (sw.Elapsed.TotalSeconds > refreshrate)
                {
                    GetTriggersList();
                    sw.Stop();
                    sw.Reset();
                    sw.Start();
                }
                Thread.Sleep(10000);
            }
        }

        /// <summary>
        /// Runs the trigger query and rebuilds Triggers under m_oPadLock. If DoQuery throws, Clear
        /// is never reached and the previous triggers stay. If a row fails partway through, the
        /// dictionary keeps only the rows read before it. Errors are logged, not rethrown.
        /// </summary>
        public void GetTriggersList()
        {
            lock (m_oPadLock)
            {
                Recordset record = null;
                Fields fields = null;
                try
                {
                    record = DICompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                    record.DoQuery(Queries.GetTriggerQuery);
                    fields = record.Fields;
                    // Cleared only after the query has succeeded, so a failed query leaves the old
                    // set in place.
                    Triggers.Clear();
                    while (!record.EoF)
                    {
                        string employee = Memory.getStringValueSAPboobsCom(fields, "U_Employee");
                        string employeeDepartment = Memory.getStringValueSAPboobsCom(fields, "U_EmployeeDepartment");
                        string objectType = Memory.getStringValueSAPboobsCom(fields, "U_ObjectType");
                        // Enum.Parse accepts either a member name or a numeric string. Any other
                        // text throws, which stops the load at this row.
                        ActionEnum action = (ActionEnum)Enum.Parse(typeof(ActionEnum), fields.Item("U_SAP").Value.ToString());
                        Triggers.TryAdd(Triggers.Count + 1, new TriggersModel(employee, employeeDepartment, objectType, action));
                        record.MoveNext();
                    }
                }
                catch (Exception e)
                {
                    logger.Error("Error during GetTriggersList: " + e.Message);
                }
                finally
                {
                    // Fields is released before its owning Recordset. The null checks cover a
                    // failure before either was obtained.
                    if (fields != null) Memory.ReleaseComObject(fields);
                    if (record != null) Memory.ReleaseComObject(record);
                }
            }
        }

        /// <summary>
        /// Replaces TTypes with a new list once the query has run. If DoQuery throws, the previous
        /// list is kept, or TTypes stays null on the first call. A failure while reading rows
        /// leaves a partial list. Errors are logged, not rethrown.
        /// </summary>
        public void GetTransactionTypes()
        {
            Recordset record = null;
            Fields fields = null;
            try
            {
                record = DICompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                record.DoQuery(Queries.GetTransactionTypesQuery);
                TTypes = new List<TransactionTypes>();
                fields = record.Fields;
                while (!record.EoF)
                {
                    string name = Memory.getStringValueSAPboobsCom(fields, "U_Name");
                    string description = Memory.getStringValueSAPboobsCom(fields, "U_Description");
                    string formType = Memory.getStringValueSAPboobsCom(fields, "U_FormType");
                    TTypes.Add(new TransactionTypes(name, description, formType));
                    record.MoveNext();
                }
            }
            catch (Exception e)
            {
                logger.Error("Error during GetTransactionTypes: " + e.Message);
            }
            finally
            {
                if (fields != null) Memory.ReleaseComObject(fields);
                if (record != null) Memory.ReleaseComObject(record);
            }
        }

        /// <summary>
        /// Runs the U_AddQuery configured for the transaction type, with the document key
        /// substituted, and builds one request per result row. It also returns one
        /// dynamic-parameter list per row in dynamicParameters. Any error is logged with the SQL
        /// and rethrown.
        /// </summary>
        public List<RequestFields> GetAddQuery(string transactiontype, string docentry, string printercode, out List<List<DictionaryKeyValue>> dynamicParameters)
        {
            // dynamicParameters[i] and the returned list's item i describe the same result row.
            dynamicParameters = new List<List<DictionaryKeyValue>>();
            Recordset record = null;
            List<RequestFields> RequestFields = new List<RequestFields>();
            string sql = "";
            try
            {
                record = DICompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                // The first query returns the configuration row for the transaction type, and
                // U_AddQuery is read from it. The same recordset is then reused for the document
                // query.
                record.DoQuery(Queries.GetAddQuery(transactiontype));
                sql = record.Fields.Item("U_AddQuery").Value.ToString();
                logger.Debug($"GetAddQuery(transactiontype[{transactiontype}],docentry[{docentry},printercode[{printercode}]");
                logger.Debug(sql);
                // Single quotes in the key are doubled before substitution, so "A'B" becomes
                // "A''B". A null docentry passes null to Replace, and string.Replace then removes
                // the placeholder.
                record.DoQuery(sql.Replace("@list_of_cols_val_tab_del", docentry?.Replace("'", "''")));
                logger.Debug($"Record count [{record.RecordCount}]");
                while (!record.EoF)
                {
                    // Per row, dynamic parameters are read first and then validation runs. A
                    // missing required column throws, and the whole call fails through the rethrow
                    // below.
                    List<DictionaryKeyValue> lstDyn = getDynamicParameters(record);
                    dynamicParameters.Add(lstDyn);
                    ValidateMapParameters(ref record);
                    RequestFields.Add(MapParameters(ref record));

                    string printerFromSQL = RequestFields.Last().PrinterName.Trim();
                    logger.Debug($"Printer: printercode [{printercode}], printer from sql [{printerFromSQL}]");
                    // The SQL printer wins when the caller gave none, or when it is non-empty and
                    // not the "Printer" placeholder. For example, caller "P1" with SQL "LBL2"
                    // gives LBL2, while SQL "printer" or "" keeps P1. Because printercode itself
                    // is overwritten, the choice carries to later rows: after a row that sets
                    // LBL2, a row returning "Printer" also gets LBL2.
                    if (string.IsNullOrEmpty(printercode) || (!printerFromSQL.Equals(PRINTER, StringComparison.CurrentCultureIgnoreCase) && !String.IsNullOrEmpty(printerFromSQL)))
                    {
                        logger.Debug($"Change printer code from SQL to [{printerFromSQL}]");
                        printercode = printerFromSQL;
                    }
                    RequestFields.Last().PrinterName = printercode;
                    record.MoveNext();
                }
                return RequestFields;
            }
            catch (Exception e)
            {
                logger.Error($"Error during GetAddQuery {e.Message}, SQL:{sql}");
                throw;
            }
            finally
            {
                // Passed to Memory.ReleaseComObject on both the success path and the rethrow path.
                Memory.ReleaseComObject(record);
            }
        }

        /// <summary>
        /// Same as GetAddQuery, but uses U_UpdateQuery. It also returns every column's name, type
        /// and value for each row in sapTypes.
        /// </summary>
        public List<RequestFields> GetUpdateQuery(string transactiontype, string docentry, string printercode, out List<List<DictionaryKeyValue>> dynamicParameters, out List<List<DictionaryKeyObject>> sapTypes)
        {
            dynamicParameters = new List<List<DictionaryKeyValue>>();
            sapTypes = new List<List<DictionaryKeyObject>>();
            Recordset record = null;
            List<RequestFields> RequestFields = new List<RequestFields>();
            string sql = "";
            try
            {
                record = DICompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                string selectSQL = Queries.GetUpdateQuery(transactiontype);
                record.DoQuery(selectSQL);
                // Fields and the U_UpdateQuery field are held until the loop ends and then
                // released before the return.
                Fields fields = record.Fields;
                Field q = fields.Item("U_UpdateQuery");
                sql = q.Value.ToString();
                logger.Debug($"GetUpdateQuery(transactiontype[{transactiontype}],docentry[{docentry}],printercode[{printercode}]");
                // Same quote doubling and placeholder substitution as GetAddQuery. The composed
                // text is logged after it has run.
                string sqlComposed = sql.Replace("@list_of_cols_val_tab_del", docentry?.Replace("'", "''"));
                record.DoQuery(sqlComposed);
                logger.Debug(sqlComposed);
                logger.Debug($"Record count [{record.RecordCount}]");

                while (!record.EoF)
                {
                    List<DictionaryKeyValue> lstDyn = getDynamicParameters(record);
                    dynamicParameters.Add(lstDyn);
                    ValidateMapParameters(ref record);
                    RequestFields.Add(MapParameters(ref record));
                    // sapTypes[i] lines up with the returned item i and dynamicParameters[i]. It
                    // lists every column, including the fixed ones.
                    if (sapTypes != null)
                        sapTypes.Add(getRecordSetTypes(ref record));
                    string printerFromSQL = RequestFields.Last().PrinterName.Trim();
                    logger.Debug($"Printer: printercode [{printercode}], printer from sql [{printerFromSQL}]");
                    if (string.IsNullOrEmpty(printercode) || (!printerFromSQL.Equals(PRINTER, StringComparison.CurrentCultureIgnoreCase) && !String.IsNullOrEmpty(printerFromSQL)))
                    {
                        logger.Debug($"Change printer code from SQL to [{printerFromSQL}]");
                        printercode = printerFromSQL;
                    }
                    RequestFields.Last().PrinterName = printercode;
                    record.MoveNext();
                }
                Memory.ReleaseComObject(q);
                Memory.ReleaseComObject(fields);
                return RequestFields;
            }
            catch (Exception e)
            {
                logger.Error($"Error during GetUpdateQuery {e.Message}, SQL:{sql}");
                throw;
            }
            finally
            {
                Memory.ReleaseComObject(record);
            }
        }

        /// <summary>
        /// Returns the composed update SQL without running it, using the same quote doubling and
        /// placeholder replacement as GetUpdateQuery. Errors are logged with the raw SQL and
        /// rethrown.
        /// </summary>
        public string GetUpdateQueryWithKey(string transactiontype, string docentry, string printercode)
        {
            Recordset record = null;
            string sql = "";
            try
            {
                record = DICompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                string selectSQL = Queries.GetUpdateQuery(transactiontype);
                record.DoQuery(selectSQL);
                var q = record.Fields.Item("U_UpdateQuery");
                sql = q.Value.ToString();
                logger.Debug($"GetUpdateQuery(transactiontype[{transactiontype}],docentry[{docentry}],printercode[{printercode}]");
                logger.Debug(sql);
                return sql.Replace("@list_of_cols_val_tab_del", docentry?.Replace("'", "''"));
            }
            catch (Exception e)
            {
                logger.Error($"Error during GetUpdateQuery {e.Message}, SQL:{sql}");
                throw;
            }
            finally
            {
                Memory.ReleaseComObject(record);
            }
        }

        /// <summary>
        /// Matches on the enum member name from Type.ToString(). For example, db_Float gives
        /// "Numeric" and db_Memo gives "String"; any type not listed also gives "String".
        /// </summary>
        public string GetTypeNameByField(IField fieldType)
        {
            switch (fieldType.Type.ToString())
            {
                case "db_Alpha":
                case "db_Memo":
                    return "String";

                case "db_Date":
                    return "Date";

                case "db_Numeric":
                case "db_Float":
                    return "Numeric";

                default:
                    return "String";
            }
        }

        /// <summary>
        /// Checks the runtime type of the value. int, float and decimal give "Numeric" and DateTime
        /// gives "Date". Types not listed, such as double or long, fall through to "String".
        /// </summary>
        public string GetTypeNameByDynamic(dynamic dynamic)
        {
            if (dynamic is string)
                return "String";

            if (dynamic is int || dynamic is float || dynamic is decimal)
                return "Numeric";

            if (dynamic is DateTime)
                return "Date";

            return "String";
        }

        #region F pryvate

        /// <summary>
        /// Builds one name/type/value entry for a column. Convert.ToString turns a null value into
        /// an empty string.
        /// </summary>
        private DictionaryKeyValue getDynamicParametr(Field field)
        {
            DictionaryKeyValue dkv = new DictionaryKeyValue();
            dkv.ParameterKey = field.Name;
            dkv.ParameterType = this.GetTypeNameByField(field);
            string valueFromField = Convert.ToString((object)field.Value);
            // Only over-long values are trimmed. A 120-character value keeps characters 0 to 99
            // and then loses any trailing spaces.
            if (valueFromField != null && valueFromField.Length > MAX_LENGTH_VALUE_DETAILS)
            {
                valueFromField = valueFromField.Substring(0, MAX_LENGTH_VALUE_DETAILS).Trim();
            }
            dkv.ParameterValue = valueFromField;
            return dkv;
        }

        /// <summary>
        /// Columns whose names are not in the fixed list become dynamic parameters. List.Contains
        /// compares exactly and is case-sensitive, unlike isFieldsExist. WhsCode and Branch are not
        /// listed, so they appear both here and in RequestFields.
        /// </summary>
        private List<DictionaryKeyValue> getDynamicParameters(Recordset recordSet)
        {
            List<string> fixFieldName = new List<string>()
            { "EmpID", "DocumentType" , "DocumentKey" ,"DocumentSubKey" , PRINTER ,"CompanyDatabase" , "CompanyName" , "Header" , "ItemCode", "Quantity" ,
                "Requester" , "TransactionType" , "UoM", "UserSign" , "Weight", "EmployeeCode","CardCode","DistNumber","DocEntry","DocLine","DocType","TransactionType"};

            List<DictionaryKeyValue> lstDyn = new List<DictionaryKeyValue>();
            for (int index = 0; index < recordSet.Fields.Count; ++index)
            {
                string fieldName = recordSet.Fields.Item(index).Name;
                if (!fixFieldName.Contains(fieldName))
                {
                    lstDyn.Add(this.getDynamicParametr(recordSet.Fields.Item(index)));
                }
            }
            return lstDyn;
        }

        /// <summary>
        /// Uppercases both names with the invariant culture and scans every column, so "itemcode"
        /// matches "ItemCode".
        /// </summary>
        private bool isFieldsExist(ref Recordset recordSet, String fieldName)
        {
            string fieldNameFromFunction = fieldName.ToUpper(CultureInfo.InvariantCulture);
            for (int index = 0; index < recordSet.Fields.Count; ++index)
            {
                string fieldItemName = recordSet.Fields.Item(index).Name.ToUpper(CultureInfo.InvariantCulture);
                if (fieldNameFromFunction.Equals(fieldItemName))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Records each column's name, its DI field type and its raw current value, in column
        /// order.
        /// </summary>
        private List<DictionaryKeyObject> getRecordSetTypes(ref Recordset recordSet)
        {
            List<DictionaryKeyObject> lstDyn = new List<DictionaryKeyObject>();
            for (int index = 0; index < recordSet.Fields.Count; ++index)
            {
                DictionaryKeyObject dkv = new DictionaryKeyObject();
                dkv.ParameterKey = recordSet.Fields.Item(index).Name;
                dkv.ParameterValue = recordSet.Fields.Item(index).Type;
                dkv.ParameterValueEx = recordSet.Fields.Item(index).Value;
                lstDyn.Add(dkv);
            }
            return lstDyn;
        }

        /// <summary>
        /// Checks every required name before failing, so one exception lists all missing columns in
        /// list order. For example, missing Weight and UoM gives "Fields [UoM,Weight] not exist in
        /// recordset". When it returns at all, it returns true. Printer, WhsCode and Branch are not
        /// required here.
        /// </summary>
        private bool ValidateMapParameters(ref Recordset recordSet)
        {
            List<string> fieldsList = new List<string>();

            List<string> mapFields = new List<string>(){ "CompanyDatabase" , "Header" , "ItemCode", "Quantity" , "Quantity" ,
                "Requester" , "TransactionType" , "UoM", "UserSign" , "Weight","EmpID","CardCode","DistNumber","DocumentKey",
                "DocumentSubKey" , "DocumentType"} ;
            foreach (string mapFieldName in mapFields)
            {
                if (!isFieldsExist(ref recordSet, mapFieldName))
                {
                    fieldsList.Add(mapFieldName);
                }
            }

            if (fieldsList.Count > 0)
                throw new Exception(string.Format("Fields [{0}] not exist in recordset", string.Join(",", fieldsList.ToArray())));

            return fieldsList.Count == 0;
        }

        /// <summary>
        /// Each property is assigned in its own try block, so one bad column only leaves that
        /// property at its default and logs at debug level, and the rest still map. Field values
        /// are dynamic, so a type mismatch surfaces at run time and is caught. Empty strings are
        /// replaced: Header becomes "Y", and ItemCode, UoM, CardCode, DistNumber and DocType become
        /// "empty".
        /// </summary>
        private RequestFields MapParameters(ref Recordset recordSet)
        {
            RequestFields requestFields = new RequestFields();
            const string fieldNotExist = "empty";
            const string header = "Y";

            try
            {
                try
                {
                    requestFields.CompanyName = recordSet.Fields.Item("CompanyDatabase").Value;
                }
                catch (Exception ex)
                {
                    logger.Debug("MapParameters error cast CompanyName [{0}]: {1}", recordSet.Fields.Item("CompanyDatabase").Value, ex.Message);
                }

                try
                {
                    requestFields.Header = recordSet.Fields.Item("Header").Value == "" ? header : recordSet.Fields.Item("Header").Value;
                }
                catch (Exception ex)
                {
                    logger.Debug("MapParameters error cast Header [{0}]: {1}", recordSet.Fields.Item("Header").Value, ex.Message);
                }

                try
                {
                    requestFields.ItemCode = recordSet.Fields.Item("ItemCode").Value == "" ? fieldNotExist : recordSet.Fields.Item("ItemCode").Value;
                }
                catch (Exception ex)
                {
                    logger.Debug("MapParameters error cast ItemCode [{0}] {1}", recordSet.Fields.Item("ItemCode").Value, ex.Message);
                }

                try
                {
                    // Converts through ToString and decimal.Parse with the current culture. A
                    // value that won't parse leaves Quantity at 0.
                    requestFields.Quantity = decimal.Parse(recordSet.Fields.Item("Quantity").Value.ToString());
                }
                catch (Exception ex)
                {
                    logger.Debug("MapParameters error cast Quantity [{0}]: {1}", recordSet.Fields.Item("Quantity").Value, ex.Message);
                }

                try
                {
                    requestFields.Requester = recordSet.Fields.Item("Requester").Value;
                }
                catch (Exception ex)
                {
                    logger.Debug("MapParameters error cast Requester [{0}]: {1}", recordSet.Fields.Item("Requester").Value, ex.Message);
                }

                try
                {
                    requestFields.TransactionType = recordSet.Fields.Item("TransactionType").Value;
                }
                catch (Exception ex)
                {
                    logger.Debug("MapParameters error cast TransactionType [{0}] {1}", recordSet.Fields.Item("TransactionType").Value, ex.Message);
                }

                try
                {
                    requestFields.UoM = recordSet.Fields.Item("UoM").Value == "" ? fieldNotExist : recordSet.Fields.Item("UoM").Value;
                }
                catch (Exception)
                {
                    logger.Debug("MapParameters error cast UoM [{0}]", recordSet.Fields.Item("UoM").Value);
                }

                try
                {
                    requestFields.UserSign = recordSet.Fields.Item("UserSign").Value;
                }
                catch (Exception)
                {
                    logger.Debug("MapParameters error cast UserSign [{0}]", recordSet.Fields.Item("UserSign").Value);
                }

                try
                {
                    // Parsed the same way as Quantity; a parse failure leaves Weight at 0.
                    requestFields.Weight = decimal.Parse(recordSet.Fields.Item("Weight").Value.ToString());
                }
                catch (Exception)
                {
                    logger.Debug("MapParameters error cast Weight [{0}]", recordSet.Fields.Item("Weight").Value);
                }

                try
                {
                    requestFields.EmployeeCode = recordSet.Fields.Item("EmpID").Value;
                }
                catch (Exception)
                {
                    logger.Debug("MapParameters error cast EmployeeCode [{0}]", recordSet.Fields.Item("EmpID").Value);
                }

                try
                {
                    requestFields.CardCode = recordSet.Fields.Item("CardCode").Value == "" ? fieldNotExist : recordSet.Fields.Item("CardCode").Value;
                }
                catch (Exception)
                {
                    logger.Debug("MapParameters error cast CardCode [{0}]", recordSet.Fields.Item("CardCode").Value);
                }

                try
                {
                    requestFields.DistNumber = recordSet.Fields.Item("DistNumber").Value == "" ? fieldNotExist : recordSet.Fields.Item("DistNumber").Value;
                }
                catch (Exception)
                {
                    logger.Debug("MapParameters error cast DistNumber [{0}]", recordSet.Fields.Item("DistNumber").Value);
                }
                try
                {
                    requestFields.DocEntry = recordSet.Fields.Item("DocumentKey").Value;
                }
                catch (Exception)
                {
                    logger.Debug("MapParameters error cast DocEntry [{0}]", recordSet.Fields.Item("DocumentKey").Value);
                }
                try
                {
                    requestFields.DocLine = recordSet.Fields.Item("DocumentSubKey").Value;
                }
                catch (Exception)
                {
                    logger.Debug("MapParameters error cast DocLine [{0}]", recordSet.Fields.Item("DocumentSubKey").Value);
                }
                try
                {
                    requestFields.DocType = recordSet.Fields.Item("DocumentType").Value == "" ? fieldNotExist : recordSet.Fields.Item("DocumentType").Value;
                }
                catch (Exception)
                {
                    logger.Debug("MapParameters error cast DocType [{0}]", recordSet.Fields.Item("DocumentType").Value);
                }

                try
                {
                    // The raw column value is kept here. GetAddQuery and GetUpdateQuery trim it
                    // and may replace it with the caller's printer code.
                    requestFields.PrinterName = recordSet.Fields.Item(PRINTER).Value;
                }
                catch (Exception)
                {
                    logger.Debug("MapParameters error cast Printer [{0}]", recordSet.Fields.Item(PRINTER).Value);
                }

                try
                {
                    // WhsCode is optional. A missing column makes Item throw, and the catch sets
                    // "empty", just as a null or empty value does.
                    requestFields.WhsCode = string.IsNullOrEmpty(recordSet.Fields.Item("WhsCode").Value) ? fieldNotExist : recordSet.Fields.Item("WhsCode").Value;
                }
                catch (Exception)
                {
                    requestFields.WhsCode = fieldNotExist;
                }
                try
                {
                    // Branch follows the same optional rule as WhsCode: a missing column, null or
                    // empty value all give "empty".
                    requestFields.Branch = string.IsNullOrEmpty(recordSet.Fields.Item("Branch").Value) ? fieldNotExist : recordSet.Fields.Item("Branch").Value;
                }
                catch (Exception)
                {
                    requestFields.Branch = fieldNotExist;
                }
            }
            catch (Exception)
            {
                logger.Debug("MapParameters error", recordSet.Fields.Item("DocumentType").Value);
            }
            return requestFields;
        }

        /// <summary>
        /// Returns -666 without querying when UserName is "manager". It also returns -666 when the
        /// USERID value is not an integer or the query fails. The local variable hides the
        /// property; SetInfo stores the result.
        /// </summary>
        private int GetUserCode()
        {
            Recordset record = null;
            int UserID = -666;
            if (UserName != "manager")
            {
                try
                {
                    record = DICompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                    record.DoQuery(Queries.GetUserQuery(UserName));
                    var vid = record.Fields.Item("USERID").Value.ToString();
                    int userid;
                    if (int.TryParse(vid, out userid))
                    {
                        UserID = userid;
                    }
                }
                catch (Exception e)
                {
                    logger.Error("Error during GetUserCode " + e.Message);
                }
                finally
                {
                    Memory.ReleaseComObject(record);
                }
            }
            return UserID;
        }

        /// <summary>
        /// Returns the user's DfltsGroup value, or an empty string when the query fails.
        /// </summary>
        private string GetUserSettingsName()
        {
            Recordset record = null;
            string UserSettingsName = string.Empty;
            try
            {
                record = DICompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                record.DoQuery(Queries.GetUserSettingsName(UserName));
                UserSettingsName = record.Fields.Item("DfltsGroup").Value.ToString();
            }
            catch (Exception e)
            {
                logger.Error("Error during GetUserSettingsName " + e.Message);
            }
            finally
            {
                Memory.ReleaseComObject(record);
            }
            return UserSettingsName;
        }

        /// <summary>
        /// Keyed by the UserSettingsName property, so the settings name must already be stored, as
        /// LoadDefaultPrinter does. Returns an empty string on error.
        /// </summary>
        private string GetUserPrinterFromSettings()
        {
            Recordset record = null;
            string UserPrinter = string.Empty;
            try
            {
                record = DICompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                record.DoQuery(Queries.GetUserPrinterFromSettings(UserSettingsName));
                UserPrinter = record.Fields.Item("U_UserPrinter").Value;
            }
            catch (Exception e)
            {
                logger.Error("Error during GetUserPrinterFromSettings" + e.Message);
            }
            finally
            {
                Memory.ReleaseComObject(record);
            }
            return UserPrinter;
        }

        /// <summary>
        /// Skips the query when UserID is -666 and returns -666. Otherwise it parses the "Result"
        /// column. For example, UserID 5 with Result "17" gives 17, and a non-numeric Result keeps
        /// -666.
        /// </summary>
        private int GetEmployeeCode()
        {
            int employeeID;
            int defaultEmployee = -666;
            if (UserID == defaultEmployee)
                return defaultEmployee;
            Recordset recordSet = null;
            try
            {
                recordSet = this.DICompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                recordSet.DoQuery(Queries.GetEmployee(this.UserID));
                var _empid = recordSet.Fields.Item("Result").Value;
                if (Int32.TryParse(_empid.ToString(), out employeeID))
                {
                    defaultEmployee = employeeID;
                }
            }
            catch (Exception ex)
            {
                logger.Error("Error getting empid " + ex.Message);
            }
            finally
            {
                Memory.ReleaseComObject(recordSet);
            }
            return defaultEmployee;
        }

        /// <summary>
        /// Reads U_PrintingServer from the query result, or returns an empty string when the query
        /// fails.
        /// </summary>
        private string GetWebAddress()
        {
            Recordset record = null;
            string WebAddress = string.Empty;
            try
            {
                record = DICompany.GetBusinessObject(BoObjectTypes.BoRecordset);
                record.DoQuery(Queries.GetWebAddress());
                WebAddress = record.Fields.Item("U_PrintingServer").Value;
            }
            catch (Exception e)
            {
                logger.Error("Error during GetUserPrinterFromSettings" + e.Message);
            }
            finally
            {
                Memory.ReleaseComObject(record);
            }
            return WebAddress;
        }

        /// <summary>
        /// Reads the app setting case-insensitively: "TRUE" gives true, while a missing setting or
        /// any other text such as "yes" gives false.
        /// </summary>
        private bool IsLogApplicationFormDataEvent()
        {
            var log_Application_FormDataEvent = System.Configuration.ConfigurationManager.AppSettings.Get("Log_Application_FormDataEvent");
            if (!string.IsNullOrEmpty(log_Application_FormDataEvent) && log_Application_FormDataEvent.Equals("true", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Aborts the reload thread before releasing the DI company, so the thread does not query
        /// through a released company object. It then releases the UI application.
        /// </summary>
        public void Dispose()
        {
            this.TriggerCheckThread.Abort();
            this.TriggerCheckThread = null;
            Memory.ReleaseComObject(diCompany);
            Memory.ReleaseComObject(SBO_Application);
        }

        #endregion F pryvate
    }
}
