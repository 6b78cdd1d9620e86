/*
 * Reads the open lines of document type "13" for one MRP scenario from a query recordset and
 * groups them into header documents, one per DocEntry, each holding outbound lines. LoadData walks
 * the recordset and calls LoadDocument for each row, which finds or creates the header in a shared
 * dictionary keyed by DocEntry. The dictionary's documents become the cached value, and Transform
 * hands that cached list back unchanged.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{
    public class ARReserveInvoicesLoader : BaseLoader<List<IDoc>>, IBaseLoader
    {
        public ARReserveInvoicesLoader(MRPManager manager) : base(manager)
        {
        }

        /// <summary>
        /// The same literal "13" is passed to IsExtractedDocument in LoadDocument, so the two must
        /// change together.
        /// </summary>
        public override string DocType { get { return "13"; } }

        public override LoaderCachedData<List<IDoc>> LoadData(IScenario configuration)
        {
            Dictionary<int, IDoc> ADreserveInvoices;
            CTRecordset rs;
            var i = 0;
            ADreserveInvoices = new Dictionary<int, IDoc>();
            // The query is scoped by the scenario's token and code plus the manager's GUID.
            rs = Queries.Query.MRPQueries.ARReserveInvoicesLoader(configuration.Token, configuration.Code, MrpManager._GUID);
            using (rs)
            {
                // The loop runs RecordCount times. LoadDocument reads the current row, so it must
                // run before MoveNext. With zero rows the cache holds an empty list.
                for (i = 0; i < rs.RecordCount; i++)
                {
                    LoadDocument(ADreserveInvoices, rs, configuration);
                    rs.MoveNext();
                }
            }
            // The list has one document per distinct DocEntry.
            return new BaseDocumentCache(DocType) { Value = ADreserveInvoices.Values.ToList() };
        }

        public override List<IDoc> Transform(IScenario configuration, LoaderCachedData<List<IDoc>> cache)
        {
            // Returns the cached list itself rather than a copy, so callers that change it also
            // change the cache.
            return cache.Value;
        }

        private void LoadDocument(Dictionary<int, IDoc> dict, CTRecordset rs, IScenario configuration)
        {
            int DocEntry = rs.Fields.Item("DocEntry").Value;
            IDoc doc = null;
            // Rows with DocEntry 5, 5, 7 give two documents, and the one for 5 gets two lines.
            // Header fields come only from the first row seen for an entry.
            if (dict.ContainsKey(DocEntry))
            {
                doc = dict[DocEntry];
            }
            else
            {
                doc = new BaseDocument()
                {
                    DocType = DocType,
                    DocNum = rs.Fields.Item("DocNum").Value,
                    ReleaseDate = rs.Fields.Item("DocDate").Value,
                    DocEntry = DocEntry,
                    Draft = false,
                    Source = Source.Document,
                };
                dict.Add(DocEntry, doc);
            }

            // The quantity is the open quantity cast to decimal, and every line is Direction.Out.
            // DueDate merges ShipDate with the integer ShipTime. IsConsumeForecast is true only
            // for an exact "Y".
            var line = new BaseDocumentLine()
            {
                Header = doc,
                ItemCode = rs.Fields.Item("ItemCode").Value,
                DocumentQuantity = (decimal)(rs.Fields.Item("OpenInvQty").Value),
                Direction = Direction.Out,
                LineNum = rs.Fields.Item("LineNum").Value,
                Revision = rs.Fields.Item("U_Revision").Value,
                WhsCode = rs.Fields.Item("WhsCode").Value,
                DueDate = DateAndTimeConversionsToolClass.MakeDateTime((DateTime)(rs.Fields.Item("ShipDate").Value), ((int)rs.Fields.Item("ShipTime").Value)),
                IsConsumeForecast = ((rs.Fields.Item("ConsumeFCT").Value) == "Y"),
                ClassificationToSave = rs.Fields.Item("U_Classification").Value,
                ProjectToSave = rs.Fields.Item("Project").Value,
                U_OcrCodeToSave = rs.Fields.Item("OcrCode").Value,
                U_OcrCode2ToSave = rs.Fields.Item("OcrCode2").Value,
                U_OcrCode3ToSave = rs.Fields.Item("OcrCode3").Value,
                U_OcrCode4ToSave = rs.Fields.Item("OcrCode4").Value,
                U_OcrCode5ToSave = rs.Fields.Item("OcrCode5").Value
            };

            // The ToSave fields are always filled. The matching working fields are set only when
            // the scenario marks that field as extracted for this type, and otherwise keep their
            // defaults.
            if (configuration.IsExtractedDocument("13", ExtractedFieldType.Classification))
                line.Classification = rs.Fields.Item("U_Classification").Value;
            if (configuration.IsExtractedDocument("13", ExtractedFieldType.Project))
                line.Project = rs.Fields.Item("Project").Value;
            if (configuration.IsExtractedDocument("13", ExtractedFieldType.Ocr1))
                line.OcrCode = rs.Fields.Item("OcrCode").Value;
            if (configuration.IsExtractedDocument("13", ExtractedFieldType.Ocr2))
                line.OcrCode2 = rs.Fields.Item("OcrCode2").Value;
            if (configuration.IsExtractedDocument("13", ExtractedFieldType.Ocr3))
                line.OcrCode3 = rs.Fields.Item("OcrCode3").Value;
            if (configuration.IsExtractedDocument("13", ExtractedFieldType.Ocr4))
                line.OcrCode4 = rs.Fields.Item("OcrCode4").Value;
            if (configuration.IsExtractedDocument("13", ExtractedFieldType.Ocr5))
                line.OcrCode5 = rs.Fields.Item("OcrCode5").Value;

            // The line joins whichever header, found or newly created, was chosen above.
            doc.Lines.Add(line);
        }
    }
}
