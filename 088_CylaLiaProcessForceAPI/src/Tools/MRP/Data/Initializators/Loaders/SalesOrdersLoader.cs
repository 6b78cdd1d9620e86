/*
 * Turns open sales order rows from an MRP query into demand documents for a scenario, as one
 * document per DocEntry with one line per row. LoadData runs the query, walks every record and
 * hands each one to LoadDocument, which either finds the document already built for that DocEntry
 * or creates it, then appends a line. The dictionary of documents is shared between those two
 * methods only for the length of one LoadData call. Transform then returns the cached list as it
 * is.
 */
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Tools.MRP;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{
    public class SalesOrdersLoader : BaseLoader<List<IDoc>>, IBaseLoader
    {
        public SalesOrdersLoader(MRPManager manager) : base(manager)
        {
        }
        public override string DocType { get { return "17"; } }
        /// <summary>
        /// Rows are grouped by DocEntry: rows with DocEntry 5, 5 and 7 give two documents, holding
        /// two lines and one line.
        /// </summary>
        public override LoaderCachedData<List<IDoc>> LoadData(IScenario configuration)
        {
            Dictionary<int, IDoc> dict = new Dictionary<int, IDoc>();
            using (var rs = Queries.Query.MRPQueries.BaseSalesOrderLoader(configuration.Token, false, configuration.Code, MrpManager._GUID))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    LoadDocument(dict, rs, configuration);
                    // MoveNext must follow LoadDocument; without it every pass would read the
                    // first record again.
                    rs.MoveNext();
                }
            }
            var cache = new BaseDocumentCache(DocType) { Value = dict.Values.ToList() };
            return cache;
        }

        /// <summary>
        /// Returns the same list instance held by the cache, so changes made by callers also change
        /// the cached data.
        /// </summary>
        public override List<IDoc> Transform(IScenario configuration, LoaderCachedData<List<IDoc>> cache)
        {
            return cache.Value;
        }

        private void LoadDocument(Dictionary<int, IDoc> dict, CylaLia.Core.DI.Database.CTRecordset rs, IScenario configuration)
        {
            // Header fields are read only from the first row seen for a DocEntry; later rows with
            // that DocEntry only add lines.
            int docEntry = rs.Fields.Item("DocEntry").Value;
            IDoc doc = null;
            if (dict.ContainsKey(docEntry))
            {
                doc = dict[docEntry];
            }
            else
            {
                doc = new BaseDocument();
                (doc as BaseDocument).DocType = DocType;
                doc.DocNum = rs.Fields.Item("DocNum").Value;
                doc.ReleaseDate = rs.Fields.Item("DocDate").Value;
                doc.CardCode = rs.Fields.Item("CardCode").Value;
                doc.Address = string.Empty;
                doc.DocEntry = docEntry;
                doc.Draft = false;
                doc.Source = Source.Document;
                dict.Add(docEntry, doc);
            }
            var line = new BaseDocumentLine() { Header = doc };
            line.ItemCode = rs.Fields.Item("ItemCode").Value;
            // The open quantity becomes the line quantity, and the line is marked as outgoing
            // demand.
            line.DocumentQuantity = (decimal)rs.Fields.Item("OpenInvQty").Value;
            line.Direction = Direction.Out;
            line.LineNum = rs.Fields.Item("LineNum").Value;
            line.Revision = rs.Fields.Item("U_Revision").Value;
            line.WhsCode = rs.Fields.Item("WhsCode").Value;
            var shipDate = (DateTime)rs.Fields.Item("ShipDate").Value;
            // The line's due date joins the ShipDate value with the integer ShipTime through
            // MakeDateTime.
            line.DueDate = DateAndTimeConversionsToolClass.MakeDateTime(shipDate, (int)rs.Fields.Item("ShipTime").Value);
            // The forecast flag is true only when ConsumeFCT is exactly "Y".
            line.IsConsumeForecast = rs.Fields.Item("ConsumeFCT").Value == "Y";
            // The ToSave fields are always copied; the matching plain fields below are set only
            // when the scenario marks document type "17" as extracted for that field type, and
            // otherwise keep their defaults.
            line.ClassificationToSave = rs.Fields.Item("U_Classification").Value;
            line.ProjectToSave = rs.Fields.Item("Project").Value;
            line.U_OcrCodeToSave = rs.Fields.Item("OcrCode").Value;
            line.U_OcrCode2ToSave = rs.Fields.Item("OcrCode2").Value;
            line.U_OcrCode3ToSave = rs.Fields.Item("OcrCode3").Value;
            line.U_OcrCode4ToSave = rs.Fields.Item("OcrCode4").Value;
            line.U_OcrCode5ToSave = rs.Fields.Item("OcrCode5").Value;
            if (configuration.IsExtractedDocument("17", ExtractedFieldType.Classification))
            {
                line.Classification = rs.Fields.Item("U_Classification").Value;
            }
            if (configuration.IsExtractedDocument("17", ExtractedFieldType.Project))
            {
                line.Project = rs.Fields.Item("Project").Value;
            }
            if (configuration.IsExtractedDocument("17", ExtractedFieldType.Ocr1))
            {
                line.OcrCode = rs.Fields.Item("OcrCode").Value;
            }
            if (configuration.IsExtractedDocument("17", ExtractedFieldType.Ocr2))
            {
                line.OcrCode2 = rs.Fields.Item("OcrCode2").Value;
            }
            if (configuration.IsExtractedDocument("17", ExtractedFieldType.Ocr3))
            {
                line.OcrCode3 = rs.Fields.Item("OcrCode3").Value;
            }
            if (configuration.IsExtractedDocument("17", ExtractedFieldType.Ocr4))
            {
                line.OcrCode4 = rs.Fields.Item("OcrCode4").Value;
            }
            if (configuration.IsExtractedDocument("17", ExtractedFieldType.Ocr5))
            {
                line.OcrCode5 = rs.Fields.Item("OcrCode5").Value;
            }

            // The line is added once all its fields are set; its Header already points at the same
            // document.
            doc.Lines.Add(line);
        }
    }
}
