/*
 * Tests that drive the server through ServerFixture, which hands out sign-in tokens, runs HTTP
 * GETs and runs raw SQL on the company database, while LicenceGate decides whether the licence
 * check passes before each call. The first group checks HTTP answers: a refused sign-in, calls
 * with an unknown or logged-out token, the licence refusal, and the calls that answer without a
 * token or licence. The second group takes the connection that ConnectionManager holds for a token
 * and calls the managers directly. It first seeds the key/value table "@CT_WMS_OCCT" with the
 * configuration row each manager is expected to read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using CylaLia.Base.CustomQuery;
using CylaLia.Base.CustomQuery.Configuration;
using CylaLia.Base.Managers;
using CylaLia.Base.SU;
using CylaLia.Connection;
using CylaLia.Tools.CustomQuery.Configuration;
using CylaLia.Tools.Documents;
using CylaLia.Tools.WMSConfiguration;
using CylaLia.WebAPI.Model.BusinessItem;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OpenNETCF.IoC;
using Xunit;

namespace CylaLia.WMS.Server.Tests
{
    /// <summary>The client's calls around its sign-in, over HTTP against the server's start, and the code the server runs for a signed-in company.</summary>
    [Collection("server")]
    public class WmsServerTests
    {
        /// <summary>
        /// The collection's fixture, handed in by xUnit through the "server" collection, so the
        /// database and sessions it holds carry over from one test to the next.
        /// </summary>
        private readonly ServerFixture server;

        public WmsServerTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void Login_WrongCredentials_AreRefusedWithoutASession()
        {
            // A refused sign-in comes back as a result with an empty token and a message, not as
            // an exception.
            var wrong = server.Login("worker", "wrong");
            Assert.Equal("", wrong.Token);
            Assert.Equal("Wrong user name or password", wrong.ErrorMessage);
        }

        [Fact]
        public void WithoutASession_TheCallAnswersSAPConnectionError()
        {
            // The gate is opened first, so the refusal comes only from there being no session
            // under the token "unknown". The check reads the reason phrase, not the status code.
            LicenceGate.BehindTheGate();
            var answer = server.Get("api/Initializations?width=400&height=500", "unknown");
            Assert.Equal("SAPConnectionError", answer.ReasonPhrase);
        }

        [Fact]
        public void SignedIn_WithoutLicence_AnswersWMSServerNoValidLicense()
        {
            var token = server.SignIn();
            // The gate is closed only after signing in. The refusal then comes as status 500, with
            // the reason in the body text.
            LicenceGate.ServerRefuses();
            var answer = server.Get("Api/GetWMSSettings", token);
            Assert.Equal(HttpStatusCode.InternalServerError, answer.StatusCode);
            Assert.Equal("WMSServerNoValidLicense", answer.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void Initializations_ForAScreenSize_AnswerTheApplication()
        {
            var token = server.SignIn();
            LicenceGate.BehindTheGate();
            var answer = server.Get("api/Initializations?width=400&height=500", token);
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            // Parsing only proves the body is a JSON array; its items are not checked.
            JArray.Parse(answer.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void WMSSettings_AnswerTheLicenceServerAddress()
        {
            var token = server.SignIn();
            LicenceGate.BehindTheGate();
            var answer = server.Get("Api/GetWMSSettings", token);
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            var settings = JObject.Parse(answer.Content.ReadAsStringAsync().Result);
            // Only the start of the address is fixed; the rest is not checked.
            Assert.StartsWith("http://127.0.0.1:", (string)settings["LicenseServerCylaLiaAdress"]);
        }

        [Fact]
        public void Logout_EndsTheSession()
        {
            var token = server.SignIn();
            LicenceGate.BehindTheGate();
            Assert.Equal(HttpStatusCode.OK, server.Get("api/Identity/Logout", token).StatusCode);
            // The token that was valid a moment before now gets the same answer as a call with no
            // session at all.
            Assert.Equal("SAPConnectionError", server.Get("Api/GetWMSSettings", token).ReasonPhrase);
        }

        [Fact]
        public void CompanyList_NamesTheConfiguredCompany()
        {
            // No token is passed: the company list is reached with the WMS user name and password
            // in the query string.
            var answer = server.Get("api/CompanyList?userNameWMS=worker&passwordWMS=secret", null);
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            var company = Assert.Single(JsonConvert.DeserializeObject<SimpleBusinessItem[]>(answer.Content.ReadAsStringAsync().Result));
            Assert.Equal(server.CompanyDB, (string)company.Header["DatabaseName"]);
            // The X-Pagination header carries a JSON object whose TotalCount must match the single
            // company in the body.
            Assert.Equal(1, JObject.Parse(answer.Headers.GetValues("X-Pagination").First())["TotalCount"].Value<int>());
        }

        [Fact]
        public void PrinterNames_AnswerWithoutLicence()
        {
            // With the gate closed and no token, the printer list still has to answer OK with a
            // string-to-string dictionary.
            LicenceGate.ServerRefuses();
            var answer = server.Get("api/Printer/getallprintername", null);
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            JsonConvert.DeserializeObject<Dictionary<string, string>>(answer.Content.ReadAsStringAsync().Result);
        }

        /// <summary>The signed-in company, as the server's calls past the gate reach it.</summary>
        private WMSConnection SignedIn()
        {
            var token = server.SignIn();
            // The configuration table is created here, even by tests that insert no row, so that
            // the managers' reads find a table. IF NOT EXISTS lets every test call this.
            server.Sql(@"CREATE TABLE IF NOT EXISTS ""@CT_WMS_OCCT"" (""Code"" varchar(50), ""Name"" varchar(100), ""U_Key"" varchar(254), ""U_Value"" text)");
            // The connection object the ConnectionManager service keeps for this token; the tests
            // below pass it straight to the managers.
            return RootWorkItem.Services.GetOrCreate<ConnectionManager>().Get(token);
        }

        [Fact]
        public void CustomQuery_OfTheSalesOrderTransactionsSalesOrderList_BindsTheOrdersDocEntry()
        {
            var connection = SignedIn();
            // No row for this query is inserted here, so "DocEntry" is the bind field the manager
            // is expected to give for a sales order list without a stored query.
            Assert.Equal("DocEntry", CustomQueryManager.Manager.GetBindFieldName(connection, TransactionWMS.SalesOrder, QueryTypeEnum.SalesOrderList));
        }

        [Fact]
        public void CustomQuery_DispatchControlsSerialFirstLocation_ShowsTheQueryStoredForDispatchControl()
        {
            var connection = SignedIn();
            // The U_Key must match exactly as written, spelling included. The doubled quotes are
            // SQL escaping, so the stored text, and the SQLValue read back, has single quotes
            // around 01-A.
            server.Sql(@"INSERT INTO ""@CT_WMS_OCCT"" (""Code"", ""Name"", ""U_Key"", ""U_Value"") VALUES ('DCS', 'DCS',
    'CustomQueryConfigReaderSQLCustomQueryConfigReaderDispachControlFirstLocationForSerialManagedItem', 'SELECT ''01-A'' AS ""BinCode""')");
            var model = CustomQuerySupported.Manager.GetViewModel(connection, TransactionWMS.DispatchControl, QueryTypeEnum.FirstLocationForSerialManagedItem);
            Assert.Equal("SELECT '01-A' AS \"BinCode\"", model.SQLValue);
        }

        [Fact]
        public void Semaphor_OfSUPickAndPackFromSalesOrder_LeavesTheTransferRequestsUnchecked()
        {
            var connection = SignedIn();
            // The stored value names the transaction differently from both names checked below.
            // The test expects it to count for the sales order pick and pack but not for the
            // transfer request one.
            server.Sql(@"INSERT INTO ""@CT_WMS_OCCT"" (""Code"", ""Name"", ""U_Key"", ""U_Value"") VALUES ('SEM', 'SEM', 'ManagerSemaphorTransactions', 'SUPickAndPackFromSalesOrder')");
            var semaphor = new SemaphorManager(connection);
            Assert.True(semaphor.TransactionCheckedInCustomConfig("SUPickAndPackSalesOrder"));
            Assert.False(semaphor.TransactionCheckedInCustomConfig("SUPickAndPackTransferReq"));
        }

        [Fact]
        public void CloseIR_OfATransferRequest_ClosesItsRegisterAndNotTheSalesOrders()
        {
            var connection = SignedIn();
            // Both registers target the same DocEntry 71 and differ only in U_TrgDocType (-4 and
            // -5), so only the type can tell CloseIR which one to close.
            server.Sql(@"CREATE TABLE IF NOT EXISTS ""@CT_WMS_OIRG"" (""Code"" varchar(50), ""Name"" varchar(100), ""U_TrgDocEnt"" integer, ""U_TrgDocType"" integer, ""U_Status"" varchar(1));
INSERT INTO ""@CT_WMS_OIRG"" (""Code"", ""Name"", ""U_TrgDocEnt"", ""U_TrgDocType"", ""U_Status"") VALUES ('IR-SO', 'IR-SO', 71, -4, 'O'), ('IR-TR', 'IR-TR', 71, -5, 'O')");
            new IRManager(connection).CloseIR(71, IRManager.IRSUPickAndPackFromTransferRequest);
            // The status is read back through a separate static query on the company database, not
            // through the connection.
            Assert.Equal("C", ServerFixture.Scalar(server.CompanyDB, @"SELECT ""U_Status"" FROM ""@CT_WMS_OIRG"" WHERE ""Code"" = 'IR-TR'"));
            Assert.Equal("O", ServerFixture.Scalar(server.CompanyDB, @"SELECT ""U_Status"" FROM ""@CT_WMS_OIRG"" WHERE ""Code"" = 'IR-SO'"));
        }

        /// <summary>An issue document of one line of an item in boxes of 12, and a storage unit holding two lines of 24 pieces of it.</summary>
        private static SubBusinessItemContainer IssueLineAndSU(TransactionWMS transaction, out BusinessItem document, out BusinessItem su)
        {
            var line = new SubBusinessItemContainer();
            line["WMSLineNum"] = 0;
            line["ItemCode"] = "CASE-1";
            line["WhsCode"] = "01";
            line["UoM"] = "BOX";
            line["NumPerMsr"] = 12d;
            line["Quantity"] = 0d;
            // An open quantity of 5 boxes is more than the 4 boxes the unit holds, so the expected
            // 4 is not a cap from this field.
            line["OpenQuantity"] = 5d;
            document = new BusinessItem();
            document["TransactionWMS"] = transaction;
            document.Childs.Add(new SubBusinessItem());
            document.Childs[0].Properties.Add(line);
            su = new BusinessItem();
            su["SUCode"] = "SU-1";
            su["WhsCode"] = "01";
            su["BinCode"] = "";
            su["BinAbs"] = 0;
            su["Type"] = "";
            su.Childs.Add(new SubBusinessItem());
            for (int i = 0; i < 2; i++)
            {
                var content = new SubBusinessItemContainer();
                content["ItemCode"] = "CASE-1";
                content["UoM"] = "PC";
                content["ManageType"] = "N";
                // The two lines give 2 × 24 = 48 pieces. At 12 pieces per box (NumPerMsr) that is
                // the 4 boxes both checks expect.
                content["Quantity"] = 24d;
                su.Childs[0].Properties.Add(content);
            }
            // The line is returned so the test can read the Quantity the SU tools wrote into it.
            return line;
        }

        [Fact]
        public void SUContent_OfTwoItemLinesInPieces_AddsBothToAnIssueLineInBoxes()
        {
            var connection = SignedIn();
            // Adds a company row to OADM only when the table has none, so the statement can run
            // again on the same database.
            server.Sql($@"INSERT INTO ""{server.CompanyDB}"".""OADM"" (""CompnyName"") SELECT 'WMS' WHERE NOT EXISTS (SELECT 1 FROM ""{server.CompanyDB}"".""OADM"")");
            // Built only for what its constructor does; the object is not kept.
            new FormattingSapSettings(connection);
            var tools = new SUTools { Connection = connection };

            var line = IssueLineAndSU(TransactionWMS.Issue, out var document, out var su);
            tools.DeliveryAddSUContentToDocument(su, document);
            Assert.Equal(4d, (double)line["Quantity"]);

            // A fresh line, document and unit, because the first call already set the old line's
            // Quantity to 4. Goods issue goes through AddSUContentToDocument, issue through
            // DeliveryAddSUContentToDocument.
            line = IssueLineAndSU(TransactionWMS.GoodsIssue, out document, out su);
            tools.AddSUContentToDocument(su, document);
            Assert.Equal(4d, (double)line["Quantity"]);
        }
    }
}
