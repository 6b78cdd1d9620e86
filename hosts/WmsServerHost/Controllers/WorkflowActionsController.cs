using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using CylaLia.Base;
using CylaLia.Base.CustomConfig;
using CylaLia.Base.Serialization.Extensions;
using CylaLia.Base.Tools;
using CylaLia.Base.UDF;
using CylaLia.Core2.DI.Database;
using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;
using CylaLia.Tools.SQL;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.Placeholders;
using CylaLia.WebAPI.Tools;

namespace CylaLia.Service.Host.Controllers
{
    /// <summary>
    /// The remote actions and lists that 086's workflow builders put into the workflows they build
    /// (TemplateControl, CommonBuilderWorkflow, VDATool), each handed on to the logic that serves it.
    /// </summary>
    public class WorkflowActionsController : BaseController
    {
        /// <summary>
        /// The valid values of a user field (the combo of CommonBuilderWorkflow: api/udf/validvalues/{table}/{field}),
        /// as Core2's UDFTools reads them from the field's metadata: value (FldValue) and its description (Desc).
        /// </summary>
        [HttpGet, Route("api/udf/validvalues/{table}/{field}", Name = "UDFValidValues")]
        public HttpResponseMessage UDFValidValues(string table, string field)
        {
            var udf = CylaLia.Core2.DI.Tools.UDFTools.GetUDFFromSystemTable(Connection.Token, table).FirstOrDefault(f => f.GetName().Equals(field, StringComparison.InvariantCultureIgnoreCase));
            var list = (udf == null ? new Dictionary<string, string>() : udf.ValidValuesMD).Select(value =>
            {
                var item = new SimpleBusinessItem();
                item.Header.Add(new BusinessProperty { Name = "FldValue", Value = value.Key });
                item.Header.Add(new BusinessProperty { Name = "Desc", Value = value.Value });
                return item;
            }).ToList();
            return ResponseTools.GetListResponse(Request, "UDFValidValues", null, list.Count, 0, list, 1, list.Count);
        }

        /// <summary>
        /// The values of a user field whose list comes from its configured query (UDFManagerModel: api/udf/SQLValues/
        /// {config type}/{field}/{WMSLineNum}/{workflow}): the query of UDFConfigReader's key, with the document's and the
        /// line's values put in by SQLTools as PrepareEditControlWithSQL does. The client sends the stacked workflows'
        /// objects (one alone, or several as a placeholder); the document is the one of the workflow the URL names.
        /// </summary>
        [HttpGet, HttpPut, HttpPost, Route("api/udf/SQLValues/{configType}/{field}/{wmsLineNum}/{workflowId}", Name = "UDFSQLValues")]
        public HttpResponseMessage UDFSQLValues(string configType, string field, int wmsLineNum, string workflowId, [FromBody] JToken content, int page = 0, int pageSize = 100)
        {
            var documents = Documents(content);
            var parent = documents.FirstOrDefault(d => workflowId.Equals(d.WorkflowID, StringComparison.InvariantCultureIgnoreCase)) ?? documents.FirstOrDefault() ?? new BusinessItem();
            var line = parent.Childs.Count > 0 ? parent.Childs[0].Properties.FirstOrDefault(p => p.Properties.Any(k => k.Name == "WMSLineNum") && p.Properties["WMSLineNum"] == wmsLineNum) : null;
            var sql = CustomConfigurationManager.GetReader(Connection).ReadValue(UDFConfigReader.Manager.GetConfigUDFTypeSQL(configType, field));
            if (string.IsNullOrEmpty(sql))
                return ResponseTools.GetListResponse(Request, "UDFSQLValues", null, pageSize, page, new List<SimpleBusinessItem>());
            var query = SQLTools.Manager.GetSQLQuery(Connection, sql, parent, null, line, line?.UserFields ?? parent.UserFields, Request);
            return ResponseTools.GetListResponse(Request, "UDFSQLValues", query, pageSize, page);
        }

