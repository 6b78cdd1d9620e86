/*
 * Builds the scenario's purchase-order documents for planning from a recordset in which each row
 * is one document line. LoadData runs the query keyed by the scenario token, the scenario code and
 * the manager's GUID, and LoadDocument folds the rows into headers by DocEntry, creating a header
 * on the first row of each document. Transform hands back the cached list unchanged. Every line is
 * marked inbound, and its dimension values are always kept for saving but set as planning values
 * only when the scenario extracts them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{   
    /// <summary>
    /// The cached data and the transformed result are the same list of documents.
    /// </summary>
    public class PurchaseOrdersLoader : BaseLoader<List<IDoc>>, IBaseLoader
    {
        public override string DocType
        {
            get
            {
                // Stamped on each header and on the cache; the extraction checks in LoadDocument
                // repeat the literal, so changing one alone makes them disagree.
                return "22";
            }
        }
        public PurchaseOrdersLoader(MRPManager manager) : base(manager)
        {

        }
        public override LoaderCachedData<List<IDoc>> LoadData(IScenario configuration)
        {
            // Keyed by DocEntry so that rows of the same document share one header object.
            Dictionary<int, IDoc> temp = new Dictionary<int, IDoc>();
            
            using (CTRecordset rs = Query.MRPQueries.PurchaseOrderLoader(configuration.Token, configuration.Code, MrpManager._GUID))
            {
                // RecordCount bounds the loop, and MoveNext after each LoadDocument reads every
                // row exactly once; an empty result gives an empty list.
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    LoadDocument(temp, rs, configuration);
                    rs.MoveNext();
                }
            }

            return  new BaseDocumentCache(DocType)
            {
                Value = temp.Values.ToList(),
            };
        }

        public override List<IDoc> Transform(IScenario configuration, LoaderCachedData<List<IDoc>> cache)
        {
            // The caller receives the same list instance held in the cache.
            return cache.Value;
        
        }
        private void LoadDocument(Dictionary<int, IDoc> temp, CTRecordset rs, IScenario configuration)
        {
            int docEntry = rs.Fields.Item("DocEntry").Value;
            IDoc doc = null;
            // Header fields come from the first row seen for a DocEntry; later rows only add
            // lines, so three rows with DocEntry 7 give one document with three lines.
            if (temp.ContainsKey(docEntry))
            {
                doc = temp[docEntry];
            }
            else
            {
                doc = new BaseDocument();
                (doc as BaseDocument).DocType = DocType;
                doc.DocNum = rs.Fields.Item("DocNum").Value;
                doc.CardCode = rs.Fields.Item("CardCode").Value;
                doc.DocEntry = docEntry;
                doc.Draft = false;
                doc.Source = Source.Document;

                temp.Add(docEntry, doc);
                    
            }
            BaseDocumentLine it = new BaseDocumentLine();
            it.Header = doc;
          
            it.ItemCode = rs.Fields.Item("ItemCode").Value;
            // Only the open inventory quantity becomes demand, not the full ordered quantity.
            it.DocumentQuantity = (decimal)rs.Fields.Item("OpenInvQty").Value;
            it.Direction = Direction.In;
            it.LineNum = rs.Fields.Item("LineNum").Value;
            it.Revision = rs.Fields.Item("U_Revision").Value;
            it.WhsCode = rs.Fields.Item("WhsCode").Value;
            // ShipDate and ShipTime are merged into one due date.
            it.DueDate = DateAndTimeConversionsToolClass.MakeDateTime((DateTime)rs.Fields.Item("ShipDate").Value, (int)rs.Fields.Item("ShipTime").Value);
            // Only the exact value "Y" enables forecast consumption; any other value, including
            // empty, gives false.
            it.IsConsumeForecast = rs.Fields.Item("ConsumeFCT").Value == "Y";
            // The ToSave fields are filled for every line, whatever the scenario settings.
            it.ClassificationToSave = rs.Fields.Item("U_Classification").Value;
            it.ProjectToSave = rs.Fields.Item("Project").Value;
            it.U_OcrCodeToSave = rs.Fields.Item("OcrCode").Value;
            it.U_OcrCode2ToSave = rs.Fields.Item("OcrCode2").Value;
            it.U_OcrCode3ToSave = rs.Fields.Item("OcrCode3").Value;
            it.U_OcrCode4ToSave = rs.Fields.Item("OcrCode4").Value;
            it.U_OcrCode5ToSave = rs.Fields.Item("OcrCode5").Value;

            // Each planning-side field is set only when the scenario extracts that field type for
            // document type "22"; otherwise it keeps its default.
            if(configuration.IsExtractedDocument("22", ExtractedFieldType.Classification))
                it.Classification = rs.Fields.Item("U_Classification").Value;

            if(configuration.IsExtractedDocument("22", ExtractedFieldType.Project))
                it.Project = rs.Fields.Item("Project").Value;
            
            if(configuration.IsExtractedDocument("22", ExtractedFieldType.Ocr1))
                it.OcrCode = rs.Fields.Item("OcrCode").Value;

            if(configuration.IsExtractedDocument("22", ExtractedFieldType.Ocr2))
                it.OcrCode2 = rs.Fields.Item("OcrCode2").Value;

            if(configuration.IsExtractedDocument("22", ExtractedFieldType.Ocr3))
                it.OcrCode3 = rs.Fields.Item("OcrCode3").Value;

            if(configuration.IsExtractedDocument("22", ExtractedFieldType.Ocr4))
                it.OcrCode4 = rs.Fields.Item("OcrCode4").Value;

            if(configuration.IsExtractedDocument("22", ExtractedFieldType.Ocr5))
                it.OcrCode5 = rs.Fields.Item("OcrCode5").Value;

             // The line was already given its Header, so header and line reference each other once
             // it is added.
             doc.Lines.Add(it);
        }
    }
}
