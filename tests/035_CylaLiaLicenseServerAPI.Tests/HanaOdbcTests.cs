using System;
using CylaLia.LicenseServer.API.Tools;
using Npgsql;
using Xunit;

namespace CylaLia.LicenseServer.API.Tests
{
    /// <summary>
    /// The licence server's HANA path over ODBC (driver HDBODBC: the PostgreSQL ODBC driver here), on
    /// the local PostgreSQL: its login opens the database named after the login, which holds SBOCOMMON.
    /// </summary>
    public class HanaOdbcTests
    {
        private static readonly string Server = Setting("CYLALIA_SAP_SERVER", "127.0.0.1:5432");
        private static readonly string UserName = Setting("CYLALIA_SAP_USER", "manager");
        private static readonly string Password = Setting("CYLALIA_SAP_PASSWORD", "manager");

        [Fact]
        public void CompanyDatabaseList_IsReadFromSbocommonOverOdbc()
        {
            string company = "ODBC_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            Sql("INSERT INTO sbocommon.srgc VALUES (@p0)", company);
            try
            {
                Assert.Contains(company, DatabaseTools.GetListOfCompanyDatabases(Server, UserName, Password, 9));
            }
            finally
            {
                Sql("DELETE FROM sbocommon.srgc WHERE \"dbName\" = @p0", company);
            }
        }

        private static void Sql(string sql, string value)
        {
            var parts = Server.Split(':');
            var connectionString = new NpgsqlConnectionStringBuilder
            {
                Host = parts[0],
                Port = parts.Length > 1 ? int.Parse(parts[1]) : 5432,
                Database = UserName,
                Username = UserName,
                Password = Password,
                Pooling = false
            }.ToString();
            using (var c = new NpgsqlConnection(connectionString))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                cmd.Parameters.AddWithValue("p0", value);
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }

        private static string Setting(string name, string fallback)
        {
            var value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }
}
