/*
 * Reads the open sales quotation lines for an MRP scenario from one query and groups them into
 * document headers. LoadData walks the recordset row by row, and LoadDocument either reuses or
 * creates a header for each row and then adds one outgoing line to it. The finished headers are
 * cached under this loader's doc type. Transform hands that cached list back unchanged. Dimension
 * fields such as project and the OCR codes are copied onto a line only when the scenario marks
 * them as extracted for this doc type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{
    public class SalesQuotationLoader : BaseLoader<List<IDoc>>, IBaseLoader
    {

        public SalesQuotationLoader(MRPManager manager) : base(manager)
        {

        }

        public override string DocType
        {
            get
            {
                // The same "23" literal appears in LoadDocument's extraction checks, and each new
                // header takes its DocType from this property.
                return "23";
            }
        }

        public override LoaderCachedData<List<IDoc>> LoadData(IScenario configuration)
        {
            // Keyed by DocEntry so that every row of one quotation shares a single header.
            Dictionary<int, IDoc> temp = new Dictionary<int, IDoc>();
            using (CTRecordset rs = Query.MRPQueries.SalesQuotationLoader(configuration.Token, configuration.Code, MrpManager._GUID))
            {
                // LoadDocument reads the current row, so MoveNext has to run after it, once for
                // each of the RecordCount rows.
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    LoadDocument(temp, rs, configuration);
                    rs.MoveNext();
                }
            }

            LoaderCachedData<List<IDoc>> cache = new BaseDocumentCache(DocType)
            {
                Value = temp.Values.ToList()
            };

            return cache;
        }

        private void LoadDocument(Dictionary<int, IDoc> temp, CTRecordset rs, IScenario configuration)
        {
            int docEntry = rs.Fields.Item("DocEntry").Value;

            IDoc header = null;

            // If three rows carry DocEntry 5, the first row creates the header and the next two
            // only add lines to it. That gives one header with three lines.
            if (temp.ContainsKey(docEntry))
            {
                header = temp[docEntry];
            }
            else
            {
                // The header's DocNum and DocDate come only from the first row seen for that
                // DocEntry.
                header = new BaseDocument();
                (header as BaseDocument).DocType = DocType;
                header.DocNum = rs.Fields.Item("DocNum").Value;
                header.ReleaseDate = rs.Fields.Item("DocDate").Value;
                header.DocEntry = docEntry;
                header.Draft = false;
                header.Source = Source.Document;

                temp.Add(docEntry, header);
            }

            // Each row becomes one Direction.Out line. The quantity is the open quantity cast to
            // decimal, and the due date is built from ShipDate and ShipTime. The *ToSave fields
            // always get the raw values.
            BaseDocumentLine line = new BaseDocumentLine
            {
                Header = header,

                ItemCode = rs.Fields.Item("ItemCode").Value,
                DocumentQuantity = (decimal)rs.Fields.Item("OpenInvQty").Value,

                Direction = Direction.Out,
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
                U_OcrCode5ToSave = rs.Fields.Item("OcrCode5").Value
            };

            // The matching plain fields are set only when the scenario flags them as extracted for
            // type "23". Otherwise they keep their defaults.
            if (configuration.IsExtractedDocument("23", ExtractedFieldType.Classification))
                line.Classification = rs.Fields.Item("U_Classification").Value;

            if (configuration.IsExtractedDocument("23", ExtractedFieldType.Project))
                line.Project = rs.Fields.Item("Project").Value;

            if (configuration.IsExtractedDocument("23", ExtractedFieldType.Ocr1))
                line.OcrCode = rs.Fields.Item("OcrCode").Value;

            if (configuration.IsExtractedDocument("23", ExtractedFieldType.Ocr2))
                line.OcrCode2 = rs.Fields.Item("OcrCode2").Value;

            if (configuration.IsExtractedDocument("23", ExtractedFieldType.Ocr3))
                line.OcrCode3 = rs.Fields.Item("OcrCode3").Value;

            if (configuration.IsExtractedDocument("23", ExtractedFieldType.Ocr4))
                line.OcrCode4 = rs.Fields.Item("OcrCode4").Value;

            if (configuration.IsExtractedDocument("23", ExtractedFieldType.Ocr5))
                line.OcrCode5 = rs.Fields.Item("OcrCode5").Value;

            header.Lines.Add(line);

        }

        /// <summary>
        /// Returns the cached list itself, so callers share the same list instance.
        /// </summary>
        public override List<IDoc> Transform(IScenario configuration, LoaderCachedData<List<IDoc>> cache)
        {
            return cache.Value;
        }
    }
}
