using System;
using System.Data.Odbc;
using CylaLia.LicenseServer.API.Tools;
using Npgsql;
using Sap.Data.Hana;
using Xunit;

namespace CylaLia.LicenseServer.API.Tests
{
    /// <summary>
    /// The licence server's HANA path over ODBC (driver HDBODBC: the HANA ODBC stand-in, on the local
    /// PostgreSQL): its login opens the database named after the login, which holds SBOCOMMON; its
    /// `set schema "company"` moves the session to the company's database and schema.
    /// </summary>
    public class HanaOdbcTests
    {
        /// <summary>
        /// Server is "host:port". Sql splits it for Npgsql; the HANA and ODBC connections take it
        /// whole.
        /// </summary>
        private static readonly string Server = Setting("CYLALIA_SAP_SERVER", "127.0.0.1:5432");
        private static readonly string UserName = Setting("CYLALIA_SAP_USER", "manager");
        private static readonly string Password = Setting("CYLALIA_SAP_PASSWORD", "manager");

        [Fact]
        public void CompanyDatabaseList_IsReadFromSbocommonOverOdbc()
        {
            // An 8-hex-digit random suffix, for example "ODBC_3F9A1C2B", keeps runs from colliding
            // on the same company name.
            string company = "ODBC_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            // The login's own database holds SBOCOMMON, so this runs with the default search path.
            Sql(UserName, "INSERT INTO \"SBOCOMMON\".\"SRGC\" VALUES (@p0)", company);
            try
            {
                // Type 9 selects the HANA path, as in the broker configuration.
                Assert.Contains(company, DatabaseTools.GetListOfCompanyDatabases(Server, UserName, Password, 9));
            }
            finally
            {
                // The row is removed even when the assertion fails.
                Sql(UserName, "DELETE FROM \"SBOCOMMON\".\"SRGC\" WHERE \"dbName\" = @p0", company);
            }
        }

        [Fact]
        public void Secret_IsSavedInTheCompanySchema_AndOldEntriesRemoved()
        {
            string company = NewCompany();
            try
            {
                Sql(company, "CREATE TABLE \"LSTERCES\" (\"KEY\" varchar(50), \"ENTRY\" varchar(100), \"WHEN\" timestamp)", null);
                // One row is backdated 10 minutes and one is current. The assertions below expect
                // the old row gone and the current one kept.
                Sql(company, "INSERT INTO \"LSTERCES\" VALUES ('OLD', 'stale', localtimestamp - interval '10 minutes'), ('NEW', @p0, localtimestamp)", "fresh");
                string key;
                using (var connection = OpenAsTheBroker(company))
                    key = new DatabaseTools(string.Empty, NLog.LogManager.GetCurrentClassLogger()).SaveSecretInDb("pepper", connection, company);

                Assert.Equal("pepper", Sql(company, "SELECT \"ENTRY\" FROM \"LSTERCES\" WHERE \"KEY\" = @p0", key));
                Assert.Equal("fresh", Sql(company, "SELECT \"ENTRY\" FROM \"LSTERCES\" WHERE \"KEY\" = @p0", "NEW"));
                // ExecuteScalar returns null when no row matches, so null means the OLD row was
                // deleted.
                Assert.Null(Sql(company, "SELECT \"ENTRY\" FROM \"LSTERCES\" WHERE \"KEY\" = @p0", "OLD"));
            }
            finally
            {
                DropCompany(company);
            }
        }

        [Fact]
        public void SecretTable_IsCreatedInTheCompanySchema_WhenMissing()
        {
            string company = NewCompany();
            try
            {
                string key;
                using (var connection = OpenAsTheBroker(company))
                    key = new DatabaseTools(string.Empty, NLog.LogManager.GetCurrentClassLogger()).SaveSecretInDb("pepper", connection, company);

                // The explicit schema qualifier proves the table was created in the company
                // schema, not elsewhere on the search path.
                Assert.Equal("pepper", Sql(company, "SELECT \"ENTRY\" FROM \"" + company + "\".\"LSTERCES\" WHERE \"KEY\" = @p0", key));
            }
            finally
            {
                DropCompany(company);
            }
        }

        /// <summary>
        /// The broker's HANA connection (DatabaseTools.CreateConnection): its connection string and its first
        /// statement. CreateConnection itself needs the company's login from the broker's configuration, which
        /// cannot be read back here (README, licence server).
        /// </summary>
        private static OdbcConnection OpenAsTheBroker(string company)
        {
            // The ODBC driver name depends on process bitness: HDBODBC for 64-bit, HDBODBC32 for
            // 32-bit.
            var connection = new OdbcConnection(string.Format("DRIVER={3};UID={0};PWD={1};SERVERNODE={2};MultipleActiveResultSets=True",
                UserName, Password, Server, Environment.Is64BitProcess ? "{HDBODBC}" : "{HDBODBC32}"));
            connection.Open();
            using (var command = connection.CreateCommand())
            {
                // Embedded quotes are doubled, so the company name stays a single quoted
                // identifier.
                command.CommandText = "set schema \"" + company.Replace("\"", "\"\"") + "\" ";
                command.ExecuteNonQuery();
            }
            return connection;
        }

        /// <summary>A company database of the test's own, opened once on the HANA client stand-in, as SAP's company is.</summary>
        private static string NewCompany()
        {
            string company = "ODBC_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            // CREATE DATABASE runs from the postgres database, since the company database does not
            // exist yet.
            Sql("postgres", "CREATE DATABASE \"" + company + "\"", null);
            // Pooling is off so that no idle connection stays open into the company database and
            // blocks the DROP DATABASE later.
            using (var hana = new HanaConnection($"Server={Server};UserName={UserName};Password={Password};CurrentSchema={company};Pooling=false"))
                hana.Open();
            return company;
        }

        private static void DropCompany(string company)
        {
            // Pooled Npgsql connections would hold the database open. FORCE ends other sessions,
            // and errors are swallowed so cleanup never hides the test's own result.
            NpgsqlConnection.ClearAllPools();
            try { Sql("postgres", "DROP DATABASE IF EXISTS \"" + company + "\" WITH (FORCE)", null); } catch { }
        }

        private static object Sql(string database, string sql, string value)
        {
            var parts = Server.Split(':');
            // Pooling is off so every connection closes on dispose. The search path puts the
            // schema named after the database first; the login's database and postgres keep the
            // default.
            var connectionString = new NpgsqlConnectionStringBuilder
            {
                Host = parts[0],
                Port = parts.Length > 1 ? int.Parse(parts[1]) : 5432,
                Database = database,
                Username = UserName,
                Password = Password,
                Pooling = false,
                SearchPath = database == UserName || database == "postgres" ? null : "\"" + database + "\",public"
            }.ToString();
            using (var c = new NpgsqlConnection(connectionString))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                if (value != null) cmd.Parameters.AddWithValue("p0", value);
                c.Open();
                // Returns the first column of the first row, or null when no row comes back or the
                // statement yields no rows.
                return cmd.ExecuteScalar();
            }
        }

        private static string Setting(string name, string fallback)
        {
            var value = Environment.GetEnvironmentVariable(name);
            // An empty variable counts as unset.
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }
}
