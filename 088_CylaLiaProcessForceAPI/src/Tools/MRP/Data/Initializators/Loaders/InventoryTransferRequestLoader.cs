/*
 * Turns the rows of one scenario query into inventory transfer request documents, merging rows
 * that share a DocEntry into one document. LoadData walks the recordset and hands each row to
 * LoadDocument. LoadDocument adds a pair of lines per row: an incoming line at WhsCode and an
 * outgoing line at FromWhsCode, with the same quantity, line number and due date. Transform
 * returns the cached list without changes.
 */
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{
    using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
    using System.Collections.Generic;
    using System.Linq;
    using CU = CylaLia.Core.UI.Tools.DateAndTimeConversionsToolClass;

    public class InventoryTransferRequestLoader : BaseLoader<List<IDoc>>, IBaseLoader
    {
        public InventoryTransferRequestLoader(MRPManager manager) : base(manager)
        {
        }

        /// <summary>
        /// This value becomes the cache key and the DocType of every document built here.
        /// </summary>
        public override string DocType => "1250000001";

        public override LoaderCachedData<List<IDoc>> LoadData(IScenario configuration)
        {
            // Keyed by DocEntry, so rows that belong to the same document add lines to a single
            // IDoc.
            var docs = new Dictionary<int, IDoc>();
            // The using block disposes the recordset even if reading a row throws.
            using (var rs = Query.MRPQueries.InventoryTransferRequestLoader(configuration.Token, configuration.Code, MrpManager._GUID))
            {
                // Runs RecordCount times and advances after each row, so LoadDocument always reads
                // the current row. With zero rows the cache holds an empty list.
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    LoadDocument(docs, rs, configuration);
                    rs.MoveNext();
                }
            }
            return new BaseDocumentCache(DocType) { Value = docs.Values.ToList() };
        }

        public override List<IDoc> Transform(IScenario configuration, LoaderCachedData<List<IDoc>> cache)
        {
            // Hands back the same list instance that LoadData cached, so later changes to it also
            // show up in the cache.
            return cache.Value;
        }

        private void LoadDocument(Dictionary<int, IDoc> dict, CylaLia.Core.DI.Database.CTRecordset rs, IScenario configuration)
        {
            int docEntry = rs.Fields.Item("DocEntry").Value;
            IDoc doc = null;
            // Only the first row seen for a DocEntry sets DocNum and ReleaseDate. Later rows for
            // that entry only append lines.
            if (dict.ContainsKey(docEntry))
            {
                doc = dict[docEntry];
            }
            else
            {
                doc = new BaseDocument()
                {
                    DocType = this.DocType,
                    DocNum = rs.Fields.Item("DocNum").Value,
                    ReleaseDate = rs.Fields.Item("DocDate").Value,
                    DocEntry = docEntry,
                    Draft = false,
                    Source = Source.Document
                };
                dict.Add(docEntry, doc);
            }


            // Example: a row with OpenInvQty 10, WhsCode B and FromWhsCode A gives an In line of
            // 10 at B and an Out line of 10 at A.
            IDocLine irHeaderLine = new BaseDocumentLine()
            {
                Header = doc,
                ItemCode = rs.Fields.Item("ItemCode").Value,
                DocumentQuantity = (decimal)rs.Fields.Item("OpenInvQty").Value,
                Direction = Direction.In,
                LineNum = rs.Fields.Item("LineNum").Value,
                Revision = rs.Fields.Item("U_Revision").Value,
                WhsCode = rs.Fields.Item("WhsCode").Value,
                DueDate = CU.MakeDateTime((System.DateTime)rs.Fields.Item("ShipDate").Value, (int)rs.Fields.Item("ShipTime").Value),
                IsConsumeForecast = rs.Fields.Item("ConsumeFCT").Value == "Y"
            };

            BaseDocumentLine outLine = new BaseDocumentLine()
            {
                Header = doc,
                ItemCode = rs.Fields.Item("ItemCode").Value,
                DocumentQuantity = (decimal)rs.Fields.Item("OpenInvQty").Value,
                Direction = Direction.Out,
                LineNum = rs.Fields.Item("LineNum").Value,
                Revision = rs.Fields.Item("U_Revision").Value,
                WhsCode = rs.Fields.Item("FromWhsCode").Value,
                DueDate = CU.MakeDateTime((System.DateTime)rs.Fields.Item("ShipDate").Value, (int)rs.Fields.Item("ShipTime").Value),
                IsConsumeForecast = rs.Fields.Item("ConsumeFCT").Value == "Y",
                ClassificationToSave = rs.Fields.Item("U_Classification").Value,
                ProjectToSave = rs.Fields.Item("Project").Value,
                U_OcrCodeToSave = rs.Fields.Item("OcrCode").Value,
                U_OcrCode2ToSave = rs.Fields.Item("OcrCode2").Value,
                U_OcrCode3ToSave = rs.Fields.Item("OcrCode3").Value,
                U_OcrCode4ToSave = rs.Fields.Item("OcrCode4").Value,
                U_OcrCode5ToSave = rs.Fields.Item("OcrCode5").Value
            };

            // The plain Classification, Project and OcrCode fields are set only when the scenario
            // marks that field as extracted for this document type. Otherwise they keep their
            // defaults.
            if (configuration.IsExtractedDocument("1250000001", ExtractedFieldType.Classification))
            {
                outLine.Classification = rs.Fields.Item("U_Classification").Value;
            }
            if (configuration.IsExtractedDocument("1250000001", ExtractedFieldType.Project))
            {
                outLine.Project = rs.Fields.Item("Project").Value;
            }
            if (configuration.IsExtractedDocument("1250000001", ExtractedFieldType.Ocr1))
            {
                outLine.OcrCode = rs.Fields.Item("OcrCode").Value;
            }
            if (configuration.IsExtractedDocument("1250000001", ExtractedFieldType.Ocr2))
            {
                outLine.OcrCode2 = rs.Fields.Item("OcrCode2").Value;
            }
            if (configuration.IsExtractedDocument("1250000001", ExtractedFieldType.Ocr3))
            {
                outLine.OcrCode3 = rs.Fields.Item("OcrCode3").Value;
            }
            if (configuration.IsExtractedDocument("1250000001", ExtractedFieldType.Ocr4))
            {
                outLine.OcrCode4 = rs.Fields.Item("OcrCode4").Value;
            }
            if (configuration.IsExtractedDocument("1250000001", ExtractedFieldType.Ocr5))
            {
                outLine.OcrCode5 = rs.Fields.Item("OcrCode5").Value;
            }

            // The incoming line is added before the outgoing one, so each row adds the pair in
            // that order.
            doc.Lines.Add(irHeaderLine);
            doc.Lines.Add(outLine);
        }
    }
}
