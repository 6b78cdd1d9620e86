/*
 * Loads open manufacturing orders from the database and turns them into in-memory documents for an
 * MRP run. LoadData first collects order keys (DocEntry), either by the manager's run GUID or by
 * the item codes its item managers hold. When U_ReManOrdr is Yes, those keys are narrowed to the
 * scenario's restriction list. It then reads order headers and builds one document per key. Scrap,
 * coproduct and component rows from three further queries are attached to those documents by
 * DocEntry. Only documents that end up with at least one line are cached, and Transform hands that
 * cached list back unchanged.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Enumerators;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{
    /// <summary>
    /// Loader for manufacturing orders; the base class pairs LoadData, which builds the cache, with
    /// Transform, which turns the cache into the value the MRP engine uses.
    /// </summary>
    public class ManufacturingOrdersLoader : BaseLoader<List<IDoc>>, IBaseLoader
    {
        #region properties

        /// <summary>
        /// Serves as the cache key and as the document type passed to every IsExtractedDocument
        /// check; the restriction filter in LoadData compares against the same literal separately.
        /// </summary>
        public override string DocType => "CT_PF_ManufacOrd";

        #endregion

        #region constructor

        public ManufacturingOrdersLoader(MRPManager manager) : base(manager)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs five queries in a fixed order: key selection, headers, scraps, coproducts, then
        /// components. The header pass must come first, because the later passes only attach lines
        /// to documents already in docPool.
        /// </summary>
        public override LoaderCachedData<List<IDoc>> LoadData(IScenario configuration)
        {
            // Unique DocEntry keys that pass selection; the duplicate check below keeps each key
            // once even if the query returns it on several rows.
            var docList = new List<int>();
            // With no item managers, the key list stays empty and the method returns an empty
            // cache further down without running the header queries.
            if (MrpManager.ItemManagers != null && MrpManager.ItemManagers.Any())
            {
                // An IN-clause built from the item codes; it is used only when no GUID is set.
                var db = QueryManager.GenerateSqlInStatment(MrpManager.ItemManagers.Select(p => p.Value.ItemCode));
                // A non-empty _GUID selects orders through the GUID query; otherwise orders are
                // selected by the item codes gathered above.
                using (var rs =
                    !String.IsNullOrEmpty(MrpManager._GUID)
                    ?
                    MRPQueries.BaseManufacturingOrderLoader(configuration.Token, false, MrpManager._GUID)
                    :
                    MRPQueries.BaseManufacturingOrderLoaderShortages(configuration.Token, false, db.Value))
                {
                    // MoveNext is called on every pass, including for skipped rows, so the loop
                    // walks exactly RecordCount rows.
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        int tempDocEntry = rs.Fields.Item("DocEntry").Value;
                        if (!docList.Any(p => p == tempDocEntry))
                        {
                            // With U_ReManOrdr No, every key is accepted. With Yes, a key is kept
                            // only if a restriction names this order type and this DocEntry. With
                            // any other value, the key is left out.
                            if (configuration.U_ReManOrdr == YesNoType.No || (configuration.U_ReManOrdr == YesNoType.Yes && configuration.Restrictions.Any(t => t.U_ObjectCode == "CT_PF_ManufacOrd" && t.U_DocEntry == tempDocEntry)))
                                docList.Add(tempDocEntry);
                        }

                        rs.MoveNext();
                    }
                }
            }

            // Documents keyed by DocEntry; the scrap, coproduct and component passes look up their
            // parent here.
            var docPool = new Dictionary<int, IDoc>();

            // Returning early avoids passing an empty key list to the header and line queries;
            // callers get an empty list, not null.
            if (!docList.Any())
            {
                return new BaseDocumentCache(this.DocType) { Value = new List<IDoc>() }; ;
            }

            using (CTRecordset rs = MRPQueries.GetManufacturingOrdersHeaders(configuration.Token, docList))
            {
                for (var i = 0; i < rs.RecordCount; i++)
                {
                    // A repeated header row for an existing DocEntry is skipped, so the first row
                    // wins; MoveNext runs before continue to avoid reading the same row again.
                    if (docPool.Any(p => p.Key == rs.Fields.Item("DocEntry").Value))
                    {
                        rs.MoveNext();
                        continue;
                    }

                    // Header values come straight from the row; CardCode and Address are set to
                    // empty strings, and the order is marked as a non-draft real document.
                    BaseDocument doc = new BaseDocument();
                    doc.DocType = DocType;
                    doc.DocNum = rs.Fields.Item("DocNum").Value;
                    doc.ReleaseDate = rs.Fields.Item("CreateDate").Value;
                    doc.CardCode = String.Empty;
                    doc.Address = String.Empty;
                    doc.DocEntry = rs.Fields.Item("DocEntry").Value;
                    doc.Draft = false;
                    doc.Source = Source.Document;
                    ((BaseDocument)doc).Classification = rs.Fields.Item("U_Classification").Value;

                    // Open quantity of the order's own product; it decides whether a product line
                    // is created.
                    double quantity = rs.Fields.Item("OpenQuantity").Value;

                    // When the quantity is zero or negative, no product line is made, but the
                    // header is still pooled, so scrap, coproduct and component lines can still
                    // attach to it.
                    if (quantity > 0.0) //Musi istniec ilosc wykonczeniowa !!!
                    {
                        // The product line is incoming stock, always numbered 0; later passes take
                        // their LineNum from the row instead.
                        BaseDocumentLine line = new BaseDocumentLine();
                        line.Header = doc;
                        line.ItemCode = rs.Fields.Item("U_ItemCode").Value;
                        line.DocumentQuantity = (decimal)quantity;
                        line.Direction = Direction.In;
                        line.LineNum = 0;
                        line.Revision = rs.Fields.Item("U_Revision").Value;
                        line.WhsCode = rs.Fields.Item("U_Warehouse").Value;

                        // Each date column is combined with its matching time column into one
                        // DateTime before the priority checks below.
                        var from = DateAndTimeConversionsToolClass.MakeDateTime((DateTime)rs.Fields.Item("U_RequiredDate").Value, (int)rs.Fields.Item("U_RequiredTime").Value);
                        var to = DateAndTimeConversionsToolClass.MakeDateTime((DateTime)rs.Fields.Item("U_PlannedEndDate").Value, (int)rs.Fields.Item("U_PlannedEndTime").Value);
                        // Due date priority: planned end, then required date, then recommendation
                        // end, then the scenario's execution date. Example: a minimal planned end
                        // with a set required date gives the required date.
                        var rFrom = DateAndTimeConversionsToolClass.MakeDateTime((DateTime)rs.Fields.Item("U_RecommendationEndDate").Value, (int)rs.Fields.Item("U_RecommendationEndTime").Value);

                        //Priority of Dates

                        if (!DateAndTimeConversionsToolClass.IsMinDate(to))
                            line.DueDate = to;
                        else if (
                            !DateAndTimeConversionsToolClass.IsMinDate(from))
                            line.DueDate = from;
                        else if (
                            !DateAndTimeConversionsToolClass.IsMinDate(rFrom))
                            line.DueDate = rFrom;
                        else
                            line.DueDate = MrpManager.ScenarioData.ExecutionDateTime.Date;

                        // The values to save are always copied from the row. The visible
                        // Classification, Project and OcrCode fields are filled only when the
                        // scenario marks that field as extracted for this document type.
                        line.ClassificationToSave = rs.Fields.Item("U_Classification").Value;
                        line.ProjectToSave = rs.Fields.Item("U_Project").Value;
                        line.U_OcrCodeToSave = rs.Fields.Item("U_OcrCode").Value;
                        line.U_OcrCode2ToSave = rs.Fields.Item("U_OcrCode2").Value;
                        line.U_OcrCode3ToSave = rs.Fields.Item("U_OcrCode3").Value;
                        line.U_OcrCode4ToSave = rs.Fields.Item("U_OcrCode4").Value;
                        line.U_OcrCode5ToSave = rs.Fields.Item("U_OcrCode5").Value;

                        //Extracted documents

                        if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Classification))
                            line.Classification = rs.Fields.Item("U_Classification").Value;

                        if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Project))
                            line.Project = rs.Fields.Item("U_Project").Value;

                        if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Ocr1))
                            line.OcrCode = rs.Fields.Item("U_OcrCode").Value;

                        if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Ocr2))
                            line.OcrCode2 = rs.Fields.Item("U_OcrCode2").Value;

                        if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Ocr3))
                            line.OcrCode3 = rs.Fields.Item("U_OcrCode3").Value;

                        if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Ocr4))
                            line.OcrCode4 = rs.Fields.Item("U_OcrCode4").Value;

                        if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Ocr5))
                            line.OcrCode5 = rs.Fields.Item("U_OcrCode5").Value;

                        // Only a line with positive quantity reaches this add; the header is
                        // pooled either way.
                        doc.Lines.Add(line);
                    }

                    // The guard at the top of the loop ensures this key is new, so Add does not
                    // hit an existing key.
                    docPool.Add(doc.DocEntry, doc);
                    rs.MoveNext();
                }

            }

            // Scrap rows become incoming lines on their order. No quantity check is made here, so
            // zero-quantity rows still create lines.
            using (CTRecordset rs = MRPQueries.GetManufacturingOrdersScraps(configuration.Token, docList))
            {

                for (int i = 0; i < rs.RecordCount; i++)
                {
                    // Rows whose DocEntry has no pooled header are skipped; MoveNext must still
                    // run.
                    if (!docPool.TryGetValue((int)rs.Fields.Item("DocEntry").Value, out var doc))
                    {
                        rs.MoveNext();
                        continue;
                    }

                    double quantity = rs.Fields.Item("OpenQuantity").Value;
                    BaseDocumentLine line = new BaseDocumentLine();
                    line.Header = doc;
                    line.ItemCode = rs.Fields.Item("U_ItemCode").Value;
                    line.DocumentQuantity = (decimal)quantity;
                    line.Direction = Direction.In;
                    // Line number, warehouse and due date come from the scrap row; the due date is
                    // the row's start date, with no fallback.
                    line.LineNum = (int)rs.Fields.Item("U_LineNum").Value;
                    line.Revision = rs.Fields.Item("U_Revision").Value;
                    line.WhsCode = rs.Fields.Item("U_WhsCode").Value;
                    line.DueDate = (DateTime)rs.Fields.Item("U_StartDate").Value;
                    // Classification is taken from the parent header rather than from the row, in
                    // both the value to save and the extracted field.
                    line.ClassificationToSave = ((BaseDocument)doc).Classification;
                    line.ProjectToSave = rs.Fields.Item("U_Project").Value;
                    line.U_OcrCodeToSave = rs.Fields.Item("U_OcrCode").Value;
                    line.U_OcrCode2ToSave = rs.Fields.Item("U_OcrCode2").Value;
                    line.U_OcrCode3ToSave = rs.Fields.Item("U_OcrCode3").Value;
                    line.U_OcrCode4ToSave = rs.Fields.Item("U_OcrCode4").Value;
                    line.U_OcrCode5ToSave = rs.Fields.Item("U_OcrCode5").Value;

                    //Extracted documents

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Classification))
                        line.Classification = ((BaseDocument)doc).Classification;

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Project))
                        line.Project = rs.Fields.Item("U_Project").Value;

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Ocr1))
                        line.OcrCode = rs.Fields.Item("U_OcrCode").Value;

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Ocr2))
                        line.OcrCode2 = rs.Fields.Item("U_OcrCode2").Value;

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Ocr3))
                        line.OcrCode3 = rs.Fields.Item("U_OcrCode3").Value;

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Ocr4))
                        line.OcrCode4 = rs.Fields.Item("U_OcrCode4").Value;

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Ocr5))
                        line.OcrCode5 = rs.Fields.Item("U_OcrCode5").Value;

                    doc.Lines.Add(line);
                    rs.MoveNext();
                }
            }

            // Coproduct rows are handled like scraps: incoming lines with the parent's
            // classification, attached only to pooled orders.
            using (CTRecordset rs = MRPQueries.GetManufacturingOrdersCoproducts(configuration.Token, docList))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    // Coproducts for orders not in the pool are skipped, keeping the pass in step
                    // with the header selection.
                    if (!docPool.TryGetValue((int)rs.Fields.Item("DocEntry").Value, out var doc))
                    {
                        rs.MoveNext();
                        continue;
                    }

                    // The quantity is copied as is; unlike the product line, there is no
                    // positive-quantity check.
                    double quantity = rs.Fields.Item("OpenQuantity").Value;

                    BaseDocumentLine line = new BaseDocumentLine();
                    line.Header = doc;
                    line.ItemCode = rs.Fields.Item("U_ItemCode").Value;
                    line.DocumentQuantity = (decimal)quantity;
                    line.Direction = Direction.In;
                    line.LineNum = (int)rs.Fields.Item("U_LineNum").Value;
                    line.Revision = rs.Fields.Item("U_Revision").Value;
                    line.WhsCode = rs.Fields.Item("U_WhsCode").Value;
                    line.DueDate = (DateTime)rs.Fields.Item("U_StartDate").Value;
                    line.ClassificationToSave = ((BaseDocument)doc).Classification;
                    line.ProjectToSave = rs.Fields.Item("U_Project").Value;
                    line.U_OcrCodeToSave = rs.Fields.Item("U_OcrCode").Value;
                    line.U_OcrCode2ToSave = rs.Fields.Item("U_OcrCode2").Value;
                    line.U_OcrCode3ToSave = rs.Fields.Item("U_OcrCode3").Value;
                    line.U_OcrCode4ToSave = rs.Fields.Item("U_OcrCode4").Value;
                    line.U_OcrCode5ToSave = rs.Fields.Item("U_OcrCode5").Value;

                    //Extracted documents

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Classification))
                        line.Classification = ((BaseDocument)doc).Classification;

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Project))
                        line.Project = rs.Fields.Item("U_Project").Value;

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Ocr1))
                        line.OcrCode = rs.Fields.Item("U_OcrCode").Value;

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Ocr2))
                        line.OcrCode2 = rs.Fields.Item("U_OcrCode2").Value;

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Ocr3))
                        line.OcrCode3 = rs.Fields.Item("U_OcrCode3").Value;

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Ocr4))
                        line.OcrCode4 = rs.Fields.Item("U_OcrCode4").Value;

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Ocr5))
                        line.OcrCode5 = rs.Fields.Item("U_OcrCode5").Value;

                    doc.Lines.Add(line);

                    rs.MoveNext();
                }
            }

            // Component rows are the material the order consumes; they follow the same mapping as
            // scraps and coproducts except for direction.
            using (CTRecordset rs = MRPQueries.GetManufacturingOrdersItems(configuration.Token, docList))
            {

                for (int i = 0; i < rs.RecordCount; i++)
                {
                    if (!docPool.TryGetValue((int)rs.Fields.Item("DocEntry").Value, out var doc))
                    {
                        rs.MoveNext();
                        continue;
                    }

                    double quantity = rs.Fields.Item("OpenQuantity").Value;

                    BaseDocumentLine line = new BaseDocumentLine();
                    line.Header = doc;
                    line.ItemCode = rs.Fields.Item("U_ItemCode").Value;
                    line.DocumentQuantity = (decimal)quantity;
                    // Outgoing, unlike the product, scrap and coproduct lines, so the engine
                    // treats these quantities as demand rather than supply.
                    line.Direction = Direction.Out;
                    line.LineNum = (int)rs.Fields.Item("U_LineNum").Value;
                    line.Revision = rs.Fields.Item("U_Revision").Value;
                    line.WhsCode = rs.Fields.Item("U_WhsCode").Value;
                    // The component's due date is the row's start date, taken directly with no
                    // min-date fallback.
                    line.DueDate = (DateTime)rs.Fields.Item("U_StartDate").Value;
                    line.ClassificationToSave = ((BaseDocument)doc).Classification;
                    line.ProjectToSave = rs.Fields.Item("U_Project").Value;
                    line.U_OcrCodeToSave = rs.Fields.Item("U_OcrCode").Value;
                    line.U_OcrCode2ToSave = rs.Fields.Item("U_OcrCode2").Value;
                    line.U_OcrCode3ToSave = rs.Fields.Item("U_OcrCode3").Value;
                    line.U_OcrCode4ToSave = rs.Fields.Item("U_OcrCode4").Value;
                    line.U_OcrCode5ToSave = rs.Fields.Item("U_OcrCode5").Value;

                    //Extracted documents

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Classification))
                        line.Classification = ((BaseDocument)doc).Classification;

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Project))
                        line.Project = rs.Fields.Item("U_Project").Value;

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Ocr1))
                        line.OcrCode = rs.Fields.Item("U_OcrCode").Value;

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Ocr2))
                        line.OcrCode2 = rs.Fields.Item("U_OcrCode2").Value;

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Ocr3))
                        line.OcrCode3 = rs.Fields.Item("U_OcrCode3").Value;

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Ocr4))
                        line.OcrCode4 = rs.Fields.Item("U_OcrCode4").Value;

                    if (configuration.IsExtractedDocument(DocType, ExtractedFieldType.Ocr5))
                        line.OcrCode5 = rs.Fields.Item("U_OcrCode5").Value;

                    // Component lines are appended after the product, scrap and coproduct lines,
                    // so a document's line order follows the query order.
                    doc.Lines.Add(line);
                    rs.MoveNext();
                }
            }

            // Documents without lines are dropped here. For example, an order with open quantity 0
            // and no scrap, coproduct or component rows is not returned.
            var value = new BaseDocumentCache(DocType) { Value = docPool.Values.Where(p => p.Lines.Any()).ToList() };
            
            return value;
        }

        /// <summary>
        /// Returns the cached list itself with no copy, so changes made by the caller show up in
        /// the cache.
        /// </summary>
        public override List<IDoc> Transform(IScenario configuration, LoaderCachedData<List<IDoc>> cache)
        {
            return cache.Value;
        }

        #endregion
    }
}
