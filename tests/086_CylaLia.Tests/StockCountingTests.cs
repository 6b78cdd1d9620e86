using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Setup.UDO;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WMS.API.BusinessObjects;
using CylaLia.WMS.Database.Definitions.InventoryCounting;
using Newtonsoft.Json;
using Xunit;

namespace CylaLia.WMS.Server.Tests
{
    /// <summary>
    /// The stock counting over HTTP behind the gate: a counting started under a name, an item's counted quantity and a
    /// new storage unit stored as its lines in the company (the WMS installation's counting and storage-unit tables,
    /// 085's definitions, set up through Core2 on the company as the installer sets them up).
    /// </summary>
    [Collection("server")]
    public class StockCountingTests
    {
        private readonly ServerFixture server;

        public StockCountingTests(ServerFixture server)
        {
            this.server = server;
        }

        private static bool installed;

        private string SignInWithCountingTables()
        {
            var token = server.SignIn();
            lock (typeof(StockCountingTests))
            {
                if (!installed)
                {
                    // a DI connection of the test's own, as the WMS installation signs in
                    var company = new CoreCompany
                    {
                        SLDServer = "sld", Server = ServerFixture.Server, CompanyDB = server.CompanyDB, UserName = ServerFixture.UserName,
                        Password = ServerFixture.Password, ServerType = BoDataServerTypes.dst_HANADB, Language = BoSuppLangs.ln_English,
                    };
                    var connected = company.Connect();
                    Assert.True(connected.Success, connected.ToString());
                    foreach (var ns in new[] { typeof(InventoryCountingHeaderObject).Namespace, typeof(CylaLia.WMS.Database.Definitions.StorageUnits.StorageUnitTable).Namespace })
                    {
                        var setup = new Setup(company.Token, new List<ICustomField>(), false, typeof(InventoryCountingHeaderObject).Assembly, ns, ns, ns, ns, ns);
                        setup.BaseLibInformation = WMSBaseInfo.Manager;
                        setup.IsUpdateRequiredNew(true);
                        setup.Update();
                    }
                    installed = true;
                }
                // SAP's item data the counted list shows (name, unit, quantity in the warehouse).
                server.Sql(@"CREATE TABLE IF NOT EXISTS ""OITM"" (""ItemCode"" varchar(50) PRIMARY KEY);
ALTER TABLE ""OITM"" ADD COLUMN IF NOT EXISTS ""ItemName"" varchar(100), ADD COLUMN IF NOT EXISTS ""UgpEntry"" integer, ADD COLUMN IF NOT EXISTS ""IUoMEntry"" integer;
CREATE TABLE IF NOT EXISTS ""OITW"" (""ItemCode"" varchar(50), ""WhsCode"" varchar(8), ""OnHand"" numeric(19,6));
CREATE TABLE IF NOT EXISTS ""OUOM"" (""UomEntry"" integer PRIMARY KEY, ""UomCode"" varchar(20));
ALTER TABLE ""OUOM"" ADD COLUMN IF NOT EXISTS ""UomName"" varchar(100);
INSERT INTO ""OITM"" (""ItemCode"", ""ItemName"", ""UgpEntry"") VALUES ('CNT-1', 'Counted item', -1), ('CNT-2', 'Second item', -1) ON CONFLICT DO NOTHING;
INSERT INTO ""OITW"" VALUES ('CNT-1', '01', 5), ('CNT-2', '01', 2)");
            }
            LicenceGate.BehindTheGate();
            return token;
        }

        private HttpResponseMessage Post(string path, string token, object body)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, path) { Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json") };
            request.Headers.Add("token", token);
            request.Headers.Add("userWMS", "worker");
            request.Headers.Add("clientType", "Desktop");
            return server.Http.SendAsync(request).Result;
        }

        private string Start(string token, string name)
        {
            var document = new BusinessItem();
            document["Name"] = name;
            var started = Post("api/StockCounting", token, document);
            Assert.True(started.IsSuccessStatusCode, started.Content.ReadAsStringAsync().Result);
            return (string)JsonConvert.DeserializeObject<BusinessItem>(started.Content.ReadAsStringAsync().Result).Header["Code"];
        }

        private static string Line(string itemCode, decimal quantity)
        {
            var line = new BusinessItem();
            line["ItemCode"] = itemCode;
            line["WhsCode"] = "01";
            line["Quantity"] = quantity;
            return JsonConvert.SerializeObject(line);
        }

