/*
 * Turns the wizard's open source lines into manufacturing orders, schedules them and records the
 * resulting orders and relations on the wizard. GenerateMORsFromSources builds one WizardItem per
 * open source that resolves to a BOM code and hands the list to GenerateMORs. GenerateMORs drops
 * recommendation-based items that are not top-level and creates and schedules the rest through
 * _GenerateMORs. It then applies order recommendations, adds orders and relations, and copies
 * parent source details down the relation tree. Progress is reported along the way through
 * InitializeProgress and SetProgress.
 */
using CylaLia.Core;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.Routing;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Scheduling;
using Newtonsoft.Json;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics.Custom;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    internal partial class ManufacturingOrderWizard : UDOBean, IManufacturingOrderWizard
    {
        protected void GenerateMORsFromSources(string Token)
        {
            string ValidationToken = Token;

            List<WizardItem> ItemsToCreate = new List<WizardItem>();
            // The scheduling method is read once and shared by every item created in this run.
            var schedulingMthd = Query.TechnologyQueries.GetSchedulingMethod(ValidationToken);
            // Each open source gets a fresh GUID key, which is copied onto its WizardItem so the
            // created order can be traced back to this source line.
            foreach (var source in Sources.Where(source => source.U_LineStatus == MORWizardSourceLineStatus.Open).ToList())
            {
                source.Key = Guid.NewGuid().ToString();
                var BOMCode = GetBomCode(ValidationToken, source.U_ItemCode, source.U_Revision);
                // Sources for which no BOM code is found are skipped silently.
                if (!string.IsNullOrEmpty(BOMCode))
                {
                    ItemsToCreate.Add(new WizardItem()
                    {
                        BOMCode = BOMCode,
                        BaseDocIdentifier = source.U_BaseDocIdentifier,
                        BaseType = source.U_BaseType,
                        BaseKey = source.U_BaseKey,
                        BaseLineNum = source.U_BaseLineNum,
                        CardCode = source.U_CardCode,
                        ItemCode = source.U_ItemCode,
                        ItemName = source.U_ItemName,
                        Revision = source.U_Revision,
                        Project = source.U_Project,
                        Quantity = source.U_SelectedInvQty,
                        DueDate = source.U_DueDate,
                        DueTime = source.U_DueTime,
                        WhsCode = source.U_WhsCode,
                        SchedulingMethod = schedulingMthd,
                        Classification = source.U_Classification,
                        Priority = GetDefaultPriorityForBp(ValidationToken, source.U_CardCode),
                        Key = source.Key
                    });
                }
            }
            // When no source resolves to a BOM, GenerateMORs is not called, so progress is never
            // initialized.
            if (ItemsToCreate.Count > 0)
            {
                GenerateMORs(ValidationToken, ItemsToCreate, null);
            }
        }

        /// <summary>
        /// additionalRelationsInfo is not used here; it is only passed on to AddOrdersAndRelations
        /// along with the created orders.
        /// </summary>
        protected void GenerateMORs(string Token, List<WizardItem> BranchesToCreate, Dictionary<string, (int TemplateWorkOrderID, int TemplateMORID, int TemplateMORLineNum)> additionalRelationsInfo = null)
        {
            try
            {
                // Example: 9 branches give totalWork 19 and progressStep 9/2/3 = 1 under integer
                // division. Fewer than 6 branches give a step of 0.
                int totalWork = BranchesToCreate.Count * 2 + 1;
                int progressStep = BranchesToCreate.Count / 2 / 3;
                InitializeProgress("GenerateManufacturingOrders", Code, totalWork + 1);

                List<string> parentRcmCodes = _GetTopLevelOrderRecommendationsCodes(Token);
                SetProgress(GetActualProgressValue() + progressStep);

                // Items based on a recommendation are kept only when their BaseKey is a top-level
                // recommendation code; items of any other base type pass through unchanged.
                List<WizardItem> BranchesToCreateWithRecommendation = BranchesToCreate.Where(b => b.BaseType != RECOMMENDATION_TYPE
                                || parentRcmCodes.Contains(b.BaseKey))
                                .ToList();

                List<IManufacturingOrder> createdDocuments = _GenerateMORs(Token, BranchesToCreateWithRecommendation);

                var nodes = _ApplyOrderRecommendations(Token, createdDocuments);

                // Only the first node's tree is flattened; flatNodes is null when no nodes are
                // returned.
                List<MOWizardNode> flatNodes = nodes.FirstOrDefault()?.GetFlatNodes();

                SetProgress(GetActualProgressValue() + progressStep);

                AddOrdersAndRelations(createdDocuments, additionalRelationsInfo, flatNodes);

                SetProgress(GetActualProgressValue() + progressStep);

                CopySourceDocumentInfoToChildren();

                // The bar is set straight to totalWork, whatever the intermediate steps added up
                // to.
                SetProgress(totalWork);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Walks breadth-first from parent and indirect-parent orders. In each relation,
        /// FromLineNum is the child and ToLineNum is the parent. Each child takes its parent's
        /// ParentKey, ParentType and ParentLineNum and is queued, so grandchildren inherit the same
        /// source. First throws if a relation points to a line that is not in Orders.
        /// </summary>
        private void CopySourceDocumentInfoToChildren()
        {
            var parentNodes = Orders.Where(o => o.U_IsParent == YesNoType.Yes || o.U_IsIndirectParent == YesNoType.Yes).ToList();
            var nodeToVisit = new Queue<IManufacturingOrderWizardOrders>();

            parentNodes.ForEach(o => nodeToVisit.Enqueue(o));

            while(nodeToVisit.Count > 0)
            {
                var node = nodeToVisit.Dequeue();
                foreach(var childLineNum in Relations.Where(r => r.U_ToLineNum == node.U_LineNum).Select(r => r.U_FromLineNum))
                {
                    var childNode = Orders.First(o => o.U_LineNum == childLineNum);
                    childNode.U_ParentKey = node.U_ParentKey;
                    childNode.U_ParentType = node.U_ParentType;
                    childNode.U_ParentLineNum = node.U_ParentLineNum;

                    nodeToVisit.Enqueue(childNode);
                }
            }
        }

        protected List<IManufacturingOrder> _GenerateMORs(string Token, List<WizardItem> BranchesToCreate, bool skipScheduling = false)
        {
            string ValidationToken = Token;
            var multiScheduleParameters = new MultiScheduleParameters(ValidationToken);
            ManufacturingOrderProductionDataLoadingProvider provider =
                new ManufacturingOrderProductionDataLoadingProvider(ValidationToken);
            // Splits the items into batches of 8 by position, so 20 items become batches of 8, 8
            // and 4. Batches run one after another, and the items within a batch run in parallel.
            var batchedBranchesToCreate = BranchesToCreate.Select((x, i) => new { x, Index = i }).GroupBy(x => x.Index / 8).Select(x => x.Select(v => v.x).ToList()).ToList();

            foreach (var branchBatch in batchedBranchesToCreate)
            {
                var progressValue = GetActualProgressValue();

                // The first pass loads every BOM tree into the shared provider before any order is
                // created. Progress rises by half a unit per item here and by one unit per item in
                // the second pass.
                Parallel.ForEach(branchBatch, item =>
                {
                    progressValue += 0.5;
                    SetProgress(progressValue);
                    provider.AddBomsTreeToReferenceDictionary(item.ItemCode);
                });
            }

            // A ConcurrentBag collects the output of the parallel CreateNewMors calls, so the
            // resulting order does not follow the input order.
            ConcurrentBag<IManufacturingOrder> morBag = new ConcurrentBag<IManufacturingOrder>();

            foreach (var branchBatch in batchedBranchesToCreate)
            {
                var progressValue = GetActualProgressValue();

                Parallel.ForEach(branchBatch, item =>
                {
                    try
                    {
                        progressValue++;
                        SetProgress(progressValue);
                        CreateNewMors(ValidationToken, morBag, provider, item);
                    }
                    catch (Exception e)
                    {
                        // Adds the item code and BOM to the message. Parallel.ForEach reports it
                        // wrapped in an AggregateException.
                        throw new Exception($"Error while creating MOR for item {item.ItemCode} with BOM {item.BOMCode}. Error message: {e.Message}", e);
                    }
                });
            }


            multiScheduleParameters.InputList.AddRange(morBag.ToList());


            // Nulls are skipped, and the remaining entries are cast to the concrete
            // ManufacturingOrder so that orders without a key get a new GUID.
            foreach (ManufacturingOrder.ManufacturingOrder item in multiScheduleParameters.InputList.Where(item => item != null))
            {
                if (string.IsNullOrEmpty(item.Key))
                {
                    item.Key = System.Guid.NewGuid().ToString();
                }
            }

            try
            {
                // Parents are updated before lower-level children are created, and both happen
                // before scheduling.
                multiScheduleParameters.UpdateParents();
                multiScheduleParameters.CreateLowerlevelChildren();
            }
            catch (Exception)
            {
                throw;
            }

            // With skipScheduling set, the unscheduled input list, including any children added
            // above, is returned.
            if (skipScheduling)
                return multiScheduleParameters.InputList;

            ScheduleManager manager = new ScheduleManager(ValidationToken);

            // Returns the scheduler's results rather than the input list.
            return manager.Schedule(multiScheduleParameters).Results;
        }
    }
}
