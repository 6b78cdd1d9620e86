using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using CylaLia.LabelPrinting.API.Services;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Models;
using Microsoft.Owin.Hosting;
using Newtonsoft.Json.Linq;
using Npgsql;
using Sap.Data.Hana;
using Xunit;

namespace CylaLia.LabelPrinting.WinService.Tests
{
    /// <summary>
    /// The service's Web API behind the licence gate: the test itself does, in its own process, what PrintingService
    /// does after a granted licence (the default database service of the profile, 030's controllers served by
    /// Startup). The profile's service database is the HANA path (DbType 9, ODBC driver HDBODBC: the HANA ODBC
    /// stand-in) on the schema NORRAZO, whose CT_LP_* tables the test creates from 019's table representations
    /// (nothing in the code creates them).
    /// </summary>
    [Collection("Profile")]
    public class PrintRequestApiTests
    {
        /// <summary>
        /// The profile written by the test names this same schema as its DBName.
        /// </summary>
        private const string Schema = "NORRAZO";
        private static readonly string Server = Setting("CYLALIA_SAP_SERVER", "127.0.0.1:5432");
        private static readonly string UserName = Setting("CYLALIA_SAP_USER", "manager");
        private static readonly string Password = Setting("CYLALIA_SAP_PASSWORD", "manager");

        [Fact]
        public void PrintRequest_IsAcceptedStoredAndAnsweredThroughTheWebApi()
        {
            // A fresh company code per run keeps rows from other runs apart. The cleanup deletes
            // by this code only.
            string company = "LABELS_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            ServiceTables();
            Sql("INSERT INTO \"CT_LP_COMPANIES\" (\"COMPANYDATABASE\", \"COMPANYNAME\", \"ISACTIVE\", \"ISINSTALLED\", \"INSTALLATIONVERSION\") VALUES (@p0, 'Labels Ltd', true, true, '3.0')", company);
            // The printer code equals the company code, so the cleanup can find the printer by the
            // same value.
            Sql("INSERT INTO \"CT_LP_PRINTERS\" (\"PRINTERCODE\", \"PRINTERNAME\", \"ISENABLED\", \"TYPE\") VALUES (@p0, 'Zebra in ' || @p0, true, 'L')", company);
            string url = "http://127.0.0.1:" + FreePort() + "/";
            string profile = Path.Combine(ServiceStartTests.ProfileFolder, "da.xml");
            // The existing profile is kept and restored in the finally block; null means there was
            // none and the written one is deleted.
            string saved = File.Exists(profile) ? File.ReadAllText(profile) : null;
            try
            {
                Directory.CreateDirectory(ServiceStartTests.ProfileFolder);
                File.WriteAllText(profile,
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?><DatabaseAdmin><DBName>NORRAZO</DBName><DbType>9</DbType>" +
                    $"<DBConnectionString>DRIVER={{HDBODBC}};SERVERNODE={Server};DATABASENAME={Schema};UID={UserName};PWD={Password}</DBConnectionString>" +
                    "<WebServerName>" + url + "</WebServerName></DatabaseAdmin>");
                // Called only after the profile is written, since the default service is taken
                // from the profile.
                SingletonBaseClass<DBServiceFactory>.Instance.GetDefaultService();
                // Loads the controllers' assembly into the domain before Startup builds the Web
                // API, so its controllers can be found.
                AppDomain.CurrentDomain.Load(typeof(WebApi.Controllers.LabelPrintController).Assembly.GetName());
                using (WebApp.Start<Startup>(url))
                using (var client = new HttpClient { BaseAddress = new Uri(url) })
                {
                    var body = new JObject
                    {
                        ["companyDB"] = company, ["printer"] = company, ["transactionType"] = "P", ["requester"] = "O'Brien",
                        ["docType"] = "15", ["docKey"] = 42, ["itemCode"] = "A1", ["quantity"] = 2.5, ["weight"] = 1.25,
                        ["dynamicParameters"] = new JArray(new JObject { ["ParameterKey"] = "SelectedTemplateAutoManage", ["ParameterValue"] = "Y", ["ParameterType"] = "string" })
                    };
                    var put = client.PutAsync("api/LabelPrint/InsertRequest", new StringContent(body.ToString(), Encoding.UTF8, "application/json")).Result;
                    Assert.Equal(HttpStatusCode.OK, put.StatusCode);
                    // The body of a successful PUT is the bare numeric request id.
                    long id = long.Parse(put.Content.ReadAsStringAsync().Result);
                    Assert.True(id > 0);

                    // The row as the service stored it, read over the same path
                    var dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
                    var request = dbService.GetObject<RequestTR>(new Core.Database.DataStructure.DbParameters(
                        new BaseParameters { Name = "RequestId", ParameterType = typeof(long), Value = id }));
                    Assert.Equal(company, request.CompanyDatabase);
                    Assert.Equal("O'Brien", request.Requester);
                    Assert.Equal(2.5m, request.Quantity);
                    // A newly inserted request starts in status C.
                    Assert.Equal("C", request.Status);

                    Assert.Equal("\"C\"", Get(client, "api/LabelPrint/CheckRequestStatus?requestID=" + id));
                    // A new request is not retried; one that ended in an error is set back to C
                    Assert.Equal("\"CannotRetryNew\"", Get(client, "api/LabelPrint/RetryRequest?requestID=" + id));
                    // Setting status E directly in the table gives the retry a failed request to
                    // set back.
                    Sql("UPDATE \"CT_LP_REQUESTS\" SET \"STATUS\" = 'E', \"REMARKS\" = 'failed' WHERE \"COMPANYDATABASE\" = @p0", company);
                    Assert.Equal("\"OK\"", Get(client, "api/LabelPrint/RetryRequest?requestID=" + id));
                    Assert.Equal("\"C\"", Get(client, "api/LabelPrint/CheckRequestStatus?requestID=" + id));

                    var companies = JArray.Parse(Get(client, "api/LabelPrint/GetCompanies"));
                    var row = companies.Single(c => (string)c["DatabaseName"] == company);
                    // IsActive is served as the string "True", not as a JSON boolean.
                    Assert.Equal("True", (string)row["IsActive"]);
                    // GetPrinters answers one object that maps printer code to printer name.
                    Assert.Equal("Zebra in " + company, (string)JObject.Parse(Get(client, "api/LabelPrint/GetPrinters"))[company]);

                    // An unknown request has no status
                    Assert.Equal("null", Get(client, "api/LabelPrint/CheckRequestStatus?requestID=" + (id + 100000)));
                }
            }
            finally
            {
                if (saved != null) File.WriteAllText(profile, saved); else File.Delete(profile);
                // Details go first, because their delete finds the request ids through
                // CT_LP_REQUESTS. Deleting the requests first would leave the details unmatched.
                foreach (var table in new[] { "CT_LP_REQUESTDETAILS", "CT_LP_REQUESTS" })
                    Sql("DELETE FROM \"" + table + "\" WHERE \"" + (table == "CT_LP_REQUESTS" ? "COMPANYDATABASE" : "REQUESTID") + "\"" +
                        (table == "CT_LP_REQUESTS" ? " = @p0" : " IN (SELECT \"REQUESTID\" FROM \"CT_LP_REQUESTS\" WHERE \"COMPANYDATABASE\" = @p0)"), company);
                Sql("DELETE FROM \"CT_LP_COMPANIES\" WHERE \"COMPANYDATABASE\" = @p0", company);
                Sql("DELETE FROM \"CT_LP_PRINTERS\" WHERE \"PRINTERCODE\" = @p0", company);
            }
        }

