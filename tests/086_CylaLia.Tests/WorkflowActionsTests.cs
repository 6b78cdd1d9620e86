/*
 * Tests of the lists and actions that workflow steps call. Most go over HTTP with a signed-in
 * token and the licence gate open: UDF valid values and SQL values, item units of measure and
 * their paging, batch and serial number generation, VDA field clearing, serialization valid values
 * and QC statuses. The rest call UDF validation, the quantity and storage-unit helpers, and the
 * batch availability check directly, on the connection ConnectionManager holds for the token. Each
 * test builds its own data: user fields through the company's oUserFields business object, and
 * tables and rows through raw SQL. Table builds often use IF NOT EXISTS and ADD COLUMN IF NOT
 * EXISTS so they can coexist with tables made earlier.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate;
using CylaLia.Base.Session;
using CylaLia.Base.Tools;
using CylaLia.Base.UDF;
using CylaLia.BaseLayer.DI;
using CylaLia.Connection;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;
using Newtonsoft.Json;
using OpenNETCF.IoC;
using Xunit;

namespace CylaLia.WMS.Server.Tests
{
    /// <summary>The lists and actions that 086's workflow builders put into their workflows, over HTTP behind the gate.</summary>
    [Collection("server")]
    public class WorkflowActionsTests
    {
        /// <summary>
        /// The shared fixture of the "server" collection, handed in by xUnit.
        /// </summary>
        private readonly ServerFixture server;

        public WorkflowActionsTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void UDFValidValues_AnswerTheFieldsValuesWithTheirDescriptions()
        {
            var token = server.SignIn();
            // The company object behind the signed-in connection; the user field below is created
            // through it, not by SQL.
            var company = RootWorkItem.Services.GetOrCreate<ConnectionManager>().Get(token).Company;
            var field = (UserFieldsMD)company.GetBusinessObject(BoObjectTypes.oUserFields);
            field.TableName = "OCRD";
            field.Name = "WMSColour";
            field.Description = "Colour";
            field.Type = BoFieldTypes.db_Alpha;
            field.EditSize = 10;
            // The first valid value fills the current row. Add() opens the next row, which "G"
            // then fills without another Add, so the field ends with exactly the two values the
            // count check expects.
            field.ValidValues.Value = "R";
            field.ValidValues.Description = "Red";
            field.ValidValues.Add();
            field.ValidValues.Value = "G";
            field.ValidValues.Description = "Green";
            // Add returns 0 when the field was created.
            Assert.Equal(0, field.Add());
            LicenceGate.BehindTheGate();

            // The route carries the table and the field name as given to the field, without a U_
            // prefix.
            var answer = server.Get("api/udf/validvalues/OCRD/WMSColour", token);
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            var values = JsonConvert.DeserializeObject<SimpleBusinessItem[]>(answer.Content.ReadAsStringAsync().Result);
            Assert.Equal(2, values.Length);
            Assert.Contains(values, v => (string)v.Header["FldValue"] == "R" && (string)v.Header["Desc"] == "Red");
        }

        [Fact]
        public void ItemUoMs_OfAnItemWithoutUoMGroup_AreItsInventoryPurchaseAndSalesUnits()
        {
            var token = server.SignIn();
            // OITM may already exist, so its columns are added one by one if missing. The item has
            // UgpEntry -1 (no UoM group), inventory unit PC, purchase unit BOX at 12 per unit and
            // sales unit PACK at 6.
            server.Sql(@"CREATE TABLE IF NOT EXISTS ""OITM"" (""ItemCode"" varchar(50) PRIMARY KEY);
ALTER TABLE ""OITM"" ADD COLUMN IF NOT EXISTS ""UgpEntry"" integer, ADD COLUMN IF NOT EXISTS ""InvntryUom"" varchar(100),
    ADD COLUMN IF NOT EXISTS ""BuyUnitMsr"" varchar(100), ADD COLUMN IF NOT EXISTS ""NumInBuy"" numeric(19,6),
    ADD COLUMN IF NOT EXISTS ""SalUnitMsr"" varchar(100), ADD COLUMN IF NOT EXISTS ""NumInSale"" numeric(19,6);
CREATE TABLE IF NOT EXISTS ""UGP1"" (""UgpEntry"" integer, ""UomEntry"" integer, ""BaseQty"" numeric(19,6), ""AltQty"" numeric(19,6));
CREATE TABLE IF NOT EXISTS ""OUOM"" (""UomEntry"" integer PRIMARY KEY, ""UomCode"" varchar(20));
INSERT INTO ""OITM"" (""ItemCode"", ""UgpEntry"", ""InvntryUom"", ""BuyUnitMsr"", ""NumInBuy"", ""SalUnitMsr"", ""NumInSale"")
    VALUES ('UOM-1', -1, 'PC', 'BOX', 12, 'PACK', 6)");
            LicenceGate.BehindTheGate();

            var answer = server.Get("api/items/uoms/?itemCode=UOM-1&uomType=P", token);
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            var uoms = JsonConvert.DeserializeObject<SimpleBusinessItem[]>(answer.Content.ReadAsStringAsync().Result);
            // Three units are expected: inventory, purchase and sales. The purchase one is told
            // apart by UomEntry -2 and takes its BaseQty 12 from NumInBuy.
            Assert.Equal(3, uoms.Length);
            var purchase = Assert.Single(uoms, u => u.Header.GetValue<int>("UomEntry") == -2);
            Assert.Equal("BOX", (string)purchase.Header["UomCode"]);
            Assert.Equal(12, purchase.Header.GetValue<double>("BaseQty"));
        }

        [Fact]
        public void ItemUoMs_OnTheOnlyPage_LinkToNoPrevOrNextPage()
        {
            var token = server.SignIn();
            // The same setup under another item code, because ItemCode is the primary key and a
            // second 'UOM-1' row would make the insert fail.
            server.Sql(@"CREATE TABLE IF NOT EXISTS ""OITM"" (""ItemCode"" varchar(50) PRIMARY KEY);
ALTER TABLE ""OITM"" ADD COLUMN IF NOT EXISTS ""UgpEntry"" integer, ADD COLUMN IF NOT EXISTS ""InvntryUom"" varchar(100),
    ADD COLUMN IF NOT EXISTS ""BuyUnitMsr"" varchar(100), ADD COLUMN IF NOT EXISTS ""NumInBuy"" numeric(19,6),
    ADD COLUMN IF NOT EXISTS ""SalUnitMsr"" varchar(100), ADD COLUMN IF NOT EXISTS ""NumInSale"" numeric(19,6);
CREATE TABLE IF NOT EXISTS ""UGP1"" (""UgpEntry"" integer, ""UomEntry"" integer, ""BaseQty"" numeric(19,6), ""AltQty"" numeric(19,6));
CREATE TABLE IF NOT EXISTS ""OUOM"" (""UomEntry"" integer PRIMARY KEY, ""UomCode"" varchar(20));
INSERT INTO ""OITM"" (""ItemCode"", ""UgpEntry"", ""InvntryUom"", ""BuyUnitMsr"", ""NumInBuy"", ""SalUnitMsr"", ""NumInSale"")
    VALUES ('UOM-2', -1, 'PC', 'BOX', 12, 'PACK', 6)");
            LicenceGate.BehindTheGate();

            // The item code and UoM type ride along in the links, but with one page there is no page to link to.
            var answer = server.Get("api/items/uoms/?itemCode=UOM-2&uomType=P", token);
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            // The header values are joined into one JSON object. Links absent for lack of a page
            // come back as empty strings, not as nulls.
            var pagination = JsonConvert.DeserializeObject<Dictionary<string, object>>(string.Join("", answer.Headers.GetValues("X-Pagination")));
            Assert.Equal("", pagination["PrevPageLink"]);
            Assert.Equal("", pagination["NextPageLink"]);
        }

        /// <summary>
        /// The generator procedures of the WMS install (none in the repository), in PostgreSQL's language: called with no
        /// arguments, each gives the caller's one value (an INOUT output: the first field ExecuteScalar reads), the next
        /// number of its own counter, so that the calls the caller spaces under its lock each give a new number.
        /// </summary>
        private void Generators()
        {
            // Each generator pads its sequence's next value: the first batch call gives 'B' ||
            // lpad('1', 6, '0') = B000001, and the first serial call gives S00000001. The
            // sequences keep counting across runs, so the tests check the shape and the step,
            // never a fixed number.
            server.Sql(@"CREATE SEQUENCE IF NOT EXISTS ""CT_WMS_BatchNumber"";
CREATE OR REPLACE PROCEDURE ""CT_WMS_BatchGenerator"" (INOUT ""DistNumber"" varchar DEFAULT NULL) LANGUAGE plpgsql AS $$
BEGIN ""DistNumber"" := 'B' || lpad(nextval('""CT_WMS_BatchNumber""')::text, 6, '0'); END $$;
CREATE SEQUENCE IF NOT EXISTS ""CT_WMS_SerialNumber"";
CREATE OR REPLACE PROCEDURE ""CT_WMS_SerialGenerator"" (INOUT ""DistNumber"" varchar DEFAULT NULL) LANGUAGE plpgsql AS $$
BEGIN ""DistNumber"" := 'S' || lpad(nextval('""CT_WMS_SerialNumber""')::text, 8, '0'); END $$;");
        }

        [Fact]
        public void GenerateNewBatchNumber_GivesTheLineTheGeneratorsNextNumber()
        {
            var token = server.SignIn();
            Generators();
            LicenceGate.BehindTheGate();
            var line = new BusinessItem();
            line["ItemCode"] = "BATCH-1";
            line["DistNumber"] = "";

            // The same line is sent twice. Each call should take one value from the batch
            // sequence, so the numbers follow each other, e.g. B000007 then B000008.
            var first = server.Put("api/batchnumbers/GenerateNew", token, JsonConvert.SerializeObject(line));
            Assert.Equal(HttpStatusCode.OK, first.StatusCode);
            var second = server.Put("api/batchnumbers/GenerateNew", token, JsonConvert.SerializeObject(line));
            string number = JsonConvert.DeserializeObject<BusinessItem>(first.Content.ReadAsStringAsync().Result).Header["DistNumber"];
            string next = JsonConvert.DeserializeObject<BusinessItem>(second.Content.ReadAsStringAsync().Result).Header["DistNumber"];
            Assert.Matches("^B[0-9]{6}$", number);
            // Substring(1) drops the leading B before the two numbers are compared.
            Assert.Equal(int.Parse(number.Substring(1)) + 1, int.Parse(next.Substring(1)));
        }

        [Fact]
        public void GenerateSerialNumber_GivesTheLineANewSerialWithoutManufacturerSerialOrLot()
        {
            var token = server.SignIn();
            Generators();
            LicenceGate.BehindTheGate();
            var line = new BusinessItem();
            line["ItemCode"] = "SERIAL-1";
            line["MnfSerial"] = "M-1";
            line["LotNumber"] = "L-1";

            // The line arrives with a manufacturer serial and a lot number, and both should come
            // back empty beside the new S-prefixed number.
            var answer = server.Put("api/SerialNumbers/generate", token, JsonConvert.SerializeObject(line));
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            var serial = JsonConvert.DeserializeObject<BusinessItem>(answer.Content.ReadAsStringAsync().Result);
            Assert.Matches("^S[0-9]{8}$", (string)serial.Header["DistNumber"]);
            Assert.Equal("", (string)serial.Header["MnfSerial"]);
            Assert.Equal("", (string)serial.Header["LotNumber"]);
        }

        [Fact]
        public void UDFSQLValues_RunTheFieldsConfiguredQueryWithTheLinesValues()
        {
            var token = server.SignIn();
            // The key joins the reader name, the line type UDFGPROLine, the field U_Zone and SQL.
            // The query's @WhsCode is expected to take the line's WhsCode '01', which keeps Z1 and
            // Z2 and leaves out Z3 of warehouse '02'.
            server.Sql(@"CREATE TABLE IF NOT EXISTS ""@CT_WMS_OCCT"" (""Code"" varchar(50), ""Name"" varchar(100), ""U_Key"" varchar(254), ""U_Value"" text);
CREATE TABLE ""WMSZONE"" (""Code"" varchar(8), ""Name"" varchar(30), ""WhsCode"" varchar(8));
INSERT INTO ""WMSZONE"" VALUES ('Z1', 'Cold', '01'), ('Z2', 'Dry', '01'), ('Z3', 'Other', '02');
INSERT INTO ""@CT_WMS_OCCT"" (""Code"", ""Name"", ""U_Key"", ""U_Value"") VALUES ('Z', 'Z', 'UDFConfigReaderUDFGPROLine_U_Zone_SQL',
    'SELECT ""Code"" AS ""FldValue"", ""Name"" AS ""Desc"" FROM ""WMSZONE"" WHERE ""WhsCode"" = @WhsCode ORDER BY ""Code""')");
            LicenceGate.BehindTheGate();
            // The workflow ID and WMSLineNum 3 match the last two parts of the route, so the call
            // finds this line for its values.
            var document = new BusinessItem { WorkflowID = "GRPO" };
            var line = new SubBusinessItemContainer();
            line["WMSLineNum"] = 3;
            line["WhsCode"] = "01";
            document.Childs.Add(new SubBusinessItem());
            document.Childs[0].Properties.Add(line);

            var answer = server.Put("api/udf/SQLValues/UDFGPROLine/U_Zone/3/GRPO", token, JsonConvert.SerializeObject(document));
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            var values = JsonConvert.DeserializeObject<SimpleBusinessItem[]>(answer.Content.ReadAsStringAsync().Result);
            Assert.Equal(new[] { "Z1", "Z2" }, System.Array.ConvertAll(values, v => (string)v.Header["FldValue"]));
        }

        [Fact]
        public void ClearVDAField_EmptiesTheNamedScanField()
        {
            var token = server.SignIn();
            LicenceGate.BehindTheGate();
            var line = new BusinessItem();
            line["MnfCatalogNo1"] = "4711";
            line["MnfCatalogNo2"] = "0815";

            // The key query parameter names the one field to empty; MnfCatalogNo2 must come back
            // unchanged.
            var answer = server.Put("api/vda/clearvdafield?key=MnfCatalogNo1", token, JsonConvert.SerializeObject(line));
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            var cleared = JsonConvert.DeserializeObject<BusinessItem>(answer.Content.ReadAsStringAsync().Result);
            Assert.Equal("", (string)cleared.Header["MnfCatalogNo1"]);
            Assert.Equal("0815", (string)cleared.Header["MnfCatalogNo2"]);
        }

        [Fact]
        public void SerializationValidValues_RunTheAttributesQueryWithTheObjectsTemplateData()
        {
            var token = server.SignIn();
            var connection = RootWorkItem.Services.GetOrCreate<ConnectionManager>().Get(token);
            // Template T1 maps the serial number field U_Lot to attribute LOT, whose source field
            // is LotNumber. SRGRADE has two grades for lot L-7 and item SER-1, and one for lot L-8
            // that must not come back.
            server.Sql(@"CREATE TABLE ""@CT_SR_STM1"" (""Code"" varchar(50), ""U_SNField"" varchar(50), ""U_AttributeCode"" varchar(50));
CREATE TABLE ""@CT_SR_OSAT"" (""Code"" varchar(50), ""U_SourceField"" varchar(50));
INSERT INTO ""@CT_SR_STM1"" VALUES ('T1', 'U_Lot', 'LOT');
INSERT INTO ""@CT_SR_OSAT"" VALUES ('LOT', 'LotNumber');
CREATE TABLE ""SRGRADE"" (""Code"" varchar(8), ""Name"" varchar(30), ""Lot"" varchar(20), ""ItemCode"" varchar(50));
INSERT INTO ""SRGRADE"" VALUES ('A', 'First', 'L-7', 'SER-1'), ('B', 'Second', 'L-7', 'SER-1'), ('C', 'Other lot', 'L-8', 'SER-1')");
            // The item's template attributes as AddNewSerialForBatchBuilderWorkflow loads them from the serialization
            // plug-in into the session when it builds the step (the plug-in does not run here).
            RootWorkItem.Items.Get<SessionManager>("SessionManager_" + connection.ServerName + "_" + connection.DatabaseName).Get(token)
                .Set("SerializationTemplateAttributes", new List<SerializationTemplateAttribute>
                {
                    new SerializationTemplateAttribute { U_AttributeCode = "GRADE", U_SourceField = "", U_UseSQLQuery = "Y",
                        U_SQLQuery = @"SELECT ""Code"" AS ""FldValue"", ""Name"" AS ""Desc"" FROM ""SRGRADE"" WHERE ""Lot"" = #U_Lot AND ""ItemCode"" = @ItemCode ORDER BY ""Code""" }
                });
            // The GRADE query is expected to fill #U_Lot through the template from the sequence's
            // LOT value 'L-7', and @ItemCode from its ItemCode. That leaves A and B and drops C.
            LicenceGate.BehindTheGate();
            var sequence = new BusinessItem();
            sequence["ItemCode"] = "SER-1";
            sequence["TemplateCode"] = "T1";
            sequence["LOT"] = "L-7";

            var answer = server.Put("api/Serialization/ValidValues/GRADE", token, JsonConvert.SerializeObject(sequence));
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            var values = JsonConvert.DeserializeObject<SimpleBusinessItem[]>(answer.Content.ReadAsStringAsync().Result);
            Assert.Equal(new[] { "A", "B" }, System.Array.ConvertAll(values, v => (string)v.Header["FldValue"]));
        }

        [Fact]
        public void QCStatusPickReceipt_ListsProcessForcesQCStatuses()
        {
            var token = server.SignIn();
            LicenceGate.BehindTheGate();

            // No data is set up: the six statuses come from the server itself.
            var answer = server.Get("api/batchserialinfo/GetListQCStatusPickReceipt", token);
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            var values = JsonConvert.DeserializeObject<SimpleBusinessItem[]>(answer.Content.ReadAsStringAsync().Result);
            Assert.Equal(6, values.Length);
            // QCStatueValue 4 is expected to be the status named Passed.
            Assert.Contains(values, v => v.Header.GetValue<int>("QCStatueValue") == 4 && (string)v.Header["BnQCStatus"] == "Passed");
        }

        [Fact]
        public void UDFValidation_OfAStockTransferLine_RefusesAValueOutsideTheFieldsValidValues()
        {
            var token = server.SignIn();
            var connection = RootWorkItem.Services.GetOrCreate<ConnectionManager>().Get(token);
            // A user field on WTR1 with valid values A and B, both without descriptions.
            var field = (UserFieldsMD)connection.Company.GetBusinessObject(BoObjectTypes.oUserFields);
            field.TableName = "WTR1";
            field.Name = "WMSTrZone";
            field.Type = BoFieldTypes.db_Alpha;
            field.EditSize = 10;
            field.ValidValues.Value = "A";
            field.ValidValues.Add();
            field.ValidValues.Value = "B";
            Assert.Equal(0, field.Add());

            var udfs = new BusinessProperties { new BusinessProperty { Name = "WMSTrZone", Value = "X" } };
            // X is not among the field's valid values. ThrowsAny accepts an exception of any type,
            // so the test only fixes that validation fails.
            Assert.ThrowsAny<System.Exception>(() => UDFChecking.Manager.ValidatingUDFData(connection, UDFConfigReader.ConfigTransactionType.UDFStockTransferLine, udfs));
        }

        [Fact]
        public void UDFValidation_WithALengthRule_TakesAValueOfThatLength()
        {
            var token = server.SignIn();
            var connection = RootWorkItem.Services.GetOrCreate<ConnectionManager>().Get(token);
            var field = (UserFieldsMD)connection.Company.GetBusinessObject(BoObjectTypes.oUserFields);
            field.TableName = "DLN1";
            field.Name = "WMSLot5";
            field.Type = BoFieldTypes.db_Alpha;
            field.EditSize = 10;
            Assert.Equal(0, field.Add());
            // The length rule is written straight into CUFD once the field exists, because the
            // field object above is given none.
            server.Sql($@"UPDATE ""{server.CompanyDB}"".""CUFD"" SET ""ValidRule"" = 'len=5' WHERE ""TableID"" = 'DLN1' AND ""AliasID"" = 'WMSLot5'");

            var udfs = new BusinessProperties { new BusinessProperty { Name = "WMSLot5", Value = "AB123" } };
            // "AB123" has 5 characters, so validation must pass and leave the value as it was.
            UDFChecking.Manager.ValidatingUDFData(connection, UDFConfigReader.ConfigTransactionType.UDFDeliveryLine, udfs);
            Assert.Equal("AB123", (string)udfs[0].Value);
        }

        /// <summary>A document whose one line (WMSLineNum 0) holds unsaved sublines of the given quantities, LineIds from 0.</summary>
        private static BusinessItem DocumentWithLine(string itemCode, params double[] subLineQuantities)
        {
            // Line number 0 is what the callers below pass as the line to look up.
            var line = new SubBusinessItemContainer();
            line["WMSLineNum"] = 0;
            line["ItemCode"] = itemCode;
            for (int i = 0; i < subLineQuantities.Length; i++)
            {
                var subLine = new SubBusinessItemContainer();
                subLine["LineId"] = i;
                subLine["Quantity"] = subLineQuantities[i];
                line.SubLines.Add(subLine);
            }
            var document = new BusinessItem();
            document.Childs.Add(new SubBusinessItem());
            document.Childs[0].Properties.Add(line);
            return document;
        }

        [Fact]
        public void LineQuantity_IsTheSumOfItsUnsavedSublinesQuantities()
        {
            Assert.Equal(5, BusinessItemTools.GetQty(DocumentWithLine("QTY-1", 3, 2), 0, "QTY-1", -1));
        }

        [Fact]
        public void AddingAStoredSUAgain_AddsEachLinesPickToTheLineOfTheSameNumber()
        {
            // Builds storage unit SU-1 with one line per array, numbered by its position. Each
            // line's Quantity is the sum of its sublines, and every SelectedQty starts at 0.
            LicensePlate Unit(params double[][] lineSubLines)
            {
                var unit = new LicensePlate();
                unit["Code"] = "SU-1";
                unit.Childs.Add(new SubBusinessItem());
                for (int n = 0; n < lineSubLines.Length; n++)
                {
                    var line = new SubBusinessItemContainer();
                    line["WMSLineNum"] = n;
                    line["Quantity"] = lineSubLines[n].Sum();
                    line["SelectedQty"] = 0.0;
                    foreach (var quantity in lineSubLines[n])
                    {
                        var subLine = new SubBusinessItemContainer();
                        subLine["Quantity"] = quantity;
                        subLine["SelectedQty"] = 0.0;
                        line.SubLines.Add(subLine);
                    }
                    unit.Childs[0].Properties.Add(line);
                }
                return unit;
            }
            var document = new BusinessItem();
            document.LicensePlates.Add(Unit(new[] { 1.0, 1.0 }, new[] { 4.0 }));
            var picked = Unit(new[] { 1.0 }, new[] { 4.0 });
            picked.Childs[0].Properties[0]["SelectedQty"] = 1.0;
            picked.Childs[0].Properties[1]["SelectedQty"] = 4.0;

            BusinessItemTools.AddSUToParent(document, picked);
            Assert.Equal(4.0, (double)document.LicensePlates[0].Childs[0].Properties[1]["SelectedQty"]);
        }

        [Fact]
        public void BatchInABin_WhoseAllocationOutrunsTheStockElsewhere_LosesTheShortfall()
        {
            var token = server.SignIn();
            var connection = RootWorkItem.Services.GetOrCreate<ConnectionManager>().Get(token);
            // Batch 501 of item BIN-B has 6 allocated in warehouse 01, bins 510 ('01-A') and 511
            // ('01-B') exist, and OBBQ puts only 2 of the batch in bin 511.
            server.Sql(@"CREATE TABLE IF NOT EXISTS ""OITL"" (""LogEntry"" integer);
ALTER TABLE ""OITL"" ADD COLUMN IF NOT EXISTS ""DocEntry"" integer, ADD COLUMN IF NOT EXISTS ""DocType"" integer, ADD COLUMN IF NOT EXISTS ""LocCode"" varchar(8);
CREATE TABLE IF NOT EXISTS ""ITL1"" (""LogEntry"" integer);
ALTER TABLE ""ITL1"" ADD COLUMN IF NOT EXISTS ""ItemCode"" varchar(50), ADD COLUMN IF NOT EXISTS ""SysNumber"" integer, ADD COLUMN IF NOT EXISTS ""AllocQty"" numeric(19,6);
CREATE TABLE IF NOT EXISTS ""OBTN"" (""AbsEntry"" integer);
ALTER TABLE ""OBTN"" ADD COLUMN IF NOT EXISTS ""ItemCode"" varchar(50), ADD COLUMN IF NOT EXISTS ""SysNumber"" integer,
    ADD COLUMN IF NOT EXISTS ""DistNumber"" varchar(36), ADD COLUMN IF NOT EXISTS ""CreateDate"" date, ADD COLUMN IF NOT EXISTS ""Status"" varchar(1);
CREATE TABLE IF NOT EXISTS ""OBIN"" (""AbsEntry"" integer, ""BinCode"" varchar(228));
CREATE TABLE IF NOT EXISTS ""OBBQ"" (""SnBMDAbs"" integer, ""BinAbs"" integer, ""ItemCode"" varchar(50), ""WhsCode"" varchar(8), ""OnHandQty"" numeric(19,6));
CREATE TABLE IF NOT EXISTS ""OPKL"" (""AbsEntry"" integer, ""Status"" varchar(1));
CREATE TABLE IF NOT EXISTS ""PKL1"" (""AbsEntry"" integer, ""PickEntry"" integer, ""PickStatus"" varchar(1));
CREATE TABLE IF NOT EXISTS ""PKL2"" (""AbsEntry"" integer, ""PickEntry"" integer, ""BinAbs"" integer, ""SnBEntry"" integer, ""ItemCode"" varchar(50), ""PickQtty"" numeric(19,6), ""RelQtty"" numeric(19,6));
CREATE TABLE IF NOT EXISTS ""@CT_WMS_OSTU"" (""Code"" varchar(50));
ALTER TABLE ""@CT_WMS_OSTU"" ADD COLUMN IF NOT EXISTS ""U_BinAbs"" integer, ADD COLUMN IF NOT EXISTS ""U_BinCode"" varchar(228),
    ADD COLUMN IF NOT EXISTS ""U_WhsCode"" varchar(8), ADD COLUMN IF NOT EXISTS ""U_Status"" varchar(1);
CREATE TABLE IF NOT EXISTS ""@CT_WMS_STU1"" (""Code"" varchar(50));
ALTER TABLE ""@CT_WMS_STU1"" ADD COLUMN IF NOT EXISTS ""U_Quantity"" numeric(19,6), ADD COLUMN IF NOT EXISTS ""U_SnOrBtnAbs"" integer,
    ADD COLUMN IF NOT EXISTS ""U_ItemCode"" varchar(50), ADD COLUMN IF NOT EXISTS ""U_ManageType"" varchar(1);
INSERT INTO ""OBTN"" (""AbsEntry"", ""ItemCode"", ""SysNumber"", ""DistNumber"", ""CreateDate"", ""Status"") VALUES (501, 'BIN-B', 1, 'B-501', '2024-01-01', '0');
INSERT INTO ""OITL"" (""LogEntry"", ""DocEntry"", ""DocType"", ""LocCode"") VALUES (501, 17, 17, '01');
INSERT INTO ""ITL1"" (""LogEntry"", ""ItemCode"", ""SysNumber"", ""AllocQty"") VALUES (501, 'BIN-B', 1, 6);
INSERT INTO ""OBIN"" VALUES (510, '01-A'), (511, '01-B');
INSERT INTO ""OBBQ"" VALUES (501, 511, 'BIN-B', '01', 2)");
            // The batch as a listing of bin 510 gives it, with 10 on hand there.
            var batch = new SimpleBusinessItem();
            batch.Header["AbsEntry"] = 501;
            batch.Header["DistNumber"] = "B-501";
            batch.Header["OnHandQty"] = 10.0;
            var bin = new List<SimpleBusinessItem> { batch };

            // 6 allocated, and only 2 of the batch lie outside the bin: the other 4 come off the bin's 10.
            ItemQuantityTools.ManageBatch.Manager.PrepareListBatchForBinRealAvailableQty(TransactionWMS.Issue, connection, bin, "BIN-B", "01", 510, DocumentWithLine("BIN-B"));
            // 10 on hand in the bin less the 4 of the allocation that the other bin cannot cover
            // gives the expected 6.
            Assert.Equal(6.0, (double)Assert.Single(bin).Header["OnHandQty"]);
        }
    }
}
