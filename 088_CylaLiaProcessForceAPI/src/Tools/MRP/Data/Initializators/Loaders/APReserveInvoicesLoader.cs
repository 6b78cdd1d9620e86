/*
 * Builds MRP documents of type "18" from the rows of a scenario query. LoadData reads the
 * recordset one row at a time and passes each row to LoadDocument. LoadDocument groups rows by
 * DocEntry into one header with its incoming lines. The resulting list is cached, and Transform
 * hands it back unchanged.
 */
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{
    public class APReserveInvoicesLoader : BaseLoader<List<IDoc>>
    {
        public APReserveInvoicesLoader(MRPManager manager) : base(manager)
        { }
        public override string DocType => "18";

        public override LoaderCachedData<List<IDoc>> LoadData(IScenario configuration)
        {

            try
            {
                Dictionary<int, IDoc> dict = new Dictionary<int, IDoc>();
                // The query is filtered by the scenario token and code and by the manager GUID.
                // The using block disposes the recordset once all rows are read.
                using (var rs = Query.MRPQueries.APReserveInvoicesLoader(configuration.Token, configuration.Code, MrpManager._GUID))
                {
                    // LoadDocument reads the current row, so MoveNext must come after it, or each
                    // row would be skipped or read twice.
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        LoadDocument(dict, rs, configuration);
                        rs.MoveNext();
                    }
                }
                // An empty recordset yields a cache holding an empty list.
                return new BaseDocumentCache(DocType) { Value = dict.Values.ToList() };
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }
        }

        public override List<IDoc> Transform(IScenario configuration, LoaderCachedData<List<IDoc>> cache)
        {
            try
            {
                // The cached list instance itself is returned, not a copy, so changes made by
                // callers show up in the cache.
                List<IDoc> docs = cache.Value;
                return docs;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Turns the current recordset row into one line and attaches it to the header for its
        /// DocEntry, creating that header on first sight.
        /// </summary>
        private void LoadDocument(Dictionary<int, IDoc> dict, CylaLia.Core.DI.Database.CTRecordset rs, IScenario configuration)
        {
            int docEntry = rs.Fields.Item("DocEntry").Value;
            IDoc doc = null;
            // Rows that share a DocEntry share one header. For example, three rows with DocEntry 5
            // give one document with three lines.
            if (dict.ContainsKey(docEntry))
                doc = dict[docEntry];
            else
            {
                doc = new BaseDocument()
                {
                    DocType = DocType,
                    DocNum = rs.Fields.Item("DocNum").Value,
                    ReleaseDate = rs.Fields.Item("DocDate").Value,
                    DocEntry = docEntry,
                    Draft = false,
                    Source = Source.Document
                };
                dict.Add(docEntry, doc);
            }

            // The quantity is the open quantity cast to decimal. The due date joins ShipDate with
            // the integer ShipTime. The *ToSave fields are always filled from the row.
            var line = new BaseDocumentLine()
            {
                Header = doc,
                ItemCode = rs.Fields.Item("ItemCode").Value,
                DocumentQuantity = (decimal)rs.Fields.Item("OpenInvQty").Value,
                Direction = Direction.In,
                LineNum = rs.Fields.Item("LineNum").Value,
                Revision = rs.Fields.Item("U_Revision").Value,
                WhsCode = rs.Fields.Item("WhsCode").Value,
                DueDate = CylaLia.Core.UI.Tools.DateAndTimeConversionsToolClass.MakeDateTime((DateTime)rs.Fields.Item("ShipDate").Value, (int)rs.Fields.Item("ShipTime").Value),
                IsConsumeForecast = rs.Fields.Item("ConsumeFCT").Value == "Y",
                ClassificationToSave = rs.Fields.Item("U_Classification").Value,
                ProjectToSave = rs.Fields.Item("Project").Value,
                U_OcrCodeToSave = rs.Fields.Item("OcrCode").Value,
                U_OcrCode2ToSave = rs.Fields.Item("OcrCode2").Value,
                U_OcrCode3ToSave = rs.Fields.Item("OcrCode3").Value,
                U_OcrCode4ToSave = rs.Fields.Item("OcrCode4").Value,
                U_OcrCode5ToSave = rs.Fields.Item("OcrCode5").Value,
            };
            // The visible classification, project and OCR fields are set only when the scenario
            // marks that field as extracted for type "18". Otherwise they keep their defaults.
            if (configuration.IsExtractedDocument("18", ExtractedFieldType.Classification))
                line.Classification = rs.Fields.Item("U_Classification").Value;
            if (configuration.IsExtractedDocument("18", ExtractedFieldType.Project))
                line.Project = rs.Fields.Item("Project").Value;
            if (configuration.IsExtractedDocument("18", ExtractedFieldType.Ocr1))
                line.OcrCode = rs.Fields.Item("OcrCode").Value;
            if (configuration.IsExtractedDocument("18", ExtractedFieldType.Ocr2))
                line.OcrCode2 = rs.Fields.Item("OcrCode2").Value;
            if (configuration.IsExtractedDocument("18", ExtractedFieldType.Ocr3))
                line.OcrCode3 = rs.Fields.Item("OcrCode3").Value;
            if (configuration.IsExtractedDocument("18", ExtractedFieldType.Ocr4))
                line.OcrCode4 = rs.Fields.Item("OcrCode4").Value;
            if (configuration.IsExtractedDocument("18", ExtractedFieldType.Ocr5))
                line.OcrCode5 = rs.Fields.Item("OcrCode5").Value;

            // The line is added whether the header was just created or was found in the
            // dictionary.
            doc.Lines.Add(line);
        }
    }
}
