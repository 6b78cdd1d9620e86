using System.Net;
using System.Net.Http;
using CylaLia.AppEngine.Host.Tests;
using Xunit;

namespace CylaLia.AppEngine.SerializationPlugin.Tests
{
    /// <summary>
    /// The OData function the plug-in's initializer binds to DocumentMasterData, from the host's start: a new storage
    /// unit's SSCC from the WMS installation's procedure CT_WMS_SSCCGenerator (its SSCC definition's extension and
    /// company prefix, the serial reference counted on, GS1's check digit).
    /// </summary>
    public partial class SerializationPluginTests
    {
        [Fact]
        public void NewStorageUnitSSCCIsTheNextOfTheWmsDefinition()
        {
            Assert.NotNull(host.Token);
            // The installer's SSCC definition (Code 1, 30 digits) and its serial-reference counter (key 17 digits),
            // here with GS1's example company prefix; the procedure in PostgreSQL's words, as the stand-in does not
            // take HANA's procedure text (085's Definitions/Procedures/HANA/CT_WMS_SSCCGenerator.sql).
            host.Execute("INSERT INTO \"@CT_WMS_SSCC\" (\"Code\", \"Name\", \"DocEntry\", \"U_Extension\", \"U_CmpPrefix\", \"U_SerialRef\") VALUES (lpad('1', 30, '0'), lpad('1', 30, '0'), 1, '1', '0614141', '000000000')");
            host.Execute("INSERT INTO \"@CT_WMS_OCGN\" (\"Code\", \"Name\", \"U_Table\", \"U_LastCode\") VALUES ('SSCC', 'SSCC', '00000000000000001', '123456788')");
            host.Execute(@"CREATE OR REPLACE PROCEDURE ""CT_WMS_SSCCGenerator"" (UserSign int, TransType varchar, BaseDocEntry varchar, CardCode varchar, WhsCode varchar, INOUT ""SSCC"" varchar DEFAULT NULL) LANGUAGE plpgsql AS $$
DECLARE prefix varchar; body varchar; total int := 0;
BEGIN
    SELECT ""U_Extension"" || ""U_CmpPrefix"" INTO prefix FROM ""@CT_WMS_SSCC"" WHERE ""Code"" = lpad('1', 30, '0');
    UPDATE ""@CT_WMS_OCGN"" SET ""U_LastCode"" = lpad((""U_LastCode""::bigint + 1)::text, 17 - length(prefix), '0') WHERE ""U_Table"" = lpad('1', 17, '0') RETURNING prefix || ""U_LastCode"" INTO body;
    FOR i IN 1..17 LOOP total := total + substr(body, i, 1)::int * CASE WHEN i % 2 = 1 THEN 3 ELSE 1 END; END LOOP;
    ""SSCC"" := body || ((10 - total % 10) % 10)::text;
END $$;");
            host.Execute("INSERT INTO \"@CT_SR_OCAD\" (\"Code\", \"Name\", \"DocEntry\", \"U_CABaseDocEntry\", \"U_Status\") VALUES ('SDOC', 'SDOC', 990, 990, 'RA')");
            LicenceGate.BehindTheGate();

            var sscc = host.Send(HttpMethod.Get, "serialization/odata/DocumentMasterData('SDOC')/DocumentMasterData.GetNewStorageUnitSSCC()");
            Assert.True(sscc.StatusCode == HttpStatusCode.OK, sscc.Content.ReadAsStringAsync().Result);
            // GS1's example SSCC: extension 1, prefix 0614141, serial reference 123456789, check digit 7.
            Assert.Equal("106141411234567897", (string)host.Json(sscc)["value"]);
            Assert.Equal("123456789", host.Scalar("SELECT \"U_LastCode\" FROM \"@CT_WMS_OCGN\" WHERE \"U_Table\" = '00000000000000001'"));
        }
    }
}
