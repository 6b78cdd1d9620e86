using System;
using System.Net.Http;
using System.Threading;
using Xunit;

namespace CylaLia.WMS.AppEngine.Plugin.Tests
{
    /// <summary>
    /// The stock-counting sync with SAP, run by the host as the on-demand background job for the company of the test's
    /// sign-in: a started WMS counting's counted line becomes a line of an SAP inventory counting (OINC/INC1) tagged
    /// with the counting's code.
    /// </summary>
    [Collection(WmsHostCollection.Name)]
    public class StockCountingSyncTests
    {
        private readonly WmsHostFixture host;

        public StockCountingSyncTests(WmsHostFixture host)
        {
            this.host = host;
        }

        [Fact]
        public void StartedCountingIsSyncedToAnSapInventoryCounting()
        {
            // SAP's tables the sync reads and writes (the WMS installation's user field U_WMSCode on OINC).
            host.Execute("CREATE TABLE IF NOT EXISTS \"OITM\" (\"ItemCode\" varchar(50) PRIMARY KEY)");
            host.Execute("ALTER TABLE \"OITM\" ADD COLUMN IF NOT EXISTS \"ItemName\" varchar(100), ADD COLUMN IF NOT EXISTS \"UgpEntry\" integer, ADD COLUMN IF NOT EXISTS \"IUoMEntry\" integer");
            host.Execute("CREATE TABLE \"OITW\" (\"ItemCode\" varchar(50), \"WhsCode\" varchar(8), \"OnHand\" numeric(19,6))");
            host.Execute("CREATE TABLE \"OUOM\" (\"UomEntry\" integer PRIMARY KEY, \"UomCode\" varchar(20), \"UomName\" varchar(100))");
            host.Execute("CREATE TABLE \"OINC\" (\"DocEntry\" integer PRIMARY KEY, \"DocNum\" integer, \"Status\" char(1), \"CountDate\" timestamp, \"CountType\" integer, \"U_WMSCode\" varchar(50))");
            host.Execute("CREATE TABLE \"INC1\" (\"DocEntry\" integer, \"LineNum\" integer, \"ItemCode\" varchar(50), \"WhsCode\" varchar(8), \"BinEntry\" integer, \"CountQty\" numeric(19,6), PRIMARY KEY (\"DocEntry\", \"LineNum\"))");
            host.Execute("ALTER TABLE \"OADM\" ADD COLUMN IF NOT EXISTS \"SriUniqFld\" varchar(1)");
            // The WMS installation's settings (none set).
            host.Execute("CREATE TABLE IF NOT EXISTS \"@CT_WMS_OCCT\" (\"Code\" varchar(50), \"U_Key\" varchar(100), \"U_Value\" varchar(254))");
            host.Execute("INSERT INTO \"OITM\" (\"ItemCode\", \"ItemName\", \"UgpEntry\") VALUES ('CNT-ITEM', 'Counted item', -1)");
            // On hand is 5 and the counted quantity is 7. The SAP line must carry the counted 7.
            host.Execute("INSERT INTO \"OITW\" VALUES ('CNT-ITEM', '01', 5)");

            var added = host.Send(HttpMethod.Post, "wms/api/InventoryCountingHeader", new { Name = "Count 2", U_Status = 2, WithDefauls = false });
            Assert.True(added.IsSuccessStatusCode, added.Content.ReadAsStringAsync().Result);
            // The header's Code is assigned by the server and links the counted line and the SAP
            // counting.
            var code = (string)host.Json(added)["Code"];
            // The counted line is written straight into the WMS line table under the header's
            // code.
            host.Execute("INSERT INTO \"@CT_WMS_INC1\" (\"Code\", \"Name\", \"U_InventoryCountingWMSCode\", \"U_ItemCode\", \"U_Whs\", \"U_Quantity\") VALUES ('1', '1', @p0, 'CNT-ITEM', '01', 7)", code);

            // A successful response only starts the job, so its result is polled for below.
            var run = host.Send(HttpMethod.Post, "api/AEComponents/RunBackgroundJob", new { PluginID = "WMS", JobID = "SyncStockCountingWithSAPOnDemand" });
            Assert.True(run.IsSuccessStatusCode, run.Content.ReadAsStringAsync().Result);
            Assert.True(Wait(() => Convert.ToInt64(host.Scalar("SELECT count(*) FROM \"OINC\" WHERE \"U_WMSCode\" = @p0", code)) == 1), "no SAP counting was made");
            Assert.Equal("O", host.Scalar("SELECT \"Status\" FROM \"OINC\" WHERE \"U_WMSCode\" = @p0", code));
            // The numeric column is read back as a decimal, hence 7m.
            Assert.Equal(7m, host.Scalar("SELECT T1.\"CountQty\" FROM \"OINC\" T0 JOIN \"INC1\" T1 ON T1.\"DocEntry\" = T0.\"DocEntry\" WHERE T0.\"U_WMSCode\" = @p0 AND T1.\"ItemCode\" = 'CNT-ITEM' AND T1.\"WhsCode\" = '01'", code));
        }

        /// <summary>
        /// Makes up to 100 tries 200 ms apart, about 20 seconds in all. A failing query counts as
        /// not done yet.
        /// </summary>
        private static bool Wait(Func<bool> condition)
        {
            for (var i = 0; i < 100; i++)
            {
                try { if (condition()) return true; } catch (Exception) { }
                Thread.Sleep(200);
            }
            return false;
        }
    }
}
