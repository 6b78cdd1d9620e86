/*
 * Reads a scenario's purchase quotation rows from a database query and turns them into MRP
 * documents with lines. Each row becomes one line, and rows that share a DocEntry are grouped
 * under one document header. The finished documents are returned as a cache tagged with this
 * loader's document type. Transform hands that cached list back unchanged.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Tools.MRP.Enums;
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;


namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{
    public class PurchaseQuotationLoader : BaseLoader<List<IDoc>>, IBaseLoader
    {

        public PurchaseQuotationLoader(MRPManager manager) : base(manager)
        { }
        public override string DocType
        {
            get
            {
                // This code is stamped on every document built here and on the returned cache, so
                // changing it changes how the results are tagged.
                return "540000006";
            }
        }

        public override LoaderCachedData<List<IDoc>> LoadData(IScenario configuration)
        {
           
                // Keyed by DocEntry so that several rows from the same document collapse into one
                // header that holds several lines.
                Dictionary<int, IDoc> temp = new Dictionary<int, IDoc>();
                CylaLia.Core.DI.Database.CTRecordset rs =
                      Queries.Query.MRPQueries.PurchaseQuotationLoader(configuration.Token,configuration.Code, MrpManager._GUID);
                // The using disposes the recordset even if reading a row throws.
                using (rs)
                {
                    // Runs RecordCount times, reading the current row and then advancing. An empty
                    // result gives an empty list.
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        LoadDocument(temp, rs, configuration);
                        rs.MoveNext();
                    }
                }
                return new BaseDocumentCache(DocType) { Value = temp.Values.ToList() };
            
                }

        public override List<IDoc> Transform(IScenario configuration, LoaderCachedData<List<IDoc>> cache)
        {
            // No conversion happens here. The caller gets the same list instance that the cache
            // holds, so changes to it also show up in the cached data.
            return cache.Value;

        }

        private void LoadDocument(Dictionary<int, IDoc> temp, CylaLia.Core.DI.Database.CTRecordset rs, IScenario configuration)
        {
            // For example, rows with DocEntry 7, 7, 9 produce two documents, and the first one
            // holds two lines.
            int docEntry = rs.Fields.Item("DocEntry").Value;
            IDoc document = null;
            if (temp.ContainsKey(docEntry))
                document = temp[docEntry];
            else
            {

                document = new BaseDocument() { DocType = DocType, DocNum = rs.Fields.Item("DocNum").Value, DocEntry = docEntry, Draft = false, Source=Source.Document };
                temp.Add(docEntry, document);
            }

            var line = new BaseDocumentLine();
            line.Header = document;
            line.ItemCode = rs.Fields.Item("ItemCode").Value;
            line.DocumentQuantity = (decimal)rs.Fields.Item("OpenInvQty").Value;

            // Every line from this loader is marked as inbound.
            line.Direction = Direction.In;
            line.LineNum = rs.Fields.Item("LineNum").Value;
            line.Revision = rs.Fields.Item("U_Revision").Value;
            line.WhsCode = rs.Fields.Item("WhsCode").Value;

            DateTime dt = (DateTime)rs.Fields.Item("ShipDate").Value;
            // The date and the separate time column are combined into a single due date.
            line.DueDate = DateAndTimeConversionsToolClass.MakeDateTime(dt, (int)rs.Fields.Item("ShipTime").Value);
            
            // Only the exact string "Y" gives true. Any other value gives false.
            line.IsConsumeForecast = rs.Fields.Item("ConsumeFCT").Value == "Y";

            // The ToSave fields are always filled from the row. The matching plain fields below
            // are set only when the scenario marks that field as extracted for this document type,
            // and otherwise keep their defaults.
            line.ClassificationToSave = rs.Fields.Item("U_Classification").Value;
            line.ProjectToSave = rs.Fields.Item("Project").Value;
            line.U_OcrCodeToSave = rs.Fields.Item("OcrCode").Value;
            line.U_OcrCode2ToSave = rs.Fields.Item("OcrCode2").Value;
            line.U_OcrCode3ToSave = rs.Fields.Item("OcrCode3").Value;
            line.U_OcrCode4ToSave = rs.Fields.Item("OcrCode4").Value;
            line.U_OcrCode5ToSave = rs.Fields.Item("OcrCode5").Value;
            
            if (configuration.IsExtractedDocument("540000006", ExtractedFieldType.Classification))
                line.Classification = rs.Fields.Item("U_Classification").Value;
            if (configuration.IsExtractedDocument("540000006", ExtractedFieldType.Project))
                line.Project = rs.Fields.Item("Project").Value;
            if (configuration.IsExtractedDocument("540000006", ExtractedFieldType.Ocr1))
                line.OcrCode = rs.Fields.Item("OcrCode").Value;
            if (configuration.IsExtractedDocument("540000006", ExtractedFieldType.Ocr2))
                line.OcrCode2 = rs.Fields.Item("OcrCode2").Value;
            if (configuration.IsExtractedDocument("540000006", ExtractedFieldType.Ocr3))
                line.OcrCode3 = rs.Fields.Item("OcrCode3").Value;
            if (configuration.IsExtractedDocument("540000006", ExtractedFieldType.Ocr4))
                line.OcrCode4 = rs.Fields.Item("OcrCode4").Value;
            if (configuration.IsExtractedDocument("540000006", ExtractedFieldType.Ocr5))
                line.OcrCode5 = rs.Fields.Item("OcrCode5").Value;

            // Lines are appended in query row order, so each document's lines follow the order of
            // the result set.
            document.Lines.Add(line);

        }
    }
}