        [Fact]
        public void CountedItem_IsStoredAsALineOfTheStartedCounting()
        {
            var token = SignInWithCountingTables();
            var code = Start(token, "Count " + Guid.NewGuid().ToString("N").Substring(0, 6));

            var answer = server.Put("api/StockCounting/" + code + "/Items", token, Line("CNT-1", 7));
            Assert.True(answer.StatusCode == HttpStatusCode.OK, answer.Content.ReadAsStringAsync().Result);
            var counted = Assert.Single(JsonConvert.DeserializeObject<SimpleBusinessItem[]>(answer.Content.ReadAsStringAsync().Result));
            Assert.Equal("CNT-1", (string)counted.Header["ItemCode"]);
            Assert.Equal(7m, counted.Header.GetValue<decimal>("CountQty"));
            // the line in the company's schema, where the WMS installation keeps its tables
            server.Sql(@"DO $$ BEGIN IF (SELECT count(*) FROM """ + server.CompanyDB + @""".""@CT_WMS_INC1"" WHERE ""U_InventoryCountingWMSCode"" = '" + code
                + @"' AND ""U_ItemCode"" = 'CNT-1' AND ""U_Whs"" = '01' AND ""U_Quantity"" = 7) <> 1 THEN RAISE EXCEPTION 'no counted line'; END IF; END $$");
        }

        [Fact]
        public void ItemCountedInAnotherOpenCounting_IsRefused()
        {
            var token = SignInWithCountingTables();
            var first = Start(token, "First " + Guid.NewGuid().ToString("N").Substring(0, 6));
            var second = Start(token, "Second " + Guid.NewGuid().ToString("N").Substring(0, 6));
            var counted = server.Put("api/StockCounting/" + first + "/Items", token, Line("CNT-2", 1));
            Assert.True(counted.StatusCode == HttpStatusCode.OK, counted.Content.ReadAsStringAsync().Result);

            var answer = server.Put("api/StockCounting/" + second + "/Items", token, Line("CNT-2", 2));
            Assert.Equal(HttpStatusCode.InternalServerError, answer.StatusCode);
            Assert.Contains("Item Exists in another open stock counting", answer.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// The code and SSCC generators of the WMS install (none in the repository), in PostgreSQL's language: called with
        /// the caller's arguments, each gives its one value as an INOUT output (the first field ExecuteScalar reads): the
        /// next number of its own counter, as long as the code length asked for / an 18-digit SSCC.
        /// </summary>
        private void Generators()
        {
            server.Sql(@"CREATE SEQUENCE IF NOT EXISTS ""CT_WMS_Code"";
CREATE OR REPLACE PROCEDURE ""CT_WMS_CodeGenerator"" (""TableName"" varchar, ""CodeLength"" integer, INOUT ""Code"" varchar DEFAULT NULL) LANGUAGE plpgsql AS $$
BEGIN ""Code"" := lpad(nextval('""CT_WMS_Code""')::text, ""CodeLength"", '0'); END $$;
CREATE SEQUENCE IF NOT EXISTS ""CT_WMS_SSCC"";
CREATE OR REPLACE PROCEDURE ""CT_WMS_SSCCGenerator"" (""UserSign"" integer, ""Transaction"" varchar, ""BaseDocEntry"" varchar, ""CardCode"" varchar, ""WhsCode"" varchar, INOUT ""SSCC"" varchar DEFAULT NULL) LANGUAGE plpgsql AS $$
BEGIN ""SSCC"" := lpad(nextval('""CT_WMS_SSCC""')::text, 18, '0'); END $$;");
        }

        [Fact]
        public void NewStorageUnit_IsStoredOpenAndCountedAsALineOfTheCounting()
        {
            var token = SignInWithCountingTables();
            Generators();
            var code = Start(token, "SU count " + Guid.NewGuid().ToString("N").Substring(0, 6));
            var place = new BusinessItem();
            place["WhsCode"] = "01";

            var answer = Post("api/StockCounting/" + code + "/SU", token, place);
            Assert.True(answer.StatusCode == HttpStatusCode.OK, answer.Content.ReadAsStringAsync().Result);
            var unit = Assert.Single(JsonConvert.DeserializeObject<SimpleBusinessItem[]>(answer.Content.ReadAsStringAsync().Result));
            string suCode = unit.Header["Code"];
            Assert.Matches("^[0-9]{18}$", (string)unit.Header["SSCC"]);
            server.Sql(@"DO $$ BEGIN IF (SELECT count(*) FROM """ + server.CompanyDB + @""".""@CT_WMS_OSTU"" WHERE ""U_Code"" = '" + suCode
                + @"' AND ""U_Status"" = 'O' AND ""U_WhsCode"" = '01') <> 1 OR (SELECT count(*) FROM """ + server.CompanyDB + @""".""@CT_WMS_INC1"" WHERE ""U_InventoryCountingWMSCode"" = '"
                + code + @"' AND ""U_SUCode"" = '" + suCode + @"') <> 1 THEN RAISE EXCEPTION 'no storage unit counted'; END IF; END $$");
        }
    }
}
