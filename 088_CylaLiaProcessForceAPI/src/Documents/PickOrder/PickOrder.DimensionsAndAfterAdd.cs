/*
 * Sets up the dimension parameters for the required-items matrix, runs the pick order's post-add
 * processing, and fills the display-only fields of its required-item rows. After a failed add,
 * AfterAdd rolls back a transaction this object opened. After a successful one, it locks the
 * referenced lines of the base manufacturing or maintenance orders and records the pick order on
 * each maintenance order's Documents list. It then runs the base handler and passes the loaded
 * orders to AutoIssueAfter. FillAllUserDataSource gets codes-to-names lookups in batches first,
 * then copies the results onto each row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Helpers;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.API.Enumerators;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Tools;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.PickOrder
{
    internal partial class PickOrder
    {
        /// <summary>
        /// Gives dimension indexes 1 to 5 and the UDS column their matrix choose-from-list and
        /// data-source codes, then registers those settings as the dimensions source for the matrix
        /// "porRqIMtx". Any earlier dimensionsParams dictionary is replaced.
        /// </summary>
        private void AddDimensionsParams()
        {
            var dimensionSettings = Configuration.CompanySettingsManager.GetSettings<Configuration.DimmensionsCompanySettings>(this.Token).Dimensions;
            dimensionSettings.DimensionsList[1].MatrixColumnCFLCode = "CFLOcrCodeC1";
            dimensionSettings.DimensionsList[2].MatrixColumnCFLCode = "CFLOcrCodeC2";
            dimensionSettings.DimensionsList[3].MatrixColumnCFLCode = "CFLOcrCodeC3";
            dimensionSettings.DimensionsList[4].MatrixColumnCFLCode = "CFLOcrCodeC4";
            dimensionSettings.DimensionsList[5].MatrixColumnCFLCode = "CFLOcrCodeC5";
            dimensionSettings.UDSColumn.MatrixColumnUDSUID = "OcrNameDs";
            dimensionSettings.UDSColumn.MatrixColumnCFLCode = "CFL_Ocr_Code";
            dimensionsParams = new Dictionary<string, DistributionRules.IDimensions>()
            {
                {"porRqIMtx", dimensionSettings },
            };
        }

        public override void AfterAdd(bool sucess)
        {
            // InternalUpdate is used once: it is cleared and the call returns before any reference
            // or auto-issue work, so the next AfterAdd runs in full.
            if (InternalUpdate)
            {
                InternalUpdate = false;
                return;
            }
            if (!sucess)
            {
                // A transaction is rolled back only if none was open before (_wasInTransaction is
                // false) and one is open now, so a transaction begun by a caller is left to that
                // caller.
                if (!_wasInTransaction && CylaLia.Core.Connection.ConnectionHolder.InTransaction(this.Token))
                {
                    CylaLia.Core.Connection.ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
                return;
            }
            try
            {
                var manufacturingOrders = new List<IManufacturingOrder>();
                var maintenanceOrders = new List<IMaintenanceOrder>();
                // Base-order references are updated only for UI-loaded orders, auto-issue, or when
                // NeedUpdateReferencesOnUpdate is set; otherwise both lists stay empty.
                if (LoadedFromUI || _AutoIssue || NeedUpdateReferencesOnUpdate)
                {
                    if (!sucess) return;
                    // DocEntry is taken from the key of this added pick order before the reference
                    // queries below, because they look up order lines by this DocEntry.
                    FieldDictionary.SetValueWithoutHandling("DocEntry", addedKey);

                    if (RequiredItems.Any(p => p.U_BaseType == "999000001" && p.U_BaseEntry > 0))
                    {
                        var manufDocs = Queries.Query.PickAndPackQueries.GetMORDocToUpdateByCopyFromOnPickOrder(Token, DocEntry);
                        try
                        {
                            var manOrderDocEntries = new List<int>();
                            manufDocs.MoveFirst();
                            // Collects each base order DocEntry once, in first-seen order; for
                            // example, rows 10, 10, 12 give [10, 12].
                            while (!manufDocs.EoF)
                            {
                                int MORDocEntry = manufDocs.Fields.Item(0).Value;
                                if (!manOrderDocEntries.Contains(MORDocEntry))
                                    manOrderDocEntries.Add(MORDocEntry);
                                manufDocs.MoveNext();
                            }
                            manOrderDocEntries.Distinct();
                            // All referenced manufacturing orders are loaded in one bulk call
                            // instead of one load per order.
                            manufacturingOrders.AddRange(BulkUdoConverter.GetBulkObjects(this.Token, ObjectTypes.ManufacturingOrder, manOrderDocEntries).Select(p => p as IManufacturingOrder));
                            if (manOrderDocEntries.Count > 0)
                            {
                                foreach (var manufacturingOrder in manufacturingOrders)
                                {
                                    // Only required items pointing at this order with base type
                                    // 999000001 and U_BaseRef "IT" supply line numbers, and only
                                    // order lines with those U_LineNum values that are still
                                    // unlocked are set to locked.
                                    var relatedLineNums = this.RequiredItems.Where(p => p.U_BaseEntry == manufacturingOrder.DocEntry && p.U_BaseType == "999000001" && p.U_BaseRef == "IT").Select(k => k.U_BaseLineNo);

                                    foreach (var line in manufacturingOrder.Items.Where(p => relatedLineNums.Contains(p.U_LineNum) && p.U_Locked == YesNoType.No))
                                    {
                                        (line as ManufacturingOrderItems).U_Locked = YesNoType.Yes;
                                    }
                                    // Under auto-issue the order is not saved here; it is still
                                    // passed, with its locked lines, to AutoIssueAfter below.
                                    if (!_AutoIssue)
                                    {
                                        manufacturingOrder.Update();
                                    }
                                }
                            }
                        }
                        finally
                        {
                            manufDocs?.Dispose();
                        }
                    }
                    if (RequiredItems.Any(p => p.U_BaseType == "999000004" && p.U_BaseEntry > 0))
                    {
                        var maintDocs = Queries.Query.PickAndPackQueries.GetMaintenanceDocToUpdateByCopyFromOnPickOrder(Token, DocEntry);
                        try
                        {
                            var maintOrderDocEntries = new List<int>();
                            maintDocs.MoveFirst();
                            // Keeps the pick order DocEntry in a local for the link fields written
                            // inside the loop.
                            var pickOrderDocEntry = DocEntry;
                            while (!maintDocs.EoF)
                            {
                                int maintDocEntry = maintDocs.Fields.Item(0).Value;
                                if (!maintOrderDocEntries.Contains(maintDocEntry))
                                    maintOrderDocEntries.Add(maintDocEntry);
                                maintDocs.MoveNext();
                            }
                            maintOrderDocEntries.Distinct();
                            maintenanceOrders.AddRange(BulkUdoConverter.GetBulkObjects(this.Token, ObjectTypes.MaintenanceOrder, maintOrderDocEntries).Select(p => p as IMaintenanceOrder));
                            if (maintOrderDocEntries.Count > 0)
                            {
                                foreach (var maintenanceOrder in maintenanceOrders)
                                {
                                    // Same matching as for manufacturing orders, but with base
                                    // type 999000004, U_BaseRef "MA" and the Materials lines.
                                    var relatedLineNums = this.RequiredItems.Where(p => p.U_BaseEntry == maintenanceOrder.DocEntry && p.U_BaseType == "999000004" && p.U_BaseRef == "MA").Select(k => k.U_BaseLineNo);

                                    foreach (var line in maintenanceOrder.Materials.Where(p => relatedLineNums.Contains(p.U_LineNum) && p.U_Locked == YesNoType.No))
                                    {
                                        (line as Material).U_Locked = YesNoType.Yes;
                                    }
                                    // Moves to the last Documents line and appends a new one only
                                    // if that line already holds an operation entry, so existing
                                    // links are not overwritten. A last line with U_OperEntry 0 is
                                    // reused.
                                    maintenanceOrder.Documents.SetCurrentLine(maintenanceOrder.Documents.Count - 1);
                                    if (maintenanceOrder.Documents.U_OperEntry != 0)
                                        maintenanceOrder.Documents.Add();
                                    var document = (Document)maintenanceOrder.Documents;
                                    document.U_OperEntry = pickOrderDocEntry;
                                    document.U_OperType = "999000002";
                                    // The pick order's DocNum is read from @CT_PF_OPOR by its
                                    // DocEntry.
                                    document.U_OperDocNum = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<int>(this.Token, "@CT_PF_OPOR", "DocNum", "DocEntry", pickOrderDocEntry);
                                    // Appending after filling leaves an empty trailing line, which
                                    // the U_OperEntry check above reuses on the next link.
                                    maintenanceOrder.Documents.Add();
                                    if (!_AutoIssue)
                                    {
                                        maintenanceOrder.Update();
                                    }
                                }
                            }
                        }
                        finally
                        {
                            maintDocs?.Dispose();
                        }
                    }
                    // Cleared so that later updates do not repeat the reference work.
                    NeedUpdateReferencesOnUpdate = false;
                }
                base.AfterAdd(sucess);
                // DocEntry is written again after the base handler runs, so the auto-issue steps
                // below work with this pick order's key.
                FieldDictionary["DocEntry"].SetValueWithoutValidation(addedKey);

                // The lists may be empty here if the reference block above was skipped.
                if (RequiredItems.Any(p => p.U_BaseType == "999000001" && p.U_BaseEntry > 0))
                {
                    AutoIssueAfter(manufacturingOrders);
                }
                if (RequiredItems.Any(p => p.U_BaseType == "999000004" && p.U_BaseEntry > 0))
                {
                    AutoIssueAfter(maintenanceOrders);
                }
            }
            catch (Exception ex)
            {
                // Unlike the failure path, any open transaction is rolled back here, whoever began
                // it. The exception is rethrown with the same message and the original as its
                // inner exception.
                if (CylaLia.Core.Connection.ConnectionHolder.InTransaction(this.Token))
                {
                    CylaLia.Core.Connection.ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Fills the name, unit-of-measure, account, distribution, bin and branch fields shown for
        /// each required-item row.
        /// </summary>
        public override void FillAllUserDataSource(Form frm)
        {
            var branchEnabled = CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token);
            // Each lookup is done once for all non-empty codes, rather than once per row.
            var standardFields = DocumentRowStandardFields.GetDocumentDetails(Token, RequiredItems.Where(p => !string.IsNullOrEmpty(p.U_ItemCode)).Select(p => p.U_ItemCode));
            var bpNames = CylaLia.Core.DI.Queries.Query.Queries.GetBPNamesForCodes(Token, RequiredItems.Where(p => !string.IsNullOrEmpty(p.U_BPCode)).Select(p => p.U_BPCode));
            var accNames = CylaLia.Core.DI.Queries.Query.Queries.GetAccocuntsNamesForCodes(Token, RequiredItems.Where(p => !string.IsNullOrEmpty(p.U_AccCode)).Select(p => p.U_AccCode));
            var ocrNames = CylaLia.Core.DI.Queries.Query.Queries.GetOCRNamesForCodes(Token, RequiredItems.Where(p => !string.IsNullOrEmpty(p.U_OcrCode)).Select(p => p.U_OcrCode));
            var dsOprNames = Queries.Query.SystemQueries.GetOprNamesForCodes(Token, RequiredItems.Where(p => !string.IsNullOrEmpty(p.U_OprCode)).Select(p => p.U_OprCode));
            foreach (PickOrderRequiredItems item in RequiredItems)
            {
                // Rows whose item code has no details keep their existing name, unit and warehouse
                // quantity.
                var standardField = standardFields.FirstOrDefault(p => p.ItemCode == item.U_ItemCode);
                if (standardField != null)
                {
                    item.ItemUoM = standardField.ItemUOM;
                    item.ItemName = standardField.ItemName;
                    item.SetWhsQty();
                }
                // Rows with an empty code keep their current name; otherwise the name comes from
                // the batched lookup by code.
                if (!string.IsNullOrEmpty(item.U_BPCode))
                    item.BPName = bpNames[item.U_BPCode];
                if (!string.IsNullOrEmpty(item.U_AccCode))
                    item.AccName = accNames[item.U_AccCode];
                // The account's FormatCode is queried separately for each row that has an account
                // code.
                if (!string.IsNullOrEmpty(item.U_AccCode))
                    item.AccCodeDS = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(this.Token, "OACT", "FormatCode", "AcctCode", item.U_AccCode);
                item.GetOcrCodes();
                if (!string.IsNullOrEmpty(item.U_OprCode))
                    item.DS_OprName = dsOprNames[item.U_OprCode];
                item.SetBinAllocations();
                // The branch name is looked up from the row's source warehouse, and only when
                // branches are enabled.
                if (branchEnabled)
                {
                    item.Branch = CylaLia.Core.DI.Tools.ItemUtils.GetBranchName(this.Token, item.U_SrcWhsCode);
                }
            }
        }
    }
}
