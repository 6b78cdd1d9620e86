/*
 * Handles a pick order's child tables, display lookups and the work that follows an update. Four
 * properties give the current row of the required-items, picked-items, relations and
 * bin-allocation child tables. After a successful update, a pick order loaded from the UI locks
 * the lines of the manufacturing and maintenance orders its required items were copied from.
 * Manufacturing order lines returned by an unlock query are also unlocked when a `@CT_PF_OMAR`
 * record names them as parent. The orders are then saved, unless auto-issue is pending, and passed
 * to AutoIssueAfter. A failure or exception rolls back the transaction; auto-issue commits it only
 * if the update did not start inside one.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Actions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.DistributionRules;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.API.Enumerators;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.PickOrder
{
    internal partial class PickOrder : UDOBean, IPickOrder, IUIPickOrder, UIUDOBean
    {
        /// <summary>
        /// Read-only through DimensionsParams; Init calls AddDimensionsParams before base.Init.
        /// </summary>
        private Dictionary<string, IDimensions> dimensionsParams;

        internal bool NeedUpdateReferencesOnUpdate = false;
        private bool _AutoIssue = false;
        /// <summary>
        /// While true, AfterUpdate neither rolls back on a failed update nor commits after
        /// auto-issue, so a transaction opened by the caller is left to the caller.
        /// </summary>
        private bool _wasInTransaction = false;
        private List<DocRef> actionReferences;

        public Dictionary<string, IDimensions> DimensionsParams => dimensionsParams;

        public IPickOrderRequiredItems RequiredItems
        {
            // Returns the current row of the child table registered under this key; the `as` cast
            // yields null if the row does not implement the interface.
            get { return this.Childs["porRqIMtx"].CurrentChild as CylaLia.ProcessForce.API.Documents.PickOrder.IPickOrderRequiredItems; }
            set { this.Childs["porRqIMtx"].CurrentChild = value; }
        }

        public IPickOrderPickedItems PickedItems
        {
            get { return this.Childs["porPcIMtx"].CurrentChild as CylaLia.ProcessForce.API.Documents.PickOrder.IPickOrderPickedItems; }
            set { this.Childs["porPcIMtx"].CurrentChild = value; }
        }

        public IPickOrderRelations Relations
        {
            get { return this.Childs["porRelMtx"].CurrentChild as CylaLia.ProcessForce.API.Documents.PickOrder.IPickOrderRelations; }
            set { this.Childs["porRelMtx"].CurrentChild = value; }
        }

        public IPickOrderBinAllocations BinAllocations
        {
            get { return this.Childs["porBinMtx"].CurrentChild as CylaLia.ProcessForce.API.Documents.PickOrder.IPickOrderBinAllocations; }
            set { this.Childs["porBinMtx"].CurrentChild = value; }
        }

        public String DS_SeriesName
        {
            get
            {
                // A series of zero or less returns an empty string without querying; otherwise
                // SeriesName is read from NNM1 for the matching Series.
                if (Series <= 0) return string.Empty;
                return QueryManager.ExecuteSimpleQuery<String>(this.Token, "NNM1", "SeriesName", "Series", this.Series);
            }
        }

        public String DS_UserCode
        {
            get
            {
                // Same guard as DS_SeriesName; USER_CODE is read from OUSR where INTERNAL_K equals
                // UserSign.
                if (UserSign <= 0) return string.Empty;
                return QueryManager.ExecuteSimpleQuery<String>(this.Token, "OUSR", "USER_CODE", "INTERNAL_K", this.UserSign);
            }
        }

        public String DS_UserName
        {
            get
            {
                // Same lookup as DS_UserCode, reading U_NAME instead.
                if (UserSign <= 0) return string.Empty;
                return QueryManager.ExecuteSimpleQuery<String>(this.Token, "OUSR", "U_NAME", "INTERNAL_K", this.UserSign);
            }
        }

        public override void AfterUpdate(bool sucess)
        {
            // An internal update clears the flag and returns before the try block, so the finally
            // block does not run and _AutoIssue and _wasInTransaction keep their values.
            if (InternalUpdate)
            {
                InternalUpdate = false;
                return;
            }
            try
            {
                if (!sucess)
                {
                    // On failure, rolls back only a transaction that this update opened itself.
                    if (!_wasInTransaction && ConnectionHolder.InTransaction(Token))
                        ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);

                    return;
                }

                // Both lists are shared by the locking pass, the unlock pass, the save loop and
                // AutoIssueAfter, so each order is loaded once and all its line changes are saved
                // together.
                List<IManufacturingOrder> MORSForUpdateReferences = new List<IManufacturingOrder>();
                List<IMaintenanceOrder> MALOrdersForUpdateReferences = new List<IMaintenanceOrder>();

                // This return still runs the finally block, which can commit and resets the flags,
                // but it skips base.AfterUpdate.
                if (UpdateSource == "MOR") return;

                if (LoadedFromUI)
                {
                    // Only pick orders loaded from the UI lock source lines.
                    if (RequiredItems.Any(p => p.U_BaseType == "999000001" && p.U_BaseEntry > 0))
                    {
                        // Column 0 of each row holds an order DocEntry; duplicates are dropped so
                        // each order is loaded once.
                        using (CTRecordset recordset = CylaLia.ProcessForce.API.Queries.Query.PickAndPackQueries.GetMORDocToUpdateByCopyFromOnPickOrder(Token, this.DocEntry))
                        {
                            List<int> entryList = new List<int>();
                            recordset.MoveFirst();
                            while (!recordset.EoF)
                            {
                                int docEntry = recordset.Fields.Item(0).Value;

                                if (!entryList.Contains(docEntry))
                                    entryList.Add(docEntry);

                                recordset.MoveNext();
                            }

                            if (entryList.Count > 0)
                            {
                                foreach (int item in entryList)
                                {
                                    IManufacturingOrder document = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(this.Token, CylaLia.ProcessForce.API.Core.ObjectTypes.ManufacturingOrder);

                                    document.GetByKey(item.ToString());
                                    // Deferred query, evaluated again on each Contains call below;
                                    // it yields the base line numbers of required items copied
                                    // from this order with base ref "IT".
                                    var relatedLineNums = this.RequiredItems.Where(p => p.U_BaseEntry == item && p.U_BaseType == "999000001" && p.U_BaseRef == "IT")
                                        .Select(k => k.U_BaseLineNo);

                                    foreach (var lineToUpdate in document.Items.Where(p => relatedLineNums.Contains(p.U_LineNum) && p.U_Locked == YesNoType.No))
                                    {
                                        (lineToUpdate as ManufacturingOrderItems).U_Locked = YesNoType.Yes;
                                    }
                                    MORSForUpdateReferences.Add(document);
                                }
                            }
                        }
                    }
                    if (RequiredItems.Any(p => p.U_BaseType == "999000004" && p.U_BaseEntry > 0))
                    {
                        using (CTRecordset recordset = CylaLia.ProcessForce.API.Queries.Query.PickAndPackQueries.GetMaintenanceDocToUpdateByCopyFromOnPickOrder(Token, this.DocEntry))
                        {
                            List<int> entryList = new List<int>();
                            recordset.MoveFirst();
                            // The pick order's DocEntry, recorded below as the operation entry on
                            // each maintenance order.
                            var initEntry = this.DocEntry;
                            while (!recordset.EoF)
                            {
                                int docEntry = recordset.Fields.Item(0).Value;

                                if (!entryList.Contains(docEntry))
                                    entryList.Add(docEntry);

                                recordset.MoveNext();
                            }

                            if (entryList.Count > 0)
                            {
                                foreach (int item in entryList)
                                {
                                    IMaintenanceOrder document = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(this.Token, CylaLia.ProcessForce.API.Core.ObjectTypes.MaintenanceOrder);

                                    document.GetByKey(item.ToString());
                                    // Same matching as for manufacturing orders, with base type
                                    // "999000004" and base ref "MA", applied to the Materials
                                    // lines.
                                    var relatedLineNums = this.RequiredItems.Where(p => p.U_BaseEntry == item && p.U_BaseType == "999000004" && p.U_BaseRef == "MA")
                                        .Select(k => k.U_BaseLineNo);

                                    foreach (var lineToUpdate in document.Materials.Where(p => relatedLineNums.Contains(p.U_LineNum) && p.U_Locked == YesNoType.No))
                                    {
                                        (lineToUpdate as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.Material).U_Locked = YesNoType.Yes;
                                    }
                                    // Moves to the last operation-document row; if that row
                                    // already holds an operation entry, Add is called first so
                                    // that it is not overwritten.
                                    document.Documents.SetCurrentLine(document.Documents.Count - 1);
                                    if (document.Documents.U_OperEntry != 0)
                                    {
                                        document.Documents.Add();
                                    }
                                    var operationDocument = document.Documents as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.Document;
                                    operationDocument.U_OperEntry = initEntry;
                                    operationDocument.U_OperType = "999000002";
                                    // The DocNum is read from `@CT_PF_OPOR` for the pick order's
                                    // DocEntry.
                                    operationDocument.U_OperDocNum = QueryManager.ExecuteSimpleQuery<int>(this.Token, "@CT_PF_OPOR", "DocNum", "DocEntry", initEntry);
                                    document.Documents.Add();
                                    MALOrdersForUpdateReferences.Add(document);
                                }
                            }
                        }
                    }
                }

                // Runs whether or not the order was loaded from the UI; Distinct keeps one entry
                // per manufacturing order.
                IEnumerable<int> RelatedMORDocEntries = RequiredItems.Where(p => p.U_BaseType == "999000001").Select(p => p.U_BaseEntry).Distinct();
                if (RelatedMORDocEntries.Any())
                {
                    using (CTRecordset recordset = CylaLia.ProcessForce.API.Queries.Query.SystemQueries.GetMorLinesToUnlock(Token, RelatedMORDocEntries))
                    {
                        for (int i = 0; i < recordset.RecordCount; i++)
                        {
                            int docEntry = recordset.Fields.Item("DocEntry").Value;
                            int lineNum = recordset.Fields.Item("U_LineNum").Value;

                            // Reuses an order already loaded in the locking pass, so lock and
                            // unlock changes land on one instance.
                            var currentDocument = MORSForUpdateReferences.FirstOrDefault(p => p.DocEntry == docEntry);
                            if (currentDocument == null)
                            {
                                currentDocument = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(this.Token, CylaLia.ProcessForce.API.Core.ObjectTypes.ManufacturingOrder);
                                currentDocument.GetByKey(docEntry.ToString());
                                MORSForUpdateReferences.Add(currentDocument);
                            }

                            // Scans for the line whose U_LineNum matches the query row and stops
                            // at the first match.
                            for (int j = 0; j < currentDocument.Items.Count; j++)
                            {
                                currentDocument.Items.SetCurrentLine(j);
                                if (currentDocument.Items.U_LineNum == lineNum)
                                {
                                    // With no `@CT_PF_OMAR` record whose parent is this entry and
                                    // line, the line keeps its lock state.
                                    if (string.IsNullOrEmpty(QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OMAR", "Code", new string[] { "U_ParentDocEntry", "U_ParentLineNum" }, currentDocument.DocEntry.ToString(), currentDocument.Items.U_LineNum.ToString())))
                                        break;

                                    (currentDocument.Items as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrderItems).U_Locked = YesNoType.No;
                                    break;
                                }
                            }

                            recordset.MoveNext();
                        }
                    }
                }

                // When auto-issue is pending, the orders are not saved here; they are only handed
                // to AutoIssueAfter below.
                if (!_AutoIssue)
                {
                    foreach (var item in MORSForUpdateReferences)
                    {
                        item.Update();
                    }
                    foreach (var item in MALOrdersForUpdateReferences)
                    {
                        item.Update();
                    }
                }

                // Called whether or not _AutoIssue is set, whenever any required item has base
                // type "999000001" and a positive base entry.
                if (this.RequiredItems.Any(p => p.U_BaseType == "999000001" && p.U_BaseEntry > 0))
                {
                    AutoIssueAfter(MORSForUpdateReferences);
                }

                if (this.RequiredItems.Any(p => p.U_BaseType == "999000004" && p.U_BaseEntry > 0))
                {
                    AutoIssueAfter(MALOrdersForUpdateReferences);
                }
                // Reached only on a successful update that passed the "MOR" check.
                base.AfterUpdate(sucess);
            }
            catch (Exception e)
            {
                // Rolls back any open transaction, including one the caller started, then rethrows
                // with the original exception as inner exception.
                if (ConnectionHolder.InTransaction(Token))
                    ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);

                throw new Exception(e.Message, e);
            }
            finally
            {
                // Commits only after an auto-issue run in a transaction that this update opened.
                if (_AutoIssue && !_wasInTransaction && ConnectionHolder.InTransaction(Token))
                    ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);

                // Reset so that the next update starts with no pending auto-issue and no
                // remembered outer transaction.
                _AutoIssue = false;
                _wasInTransaction = false;
            }
        }

        public override void Init()
        {
            AddDimensionsParams();
            base.Init();
        }
    }
}