        /// <summary>
        /// The item's units of measure for the calculator's converter (CalculatorForm: UomEntry, UomCode, BaseQty,
        /// AltQty): those of its UoM group, or for an item without one (group -1, manual) its own units: inventory
        /// (-3), purchasing (-2, NumInBuy) and sales (-1, NumInSale). uomType (P/S) is the client's choice of list.
        /// </summary>
        [HttpGet, Route("api/items/uoms", Name = "ItemUoMs")]
        public HttpResponseMessage ItemUoMs(string itemCode, string uomType = "", int page = 0, int pageSize = 100)
        {
            var q = new QueryManager { CommandText = ItemUoMsQuery };
            q.AddParameter("ItemCode", itemCode ?? "");
            return ResponseTools.GetListResponseWithParameters(Request, "ItemUoMs", q.GetPreparedSQL(), pageSize, page,
                new[] { new KeyValuePair<string, object>("itemCode", itemCode), new KeyValuePair<string, object>("uomType", uomType) });
        }

        private const string ItemUoMsQuery = @"SELECT T1.""UomEntry"", T2.""UomCode"", T1.""BaseQty"", T1.""AltQty""
FROM ""OITM"" T0
    INNER JOIN ""UGP1"" T1 ON T1.""UgpEntry"" = T0.""UgpEntry""
    INNER JOIN ""OUOM"" T2 ON T2.""UomEntry"" = T1.""UomEntry""
WHERE T0.""ItemCode"" = @ItemCode AND T0.""UgpEntry"" <> -1
UNION ALL
SELECT -3 AS ""UomEntry"", T0.""InvntryUom"" AS ""UomCode"", 1 AS ""BaseQty"", 1 AS ""AltQty"" FROM ""OITM"" T0 WHERE T0.""ItemCode"" = @ItemCode AND T0.""UgpEntry"" = -1
UNION ALL
SELECT -2 AS ""UomEntry"", T0.""BuyUnitMsr"" AS ""UomCode"", T0.""NumInBuy"" AS ""BaseQty"", 1 AS ""AltQty"" FROM ""OITM"" T0 WHERE T0.""ItemCode"" = @ItemCode AND T0.""UgpEntry"" = -1
UNION ALL
SELECT -1 AS ""UomEntry"", T0.""SalUnitMsr"" AS ""UomCode"", T0.""NumInSale"" AS ""BaseQty"", 1 AS ""AltQty"" FROM ""OITM"" T0 WHERE T0.""ItemCode"" = @ItemCode AND T0.""UgpEntry"" = -1";

        /// <summary>The batch number generator's button (TemplateControl.GetBtnBatchGenerator): the line gets a new DistNumber.</summary>
        [HttpPut, HttpPost, Route("api/batchnumbers/GenerateNew")]
        public BusinessItem GenerateNewBatchNumber([FromBody] BusinessItem value)
        {
            BatchTools.Generator.Manager.GenerateBatchNumber(Connection, LockObject(Request), value, value["ItemCode"], Optional(value, "Classification"));
            return value;
        }

        /// <summary>The serial number generator's button (TemplateControl.GetBtnSerialGenerator): the line gets a new DistNumber.</summary>
        [HttpPut, HttpPost, Route("api/SerialNumbers/generate")]
        public BusinessItem GenerateSerialNumber([FromBody] BusinessItem value)
        {
            SerialTools.Generator.Manager.GenerateSerialNumber(Connection, LockObject(Request), value, value["ItemCode"], Optional(value, "Classification"));
            return value;
        }

        /// <summary>The clear button of a VDA scan field (VDATool: key = the field's name): the field is emptied.</summary>
        [HttpPut, HttpPost, Route("api/vda/clearvdafield")]
        public BusinessItem ClearVDAField([FromBody] BusinessItem value, string key)
        {
            if (key.Equals("ExtraFieldValue", StringComparison.InvariantCultureIgnoreCase))
                VDATool.ClearExtraFieldsValue(value);
            else
                value[key] = "";
            return value;
        }

