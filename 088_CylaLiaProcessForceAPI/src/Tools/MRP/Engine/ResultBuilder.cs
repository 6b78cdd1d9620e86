/*
 * Turns a finished MRP run held by an MRPManager into report data and stores its order
 * recommendations. GetResult first builds the time periods, then picks and sorts the item managers
 * to show, builds one row of period cells per item, revision and warehouse, and gathers draft
 * documents into recommendations. SaveRecomendations, which is static, takes such results and
 * writes the new recommendations as drafts stamped with a run id. It then removes draft
 * recommendations of the same scenario left by other runs, and ActivateRecommendations later moves
 * the status of the stored drafts. The instance methods read shared state from the manager: its
 * configuration, documents, item managers and supply generator.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using CylaLia.ProcessForce.API.Core.Bulk;
using CylaLia.Core;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Exceptions;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using CylaLia.ProcessForce.API.Tools.MRP.Enums;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using Direction = CylaLia.ProcessForce.API.Tools.MRP.Data.Direction;
using MRPPeriod = CylaLia.ProcessForce.API.Tools.MRP.Data.MRPPeriod;
using MRPPeriodType = CylaLia.ProcessForce.API.Enumerators.MRPPeriod;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.MRPOrderRecomendations;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Enumerators;
using NLog;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine
{
    [Log]
    public class ResultBuilder
    {
        /// <summary>
        /// Source of everything this builder reads: scenario configuration, item managers, document
        /// manager, warnings and aggregated documents.
        /// </summary>
        private MRPManager Manager { get; set; }
        /// <summary>
        /// Caches the default series per document type for the life of this instance, so each type
        /// is looked up at most once. A failed lookup caches 0 as well.
        /// </summary>
        Dictionary<string, int> defaultSeriesForDocumentsTypes = new Dictionary<string, int>();
        /// <summary>
        /// A save switches to the bulk container only when the count of new recommendations is
        /// strictly above this value. At exactly 1000, each record is still added one by one.
        /// </summary>
        private static int recommendationLimitToUseBulk = 1000;
        public ResultBuilder(MRPManager _manager)
        {
            Manager = _manager;
        }
        /// <summary>
        /// Runs two status moves for the scenario's recommendations: A to R, then D to A. If each
        /// call moves records from its first status to its second, this order matters. Swapping the
        /// calls would let drafts just made active be moved on to R in the same pass.
        /// </summary>
        public static void ActivateRecommendations(string token, string scenarioCode)
        {
            try
            {
                MrpTools.ChangeRecommendationsStatus(token, scenarioCode, "A", "R");
                MrpTools.ChangeRecommendationsStatus(token, scenarioCode, "D", "A");
            }
            catch (Exception e)
            {
                throw;
            }
        }


        /// <summary>
        /// Writes the new recommendations as drafts and stamps the drafts that are kept with runId.
        /// It then removes drafts of the scenario from other runs. An empty Scenario throws at
        /// once, so simulation results are never stored. Always returns an empty Result when no
        /// exception is raised.
        /// </summary>
        public static Result SaveRecomendations(string token, MRPResults results, String runId)
        {
            try
            {

                string company = token;
                if (string.IsNullOrEmpty(results.Scenario))
                {
                    throw new Exception("Cannot save Scenario for simulation");
                }

                List<IMRPOrderRecomendations> newRecomendations = new List<IMRPOrderRecomendations>();

                List<string> recomendationsToDelete = new List<string>();
                // Fills both lists by comparing the results with the drafts already stored for the
                // scenario. The delete list stays empty unless stored drafts have dropped out of
                // the results.
                GetRecomendations(company, results, ref newRecomendations, ref recomendationsToDelete);
                try
                {

                    BulkUdoContainer<IMRPOrderRecomendations> container = new BulkUdoContainer<IMRPOrderRecomendations>(company);
                    container.BatchSize = 1000;

                    // Every new record is marked Draft with this runId. The deletion step later
                    // relies on that stamp to keep these records.
                    foreach (IMRPOrderRecomendations newRec in newRecomendations)
                    {
                        newRec.U_Opened = RecommendationStatus.Draft;
                        newRec.U_RunId = runId;


                        // More than 1000 records are staged in the container and written in
                        // batches of 1000 by Process below. Smaller sets are written one by one
                        // through Add inside this loop.
                        if (newRecomendations.Count > recommendationLimitToUseBulk)
                        {
                            container.Set(newRec);
                        }
                        else
                        {
                            newRec.Add();
                        }
                    }

                    List<string> recommendationsToDeleteInQuery = new List<string>();
              
                    foreach (string deleteRec in recomendationsToDelete)
                    {
                        recommendationsToDeleteInQuery.Add(String.Format("'{0}'", deleteRec));
                    }

                    // Process runs only when records were staged, with both transaction
                    // notifications turned off for the bulk write.
                    if (newRecomendations.Any() && newRecomendations.Count > recommendationLimitToUseBulk)
                    {
                        container.EnablePostTransactionNotification = false;
                        container.EnableTransactionNotification = false;
                        container.Process();
                    }
                    // Sets a default classification for each new recommendation through a stored
                    // procedure, using CALL on HANA and EXEC on other databases. The task is not
                    // awaited, so the save returns before it ends. Its errors are only logged.
                    // Single quotes in a code are doubled so that the code stays inside the N''
                    // literal.
                    Task.Run(() =>
                    {
                        try
                        {
                            foreach (var recommendation in newRecomendations)
                            {
                                string code = recommendation.Code?.Replace("'", "''");
                                string query = ConnectionHolder.DbType == DatabaseType.Hana ?
                                    $"call \"CT_PF_SetDefaultClassificationForRecommendation\"(N'{code}')"
                                    : $"exec \"CT_PF_SetDefaultClassificationForRecommendation\" N'{code}'";
                                using (var res = new QueryManager() { CommandText = query }.Execute(company))
                                {
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            _logger.Error(e);
                        }
                    });

                    // Existing drafts that are still in the results take this runId as well.
                    string keepCondition = recomendationsToDelete.Any() ? " AND \"Code\" NOT IN (@Codes)" : string.Empty;
                    // Runs the same UPDATE on the header table and on the second recommendation
                    // table. Each one is scoped to this scenario's rows with U_Opened 'D'.
                    foreach (string table in new[] { "@CT_PF_OMRC", "@CT_PF_AMRC" })
                    {
                        var update = new QueryManager() { CommandText = $"UPDATE \"{table}\" SET \"U_RunId\" = @RunId WHERE \"U_ScenarioCode\" = @ScenarioCode AND \"U_Opened\" = 'D'{keepCondition}" };
                        update.AddParameter("ScenarioCode", results.Scenario);
                        update.AddParameter("RunId", runId);
                        if (recomendationsToDelete.Any())
                            update.AddParameter("Codes", QueryManager.GenerateSqlInStatment(recomendationsToDelete));
                        using (var res = update.Execute(company))
                        {
                        }
                    }

                    // This must run after the new and kept drafts carry this runId. They then
                    // survive, while drafts of the same scenario from every other run are removed.
                    DeleteMRPRecommendationsFromQuery(company, results.Scenario, runId);
                }
                catch (Exception ex)
                {
                    throw;
                }
                return new Result();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Deletes drafts of the scenario whose U_RunId differs from runID, first from the header
        /// table and then from the AMRC table. It then clears MRC1 and AMRC1 rows whose Code no
        /// longer exists in the OMRC header table. The orphan deletes must run after the header
        /// delete so that they catch the children of headers just removed. An empty scenarioCode
        /// does nothing.
        /// </summary>
        internal static void DeleteMRPRecommendationsFromQuery(string token, string scenarioCode, string runID)
        {
            if (!string.IsNullOrEmpty(scenarioCode))
            {
                string queryHeader = @"DELETE FROM ""@CT_PF_OMRC"" WHERE ""U_ScenarioCode"" = @ScenarioCode AND ""U_Opened"" = 'D' AND ""U_RunId"" != @RunId";
                string queryRows = @"DELETE FROM ""@CT_PF_AMRC"" WHERE ""U_ScenarioCode"" = @ScenarioCode AND ""U_Opened"" = 'D' AND ""U_RunId"" != @RunId";
                string queryHeaderRecommendation = @"DELETE FROM ""@CT_PF_MRC1"" WHERE ""Code"" not in (SELECT ""Code"" FROM ""@CT_PF_OMRC"")";
                string queryRecommendation = @"DELETE FROM ""@CT_PF_AMRC1"" WHERE ""Code"" not in (SELECT ""Code"" FROM ""@CT_PF_OMRC"")";

                var q = new QueryManager() { CommandText = queryHeader };
                q.AddParameter("ScenarioCode", scenarioCode);
                q.AddParameter("RunId", runID);

                using (var res = q.Execute(token))
                {
                }

                var q1 = new QueryManager() { CommandText = queryRows };
                q1.AddParameter("ScenarioCode", scenarioCode);
                q1.AddParameter("RunId", runID);
                using (var res = q1.Execute(token))
                {
                }

                using (var res = new QueryManager() { CommandText = queryHeaderRecommendation }.Execute(token))
                {
                }
                using (var res = new QueryManager() { CommandText = queryRecommendation }.Execute(token))
                {
                }
            }
        }
        /// <summary>
        /// Compares result keys with the codes of stored Draft recommendations. For example, stored
        /// {A, B} against results {B, C} creates a document for C, marks A for deletion, and leaves
        /// B untouched. The new list is always replaced. The delete list is replaced only when
        /// there is at least one code to delete.
        /// </summary>
        private static void GetRecomendations(string token, MRPResults results, ref List<IMRPOrderRecomendations> newRecomendations, ref List<string> recomendationsToDelete)
        {
            newRecomendations = new List<IMRPOrderRecomendations>();

            var codes = MrpTools.GetRecommendationsCodesForScenario(token, results.Scenario, new List<RecommendationStatus> { RecommendationStatus.Draft });

            foreach (var c in results.Recomendations.Where(p => !codes.Any(t => p.Key == t)))
            {
                // Each new recommendation is a document created by the factory and filled from the
                // result row and the scenario code. The delayed-supply flag is copied over as Yes
                // or No.
                var doc = (MRPOrderRecomendations)UdoFactoryClass.CreateDocument(token, CylaLia.ProcessForce.API.Core.ObjectTypes.MRPOrderRecomendation);
                doc.CreateFromResult(c, results.Scenario);
                doc.U_IsDelayedSupply = c.IsDelayedSupply ? YesNoType.Yes : YesNoType.No;

    
                newRecomendations.Add(doc);
            }

            codes = codes.Where(c => !results.Recomendations.Any(p => p.Key == c)).ToList();

            if (codes.Any())
            {
                recomendationsToDelete = codes;
            }
        }

        public DateTime StartDate { get; private set; }

        /// <summary>
        /// When U_DispItmNoReq is No, keeps managers with at least one processed path that also
        /// have a queued item dated on or before the scenario end date, or an inbound item whose
        /// reference belongs to a draft. Otherwise every manager is returned. The chosen set is
        /// then sorted by the configured order.
        /// </summary>
        private IEnumerable<ItemManager> GetManagersToOutput()
        {
            IEnumerable<ItemManager> itemManagers = null;
            if (Manager.Configuration.U_DispItmNoReq == YesNoType.No)
            {
                itemManagers = Manager.ItemManagers.Values.Where(p => p.Paths.Any(t => t.IsProcessed));
                itemManagers = itemManagers.Where(p => p.Paths.SelectMany(k => k.Queue.Items).Any(t => t != null && (t.Date <= Manager.Configuration.U_EndDate || (t.Direction == Direction.In && t.Reference != null && t.Reference.Header.Draft))));

            }
            else
            {
                itemManagers = Manager.ItemManagers.Values;
            }

            SortingItems(ref itemManagers);

            return itemManagers;
        }
        /// <summary>
        /// Reorders managers by the configured sort key. ItemGroup orders groups by name and items
        /// inside a group by code. Any other sort value keeps the incoming order. Each manager's
        /// Paths are then sorted by revision, then warehouse, and this sort is stored back on the
        /// manager.
        /// </summary>
        private void SortingItems(ref IEnumerable<ItemManager> itemManagers)
        {
            if (itemManagers == null)
            {
                return;
            }

            switch (Manager.Configuration.U_SortBy)
            {
                case MRPSortBy.AssemblySequence:
                    SortingByBOM(ref itemManagers);
                    break;
                case MRPSortBy.ItemNumber:
                    itemManagers = itemManagers.OrderBy(p => p.ItemCode);
                    break;
                case MRPSortBy.ItemDescription:
                    itemManagers = itemManagers.OrderBy(p => p.ItemName);
                    break;
                case MRPSortBy.ItemGroup:
                    itemManagers = itemManagers.GroupBy(p => p.ItemGroupName).OrderBy(k => k.Key).Select(grp => new { Itemgroup = grp.Key, Items = grp.OrderBy(t => t.ItemCode) }).SelectMany(p => p.Items);
                    break;
            }

            foreach (var manager in itemManagers)
            {
                manager.Paths = manager.Paths.OrderBy(p => p.Revision).ThenBy(t => t.WhsCode).ToList();
            }
        }
        /// <summary>
        /// Orders managers so that each top-level made item comes before the components of its BOM,
        /// taken from the production generator's references. Only components that are themselves in
        /// the output set count as children. Managers must have unique ItemCodes, or ToDictionary
        /// throws. Managers not reached from a top-level parent keep their incoming order at the
        /// end.
        /// </summary>
        private void SortingByBOM(ref IEnumerable<ItemManager> itemManagers)
        {
            Dictionary<ItemManager, List<ItemManager>> sortedDictionary = new Dictionary<ItemManager, List<ItemManager>>();
            List<ItemManager> sortedManagers = new List<ItemManager>();
            var dictItemCodes = itemManagers.ToDictionary(p => p.ItemCode);

            foreach (var itemManager in itemManagers)
            {

                // Only Make items with a BOM code that the production generator has loaded become
                // parents. Everything else is placed only as a child or in the trailing group.
                if (itemManager.DefaultItem.Type == MRPType.Make && !string.IsNullOrEmpty(itemManager.DefaultItem.BomCode))
                {
                    if (Manager.SupplyManager != null && Manager.SupplyManager.MorGenerator != null && Manager.SupplyManager.MorGenerator is SupplyGenerators.ProductionGenerator && (Manager.SupplyManager.MorGenerator as SupplyGenerators.ProductionGenerator).ReferenceDictionary.ContainsKey(itemManager.DefaultItem.BomCode))
                    {
                        var bom = (Manager.SupplyManager.MorGenerator as SupplyGenerators.ProductionGenerator).ReferenceDictionary[itemManager.DefaultItem.BomCode];

                        if (!sortedDictionary.ContainsKey(itemManager))
                            sortedDictionary.Add(itemManager, new List<ItemManager>());

                        foreach (var items in bom.Items.Where(p => !String.IsNullOrEmpty(p.U_ItemCode)))
                        {
                            ItemManager manager;
                            if (dictItemCodes.TryGetValue(items.U_ItemCode, out manager))
                            {
                                sortedDictionary[itemManager].Add(manager);
                            }
                        }
                    }
                }
            }

            // Get ItemManagers with no parent
            foreach (var parent in sortedDictionary.Where(p => !sortedDictionary.Values.SelectMany(e => e.ToList()).Any(t => t == p.Key)))
            {
                if (!sortedManagers.Contains(parent.Key))
                {
                    sortedManagers.Add(parent.Key);
                    foreach (var myitem in parent.Value)
                    {



                        foreach (var child in GetChildrens(myitem, sortedDictionary))
                        {
                            if (!sortedManagers.Contains(child)) sortedManagers.Add(child);
                        }
                    }
                }
            }

            foreach (var t in itemManagers.Where(p => !sortedManagers.Any(t => t == p)))
            {
                sortedManagers.Add(t);
            }

            itemManagers = sortedManagers;
        }
        /// <summary>
        /// Returns the given manager followed by all of its descendants, each subtree listed before
        /// the next sibling. A component reachable by two routes appears twice, and the caller
        /// removes the repeat.
        /// </summary>
        private IEnumerable<ItemManager> GetChildrens(ItemManager itemManager, Dictionary<ItemManager, List<ItemManager>> sortedDictionary)
        {
            List<ItemManager> childs = new List<ItemManager>();
            childs.Add(itemManager);
            if (sortedDictionary.ContainsKey(itemManager))
            {
                foreach (var item in sortedDictionary[itemManager])
                {
                    childs.AddRange(GetChildrens(item, sortedDictionary));
                }
            }

            return childs;
        }
        /// <summary>
        /// Periods are built first, because every row needs them to make its cells. Stock info is
        /// gathered only for items whose ManagedBy is None and that produced rows. Forecast
        /// consumption and initial quantities come from static members of ForecastManager and
        /// ItemInitializator, not from this builder's manager.
        /// </summary>
        public MRPResults GetResult(string token)
        {



            try
            {

                var scenario = Manager.Configuration;

                var result = new MRPResults();

                MRPReport report = new MRPReport();
                result.Scenario = scenario.Code;
                report.Periods = this.BuildPeriods(scenario);

                foreach (var managers in GetManagersToOutput())
                {
                    var row = GetResults(scenario, managers, report.Periods);
                    report.Rows.AddRange(row);

                    if (managers.ManagedBy == ManagedByType.None && row.Any())
                    {
                        result.StockInfoForNoBatchItems.Add(GetStockInforForNoBatch(row, managers));
                    }
                }


                report.IsRunByCompany = Manager.Configuration.U_MRPMode == MRPMode.ByCompany;

                result.Report = report;
                result.Recomendations = BuildRecomendations(token);
                result.Warnings = Manager.Warnings;
                result.ConsumedForecasts = ForecastManager.consumedForecasts;
                result.Report.InitialQuantityItems = ItemInitializator.InitialQuantityItems;
                return result;

            }

            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Within each warehouse group, copies the first row's stock and reserved values onto every
        /// other row of that group, cell by cell. This changes the rows already placed in the
        /// report. Cell indexes line up because GetResults gives every row one cell per period. The
        /// warehouse code is filled only in RunByWarehouse mode. The caller passes only non-empty
        /// rows, which First needs.
        /// </summary>
        private StockInfoForNoBatchItem GetStockInforForNoBatch(List<MRPResultRow> itemRows, ItemManager itemManager)
        {
            List<StockInfoForNoBatchItem> resultLst = new List<StockInfoForNoBatchItem>();
            var groupByOwsCode = itemRows.GroupBy(p => p.WhsCode);

            StockInfoForNoBatchItem valuesForItem = new StockInfoForNoBatchItem();

            valuesForItem.ItemCode = itemRows.First().ItemCode;

            foreach (var ls in groupByOwsCode)
            {
                foreach (var row in ls)
                {
                    for (int i = 0; i < row.Cells.Count; i++)
                    {
                        row.Cells[i].ReservedQuantity = ls.First().Cells[i].ReservedQuantity;
                        row.Cells[i].StockPhysicalQuantity = ls.First().Cells[i].StockPhysicalQuantity;
                    }
                }

                WarehousesForNoBatch valuesForWareHouse = new WarehousesForNoBatch();

                if (itemManager.Manager.Configuration.U_MRPMode == MRPMode.RunByWarehouse)
                {
                    valuesForWareHouse.WhsCode = ls.Key;
                }

                foreach (var cells in ls.First().Cells)
                {
                    CellsForNoBatch valuesForCell = new CellsForNoBatch();
                    valuesForCell.ReservedQuantity = cells.ReservedQuantity;
                    valuesForCell.StockPhysicalQuantity = cells.StockPhysicalQuantity;
                    valuesForCell.Period = cells.Period;

                    valuesForWareHouse.Cells.Add(valuesForCell);
                }

                valuesForItem.Wareahouses.Add(valuesForWareHouse);
            }
            return valuesForItem;
        }


        /// <summary>
        /// Makes one recommendation per draft document when any link on any line points to a demand
        /// whose owner was processed. Item, warehouse, quantity, dimensions and links come from the
        /// first line only. Planned-stock status is checked on all lines, while delayed supply is
        /// checked on the first line.
        /// </summary>
        private List<Recomendations> BuildRecomendations(string token)
        {
          
                var recommendations = new List<Recomendations>();

                foreach (var d in Manager.DocManager.Documents.Where(p => p.Draft &&
                            (p.Lines.Any(l => l.Links.Any(k => k.DemandOwner.IsProcessed))))
                )
                {
                    var l = d.Lines.First();

                    Recomendations rec = new Recomendations();
                    rec.Key = d.Key;
                    rec.DocType = d.DocType;
                    rec.InvUOM = d.InventoryUoM;
                    rec.InvntUoMCode = d.InvntUoMCode;
                    rec.InvntUoMGroupName = d.InvntUoMGroupName;
                    rec.ReleaseDate = d.ReleaseDate;
                    rec.CardCode = d.CardCode;
                    rec.ItemCode = l.ItemCode;
                    rec.ItemName = ItemUtils.GetItemName(token, rec.ItemCode);
                    if (d.Lines.Any(p => p.Links.Any(l => l.IsFromPlannedStock)))
                    {
                        rec.IsFromPlannedStock = true;
                    }
                    if (d.Lines.First().Links.Any(l => l.SupplyEntities.Any(k => k.IsDelayedSupply)))
                    {
                        rec.IsDelayedSupply = true;
                    }

                    if (d.DocType == "GoodsIssue")
                    {
                        rec.Remarks = d.Address;
                    }

                    // Series lookups are cached per document type in the instance dictionary, so
                    // repeated documents of one type do not query the company again.
                    if (defaultSeriesForDocumentsTypes.ContainsKey(d.DocType))
                    {
                        rec.U_DocSeries = defaultSeriesForDocumentsTypes[d.DocType];
                    }
                    else
                    {
                        rec.U_DocSeries = GetSeriesForDocType(token, d.DocType);
                        defaultSeriesForDocumentsTypes.Add(d.DocType, rec.U_DocSeries);
                    }

                    // For this document type the source warehouse comes from the last line. The
                    // target warehouse below always comes from the first line.
                    if (d.DocType == "1250000001")
                    {
                        rec.WhsCode = (d?.Lines?.Last() as BaseDocumentLine)?.WhsCode;
                    }

                    rec.ToWhsCode = l.WhsCode;
                    rec.Revision = l.Revision;
                    rec.RevisionName = ItemUtils.GetRevisionName(rec.ItemCode, rec.Revision, token);
                    rec.DueDate = l.DueDate;
                    rec.Links = new List<RecomendationsLink>();
                    rec.InventoryQty = l.OpenQuantity;

                    rec.Project = l.Project;

                    rec.Classification = l.Classification;
                    rec.OcrCode = l.OcrCode;
                    rec.OcrCode2 = l.OcrCode2;
                    rec.OcrCode3 = l.OcrCode3;
                    rec.OcrCode4 = l.OcrCode4;
                    rec.OcrCode5 = l.OcrCode5;


                    // Only the date parts are compared, so a release on the scenario's last day is
                    // not an extra recommendation, whatever its time.
                    if (d.ReleaseDate.Date > Manager.Configuration.U_EndDate.Date)
                    {
                        rec.IsExtraRecommendation = true;
                    }
                    rec.IsExtraRecommendationBOM = IsItemExtraRecommendationBOM(l.ItemCode, l.Revision);

                    foreach (var link in l.Links)
                    {
                        var reclink = new RecomendationsLink();
                        reclink.DocEntry = link.Demand.Header.DocEntry;
                        reclink.IdentifierName = GetKeyName(link.Demand.Header);
                        reclink.U_SourceRecCode = link.Demand.Header.Key;
                        reclink.DocType = link.Demand.Header.DocType;
                        reclink.LineNum = link.Demand.LineNum;
                        reclink.InverntoryQty = link.Quantity;
                        reclink.ItemCode = link?.DemandEntity?.ItemCode;
                        reclink.RevisionCode = link?.DemandEntity?.Revision;

                        reclink.Project = link.Demand.ProjectToSave;
                        reclink.Classification = link.Demand.ClassificationToSave;
                        reclink.OcrCode = link.Demand.U_OcrCodeToSave;
                        reclink.OcrCode2 = link.Demand.U_OcrCode2ToSave;
                        reclink.OcrCode3 = link.Demand.U_OcrCode3ToSave;
                        reclink.OcrCode4 = link.Demand.U_OcrCode4ToSave;
                        reclink.OcrCode5 = link.Demand.U_OcrCode5ToSave;

                        rec.Links.Add(reclink);
                    }
                    recommendations.Add(rec);
                }
                return recommendations;
            
        }

        /// <summary>
        /// Returns the company's default series for the document type, or 0 if the lookup throws.
        /// The default branch it also returns is discarded.
        /// </summary>
        private int GetSeriesForDocType(string token, string docType)
        {

            int defaultBranch = 0;
            try
            {
                return DocumentsHelper.GetDefaultSeriesForDocument(ConnectionHolder.GetCompany(token), docType, out defaultBranch);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Makes one row per group of paths that share item code, revision, warehouse and item
        /// name. Each row gets one cell per period, in ascending order. A cell holds the period's
        /// supply, demand, closing stock, reserved quantity and source references. Cells without
        /// entities carry over the previous cell's stock. Inbound draft references are also
        /// totalled into the row's subtotals. The rows are stored on the item manager and returned.
        /// </summary>
        public List<MRPResultRow> GetResults(IScenario scenario, ItemManager item, List<MRPPeriod> periods)
        {

                TimeSpan leadTime = item.LeadTime;

                List<MRPResultRow> rows = new List<MRPResultRow>();
                foreach (var pathRows in item.Paths.GroupBy(p => new { p.ItemCode, p.Revision, p.WhsCode, p.ItemManager.ItemName }))
                {
                    MRPResultRow row = new MRPResultRow(pathRows.Key.ItemCode, pathRows.Key.Revision, pathRows.Key.WhsCode, pathRows.Key.ItemName);
                    row.LeadTimeDate = pathRows.First().LeadTimeDate;
                    row.IsExtraRecommendationBOM = IsItemExtraRecommendationBOM(pathRows.Key.ItemCode, pathRows.Key.Revision);
                    var stockPhysicalQuantity = pathRows.First().Item.OnHand;
                    var reservedQuantity = pathRows.First().Item.OnHand;
                    Dictionary<(DateTime From, DateTime To), decimal> overDueWithDueDate = new();
                    foreach (var prd in periods.OrderBy(p => p.From))
                    {

                        MRPResult result = new MRPResult();

                        result.Period = prd;

                        if (prd.From > Manager.Configuration.U_EndDate)
                        {
                            result.IsExtraRecommendation = true;
                        }
                        else
                        {
                            result.IsExtraRecommendation = false;
                        }

                        List<LinkedList<IMRPEntity>> subItems = new List<LinkedList<IMRPEntity>>();
                        foreach (var path in pathRows)
                        {
                            // For a period that ends after the scenario end date, a path is
                            // skipped when the period ends after its latest IncludeInFuture item.
                            // A path with no such item is never skipped here, because max then
                            // equals the period's own end.
                            if (prd.To.Date > item.Manager.Configuration.U_EndDate.Date)
                            {
                                var max = path.Queue.Items.Where(p => p.IncludeInFuture).Any() ? path.Queue.Items.Where(p => p.IncludeInFuture).Max(t => t.Date) : prd.To.Date;

                                if (prd.To.Date > max)
                                {
                                    continue;
                                }
                            }

                            if (path.Queue != null && path.Queue.List != null && path.Queue.List.Any())
                            {
                                // Each path adds the part of its queue dated within the period,
                                // both ends included. The flattened list keeps path order, so the
                                // last entry comes from the last path that has entities.
                                subItems.Add(path.Queue.BuildSubList(p => p.Date.InclusiveBetween(prd.From, prd.To)));
                            }
                        }

                        var items = subItems.SelectMany(p => p).ToList();

                        var finalMirror = items.LastOrDefault();

                        var realPivots = items.Where(p => p.SourceEntity).ToList();

                        var pivot = realPivots.LastOrDefault();

                        // For items whose ManagedBy is None, only entities whose reference
                        // resolves to the group's first path are counted. All other items count
                        // every source entity. Outbound entities with zero quantity add their
                        // MinMaxInvQty to demand.
                        if (item.ManagedBy == ManagedByType.None)
                        {
                            foreach (var r in realPivots.Where(p => p.Direction == Direction.In))
                            {
                                if (pathRows.First() == r.Owner.ItemManager.GetPath(r.Reference.Revision, r.Reference.WhsCode))
                                {
                                    result.Supply += r.Quantity;
                                }
                            }
                            foreach (var r in realPivots.Where(p => p.Direction == Direction.Out))
                            {
                                if (pathRows.First() == r.Owner.ItemManager.GetPath(r.Reference.Revision, r.Reference.WhsCode))
                                {
                                    result.Demand += r.Quantity;
                                }
                            }
                            foreach (var r in realPivots.Where(p => p.Direction == Direction.Out && p.Quantity == 0))
                            {
                                if (pathRows.First() == r.Owner.ItemManager.GetPath(r.Reference.Revision, r.Reference.WhsCode))
                                {
                                    result.Demand += r.MinMaxInvQty;
                                }
                            }
                        }
                        else
                        {
                            result.Supply = realPivots.Where(p => p.Direction == Direction.In).Sum(p => p.Quantity);
                            result.Demand = realPivots.Where(p => p.Direction == Direction.Out).Sum(p => p.Quantity);
                            result.Demand += realPivots.Where(p => p.Direction == Direction.Out && p.Quantity == 0).Sum(p => p.MinMaxInvQty);

                        }




                        // Closing stock comes from the period's last entity. When that entity is
                        // also the last source entity, its own values are used. An outbound entity
                        // whose stock-type mirror is negative takes that negative stock as its
                        // reserved quantity. A period with no entities repeats the previous cell,
                        // and the first period falls back to on-hand stock with nothing reserved.
                        if (pivot != null && pivot == finalMirror)
                        {
                            result.StockPhysicalQuantity = pivot.Out_StockQuantity;
                            result.ReservedQuantity = pivot.Out_ReservedQuantity;

                        }
                        else if (finalMirror != null)
                        {

                            result.StockPhysicalQuantity = finalMirror.Out_StockQuantity;

                            if (finalMirror.Direction == Direction.Out && finalMirror.MirrorEntity != null && finalMirror.MirrorEntity.SupplyType == SupplyType.Stock && finalMirror.MirrorEntity.Out_StockQuantity < 0)
                            {
                                result.ReservedQuantity = finalMirror.MirrorEntity.Out_StockQuantity;
                            }
                            else
                            {
                                result.ReservedQuantity = finalMirror.Out_ReservedQuantity;
                            }
                        }
                        else if (row.Cells.LastOrDefault() != null)
                        {
                            result.StockPhysicalQuantity = row.Cells.Last().StockPhysicalQuantity;
                            result.ReservedQuantity = row.Cells.Last().ReservedQuantity;
                        }
                        else
                        {
                            result.StockPhysicalQuantity = stockPhysicalQuantity;
                            result.ReservedQuantity = 0;
                        }
                        // A cell is late when stock is negative, or when it is zero while
                        // something is reserved. For example, stock 0 with reserved 5 marks the
                        // cell not on time.
                        if ( result.StockPhysicalQuantity < 0 || (result.StockPhysicalQuantity == 0 && result.ReservedQuantity > 0))
                        {
                            result.IsOnTime = false;
                        }

                        result.Recomendataions = new List<MRPResultReference>();
                        foreach (var sub in realPivots)
                        {
                            if (pathRows.First() == sub.Owner.ItemManager.GetPath(sub.Reference.Revision, sub.Reference.WhsCode))
                            {
                                MRPResultReference reference = new MRPResultReference();
                                // The item of the reference comes from the header's first
                                // MorLineProxy line if there is one, otherwise from its first
                                // line.
                                if (sub.Reference.Header.Lines.Any(p => p is MorLineProxy))
                                {
                                    reference.ItemCode = sub.Reference.Header.Lines.First(p => p is MorLineProxy).ItemCode;
                                    reference.Revision = sub.Reference.Header.Lines.First(p => p is MorLineProxy).Revision;
                                }
                                else
                                {
                                    reference.ItemCode = sub.Reference.Header.Lines.First().ItemCode;

                                    reference.Revision = sub.Reference.Header.Lines.First().Revision;
                                }

                                if (sub.Direction == Direction.In)
                                {
                                    reference.IsDelayedSupply = sub.IsDelayedSupply;
                                }
                                reference.Direction = sub.Reference.Direction;
                                if (reference.Direction == Direction.Out && sub.FreeQuantity < 0)
                                {
                                    reference.Status = LineStatus.Delayed;
                                }
                                // Doc type "198" is reported as CT_PF_Forecast and always keyed by
                                // its Key. Other posted documents are keyed by DocEntry, and
                                // drafts by Key.
                                reference.DocType = sub.Reference.Header.DocType == "198" ? "CT_PF_Forecast" : sub.Reference.Header.DocType;
                                if (sub.Reference.Header.DocType == "198")
                                {
                                    reference.Key = sub.Reference.Header.Key;
                                }
                                else
                                {
                                    reference.Key = !sub.Reference.Header.Draft ? sub.Reference.Header.DocEntry.ToString() : sub.Reference.Header.Key;
                                }

                                reference.Quantity = sub.Reference.OpenQuantity;

                                // For this document type the first outbound line gives the source
                                // warehouse and the first inbound line gives the target. For other
                                // types, only the target is set, from the reference.
                                if (sub.Reference.Header.DocType == "1250000001")
                                {
                                    string? whsCode = sub.Reference.Header.Lines.Where(l => l.Direction == Direction.Out)?.FirstOrDefault()?.WhsCode;
                                    string? toWhsCode = sub.Reference.Header.Lines.Where(l => l.Direction == Direction.In)?.FirstOrDefault()?.WhsCode;
                                    reference.WhsCode = whsCode;
                                    reference.ToWhsCode = toWhsCode;
                                }
                                else
                                {
                                    reference.ToWhsCode = sub.Reference.WhsCode;
                                }


                                reference.KeyName = GetKeyName(sub);
                                reference.LineNum = sub.Reference.LineNum;
                                reference.DueDate = sub.Reference.DueDate;




                                if (sub.Reference.Header.DocType == "GoodsIssue")
                                {
                                    reference.Remarks = sub.Reference.Header.Address;
                                }

                                reference.RecomendationDate = sub.Reference.Header.ReleaseDate;



                                // Inbound draft supply is added to a subtotal in the period
                                // holding its due date. When the owner has a lead time and matches
                                // the reference's item, revision and target warehouse, the release
                                // date is used instead. A date before the first period goes into
                                // the first period. Subtotals are found by matching From and To,
                                // so several references in one period share one entry.
                                if (sub.Reference.Direction == Direction.In && sub.Reference.Header.Draft)
                                {
                                    leadTime = sub.Owner.Item.LeadTime;

                                    var leadTimeDueDate = reference.DueDate;

                                    if (leadTime.TotalSeconds != 0 && sub.Owner.ItemCode == reference.ItemCode && sub.Owner.Revision == reference.Revision && sub.Owner.WhsCode == reference.ToWhsCode)
                                    {
                                        leadTimeDueDate = reference.RecomendationDate;
                                    }

                                    MRPPeriod? subtotalPeriod = null;

                                    if (periods.First().From > leadTimeDueDate)
                                    {
                                        subtotalPeriod = periods.First();
                                    }
                                    else
                                    {
                                        subtotalPeriod = periods.FirstOrDefault(p => leadTimeDueDate.InclusiveBetween(p.From, p.To));
                                    }


                                    var subtotalResult = (MRPResult)row.Subtotals.FirstOrDefault(s => s.Period.From == subtotalPeriod.From && s.Period.To == subtotalPeriod.To);
                                    if (subtotalResult == null)
                                    {
                                        subtotalResult = new MRPResult();
                                        subtotalResult.Recomendataions = new List<MRPResultReference>();
                                        subtotalResult.Period = new MRPPeriod() { From = subtotalPeriod.From, To = subtotalPeriod.To };

                                        // The extra flag follows the period being built now, not
                                        // the subtotal's period, which can differ.
                                        if (prd.From > Manager.Configuration.U_EndDate)
                                        {
                                            subtotalResult.IsExtraRecommendation = true;
                                        }
                                        else
                                        {
                                            subtotalResult.IsExtraRecommendation = false;
                                        }

                                        row.Subtotals.Add(subtotalResult);
                                    }

                                    subtotalResult.Supply += sub.Quantity;
                                    
                                    subtotalResult.References.Add(reference);
                                }
                                // A reference with a long key that belongs to an aggregated
                                // document is not listed on its own. Its quantity is added to the
                                // listed reference keyed by the aggregate's key in this same cell,
                                // and is dropped if no such reference exists there. Other
                                // references are listed only when their quantity is non-zero.
                                if (IsGuidKey(reference) && Manager.docToAggregate.Values.Any(d => d.Any(p => p.Key == reference.Key)))
                                {
                                    var tempDoc = Manager.docToAggregate.Where(k => k.Value.Any(p => p.Key == reference.Key)).FirstOrDefault();
                                    
                                    var existingReference = result.References.Where(k=>k.Key==tempDoc.Key.Key).FirstOrDefault();
                                    if(existingReference != null)
                                    {
                                        existingReference.Quantity += reference.Quantity;
                                    }

                                }
                                else
                                {
                                    if(reference.Quantity!=0)
                                        result.References.Add(reference);
                                }

                            }
                        }

                        row.Cells.Add(result);

                    }

                    rows.Add(row);
                }

                item.ResultRow = rows;
                return rows;

        }

        /// <summary>
        /// Returns the latest demand or supply due date across all links of the given documents, or
        /// DateTime.MinValue when there are none.
        /// </summary>
        private DateTime GetMaxDueDate(List<IDoc> recomendations)
        {
            DateTime maxDueDate = DateTime.MinValue;
            foreach (ILink l in recomendations.SelectMany(p => p.Lines).SelectMany(l => l.Links))
            {
                if (l != null)
                {
                    if (l.Demand != null || l.Supply != null)
                    {
                        if (l.Demand != null && l.Demand.DueDate > maxDueDate)
                        {
                            maxDueDate = l.Demand.DueDate;
                        }
                        if (l.Supply != null && l.Supply.DueDate > maxDueDate)
                        {
                            maxDueDate = l.Supply.DueDate;
                        }
                    }
                }
            }

            return maxDueDate;
        }
        private string GetKeyName(IMRPEntity mrpEntity)
        {
            return GetKeyName(mrpEntity.Reference.Header);
        }
        /// <summary>
        /// Gives the label shown for a document: empty for drafts, IdentifierName when DocNum is 0,
        /// otherwise the DocNum as text.
        /// </summary>
        private string GetKeyName(IDoc doc)
        {
            string myKey = string.Empty;

            if (doc.Draft)
            {
                myKey = string.Empty;
            }
            else if (doc.DocNum == 0 || string.IsNullOrEmpty(doc.DocNum.ToString()))
            {
                myKey = doc.IdentifierName;
            }
            else
            {
                myKey = doc.DocNum.ToString();
            }

            return myKey;
        }
        /// <summary>
        /// Treats any key longer than 16 characters as a generated key rather than a document
        /// number. For example, a DocEntry of "12345" has 5 characters and returns false.
        /// </summary>
        private bool IsGuidKey(MRPResultReference reference)
        {
            if (reference.Key == null)
                return false;
            return reference.Key.Length > 16;
        }
        /// <summary>
        /// Both bounds are excluded, so an input equal to date1 or date2 returns false.
        /// </summary>
        public static bool Between(DateTime input, DateTime date1, DateTime date2)
        {
            return (input > date1 && input < date2);
        }
        /// <summary>
        /// Builds the report columns in order: an optional history period, an optional past period,
        /// then regular periods from the execution time. The regular periods run to whichever is
        /// later, the end of the scenario's last day or the latest due date among inbound draft
        /// documents. Periods are contiguous up to their boundaries, and the last one is cut off at
        /// that limit.
        /// </summary>
        public List<MRPPeriod> BuildPeriods(IScenario scenario)
        {
            try
            {


                var startDate = Manager.ScenarioData.ExecutionDateTime;

                DateTime maxDueDate = DateTime.MinValue;

                var docs = Manager.DocManager.Documents.Where(p => p.Draft && p.Lines.Any(l => l.Direction == Direction.In)).ToArray();

                if (docs != null && docs.Count() > 0)
                {
                    maxDueDate = GetMaxDueDate(docs.ToList());
                }

                List<MRPPeriod> periods = new List<MRPPeriod>();

                // History covers everything before the scenario start, ending one millisecond
                // before it. It is added only when U_IncHisData is Yes.
                var histPeriod = new MRPPeriod() { From = DateTime.MinValue, To = scenario.U_StartDate.AddMilliseconds(-1), Name = PeriodType.History };

                MRPPeriod pastPeriod = null;
                // Hourly runs always get a past period, from the scenario start to one millisecond
                // before the execution hour. Other period types get one only when the scenario
                // starts on an earlier day than the execution, and it ends one millisecond before
                // midnight of the execution day.
                if (scenario.U_Period == MRPPeriodType.Hour)
                {
                    var topDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, startDate.Hour, 0, 0);
                    var endPeriod = topDate.AddMilliseconds(-1);
                    pastPeriod = new MRPPeriod() { From = scenario.U_StartDate, To = endPeriod, Name = PeriodType.Past };
                }
                else
                {
                    var topDate = scenario.U_StartDate;
                    if (topDate.Date < startDate.Date)
                    {
                        var endPeriod = new MRPPeriod() { From = scenario.U_StartDate };
                        topDate = startDate.Date;
                        endPeriod.To = topDate.AddMilliseconds(-1);
                        endPeriod.Name = PeriodType.Past;
                        pastPeriod = endPeriod;
                    }
                }



                if (scenario.U_IncHisData == YesNoType.Yes)
                {
                    periods.Add(histPeriod);
                }

                if (pastPeriod != null)
                {
                    periods.Add(pastPeriod);
                }

                DateTime from = startDate;


                // The last millisecond of the end date's day, so that period ends reach it. A
                // later draft due date extends the range.
                var to = (scenario.U_EndDate.AddDays(1)).AddMilliseconds(-1);

                if (to > maxDueDate)
                {
                    maxDueDate = to;
                }

                // Each pass adds a second and then rounds down, which lines up the start with its
                // period boundary. A daily run executed at 14:30 starts its first period at that
                // day's 00:00 and ends it at 23:59:59. The next start is 00:00:00 of the following
                // day, because adding one second and rounding brings it back there.
                while (from <= maxDueDate)
                {
                    from = NormalizeDate(scenario, from.AddSeconds(1));
                    var actualPeriodEndDate = CalulatePeriodEndDate(scenario, from);
                    if (maxDueDate < actualPeriodEndDate)
                    {
                        actualPeriodEndDate = maxDueDate;
                    }

                    MRPPeriod actualPeriod = new MRPPeriod();
                    actualPeriod.From = from;
                    actualPeriod.To = actualPeriodEndDate;

                    periods.Add(actualPeriod);

                    from = actualPeriod.To.AddSeconds(1);


                }


                return periods;

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true when the scenario is limited to chosen items and this item is not among
        /// them. With revisions included, the lookup key is item code plus revision joined without
        /// a separator. When U_AllItems is anything but No, it always returns false.
        /// </summary>
        private bool IsItemExtraRecommendationBOM(string ItemCode, string Revision)
        {
            bool isDependant = false;

            if (Manager.Configuration.U_AllItems == YesNoType.No)
            {
                if (Manager.Configuration.U_IncludeRevision == YesNoType.Yes)
                {
                    string value;
                    if (!Manager.BasedOnScenarioItems.TryGetValue($"{ItemCode}{Revision}", out value))
                    {
                        isDependant = true;
                    }
                }
                else
                {
                    string value;
                    if (!Manager.BasedOnScenarioItems.TryGetValue(ItemCode, out value))
                    {
                        isDependant = true;
                    }
                }
            }

            return isDependant;
        }
        /// <summary>
        /// Day, week and month periods start at midnight, and hourly periods start on the hour.
        /// Week and month starts are not moved to a week or month boundary.
        /// </summary>
        private DateTime NormalizeDate(IScenario scenario, DateTime date)
        {
            switch (scenario.U_Period)
            {
                case MRPPeriodType.Day:
                case MRPPeriodType.Week:
                case MRPPeriodType.Month:
                    return date.Date;
                case MRPPeriodType.Hour:
                    return new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
                default:
                    return date.Date;
            }
        }
        /// <summary>
        /// Returns the last whole second of the period that starts at date. Month goes to 23:59:59
        /// on the month's last day, so a first monthly period that starts mid-month is shorter.
        /// Week goes to 23:59:59 six days later, Day to 23:59:59 the same day, and Hour to
        /// hh:59:59. An unknown period type uses the hourly length.
        /// </summary>
        private DateTime CalulatePeriodEndDate(IScenario scenario, DateTime date)
        {

            switch (scenario.U_Period)
            {
                case MRPPeriodType.Month:
                    return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month)).AddSeconds(1 * 24 * 60 * 60 - 1);
                case MRPPeriodType.Week:
                    return date.AddDays(6).AddSeconds(1 * 24 * 60 * 60 - 1);
                case MRPPeriodType.Day:
                    return date.AddSeconds(1 * 24 * 60 * 60 - 1);
                case MRPPeriodType.Hour:
                    return date.AddSeconds(1 * 60 * 60 - 1);

                default:
                    return date.AddSeconds(1 * 60 * 60 - 1);
            }

        }
        /// <summary>
        /// Logs the errors caught in the background classification task started by
        /// SaveRecomendations.
        /// </summary>
        static readonly NLog.Logger _logger = LogManager.GetCurrentClassLogger();
    }
}
