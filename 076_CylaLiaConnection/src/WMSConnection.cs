/*
 * Opens and holds one DI API company session for a given server, database and user, and runs SQL
 * against it through the session token. The constructor calls InitCore2Connection, which connects
 * a CoreCompany, stores its token once, then sets up the data layers, the core initializer and,
 * when the ProcessForce tables exist, a ProcessForce company. Every later member reaches the
 * database through that token, either via Company or via a QueryManager. Errors are mostly logged,
 * passed to ExceptionConnectionManager and turned into a default result rather than thrown. Two
 * static caches, keyed by company database, hold whether ProcessForce and serialization are
 * installed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.ConfigurationWMS;
using CylaLia.Core2;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.SAP;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using NLog;
using Version = System.Version;

namespace CylaLia.Connection
{
    /// <summary>
    /// Holds connection settings and a token-bound session. Construction never throws for
    /// connection failures, so callers should check Token, Connected or InitErrorMessage
    /// afterwards.
    /// </summary>
    public class WMSConnection
    {
        /// <summary>
        /// Static, so all instances log through the same class logger.
        /// </summary>
        private static Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Static and keyed by CompanyDB, so every instance in the process shares it. Once a
        /// database is cached its answer is never queried again.
        /// </summary>
        private static Dictionary<string, bool> SerializationEnabledCache = new Dictionary<string, bool>();
        /// <summary>
        /// Same sharing rule as SerializationEnabledCache: one entry per company database for the
        /// life of the process.
        /// </summary>
        private static Dictionary<string, bool> PFInstalledCache = new Dictionary<string, bool>();
        /// <summary>
        /// Starts empty so the Token setter can tell whether a token was already assigned.
        /// </summary>
        private string _token = "";
        /// <summary>
        /// Per-instance cache for MOR5TableName; empty means the name has not been worked out yet.
        /// </summary>
        private string _mor5TableName = string.Empty;

        /// <summary>
        /// Stores the credentials and then connects right away. Pass skipPFInit as true to leave
        /// PFCompany null even when ProcessForce is installed.
        /// </summary>
        public WMSConnection(CoreInfo coreInfo, string user, string pass, string serverName, string databaseName, string wmsUserName = "", bool skipPFInit = false)
        {
            CoreInfo = coreInfo;
            UserName = user;
            WMSUserName = wmsUserName;
            Password = pass;
            ServerName = serverName;
            DatabaseName = databaseName;
            // Read once from configuration when the object is built; later configuration changes
            // do not affect this instance.
            StopServiceLostConnection = WMSConfiguration.Manager.StopServerWhenSAPDIConnectionLost;
            SkipPFCompanyInitialization = skipPFInit;
           
            // Runs last because it reads every property set above. Any failure is caught inside it
            // and recorded in InitErrorMessage.
            InitCore2Connection();
        }

        public string UserName { get; private set; }
        public string WMSUserName { get; private set; }
        public  string Password { get; private set; }
        public string ServerName { get; private set; }
        public string DatabaseName { get; private set; }
        public SAPbobsCOM.BoSuppLangs Language { get; private set; }
        public BoSuppLangs LanguageCore2 { get; private set; }
        public CoreInfo CoreInfo { get; set; }
        /// <summary>
        /// Set only when InitCore2Connection catches an exception; it holds the message followed by
        /// the inner exception's text, if any.
        /// </summary>
        public string InitErrorMessage { get; private set; }
        
        public Logger Log => _logger;
        public bool StopServiceLostConnection { get; }
        
        /// <summary>
        /// Checked in InitCore2Connection together with IsPFInstalled before a ProcessForce company
        /// is created.
        /// </summary>
        private bool SkipPFCompanyInitialization { get; set; }
        
        /// <summary>
        /// Checks the stored credentials against the database. With a token, the existing session
        /// is reused. Without one, a temporary company is built, connected and released. Any
        /// exception in the temporary path gives aturDBErrors.
        /// </summary>
        public SAPbobsCOM.AuthenticateUserResultsEnum GetAuthenticateUserResults()
        {
            SAPbobsCOM.Company oCompany;
            SAPbobsCOM.AuthenticateUserResultsEnum result;
            
            // A non-empty token means InitCore2Connection already connected, so the live company
            // is asked directly and no new login is made.
            if (!string.IsNullOrEmpty(Token))
            {
                result = (SAPbobsCOM.AuthenticateUserResultsEnum)((SAPbobsCOM.Company)Company.GetCompany()).AuthenticateUser(UserName, Password);  
                oCompany = (SAPbobsCOM.Company)Company.GetCompany();
            }
            else
            {
                SAPbobsCOM.Recordset rsServerTime = null;

                // A separate COM object used only for this check; the finally block releases it
                // whether or not Connect succeeds.
                oCompany = new SAPbobsCOM.Company();

                try
                {
                    oCompany.Server = ServerName;
                    oCompany.SLDServer = WMSConfiguration.Manager.SLDServerSAP;
                    oCompany.UserName = UserName;
                    oCompany.Password = Password;
                    oCompany.CompanyDB = DatabaseName;
                    // Fixed to English here, like the CoreCompany in InitCore2Connection.
                    oCompany.language = SAPbobsCOM.BoSuppLangs.ln_English;

                    oCompany.DbServerType = (SAPbobsCOM.BoDataServerTypes)WMSConfiguration.Manager.DbServerType;
                    oCompany.Connect();
                    result = oCompany.AuthenticateUser(UserName, Password);

                }
                catch (Exception ex)
                {
                    // Connection failures and authentication failures both end up as this single
                    // result; the real exception only goes to the log.
                    result = SAPbobsCOM.AuthenticateUserResultsEnum.aturDBErrors;
                    Log.Error(ex);
                }
                finally
                {
                    if (rsServerTime != null)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(rsServerTime);
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(rsServerTime);
                        rsServerTime = null;
                    }

                    // Releases the temporary COM company at once instead of waiting for garbage
                    // collection; oCompany is always set at this point because it is created
                    // before the try.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(oCompany);
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(oCompany);
                    oCompany = null;
                }
            }

            // Drops the enum prefix for the log, so aturDBErrors is written as "AuthenticateUser -
            // DBErrors".
            _logger.Error("AuthenticateUser - " + result.ToString().Replace("atur", ""));
            return result;
        }

        
            /// <summary>
            /// Connects in a fixed order: library setup, CoreCompany connect, token, export mode,
            /// first data layer, database type, core initializer, optional ProcessForce company,
            /// then the second data layer. A failure at any step stops the rest and is logged, not
            /// thrown.
            /// </summary>
            public void InitCore2Connection()
            {
                try
                {
                    // Must run before CoreCompany is created so that the loader and transaction
                    // invoker are in place.
                    Core2InitializeLibrary();

                    var company = new CoreCompany()
                    {
                        Server = ServerName,
                        SLDServer = WMSConfiguration.Manager.SLDServerSAP,
                        UserName = UserName,
                        Password = Password,
                        CompanyDB = DatabaseName,
                        Language = BoSuppLangs.ln_English,
                        ServerType = ((BoDataServerTypes)WMSConfiguration.Manager.DbServerType)
                    };

                    var result = company.Connect();
                    // A non-"Success" result is only logged; whether to continue depends on the
                    // token check below.
                    if (!result.Equals("Success"))
                    {
                        _logger.Info(result);
                    }

                    // Token can be set only once, so a second call to InitCore2Connection on a
                    // connected instance throws here and lands in the catch.
                    Token = company.Token;

                    // An empty token means the connect failed. Everything after this is skipped,
                    // so PFCompany stays null and the data layers stay uninitialized.
                    if (String.IsNullOrEmpty(Token))
                        return;
                    Company.XmlExportType = BoXmlExportTypes.xet_ExportImportMode;
                    
                    // The license setting is "host" or "host:port". For "lic01:30000" this gives
                    // lic01 and 30000; for "lic01" the port falls back to 30002. Parts after a
                    // second colon are ignored.
                    var licenseComponents = WMSConfiguration.Manager.LicenseServerCylaLia.Split(':');
                    var licenseServer = licenseComponents[0];
                    var licensePort = licenseComponents.Length == 1 ? "30002" : licenseComponents[1];

                    // The first of two data-layer setups that take the same token, server and
                    // port; the second, from the other namespace, follows the ProcessForce step.
                    DataLayer.InitializeConnectionSilent(Token, licenseServer, licensePort);

                    // Chosen from configuration, not from the connected company; IsHana, by
                    // contrast, reads Company.DbServerType.
                    if (WMSConfiguration.Manager.DbServerType == ((int)BoDataServerTypes.dst_HANADB))
                        ConnectionHolder.DbType = DatabaseType.Hana;
                    else
                        ConnectionHolder.DbType = DatabaseType.SQL;

                    ConnectionHolder.InitializeEventWatcher = false;


                    CoreInitializer.Initialize(Token);

                    // IsPFInstalled queries the database through Token, so it can only run now
                    // that the connection and initializer are set up.
                    if (IsPFInstalled && !SkipPFCompanyInitialization)
                    {
                        // Stored as object and cast to IProcessForceCompany wherever it is used.
                        PFCompany = ProcessForceCompanyInitializator.CreateCompany();
                        (PFCompany as IProcessForceCompany).Connect(Token);
                    }

                    CylaLia.Core.DI.Database.DataLayer.InitializeConnectionSilent(Token, licenseServer, licensePort);

                    _logger.Info("CylaLia DataLayer state: " + CylaLia.Core.DI.Database.DataLayer.GetLayerState(Token));
                }
                catch (Exception e)
                {
                    // Concatenating a null InnerException adds nothing, so the message then ends
                    // in a trailing space.
                    InitErrorMessage = e.Message + " " + e.InnerException;
                    _logger.Error(e);
                    // Passes the exception to the shared handler, which receives this instance
                    // along with the exception.
                    ExceptionConnectionManager.Manager.CheckException_HRESULT(this, e);
                }
            }

            /// <summary>
            /// Prepares library-wide state before any CoreCompany is connected.
            /// </summary>
            protected void Core2InitializeLibrary()
            {
                CoreManager.InitializeLibrary(CoreInfo);

                // The loader is global and set only once; later instances keep the first loader.
                if (CylaLiaBaseLayer.Loader == null)
                    CylaLiaBaseLayer.Loader = new SAPDIAPILoader();

                // Unlike the loader, the transaction invoker is replaced every time this runs.
                TransactionManager.SetTransactionIvoker(new TransactionInvoker());
            }
        
        

        /// <summary>
        /// Identifies this session in every ConnectionManager, ConnectionHolder, QueryManager and
        /// DataLayer call.
        /// </summary>
        public string Token
        {
            get => _token;
            protected set
            {
                // A write is rejected once a non-empty token is stored. Setting an empty value
                // does not lock it.
                if (!string.IsNullOrEmpty(_token)) throw new Exception("Token can be set only once");
                _token = value;
            }
        }

        /// <summary>
        /// Looked up from the connection manager on each access, so after Disconnect removes the
        /// token this no longer finds the session.
        /// </summary>
        public Company Company => Core2.Connection.ConnectionManager.GetCompany(Token);
        public object PFCompany { get; private set; }

        /// <summary>
        /// Decides the SQL dialect used by most queries below.
        /// </summary>
        public bool IsHana => Company.DbServerType == BoDataServerTypes.dst_HANADB;

        /// <summary>
        /// Returns a table hint to append after a table name on SQL Server; on HANA, where that
        /// hint is not valid, it returns an empty string.
        /// </summary>
        public string GetWithNoLock()
        {
            return IsHana ? string.Empty : " WITH (NOLOCK)";
        }

        /// <summary>
        /// On HANA CURRENT_DATE has no time part, while GETDATE on SQL Server includes the current
        /// time.
        /// </summary>
        public DateTime GetTodayDate()
        {
            return IsHana ? this.ExecuteScalar<DateTime>("SELECT CURRENT_DATE FROM DUMMY") : this.ExecuteScalar<DateTime>("SELECT GETDATE()");
        }

        /// <summary>
        /// False when there is no token or when asking the company throws. The exception goes to
        /// the shared handler instead of to the caller.
        /// </summary>
        public bool Connected
        {
            get
            {
                try
                {
                    return !string.IsNullOrEmpty(Token) && Company.Connected;
                }
                catch (Exception ex)
                {
                    ExceptionConnectionManager.Manager.CheckException_HRESULT(this, ex);
                }

                return false;
            }
        }

        public bool IsPFInstalled
        {
            get
            {
                try
                {
                    var hanaCountQuery = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = N'@CT_PF_CONFIG'";
                    var msSqlCountQuery = "SELECT COUNT(*) FROM \"PUBLIC\".\"TABLES\" T0 WHERE T0.\"SCHEMA_NAME\" = '{0}' AND T0.\"TABLE_NAME\" = '@CT_PF_CONFIG'";

                    // Returns the cached answer for this database, so a later install or removal
                    // is not seen by this process.
                    if (PFInstalledCache.ContainsKey(Company.CompanyDB))
                    {
                        PFInstalledCache.TryGetValue(Company.CompanyDB, out bool ret1);
                        return ret1;
                    }
                    var res = 0;

                    // On HANA the count comes from the PUBLIC.TABLES view, limited to the schema
                    // named after CompanyDB. Otherwise INFORMATION_SCHEMA.TABLES of the current
                    // database is used.
                    if (IsHana)
                        res = this.ExecuteScalar<int>(string.Format(msSqlCountQuery, Company.CompanyDB));
                    else
                        res = this.ExecuteScalar<int>(hanaCountQuery);                    
                    
                    // Requires a count of exactly 1; a count of 0 or 2 both give false.
                    bool ret = res == 1; 
                    // Add throws if another call stored the same key in the meantime; the catch
                    // then logs it and returns false.
                    PFInstalledCache.Add(Company.CompanyDB, ret);
                    return ret;
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Error IsPFInstalled");
                    ExceptionConnectionManager.Manager.CheckException_HRESULT(this, ex);
                }

                return false;
            }
        } //returns if the PF DB is installed in the currently logged database


        public bool IsSerializationInstalled
        {
            get
            {
                try
                {
                    var hanaCountQuery = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = N'@CT_SR_OSMD'";
                    var msSqlCountQuery = "SELECT COUNT(*) FROM \"PUBLIC\".\"TABLES\" T0 WHERE T0.\"SCHEMA_NAME\" = '{0}' AND T0.\"TABLE_NAME\" = '@CT_SR_OSMD'";

                    if (SerializationEnabledCache.ContainsKey(Company.CompanyDB))
                    {
                        SerializationEnabledCache.TryGetValue(Company.CompanyDB, out bool ret1);
                        return ret1;
                    }
                    var res = 0;
                    if (IsHana)
                        res = this.ExecuteScalar<int>(string.Format(msSqlCountQuery, Company.CompanyDB));
                    else
                        res = this.ExecuteScalar<int>(hanaCountQuery);

                    bool ret = res == 1; 
                    SerializationEnabledCache.Add(Company.CompanyDB, ret);
                    return ret;
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Error IsSerializationInstalled");
                    ExceptionConnectionManager.Manager.CheckException_HRESULT(this, ex);
                }

                return false;
            }
        } 
        
        public bool IsWMSInstalled
        {
            get
            {
                try
                {
                    var hanaCountQuery = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = N'@CT_WMS_CONFIG'";
                    var msSqlCountQuery = "SELECT COUNT(*) FROM \"PUBLIC\".\"TABLES\" T0 WHERE T0.\"SCHEMA_NAME\" = '{0}' AND T0.\"TABLE_NAME\" = '@CT_WMS_CONFIG'";

                    var res = 0;
                    if (IsHana)
                        res = this.ExecuteScalar<int>(string.Format(msSqlCountQuery, Company.CompanyDB));
                    else
                        res = this.ExecuteScalar<int>(hanaCountQuery);
               
                    bool ret = res == 1;
                    return ret;
                }
                catch (Exception ex)
                {
                    this.Log.Error(ex, "Error IsPFInstalled");
                    ExceptionConnectionManager.Manager.CheckException_HRESULT(this, ex);
                }

                return false;
            }
        }
        /// <summary>
        /// Picks one of two spellings of the table name based on DbPFVersion and keeps the result
        /// for this instance.
        /// </summary>
        public string MOR5TableName
        {
            get
            {
                // After the first successful call the version is not read again.
                if (!string.IsNullOrEmpty(_mor5TableName))
                    return _mor5TableName;
                // Is 0 when ProcessForce is not installed or the value cannot be read, which leads
                // to "@CT_PF_MOR5".
                var dbVersion = DbPFVersion; 
                // Below 4.0 the switch point is 3.9916: 3.995 gives "CT_PF_MOR5", while 3.99 gives
                // "@CT_PF_MOR5".
                if(dbVersion < 4.0)
                {
                    if (dbVersion >= 3.9916)
                    {
                        _mor5TableName = "CT_PF_MOR5";
                    }
                    else
                    {
                        _mor5TableName = "@CT_PF_MOR5";
                    }
                    return _mor5TableName;
                }

                // From 4.0 up the switch point is 4.4391: 4.2 gives "@CT_PF_MOR5" and 4.5 gives
                // "CT_PF_MOR5".
                if(dbVersion >= 4.4391)
                {
                    _mor5TableName = "CT_PF_MOR5";
                }
                else
                {
                    _mor5TableName = "@CT_PF_MOR5";
                }
                return _mor5TableName;
            }

        } 
        /// <summary>
        /// Reads U_DbVer from the ProcessForce config table and parses it with the invariant
        /// culture. Not installed, no row, or text that cannot be parsed all give 0.
        /// </summary>
        public double DbPFVersion //PF Version based on database version
        {
            get
            {
                try
                {
                    // Each call goes through IsPFInstalled, which is cached, and then runs the
                    // version query again.
                    if (IsPFInstalled)
                    {
                        var dbver = 0.0;

                        var dbVerQuery = string.Format("SELECT \"U_DbVer\" FROM \"@CT_PF_CONFIG\" ");
                        var dbVerStr = this.ExecuteScalar<string>(dbVerQuery);
                        // A failed parse leaves dbver at 0; an empty string, which ExecuteScalar
                        // returns when there is no row, also ends as 0.
                        double.TryParse(dbVerStr, NumberStyles.Any, CultureInfo.InvariantCulture, out dbver);
                        return dbver;
                    }

                    return 0;
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Error DbPFVersion");
                    ExceptionConnectionManager.Manager.CheckException_HRESULT(this, ex);
                }

                return 0;
            }
        } 

        /// <summary>
        /// Reads U_DbVer from the WMS config table; it is not cached, so each call runs two
        /// queries.
        /// </summary>
        public double DbWMSVersion
        {
            get
            {
                try
                {
                    if (IsWMSInstalled)
                    {
                        var dbver = 0.0;

                        var dbVerQuery = string.Format("SELECT \"U_DbVer\" FROM \"@CT_WMS_CONFIG\" ");
                        // Commas become dots before parsing, so "2,15" is read as 2.15; an empty
                        // result parses to 0.
                        double.TryParse(this.ExecuteScalar<string>(dbVerQuery).Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out dbver);
                        return dbver;
                    }

                    return 0;
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Error DbWMSVersion");
                    ExceptionConnectionManager.Manager.CheckException_HRESULT(this, ex);
                }

                return 0;
            }
        }

        /// <summary>
        /// True when the database version is at least the configured version: configured 2.5 and
        /// database 2.5 gives true, database 2.4 gives false. A missing WMS config table reads as
        /// 0.
        /// </summary>
        public bool IfCurrentDbWMSVer()
        {
            if (WMSConfiguration.DateBase.Version > DbWMSVersion)
                return false;

            return true;
        }

        /// <summary>
        /// Checks for a table with the same dialect split as IsPFInstalled, but with the name given
        /// by the caller and no caching.
        /// </summary>
        public bool TableExist(string tableName)
        {
            try
            {
                // Doubles single quotes so the name stays inside the SQL literal: O'Brien becomes
                // O''Brien. A null name is added as empty text.
                var safeTableName = tableName?.Replace("'", "''");
                var hanaCountQuery = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = N'" + safeTableName + "'";
                var msSqlCountQuery = "SELECT COUNT(*) FROM \"PUBLIC\".\"TABLES\" T0 WHERE T0.\"SCHEMA_NAME\" = '" + Company.CompanyDB + "' AND T0.\"TABLE_NAME\" = '" + safeTableName + "'";

                var res = 0;
                // The HANA query also limits the match to the schema named after CompanyDB.
                if (IsHana)
                    res = this.ExecuteScalar<int>(msSqlCountQuery);
                else
                    res = this.ExecuteScalar<int>(hanaCountQuery);

                // Exactly one match is needed; an error anywhere returns false after it is logged.
                return res == 1;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error TableExist - " + tableName);
                ExceptionConnectionManager.Manager.CheckException_HRESULT(this, ex);
            }

            return false;
        }

        /// <summary>
        /// Returns column 0 of the first row, cast to T. With no rows, or on any error, it returns
        /// default(T), or an empty string when T is string.
        /// </summary>
        public T ExecuteScalar<T>(string query)
        {
            T ret =  default(T);
            
            // Callers such as IsRevisionBasedPicking call methods on the string result directly,
            // so this empty default keeps that safe from null when there are no rows.
            if (typeof(T) == typeof(String))
                ret = (T) Convert.ChangeType("", typeof(T));

            var queryManager = new QueryManager {CommandText = query};
            try
            {
                // The recordset is disposed when the using block ends, even if the cast below
                // throws.
                using (var rs = queryManager.Execute(Token))
                {
                    // A plain cast from object, so the field value must already be of type T; if
                    // it is not, the cast throws inside the try and the default is returned.
                    if (rs.RecordCount > 0)
                        ret = (T) rs.Fields.Item(0).Value;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error when executing query - " + query);
                ExceptionConnectionManager.Manager.CheckException_HRESULT(this, ex);
            }

            return ret;
        }

        /// <summary>
        /// Runs a statement for its side effects. Errors are logged and passed to the handler but
        /// never reach the caller.
        /// </summary>
        public void ExecuteQuery(string query)
        {
            var queryManager = new QueryManager {CommandText = query};

            try
            {
                using (var rs = queryManager.Execute(Token))
                {
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error when executing query - " + query);
                ExceptionConnectionManager.Manager.CheckException_HRESULT(this, ex);
            }
        }
        
        /// <summary>
        /// Same as ExecuteQuery, except the exception is thrown again after logging, so callers
        /// such as ExecuteQueryWithCallTransaction can react to it.
        /// </summary>
        public void ExecuteQueryThrowable(string query)
        {
            var queryManager = new QueryManager {CommandText = query};

            try
            {
                using (var rs = queryManager.Execute(Token))
                {
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error when executing query - " + query);
                ExceptionConnectionManager.Manager.CheckException_HRESULT(this, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns one page of rows as SimpleBusinessItem objects and reports the total row and
        /// page counts. Each row's properties follow the query's column order, with a row-number
        /// property added last.
        /// </summary>
        public List<SimpleBusinessItem> ExecuteList(string query, out int totalRecordCount, out int totalPagesCount, int offset, int pageSize)
        {
            var result = new List<SimpleBusinessItem>();

            var queryManager = new QueryManager {CommandText = query};

            totalRecordCount = 0;
            totalPagesCount = 0;
            try
            {
                using (var rs = queryManager.Execute(Token))
                {
                    totalRecordCount = rs.RecordCount;
                    // The page count rounds up: 25 rows with pageSize 10 gives 3 pages.
                    totalPagesCount = (int) Math.Ceiling((double) totalRecordCount / (double) pageSize);

                    // Skips the rows before the page one by one: offset 20 with 25 rows leaves
                    // rows 20 to 24.
                    for (int i = 0; i < offset; i++)
                    {
                        rs.MoveNext();
                    }

                    int recordCount = 0;
                    var fieldsCount = rs.Fields.Count;
                    while (!rs.EoF)
                    {
                        // Stops after pageSize rows even if more remain.
                        if (recordCount == pageSize)
                            break;
                        var recordResult = new SimpleBusinessItem();
                        for (int i = 0; i < fieldsCount; i++)
                        {
                            // Date, float, numeric and alpha fields get a DataType tag; any other
                            // field type is added with no DataType set.
                            var fieldType = rs.Fields.Item(i).Type;
                            if (fieldType == BoFieldTypes.db_Date)
                            {
                                recordResult.Header.Add(new BusinessProperty() {Name = rs.Fields.Item(i).Name, Value = rs.Fields.Item(i).Value, DataType = PropertyDataType.BODate});
                            }
                            else if (fieldType == BoFieldTypes.db_Float)
                            {
                                recordResult.Header.Add(new BusinessProperty() {Name = rs.Fields.Item(i).Name, Value = rs.Fields.Item(i).Value, DataType = PropertyDataType.BODouble});
                            }
                            else if (fieldType == BoFieldTypes.db_Numeric)
                            {
                                recordResult.Header.Add(new BusinessProperty() {Name = rs.Fields.Item(i).Name, Value = rs.Fields.Item(i).Value, DataType = PropertyDataType.BOInt});
                            }
                            else if (fieldType == BoFieldTypes.db_Alpha)
                            {
                                recordResult.Header.Add(new BusinessProperty() {Name = rs.Fields.Item(i).Name, Value = rs.Fields.Item(i).Value, DataType = PropertyDataType.BOString});
                            }
                            else
                            {
                                recordResult.Header.Add(new BusinessProperty() {Name = rs.Fields.Item(i).Name, Value = rs.Fields.Item(i).Value});
                            }
                        }

                        // Numbered from the row's absolute position, so with offset 20 the rows
                        // get 20, 21, and so on.
                        recordResult.Header.Add(new BusinessProperty() {Name = "WMSLineNum", Value = (int) offset + (int) recordCount});
                        result.Add(recordResult);
                        rs.MoveNext();
                        recordCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error while getting list with query - " + query);
                ExceptionConnectionManager.Manager.CheckException_HRESULT(this, ex);
            }

            return result;
        }

        /// <summary>
        /// Unpaged form that turns every row into an item; WMSLineNum counts from 0.
        /// </summary>
        public List<SimpleBusinessItem> ExecuteList(string query, out int totalRecordCount)
        {
            var result = new List<SimpleBusinessItem>();

            var queryManager = new QueryManager {CommandText = query};

            totalRecordCount = 0;
            try
            {
                using (var rs = queryManager.Execute(Token))
                {
                    totalRecordCount = rs.RecordCount;

                    int recordCount = 0;
                    var fieldsCount = rs.Fields.Count;
                    while (!rs.EoF)
                    {
                        var recordResult = new SimpleBusinessItem();
                        for (int i = 0; i < fieldsCount; i++)
                        {
                            var fieldType = rs.Fields.Item(i).Type;
                            if (fieldType == BoFieldTypes.db_Date)
                            {
                                recordResult.Header.Add(new BusinessProperty() { Name = rs.Fields.Item(i).Name, Value = rs.Fields.Item(i).Value, DataType = PropertyDataType.BODate });
                            }
                            else if (fieldType == BoFieldTypes.db_Float)
                            {
                                recordResult.Header.Add(new BusinessProperty() { Name = rs.Fields.Item(i).Name, Value = rs.Fields.Item(i).Value, DataType = PropertyDataType.BODouble });
                            }
                            else if (fieldType == BoFieldTypes.db_Numeric)
                            {
                                recordResult.Header.Add(new BusinessProperty() { Name = rs.Fields.Item(i).Name, Value = rs.Fields.Item(i).Value, DataType = PropertyDataType.BOInt });
                            }
                            else if (fieldType == BoFieldTypes.db_Alpha)
                            {
                                recordResult.Header.Add(new BusinessProperty() { Name = rs.Fields.Item(i).Name, Value = rs.Fields.Item(i).Value, DataType = PropertyDataType.BOString });
                            }
                            else
                            {
                                recordResult.Header.Add(new BusinessProperty() { Name = rs.Fields.Item(i).Name, Value = rs.Fields.Item(i).Value });
                            }
                        }
                        recordResult.Header.Add(new BusinessProperty() { Name = "WMSLineNum", Value = recordCount });
                        recordCount++;
                        result.Add(recordResult);
                        rs.MoveNext();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error while getting list with query - " + query);
                ExceptionConnectionManager.Manager.CheckException_HRESULT(this, ex);
            }

            return result;
        }

        /// <summary>
        /// Maps only the first row's columns into one item, using the same type rules as
        /// ExecuteList. With no rows, the item comes back with an empty Header.
        /// </summary>
        public SimpleBusinessItem ExecuteMultiFieldQuery(string query)
        {
            var result = new SimpleBusinessItem();

            var queryManager = new QueryManager {CommandText = query};

            try
            {
                using (var rs = queryManager.Execute(Token))
                {
                    if (rs.RecordCount > 0)
                    {
                        for (int i = 0; i < rs.Fields.Count; i++)
                        {
                            var fieldType = rs.Fields.Item(i).Type;
                            if (fieldType == BoFieldTypes.db_Date)
                            {
                                result.Header.Add(new BusinessProperty() { Name = rs.Fields.Item(i).Name, Value = rs.Fields.Item(i).Value, DataType = PropertyDataType.BODate });
                            }
                            else if (fieldType == BoFieldTypes.db_Float)
                            {
                                result.Header.Add(new BusinessProperty() { Name = rs.Fields.Item(i).Name, Value = rs.Fields.Item(i).Value, DataType = PropertyDataType.BODouble });
                            }
                            else if (fieldType == BoFieldTypes.db_Numeric)
                            {
                                result.Header.Add(new BusinessProperty() { Name = rs.Fields.Item(i).Name, Value = rs.Fields.Item(i).Value, DataType = PropertyDataType.BOInt });
                            }
                            else if (fieldType == BoFieldTypes.db_Alpha)
                            {
                                result.Header.Add(new BusinessProperty() { Name = rs.Fields.Item(i).Name, Value = rs.Fields.Item(i).Value, DataType = PropertyDataType.BOString });
                            }
                            else
                            {
                                result.Header.Add(new BusinessProperty() { Name = rs.Fields.Item(i).Name, Value = rs.Fields.Item(i).Value });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error when executing query - " + query);
                ExceptionConnectionManager.Manager.CheckException_HRESULT(this, ex);
            }

            return result;
        }

        /// <summary>
        /// Runs query and then the validation query inside one transaction. It commits when the
        /// status is 0 and then runs the post-transaction query; otherwise it rolls back and throws
        /// the returned message.
        /// </summary>
        public SimpleBusinessItem ExecuteQueryWithCallTransaction(string query, string callPostTransactProcedureQuery = "", string callTNProcedureQuery = "")
        {
            // The transaction is tied to Token in ConnectionHolder, so every query below goes
            // through that same transaction.
            StartTransaction();
            SimpleBusinessItem res;
            try
            {
                // A failed statement throws here, so the transaction is rolled back below.
                ExecuteQueryThrowable(query);
                // The validation query must return a status in column 0, where 0 means success, and a
                // message in column 1. An empty result makes Header[0] throw, and the transaction is
                // then rolled back.
                res = ExecuteMultiFieldQuery(callTNProcedureQuery);

                if (res.Header[0].Value != 0)
                {
                    // Rolls back before throwing, so the catch below finds no open transaction and
                    // does not roll back a second time.
                    EndTransaction(BoWfTransOpt.wf_RollBack);
                    throw new Exception((string) res.Header[1].Value);
                }
                else
                {
                    EndTransaction(BoWfTransOpt.wf_Commit);
                    // Runs after the commit and through ExecuteQuery, so a failure here is only
                    // logged: the committed work stays and res is still returned.
                    ExecuteQuery(callPostTransactProcedureQuery);
                }
            }
            catch
            {
                // Rolls back only if a transaction is still open, because the other paths have
                // already ended it by commit or rollback.
                if (InTransaction)
                    EndTransaction(BoWfTransOpt.wf_RollBack);
                throw;
            }
            return res;
        }

        public void StartTransaction()
        {
            ConnectionHolder.StartTransaction(Token);
        }

        /// <summary>
        /// Asks ConnectionHolder whether a transaction is open for this token.
        /// </summary>
        public bool InTransaction => ConnectionHolder.InTransaction(Token);

        public void EndTransaction(BoWfTransOpt endType)
        {
            ConnectionHolder.EndTransaction(Token, endType);
        }

        /// <summary>
        /// Finds GenerateQCTestDocuments by name on the ProcessForce company's runtime type and
        /// calls it with the type and entry. If no such method exists, nothing happens. PFCompany
        /// must have been created in InitCore2Connection.
        /// </summary>
        public void PFGenerateQCTestDocuments(string documentType, int docEntry)
        {
            // Uses reflection, so argument types are only checked at call time; a mismatch makes
            // Invoke throw.
            var m = (PFCompany as IProcessForceCompany).GetType().GetMethod("GenerateQCTestDocuments");
            if (m != null)
            {
                Object[] parameters = {documentType, docEntry};
                m.Invoke((PFCompany as IProcessForceCompany), parameters);
            }
        }

        /// <summary>
        /// Removes the token's connection from the Core2 connection manager and then closes the
        /// older Core layers. Does nothing when there is no token.
        /// </summary>
        public void Disconnect()
        {
            if (!string.IsNullOrEmpty(Token))
            {
                Core2.Connection.ConnectionManager.RemoveConnection(Token);
                
                try
                {
                    // Reads the file version of the loaded CylaLia.Core2 assembly to decide
                    // whether the older Core connection must also be closed here.
                    var core2Assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(p => p.GetName().Name == "CylaLia.Core2");
                    Version assemblyVersion = Version.Parse(FileVersionInfo.GetVersionInfo(core2Assembly.Location).FileVersion);
                    Version toCompareVersion;
                    if (assemblyVersion.Minor == 10)
                        toCompareVersion = Version.Parse("2.10.0.48");
                    else
                        toCompareVersion = Version.Parse("2.0.0.48");
                    
                    if (toCompareVersion > assemblyVersion)
                    {
                        var company = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token);
                        if (company != null)
                            company.Disconnect();
                        CylaLia.Core.Connection.ConnectionHolder.DIConnection.Disconnect(Token);
                    }
                    // Runs for every Core2 build, whether or not the branch above was taken.
                    CylaLia.Core.DI.Database.DataLayer.Disconnect(Token);
                }
                catch (CylaLia.Core.Connection.ConnectionNotFoundInConnectionsScopeException ex)
                {
                    // Only a missing connection scope is caught and logged; any other exception
                    // reaches the caller.
                    _logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Runs a query on a fresh recordset only to see whether it succeeds. Unlike the Execute
        /// methods, it returns the error text and skips the shared exception handler.
        /// </summary>
        public bool TestExecuteQuery(string query, out string errorMessage)
        {
            // Created from the live company, so a valid token is needed before this call.
            Recordset recordSet = Company.GetBusinessObject(BoObjectTypes.BoRecordset) as Recordset;

            errorMessage = "";
            try
            {
                recordSet.DoQuery(query);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error when executing query");
                // Hands the driver's message to the caller and returns false; the finally block
                // still disposes the recordset.
                errorMessage = ex.Message;
                return false;
            }
            finally
            {
                ((IDisposable)recordSet).Dispose();
            }

            return true;
        }

        /// <summary>
        /// False without ProcessForce; otherwise true only when U_PickRevisionManual is "Y" in any
        /// letter case.
        /// </summary>
        public bool IsRevisionBasedPicking()
        {
            if (!IsPFInstalled)
                return false;
            var q = "SELECT \"U_PickRevisionManual\" FROM \"@CT_PF_CONFIG\"";
            // No config row gives an empty string from ExecuteScalar, which does not match, so the
            // result is false.
            return this.ExecuteScalar<string>(q).Equals("Y", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Same dialect split as GetTodayDate: HANA returns the date only, SQL Server the current
        /// date and time.
        /// </summary>
        public DateTime GetDBDateTime()
        {
            return IsHana ? this.ExecuteScalar<DateTime>("SELECT CURRENT_DATE FROM DUMMY;") : this.ExecuteScalar<DateTime>("SELECT GETDATE()");
        }

        /// <summary>
        /// Checks that exactly one stored procedure has this name, doubling quotes as TableExist
        /// does.
        /// </summary>
        public bool ProcedureExist(string procedureName)
        {
            var safeProcedureName = procedureName?.Replace("'", "''");
            var query = "";
            // On HANA the search is limited to the current schema; on SQL Server sys.procedures
            // covers the current database.
            if (IsHana)
                query = $"SELECT COUNT(*) FROM SYS.PROCEDURES WHERE \"PROCEDURE_NAME\" = '{safeProcedureName}' AND \"SCHEMA_NAME\" = CURRENT_SCHEMA";
            else
                query = $"SELECT COUNT(*) FROM sys.procedures WHERE Name = '{safeProcedureName}'";

            return this.ExecuteScalar<int>(query) == 1;
        }

        /// <summary>
        /// True only when the first row's U_DfltProd is exactly "Y". This check, unlike
        /// IsRevisionBasedPicking, is case-sensitive and does not check IsPFInstalled first.
        /// </summary>
        public bool EnableStandardFunctionalitySapProductionMenu()
        {
            var query = $"SELECT TOP 1 \"U_DfltProd\" FROM \"@CT_PF_CONFIG\"";
            // The TOP 1 query form is accepted by both SQL Server and HANA. With no row,
            // ExecuteScalar returns an empty string and the result is false.
            return this.ExecuteScalar<string>(query).Equals("Y");
        }
    }
}
