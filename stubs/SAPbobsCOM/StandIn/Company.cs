// Stand-in for SAP Business One's DI API (SAPbobsCOM): Company, the connection to one company.
// Connect opens the company database on PostgreSQL: Server "host:port" gives host and port (5432
// when no port is named), CompanyDB names the database and the schema inside it, and the login is
// DbUserName/DbPassword when set, else the company user UserName/Password. The company reports a
// HANA server (dst_HANADB), so callers take their HANA queries; SAP's metadata tables (OUTB, CUFD,
// OUDO …) are created on first connect.
using System;
using System.Data;
using Npgsql;
using Sap.Data.Hana;

namespace SAPbobsCOM
{
    public partial class Company
    {
        internal CompanyDatabase Db;
        private int lastErrorCode;
        private string lastErrorMessage = "";
        internal string NewObjectKey = "";
        internal string NewObjectType = "";

        /// <summary>The company database is always served as HANA.</summary>
        public BoDataServerTypes DbServerType
        {
            get => BoDataServerTypes.dst_HANADB;
            // The setter's value is stored but never read back, so this always reports HANA,
            // unlike the DI API, which returns the server type that was set.
            set => Set("DbServerType", value);
        }

        /// <summary>The DI API version the stand-in answers for (10.0).</summary>
        public int Version => 1000230;

        public bool Connected => Db != null;

        public bool InTransaction => Db?.Transaction != null;

        internal int SetError(int code, string message)
        {
            lastErrorCode = code;
            lastErrorMessage = message ?? "";
            return code;
        }

        /// <summary>Turns a database failure into SAP's error code and remembers it for GetLastError.</summary>
        internal int Fail(Exception e)
        {
            if (e is PostgresException pg)
                return SetError(pg.SqlState == "23505" ? -2035 : -1, pg.MessageText);
            if (e is System.Runtime.InteropServices.COMException com)
                return SetError(com.ErrorCode, com.Message);
            return SetError(-1, e.Message);
        }

        internal CompanyDatabase Database
        {
            get
            {
                if (Db == null) throw CompanyDatabase.Error("Not connected to a company", -1101);
                return Db;
            }
        }

        public int Connect()
        {
            try
            {
                if (Db != null) return SetError(0, "");
                HanaOnPostgres.ParseServer(Server, out var host, out var port);
                var user = string.IsNullOrEmpty(DbUserName) ? UserName : DbUserName;
                var password = string.IsNullOrEmpty(DbUserName) ? Password : DbPassword;
                // One connection for the company's whole session: no pool (and no pool timers) behind it.
                var connectionString = HanaOnPostgres.ConnectionString(host, port, CompanyDB, user, password, false);
                var connection = HanaOnPostgres.Open(connectionString, CompanyDB);
                Db = new CompanyDatabase(connection, CompanyDB);
                Metadata.EnsureSystemTables(Db, UserName, Version);
                return SetError(0, "");
            }
            catch (Exception e)
            {
                Db?.Dispose();
                Db = null;
                var message = e is PostgresException pg ? pg.MessageText : e.Message;
                return SetError(-4008, "Failed to connect to the company database: " + message);
            }
        }

        public void Disconnect()
        {
            Db?.Dispose();
            Db = null;
        }

        public void GetLastError(out int errCode, out string errMsg)
        {
            errCode = lastErrorCode;
            errMsg = lastErrorMessage;
        }

        public int GetLastErrorCode() => lastErrorCode;

        public string GetLastErrorDescription() => lastErrorMessage;

        public void StartTransaction()
        {
            var db = Database;
            lock (db.Sync)
            {
                if (db.Transaction != null) throw CompanyDatabase.Error("Transaction already started", -1);
                db.Transaction = db.Connection.BeginTransaction();
            }
        }

        public void EndTransaction(BoWfTransOpt endType)
        {
            var db = Database;
            lock (db.Sync)
            {
                if (db.Transaction == null) throw CompanyDatabase.Error("No transaction to end", -1);
                try
                {
                    if (endType == BoWfTransOpt.wf_Commit) db.Transaction.Commit();
                    else db.Transaction.Rollback();
                }
                finally
                {
                    db.Transaction.Dispose();
                    db.Transaction = null;
                    if (endType != BoWfTransOpt.wf_Commit) db.ForgetAll();
                }
            }
        }

