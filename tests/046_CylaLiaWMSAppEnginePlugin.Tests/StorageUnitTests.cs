using System.Net;
using System.Net.Http;
using Xunit;

namespace CylaLia.WMS.AppEngine.Plugin.Tests
{
    /// <summary>
    /// The WMS plug-in loaded by the host from its plug-in folder (wms/api/…, wms/odata/…), on the SAP stand-in's
    /// company: storage units (CT_WMS_OSTU) with their lines (CT_WMS_STU1).
    /// </summary>
    [Collection(WmsHostCollection.Name)]
    public class StorageUnitTests
    {
        /// <summary>
        /// The collection's fixture is shared by every class in WmsHostCollection, so each test
        /// adds its own storage unit code (SU1, SU2) rather than reusing one.
        /// </summary>
        private readonly WmsHostFixture host;

        public StorageUnitTests(WmsHostFixture host)
        {
            this.host = host;
        }

        [Fact]
        public void StorageUnitWithLinesIsAddedAndALineIsPatched()
        {
            var added = host.Send(HttpMethod.Post, "wms/api/StorageUnit", new
            {
                Code = "SU1", U_Code = "SU1", U_WhsCode = "01", U_Status = "O", WithDefauls = false,
                StorageUnitLines = new[] { new { U_ItemCode = "A100", U_Quantity = 5.0, U_LineNum = 1 }, new { U_ItemCode = "B200", U_Quantity = 2.0, U_LineNum = 2 } }
            });
            // The reply body is the assertion's message, so a refused add shows the server's
            // reason.
            Assert.True(added.IsSuccessStatusCode, added.Content.ReadAsStringAsync().Result);
            Assert.Equal("01", host.Scalar("SELECT \"U_WhsCode\" FROM \"@CT_WMS_OSTU\" WHERE \"Code\" = 'SU1'"));
            Assert.Equal(2L, host.Scalar("SELECT count(*) FROM \"@CT_WMS_STU1\" WHERE \"Code\" = 'SU1'"));

            // A PATCH (sent as POST with X-HTTP-Method-Override: Mono's self-host transport refuses the PATCH verb) of the
            // header and of line 2, found by its key U_LineNum.
            var patched = host.Send(HttpMethod.Post, "wms/api/StorageUnit/SU1", new { U_Remarks = "counted", StorageUnitLines = new[] { new { U_LineNum = 2, U_Quantity = 7.5 } } }, "PATCH");
            Assert.True(patched.IsSuccessStatusCode, patched.Content.ReadAsStringAsync().Result);
            // U_Quantity comes back boxed as decimal from the numeric column and is unboxed as
            // decimal before the cast to double. A direct (double) cast of the boxed value would
            // throw. 7.5 and 5.0 are exact in both types.
            Assert.Equal(7.5, (double)(decimal)host.Scalar("SELECT \"U_Quantity\" FROM \"@CT_WMS_STU1\" WHERE \"Code\" = 'SU1' AND \"U_ItemCode\" = 'B200'"));
            // Line A100 is not named in the PATCH body, so it must keep its 5.0: the lines the
            // body omits are left as they are.
            Assert.Equal(5.0, (double)(decimal)host.Scalar("SELECT \"U_Quantity\" FROM \"@CT_WMS_STU1\" WHERE \"Code\" = 'SU1' AND \"U_ItemCode\" = 'A100'"));
            Assert.Equal("counted", host.Scalar("SELECT \"U_Remarks\" FROM \"@CT_WMS_OSTU\" WHERE \"Code\" = 'SU1'"));
        }

        [Fact]
        public void StorageUnitLineIsReadByItsLineNum()
        {
            var added = host.Send(HttpMethod.Post, "wms/api/StorageUnit", new
            {
                Code = "SU2", U_Code = "SU2", U_WhsCode = "01", U_Status = "O", WithDefauls = false,
                StorageUnitLines = new[] { new { U_ItemCode = "A100", U_Quantity = 1.0, U_LineNum = 10 }, new { U_ItemCode = "B200", U_Quantity = 3.0, U_LineNum = 20 } }
            });
            Assert.True(added.IsSuccessStatusCode, added.Content.ReadAsStringAsync().Result);

            // The line key is U_LineNum (20), not the line's position (second), which is why the
            // lines were added as 10 and 20.
            var line = host.Send(HttpMethod.Get, "wms/odata/StorageUnit('SU2')/StorageUnitLines(20)");
            Assert.True(line.IsSuccessStatusCode, line.Content.ReadAsStringAsync().Result);
            Assert.Equal("B200", (string)host.Json(line)["U_ItemCode"]);
            Assert.Equal(20, (int)host.Json(line)["U_LineNum"]);
        }

        [Fact]
        public void UnknownStorageUnitIsNotFound()
        {
            Assert.Equal(HttpStatusCode.NotFound, host.Send(HttpMethod.Get, "wms/odata/StorageUnit('NOPE')").StatusCode);
        }
    }
}