        /// <summary>
        /// The list of a serialization attribute filled by its template's query (TemplateControl.Serialization.GetCTCombo:
        /// api/Serialization/ValidValues/{attribute}, the object of the Sequence step as content): the item's template
        /// attributes as AddNewSerialForBatchBuilderWorkflow loaded them into the session, the attribute's U_SQLQuery
        /// with the object's values and its template data put in by SQLTools, as SerializationDocument checks a
        /// scanned value against the same query (FldValue, Desc).
        /// </summary>
        [HttpGet, HttpPut, HttpPost, Route("api/Serialization/ValidValues/{attributeCode}", Name = "SerializationValidValues")]
        public HttpResponseMessage SerializationValidValues(string attributeCode, [FromBody] JToken content, int page = 0, int pageSize = 100)
        {
            var value = Documents(content).FirstOrDefault() ?? new BusinessItem();
            var attribute = SerializationExtensions.Manager.GetSerializationTemplateAttributes(Connection, Session, Optional(value, "ItemCode"), Optional(value, "RevisionCode"))
                .FirstOrDefault(a => a.U_AttributeCode.Equals(attributeCode, StringComparison.InvariantCultureIgnoreCase));
            if (attribute == null || !"Y".Equals(attribute.U_UseSQLQuery, StringComparison.InvariantCultureIgnoreCase) || string.IsNullOrEmpty(attribute.U_SQLQuery))
                return ResponseTools.GetListResponse(Request, "SerializationValidValues", null, pageSize, page, new List<SimpleBusinessItem>());
            var properties = SerializationExtensions.Manager.GetTemplateData(Connection, value);
            var query = SQLTools.Manager.GetSQLQuery(Connection, attribute.U_SQLQuery, value, null, null, properties, null);
            return ResponseTools.GetListResponse(Request, "SerializationValidValues", query, pageSize, page);
        }

        /// <summary>
        /// The batch status of a pick receipt's batch (TemplateControl.GoodsReceipt.GetBnStatus, the field U_BnStatus of
        /// @CT_PF_PRE2): ProcessForce's BatchStatus, which its pick receipt takes (BnStatusValue), by name (BnStatus).
        /// </summary>
        [HttpGet, Route("api/batchserialinfo/GetListStatusPickReceipt", Name = "BatchStatusPickReceipt")]
        public HttpResponseMessage GetListStatusPickReceipt()
        {
            return EnumList<BatchStatus>("BatchStatusPickReceipt", "BnStatusValue", "BnStatus");
        }

        /// <summary>
        /// The QC status of a pick receipt's batch (TemplateControl.GoodsReceipt.GetBnQCStatus, the field U_BnQCStatus of
        /// @CT_PF_PRE2): ProcessForce's QCStatus, which its pick receipt takes (QCStatueValue), by name (BnQCStatus).
        /// </summary>
        [HttpGet, Route("api/batchserialinfo/GetListQCStatusPickReceipt", Name = "QCStatusPickReceipt")]
        public HttpResponseMessage GetListQCStatusPickReceipt()
        {
            return EnumList<QCStatus>("QCStatusPickReceipt", "QCStatueValue", "BnQCStatus");
        }

        private HttpResponseMessage EnumList<T>(string routeName, string valueMember, string displayMember)
        {
            var list = Enum.GetValues(typeof(T)).Cast<T>().Select(status =>
            {
                var item = new SimpleBusinessItem();
                item.Header.Add(new BusinessProperty { Name = valueMember, Value = Convert.ToInt32(status) });
                item.Header.Add(new BusinessProperty { Name = displayMember, Value = Translator.Translate(status.ToString()) });
                return item;
            }).ToList();
            return ResponseTools.GetListResponse(Request, routeName, null, list.Count, 0, list, 1, list.Count);
        }

        /// <summary>The stacked workflows' objects the client sends: one alone, or several as a placeholder.</summary>
        private static List<BusinessItem> Documents(JToken content)
        {
            return content == null || content.Type == JTokenType.Null ? new List<BusinessItem>()
                : content is JObject o && o.Property("BusinessItems") != null ? o.ToObject<BusinessItemPlaceholder>().BusinessItems
                : new List<BusinessItem> { content.ToObject<BusinessItem>() };
        }

        private static string Optional(BusinessItem value, string name)
        {
            return value.Header.Any(p => p.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase)) ? (string)value[name] : "";
        }
    }
}