        public string GetNewObjectKey() => NewObjectKey;

        public string GetNewObjectType() => NewObjectType;

        public void GetNewObjectCode(out string ObjectCode) { ObjectCode = NewObjectKey; }

        public DateTime GetCompanyDate() => Convert.ToDateTime(Database.Scalar("SELECT CURRENT_DATE"));

        public int UserSignature => Convert.ToInt32(Database.Scalar("SELECT \"USERID\" FROM \"OUSR\" WHERE \"USER_CODE\" = @p0", UserName) ?? 0);

        public string CompanyName => Convert.ToString(Database.Scalar("SELECT \"CompnyName\" FROM \"OADM\" LIMIT 1") ?? "");

        public UserTables UserTables => new UserTables(this);

        public CompanyService GetCompanyService() => new CompanyService(this);

        /// <summary>Checks a user's login against the database server.</summary>
        public AuthenticateUserResultsEnum AuthenticateUser(string bstrUserName, string bstrPassword)
        {
            HanaOnPostgres.ParseServer(Server, out var host, out var port);
            try
            {
                using (var c = new NpgsqlConnection(HanaOnPostgres.ConnectionString(host, port, CompanyDB, bstrUserName, bstrPassword, false)))
                    c.Open();
                return AuthenticateUserResultsEnum.aturUsernamePasswordMatch;
            }
            catch (PostgresException)
            {
                return AuthenticateUserResultsEnum.aturBadUserOrPassword;
            }
        }

        /// <summary>The companies on the server: its databases, as dbName/cmpName/versStr/dbUser rows.</summary>
        public Recordset GetCompanyList()
        {
            HanaOnPostgres.ParseServer(Server, out var host, out var port);
            var user = string.IsNullOrEmpty(DbUserName) ? UserName : DbUserName;
            var password = string.IsNullOrEmpty(DbUserName) ? Password : DbPassword;
            using (var c = new NpgsqlConnection(HanaOnPostgres.ConnectionString(host, port, "postgres", user, password, false)))
            using (var cmd = new NpgsqlCommand("SELECT datname AS \"dbName\", datname AS \"cmpName\", '' AS \"versStr\", pg_get_userbyid(datdba) AS \"dbUser\" " +
                                               "FROM pg_database WHERE NOT datistemplate AND datname <> 'postgres' ORDER BY datname", c))
            {
                c.Open();
                var table = new DataTable();
                using (var r = cmd.ExecuteReader()) table.Load(r);
                return new Recordset(this, table);
            }
        }

        public dynamic GetBusinessObject(BoObjectTypes Object)
        {
            switch (Object)
            {
                case BoObjectTypes.BoRecordset: return new Recordset(this);
                case BoObjectTypes.oUserTables: return new UserTablesMD(this);
                case BoObjectTypes.oUserFields: return new UserFieldsMD(this);
                case BoObjectTypes.oUserObjectsMD: return new UserObjectsMD(this);
                case BoObjectTypes.oUserKeys: return new UserKeysMD(this);
                case BoObjectTypes.oItems: return new IItems(this);
                case BoObjectTypes.oWarehouses: return new Warehouses(this);
                case BoObjectTypes.oEmployeesInfo: return new IEmployeesInfo(this);
                case BoObjectTypes.oStockTransfer: return new StockTransfer(this);
                case BoObjectTypes.oJournalEntries: return new JournalEntries(this);
                case BoObjectTypes.oProductionOrders: return new ProductionOrders(this);
                case BoObjectTypes.oProductTrees: return new ProductTrees(this);
                case BoObjectTypes.oUsers: return new Users(this);
                case BoObjectTypes.oMessages: return new MessagesObject(this);
                case BoObjectTypes.oUserPermissionTree: return new UserPermissionTree(this);
                case BoObjectTypes.oAttachments2: return new IAttachments2(this);
            }
            if (Documents.Tables.ContainsKey(Object)) return new Documents(this, Object);
            // Object types not handled above throw NotSupportedException, whereas the DI API
            // creates any of its business objects.
            throw new NotSupportedException("The SAPbobsCOM stand-in does not offer the business object " + Object);
        }
    }
}