        /// <summary>
        /// Fails with the path and the response text whenever the status is not 200, so a server
        /// error shows its message.
        /// </summary>
        private static string Get(HttpClient client, string path)
        {
            var response = client.GetAsync(path).Result;
            string text = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.StatusCode == HttpStatusCode.OK, path + ": " + text);
            return text;
        }

        /// <summary>
        /// The service database NORRAZO (opened once on the HANA client stand-in, for its HANA functions) and its
        /// CT_LP_* tables as 019's table representations name them: upper-case columns (the mapper names them
        /// unquoted, which HANA folds), the auto-increment column an identity; a view on a table (ParametersViewTR on
        /// RunParametersTR's) is no table of its own.
        /// </summary>
        internal static void ServiceTables()
        {
            // SQLSTATE 42P04 is PostgreSQL's "database already exists", so a repeated run reuses
            // the database.
            try { Sql("postgres", "CREATE DATABASE \"" + Schema + "\"", null); }
            catch (PostgresException e) when (e.SqlState == "42P04") { }
            // Pooling=false means the connection is really closed on dispose, so no session
            // lingers.
            using (var hana = new HanaConnection($"Server={Server};UserName={UserName};Password={Password};CurrentSchema={Schema};Pooling=false"))
                hana.Open();
            // Only direct BaseTR subclasses become tables. A view's class derives otherwise and
            // gets none.
            foreach (var type in typeof(RequestTR).Assembly.GetTypes().Where(t => t.Namespace == typeof(RequestTR).Namespace && t.BaseType == typeof(BaseTR)))
            {
                var tr = (BaseTR)Activator.CreateInstance(type);
                // Column names are upper-cased because the mapper writes them unquoted, which HANA
                // folds to upper case.
                var columns = tr.GetColumns().Select(c => "\"" + c.ColumnName.ToUpperInvariant() + "\" " +
                    (c.ColumnName == tr.GetAutoIncrementColumn() ? "bigint GENERATED BY DEFAULT AS IDENTITY PRIMARY KEY" : SqlType(c.Property.PropertyType)));
                // IF NOT EXISTS lets every test and every run call this again on tables that are
                // kept.
                Sql(Schema, "CREATE TABLE IF NOT EXISTS \"" + tr.TableName + "\" (" + string.Join(", ", columns) + ")", null);
            }
        }

        /// <summary>
        /// Anything not listed becomes varchar(4000). Because typeof(int?) is not typeof(int),
        /// nullable properties land there as well.
        /// </summary>
        private static string SqlType(Type type)
        {
            if (type == typeof(int)) return "int";
            if (type == typeof(long)) return "bigint";
            // double shares decimal's column type, so both read back as decimal (2.5 stays 2.5m).
            if (type == typeof(decimal) || type == typeof(double)) return "numeric(19,6)";
            if (type == typeof(bool)) return "boolean";
            if (type == typeof(DateTime)) return "timestamp";
            if (type == typeof(byte[])) return "bytea";
            return "varchar(4000)";
        }

        private static void Sql(string sql, string value) { Sql(Schema, sql, value); }

        internal static void Sql(string database, string sql, string value)
        {
            var parts = Server.Split(':');
            var connectionString = new NpgsqlConnectionStringBuilder
            {
                Host = parts[0], Port = parts.Length > 1 ? int.Parse(parts[1]) : 5432, Database = database,
                Username = UserName, Password = Password, Pooling = false,
                SearchPath = database == "postgres" ? null : "\"" + database + "\""
            }.ToString();
            using (var c = new NpgsqlConnection(connectionString))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                if (value != null) cmd.Parameters.AddWithValue("p0", value);
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }

        internal static int FreePort()
        {
            // Port 0 lets the OS pick a free loopback port; the listener is stopped so the web app
            // can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string Setting(string name, string fallback)
        {
            // An empty variable counts as unset and falls back to the default.
            var value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }
}
