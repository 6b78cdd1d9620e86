/*
 * Creates a PostgreSQL database per test instance, named LABELS_ plus eight upper-case hex
 * characters, with a schema of the same name holding bare OHEM and OUDG tables, and connects a
 * SAPbobsCOM Company to it as a HANA server. Each fact runs against that connection, and Dispose
 * disconnects, clears the Npgsql pools and force-drops the database. xUnit builds a new instance
 * for every fact, so each test gets a fresh, empty company.
 */
using System;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Database.SAPDBSetup;
using CylaLia.LabelPrinting.Database.SAPSetup;
using Npgsql;
using SAPbobsCOM;
using Xunit;

namespace CylaLia.LabelPrinting.Database.Tests
{
    /// <summary>
    /// Company setup (020's DBInstaller) on a company database of the test's own on the local PostgreSQL,
    /// through the DI stand-in: the @CT_LP_* user tables, their fields (and the printer fields of OHEM and
    /// OUDG) and the user-defined objects the label service and the add-on use.
    /// </summary>
    public class CompanySetupTests : IDisposable
    {
        /// <summary>
        /// Server may end in ":port"; Sql splits it there to build the Npgsql connection string.
        /// </summary>
        private static readonly string Server = Setting("CYLALIA_SAP_SERVER", "127.0.0.1:5432");
        private static readonly string UserName = Setting("CYLALIA_SAP_USER", "manager");
        private static readonly string Password = Setting("CYLALIA_SAP_PASSWORD", "manager");
        private readonly string name = "LABELS_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        private readonly Company company;

        public CompanySetupTests()
        {
            // The new database does not exist yet, so this statement goes over a connection to the
            // "postgres" database.
            Sql("postgres", "CREATE DATABASE \"" + name + "\"");
            Sql(name, "CREATE SCHEMA \"" + name + "\"");
            // OHEM and OUDG get only key columns so that BuildDB has existing tables to add its
            // printer fields to.
            Sql(name, "CREATE TABLE \"" + name + "\".\"OHEM\" (\"empID\" integer PRIMARY KEY, \"userId\" integer)");
            Sql(name, "CREATE TABLE \"" + name + "\".\"OUDG\" (\"Code\" varchar(8) PRIMARY KEY)");
            company = new Company { Server = Server, CompanyDB = name, UserName = UserName, Password = Password, DbServerType = BoDataServerTypes.dst_HANADB };
            // Connect returns 0 on success; any other code fails the test before a fact runs.
            Assert.Equal(0, company.Connect());
        }

        [Fact]
        public void BuildDB_CreatesTheLabelTablesFieldsAndObjects()
        {
            new DBInstaller { connection = new SapDbConnection(company, name, "HANA") }.BuildDB();

            var tables = (UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables);
            // The table name is passed as the assert message, so a failure names the missing
            // table.
            foreach (var table in new[] { "CT_LP_CONF", "CT_LP_TPLD", "CT_LP_TPLR", "CT_LP_PRMP", "CT_LP_TSTS", "CT_LP_ETRG", "CT_LP_RQRY", "CT_LP_RDOR", "CT_LP_RDCR", "CT_LP_RPMP" })
                Assert.True(tables.GetByKey(table), table);
            var objects = (UserObjectsMD)company.GetBusinessObject(BoObjectTypes.oUserObjectsMD);
            Assert.True(objects.GetByKey("CT_LP_RQRY_JOURNAL"));
            Assert.Equal("CT_LP_RQRY", objects.TableName);

            // The fields the add-on reads: the printing server of @CT_LP_CONF, the request queries, the printers
            // on the employee and user-default forms.
            var rs = (Recordset)company.GetBusinessObject(BoObjectTypes.BoRecordset);
            // Results are not read: these queries check only that the listed columns can be
            // selected after BuildDB.
            rs.DoQuery("SELECT \"U_PrintingServer\" FROM \"@CT_LP_CONF\"");
            rs.DoQuery("SELECT \"U_TransactionType\", \"U_AddQuery\", \"U_UpdateQuery\" FROM \"@CT_LP_RQRY\"");
            rs.DoQuery("SELECT \"U_Printer\" FROM \"OHEM\"");
            rs.DoQuery("SELECT \"U_UserPrinter\" FROM \"OUDG\"");
        }

        [Fact]
        public void GetSubType_GivesTheSubtypeOfTheNameForTheBaseType()
        {
            Enumerations.GetSubType(BoFieldTypes.db_Float, "Price", out BoFldSubTypes subtype);
            Assert.Equal(BoFldSubTypes.st_Price, subtype);
            Enumerations.GetSubType(BoFieldTypes.db_Date, "Date", out subtype);
            Assert.Equal(BoFldSubTypes.st_None, subtype);
        }

        public void Dispose()
        {
            // Errors are swallowed so that the pool clear and the drop still run when the
            // connection is already broken.
            try { company.Disconnect(); } catch { }
            // Clearing the pools closes idle pooled connections, which would otherwise keep
            // sessions open on the database being dropped.
            NpgsqlConnection.ClearAllPools();
            try { Sql("postgres", "DROP DATABASE IF EXISTS \"" + name + "\" WITH (FORCE)"); } catch { }
        }

        private static void Sql(string database, string sql)
        {
            var parts = Server.Split(':');
            var cs = new NpgsqlConnectionStringBuilder
            {
                Host = parts[0], Port = parts.Length > 1 ? int.Parse(parts[1]) : 5432, Database = database,
                Username = UserName, Password = Password, Pooling = false
            }.ToString();
            // Pooling is off in this builder, so each call opens and fully closes its own
            // connection.
            using (var c = new NpgsqlConnection(cs))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }

        private static string Setting(string variable, string fallback)
        {
            // An unset or empty variable falls back to the default.
            var value = Environment.GetEnvironmentVariable(variable);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }
}
