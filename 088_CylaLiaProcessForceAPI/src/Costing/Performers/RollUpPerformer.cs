    /*
     * Rolls item costing records up for one cost category in a fixed sequence. Raw-material
     * revisions go first, then bills of materials sorted by structure level, then each bill of
     * materials again through a per-BOM roll-up that manages its own database transaction. The
     * public RollUp reads the BillOfMaterials, RawMaterials and CostCategory properties and the
     * Token field set by a constructor; its items argument only feeds the ordering step. On SQL
     * Server the order comes from a database query; on SAP HANA it is computed in memory, level by
     * level, from parent-child rows. Under the UI connection a progress bar and status-bar
     * messages track the run, and each error return after the bar exists stops and releases it
     * first.
     */
    using CylaLia.Core.Connection;
    using CylaLia.Core.DI.Database;
    using CylaLia.Core.Exceptions;
    using CylaLia.Core.Translations;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Core.Factory;
    using CylaLia.ProcessForce.API.Costing.Data;
    using CylaLia.ProcessForce.API.Costing.Executors;
    using CylaLia.ProcessForce.API.Documents.Costing;
    using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
    using CylaLia.ProcessForce.API.Queries.CostingQueries;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    namespace CylaLia.ProcessForce.API.Costing.Performers
    {
        /// <summary>
        /// Holds the inputs for one roll-up run and performs it. A run needs Token, CostCategory
        /// and at least one raw material or bill of materials, and the public RollUp stops at the
        /// first failing record.
        /// </summary>
        public class RollUpPerformer
        {
            /// <summary>
            /// Session token passed to every CostingTools, query, document and transaction call. It
            /// is set only by the constructors.
            /// </summary>
            private string Token;

            /// <summary>
            /// Reports whether item cost is kept per warehouse for the given session. The private
            /// RollUp passes this to the roll-up executor; any exception is rethrown unchanged.
            /// </summary>
            public static bool GetIsItemCostManagedPerWarehouse(string Token)
            {
                bool result;
                try
                {
                    result = CostingTools.GetItemCostWarehouseManagementState(Token);
                    return result;
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Bills of materials to refresh and roll up. Only entries that also appear in the
            /// computed roll-up order are processed, and they are taken in that order.
            /// </summary>
            public List<RollingUpBillOfMaterials> BillOfMaterials { get; set; }

            /// <summary>
            /// Item codes of raw materials. Each one is expanded into all of its revisions before
            /// it is rolled up.
            /// </summary>
            public List<string> RawMaterials { get; set; }

            /// <summary>
            /// Cost category code used in every existence check, document lookup, executor call and
            /// message. RollUp validates it before touching any data.
            /// </summary>
            public string CostCategory { get; set; }

            /// <summary>
            /// Starts with empty lists and no cost category, so CostCategory must be set before
            /// RollUp or the validation step decides the outcome.
            /// </summary>
            public RollUpPerformer(string token)
            {
                this.Token = token;
                this.BillOfMaterials = new List<RollingUpBillOfMaterials>();
                this.RawMaterials = new List<string>();
            }

            /// <summary>
            /// Chains to the token constructor and then replaces both lists with the given ones.
            /// Either list may be null here; RollUp turns a single null into an empty list and
            /// rejects two nulls.
            /// </summary>
            public RollUpPerformer(string token, List<RollingUpBillOfMaterials> billOfMaterials, List<string> rawMaterials, string costCategory) : this(token)
            {
                this.BillOfMaterials = billOfMaterials;
                this.RawMaterials = rawMaterials;
                this.CostCategory = costCategory;
            }

            /// <summary>
            /// Returns a Result that collects errors; the first failure ends the run with no
            /// further records touched. Records already updated before the failure keep their new
            /// values, because the raw-material and first BOM passes save each record on its own.
            /// The warehouses list is handed to every record-level and executor roll-up.
            /// rollUpOverStructure selects roll-up over refresh, and useFinalGoodBatchSize only
            /// matters in the per-BOM step. items is used only to build the order and does not
            /// replace BillOfMaterials.
            /// </summary>
            public Result RollUp(List<string> warehouses, bool rollUpOverStructure, bool useFinalGoodBatchSize, List<RollingUpBillOfMaterials> items)
            {
                Result result;
                try
                {
                    Result result2 = new Result();
                    // A cost category that fails validation ends the run at once with error
                    // 30100001, before the lists are checked.
                    bool flag = !CostingTools.ValidateCostCategory(this.Token, this.CostCategory);
                    if (flag)
                    {
                        result2.Add(new Error(new int?(30100001), Translation.GetTranslatedMessage("CT_PF_RollUpPerformer_CannotUseDefaultCostCategoryError", new object[]
                        {
                            this.CostCategory
                        })));
                        result = result2;
                    }
                    else
                    {
                        // Only the case where both lists are null is rejected here (error
                        // 30100002). One null list is still accepted.
                        bool flag2 = this.BillOfMaterials == null && this.RawMaterials == null;
                        if (flag2)
                        {
                            result2.Add(new Error(new int?(30100002), Translation.GetTranslatedMessage("CT_PF_RollUpPerformer_InvalidBillOfMaterialsDataError")));
                            result = result2;
                        }
                        else
                        {
                            // A single null list is read as an empty one.
                            this.BillOfMaterials = this.BillOfMaterials ?? new List<RollingUpBillOfMaterials>();
                            this.RawMaterials = this.RawMaterials ?? new List<string>();
                            // After the null replacement, two empty lists mean there is nothing to
                            // roll up (error 30100003). At least one entry in either list lets the
                            // run go on.
                            bool flag3 = this.BillOfMaterials.Count == 0 && this.RawMaterials.Count == 0;
                            if (flag3)
                            {
                                result2.Add(new Error(new int?(30100003), Translation.GetTranslatedMessage("CT_PF_RollUpPerformer_InvalidBillOfMaterialsDataError")));
                                result = result2;
                            }
                            else
                            {
                                // progressBar stays null outside the UI connection, so every later
                                // use of it sits behind the same UIDI check.
                                SAPbouiCOM.ProgressBar progressBar = null;
                                bool flag4 = ConnectionHolder.ConType == ConnectionType.UIDI;
                                if (flag4)
                                {
                                    // The maximum counts each raw material once and each bill of
                                    // materials twice, because the BOM list is walked in two
                                    // passes. For example, 3 raw materials and 4 BOMs give a
                                    // maximum of 11.
                                    progressBar = ConnectionHolder.Application.StatusBar.CreateProgressBar("", this.RawMaterials.Count + 2 * this.BillOfMaterials.Count, false);
                                    progressBar.Value = 0;
                                }
                                // First pass: raw materials. They are rolled up and saved before
                                // any bill of materials, so BOM roll-ups see their current cost.
                                foreach (string current in this.RawMaterials)
                                {
                                    // Every revision of the raw material is handled as a separate
                                    // costing record.
                                    List<string> itemRevisions = CostingTools.GetItemRevisions(this.Token, current);
                                    using (List<string>.Enumerator enumerator2 = itemRevisions.GetEnumerator())
                                    {
                                        while (enumerator2.MoveNext())
                                        {
                                            string current2 = enumerator2.Current;
                                            // A revision with no costing record for this category
                                            // is skipped silently here. The BOM roll-up pass, by
                                            // contrast, treats a missing record as an error.
                                            bool flag5 = !CostingTools.ItemCostingExists(this.Token, current, current2, this.CostCategory);
                                            if (!flag5)
                                            {
                                                bool flag6 = ConnectionHolder.ConType == ConnectionType.UIDI;
                                                if (flag6)
                                                {
                                                    progressBar.Text = Translation.GetTranslatedMessage("CT_PF_CostRollUp_ProgressBarText", new object[]
                                                    {
                                                        current,
                                                        current2,
                                                        this.CostCategory
                                                    });
                                                    // Raw materials advance the bar once per revision,
                                                    // not once per item, so the step count can exceed
                                                    // the maximum. When Value reaches Maximum - 1 it is
                                                    // set back to 1 before the increment. With Maximum 5
                                                    // the values run 1, 2, 3, 4, then 2.
                                                    bool flag7 = progressBar.Value == progressBar.Maximum - 1;
                                                    if (flag7)
                                                    {
                                                        progressBar.Value = 1;
                                                    }
                                                    progressBar.Value++;
                                                }
                                                // A fresh ItemCosting document is created for each
                                                // revision, so no state carries over from the
                                                // previous record.
                                                IItemCosting itemCosting = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ItemCosting);
                                                // The existence check just passed, so a failing Get
                                                // is reported as a retrieval error (30100004) and
                                                // ends the run.
                                                bool flag8 = !itemCosting.Get(current, current2, this.CostCategory);
                                                if (flag8)
                                                {
                                                    bool flag9 = ConnectionHolder.ConType == ConnectionType.UIDI;
                                                    if (flag9)
                                                    {
                                                        ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_CostRollUp_RollUpNoItemCostingDataError", new object[]
                                                        {
                                                            current,
                                                            current2,
                                                            this.CostCategory
                                                        }), SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Error);
                                                        // The bar is stopped and its COM object released
                                                        // before returning, since the method exits here and
                                                        // the bar would otherwise stay on screen.
                                                        progressBar.Stop();
                                                        System.Runtime.InteropServices.Marshal.ReleaseComObject(progressBar);
                                                    }
                                                    result2.Add(new Error(new int?(30100004), Translation.GetTranslatedMessage("CT_PF_RollUpPerformer_RetrievingRawMaterialCostingDataError", new object[]
                                                    {
                                                        current,
                                                        current2,
                                                        this.CostCategory
                                                    })));
                                                    result = result2;
                                                    return result;
                                                }
                                                Result result3 = new Result();
                                                // With rollUpOverStructure every existing record is
                                                // rolled up. Without it, the same roll-up runs
                                                // except for records matching the check below.
                                                bool flag10 = rollUpOverStructure;
                                                if (flag10)
                                                {
                                                    result3 = itemCosting.RollUp(warehouses);
                                                }
                                                else
                                                {
                                                    // A record with valuation method "S" in category
                                                    // "000" is skipped entirely: no roll-up and no
                                                    // Update. It has already advanced the progress bar.
                                                    bool flag11 = itemCosting.DS_ItemValuationMethod == "S" && itemCosting.U_CostCategoryCode == "000";
                                                    if (flag11)
                                                    {
                                                        continue;
                                                    }
                                                    result3 = itemCosting.RollUp(warehouses);
                                                }
                                                // A failed record roll-up copies that roll-up's
                                                // errors into the run result, adds 30100005 and
                                                // returns. Unlike the other error paths, no
                                                // status-bar text is shown and the progress bar is
                                                // left running.
                                                bool flag12 = !result3.Success;
                                                if (flag12)
                                                {
                                                    result2.Errors.AddRange(result3.Errors);
                                                    result2.Add(new Error(new int?(30100005), Translation.GetTranslatedMessage("CT_PF_RollUpPerformer_RawMaterialRollUpError", new object[]
                                                    {
                                                        current,
                                                        current2,
                                                        this.CostCategory
                                                    })));
                                                    result = result2;
                                                    return result;
                                                }
                                                // Update returns zero on success. Any other value is
                                                // treated as a failed save (30100006) and ends the
                                                // run.
                                                int num = itemCosting.Update();
                                                bool flag13 = num != 0;
                                                if (flag13)
                                                {
                                                    bool flag14 = ConnectionHolder.ConType == ConnectionType.UIDI;
                                                    if (flag14)
                                                    {
                                                        ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_CostRollUp_RollUpItemCostingUpdateFailure", new object[]
                                                        {
                                                            current,
                                                            current2,
                                                            this.CostCategory
                                                        }), SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Error);
                                                        progressBar.Stop();
                                                        System.Runtime.InteropServices.Marshal.ReleaseComObject(progressBar);
                                                    }
                                                    result2.Add(new Error(new int?(30100006), Translation.GetTranslatedMessage("CT_PF_RollUpPerformer_UpdatingRawMaterialCostingDataError", new object[]
                                                    {
                                                        current,
                                                        current2,
                                                        this.CostCategory
                                                    })));
                                                    result = result2;
                                                    return result;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Orders the BillOfMaterials property by structure level. Entries
                                // that the order does not list are dropped from both later passes.
                                List<RollingUpBillOfMaterials> sortedBillOfMaterials = this.GetSortedBillOfMaterials(items);
                                // Second pass: each costing record of a bill of materials is
                                // rolled up over the warehouses or refreshed, then saved,
                                // following the sorted order.
                                foreach (RollingUpBillOfMaterials current3 in sortedBillOfMaterials)
                                {
                                    // As with raw materials, a BOM without a costing record in
                                    // this category is skipped in this pass only.
                                    bool flag15 = !CostingTools.ItemCostingExists(this.Token, current3.ItemCode, current3.RevisionCode, this.CostCategory);
                                    if (!flag15)
                                    {
                                        // The document is created before the progress step, unlike
                                        // the raw-material pass; the order has no effect on the
                                        // result.
                                        IItemCosting itemCosting = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ItemCosting);
                                        bool flag16 = ConnectionHolder.ConType == ConnectionType.UIDI;
                                        if (flag16)
                                        {
                                            progressBar.Text = Translation.GetTranslatedMessage("CT_PF_CostRollUp_ProgressBarTextBOM", new object[]
                                            {
                                                current3.ItemCode,
                                                current3.RevisionCode,
                                                this.CostCategory
                                            });
                                            bool flag17 = progressBar.Value == progressBar.Maximum - 1;
                                            if (flag17)
                                            {
                                                progressBar.Value = 1;
                                            }
                                            progressBar.Value++;
                                        }
                                        // Get failing after a positive existence check ends the
                                        // run with 30100013.
                                        bool flag18 = !itemCosting.Get(current3.ItemCode, current3.RevisionCode, this.CostCategory);
                                        if (flag18)
                                        {
                                            bool flag19 = ConnectionHolder.ConType == ConnectionType.UIDI;
                                            if (flag19)
                                            {
                                                ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_CostRollUp_RefreshingBillOfMaterialsCostingDataError", new object[]
                                                {
                                                    current3.ItemCode,
                                                    current3.RevisionCode,
                                                    this.CostCategory
                                                }), SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Error);
                                                progressBar.Stop();
                                                System.Runtime.InteropServices.Marshal.ReleaseComObject(progressBar);
                                            }
                                            result2.Add(new Error(new int?(30100013), Translation.GetTranslatedMessage("CT_PF_RollUpPerformer_RetrievingBillOfMaterialsCostingDataError", new object[]
                                            {
                                                current3.ItemCode,
                                                current3.RevisionCode,
                                                this.CostCategory
                                            })));
                                            result = result2;
                                            return result;
                                        }
                                        // With rollUpOverStructure the record is rolled up over
                                        // the warehouses; otherwise it is refreshed. A failed
                                        // roll-up ends the run; otherwise the record is then saved.
                                        bool flag20 = rollUpOverStructure;
                                        if (flag20)
                                        {
                                            Result result5 = itemCosting.RollUp(warehouses);
                                            if (!result5.Success)
                                            {
                                                if (ConnectionHolder.ConType == ConnectionType.UIDI)
                                                {
                                                    progressBar.Stop();
                                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(progressBar);
                                                }
                                                result2.Errors.AddRange(result5.Errors);
                                                result2.Add(new Error(new int?(30100008), Translation.GetTranslatedMessage("CT_PF_RollUpPerformer_BillOfMaterialsRollUpError", new object[]
                                                {
                                                    current3.ItemCode,
                                                    current3.RevisionCode,
                                                    this.CostCategory
                                                })));
                                                result = result2;
                                                return result;
                                            }
                                        }
                                        else
                                        {
                                            // Without rollUpOverStructure, the same "S" and "000"
                                            // combination skips the refresh and the save, as in
                                            // the raw-material pass.
                                            bool flag21 = itemCosting.DS_ItemValuationMethod == "S" && itemCosting.U_CostCategoryCode == "000";
                                            if (flag21)
                                            {
                                                continue;
                                            }
                                            itemCosting.Refresh();
                                        }
                                        // Both the rolled-up and the refreshed record are saved
                                        // here. A nonzero return ends the run with 30100014.
                                        int num2 = itemCosting.Update();
                                        bool flag22 = num2 != 0;
                                        if (flag22)
                                        {
                                            bool flag23 = ConnectionHolder.ConType == ConnectionType.UIDI;
                                            if (flag23)
                                            {
                                                ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_CostRollUp_RefreshingBillOfMaterialsCostingDataError", new object[]
                                                {
                                                    current3.ItemCode,
                                                    current3.RevisionCode,
                                                    this.CostCategory
                                                }), SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Error);
                                                progressBar.Stop();
                                                System.Runtime.InteropServices.Marshal.ReleaseComObject(progressBar);
                                            }
                                            result2.Add(new Error(new int?(30100014), Translation.GetTranslatedMessage("CT_PF_RollUpPerformer_UpdatingBillOfMaterialsCostingDataError", new object[]
                                            {
                                                current3.ItemCode,
                                                current3.RevisionCode,
                                                this.CostCategory
                                            })));
                                            result = result2;
                                            return result;
                                        }
                                    }
                                }
                                // Third pass over the same sorted list: each BOM is rolled up
                                // through its full structure by the private RollUp, which runs
                                // inside a transaction.
                                foreach (RollingUpBillOfMaterials current4 in sortedBillOfMaterials)
                                {
                                    // Here a missing costing record is an error (30100007), so a
                                    // BOM skipped in the previous pass stops the run now.
                                    bool flag24 = !CostingTools.ItemCostingExists(this.Token, current4.ItemCode, current4.RevisionCode, this.CostCategory);
                                    if (flag24)
                                    {
                                        bool flag25 = ConnectionHolder.ConType == ConnectionType.UIDI;
                                        if (flag25)
                                        {
                                            ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_CostRollUp_RollUpNoItemCostingDataError", new object[]
                                            {
                                                current4.ItemCode,
                                                current4.RevisionCode,
                                                this.CostCategory
                                            }), SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Error);
                                            progressBar.Stop();
                                            System.Runtime.InteropServices.Marshal.ReleaseComObject(progressBar);
                                        }
                                        result2.Add(new Error(new int?(30100007), Translation.GetTranslatedMessage("CT_PF_RollUpPerformer_RetrievingBillOfMaterialsCostingDataError", new object[]
                                        {
                                            current4.ItemCode,
                                            current4.RevisionCode,
                                            this.CostCategory
                                        })));
                                        result = result2;
                                        return result;
                                    }
                                    bool flag26 = ConnectionHolder.ConType == ConnectionType.UIDI;
                                    if (flag26)
                                    {
                                        progressBar.Text = Translation.GetTranslatedMessage("CT_PF_CostRollUp_ProgressBarTextBOM", new object[]
                                        {
                                            current4.ItemCode,
                                            current4.RevisionCode,
                                            this.CostCategory
                                        });
                                        bool flag27 = progressBar.Value == progressBar.Maximum - 1;
                                        if (flag27)
                                        {
                                            progressBar.Value = 1;
                                        }
                                        progressBar.Value++;
                                    }
                                    // The private overload returns failures as a Result instead of
                                    // throwing, including failures caused by exceptions. Only the
                                    // Success flag is checked here.
                                    Result result4 = this.RollUp(current4, warehouses, rollUpOverStructure, useFinalGoodBatchSize);
                                    bool flag28 = !result4.Success;
                                    if (flag28)
                                    {
                                        bool flag29 = ConnectionHolder.ConType == ConnectionType.UIDI;
                                        if (flag29)
                                        {
                                            ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_CostRollUp_RollUpExecutionFailureForBillOfMaterials", new object[]
                                            {
                                                current4.ItemCode,
                                                current4.RevisionCode,
                                                this.CostCategory
                                            }), SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Error);
                                            progressBar.Stop();
                                            System.Runtime.InteropServices.Marshal.ReleaseComObject(progressBar);
                                        }
                                        // The per-BOM errors come first in the run result,
                                        // followed by the summary error 30100008, the same code
                                        // used for a failed record roll-up in the previous pass.
                                        result2.Errors.AddRange(result4.Errors);
                                        result2.Add(new Error(new int?(30100008), Translation.GetTranslatedMessage("CT_PF_RollUpPerformer_BillOfMaterialsRollUpError", new object[]
                                        {
                                            current4.ItemCode,
                                            current4.RevisionCode,
                                            this.CostCategory
                                        })));
                                        result = result2;
                                        return result;
                                    }
                                }
                                // Reaching this point means every pass finished with no error
                                // return, so the bar is closed once.
                                bool flag30 = ConnectionHolder.ConType == ConnectionType.UIDI;
                                if (flag30)
                                {
                                    progressBar.Stop();
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(progressBar);
                                }
                                // result2 has had no errors added on this path.
                                result = result2;
                            }
                        }
                    }
                }
                catch
                {
                    // Exceptions from any pass are rethrown unchanged. The progress bar is not
                    // stopped on this path.
                    throw;
                }
                return result;
            }

            /// <summary>
            /// Rolls one bill of materials up through its structure and reports the outcome as a
            /// Result. It never throws: exceptions are logged, the transaction it opened is rolled
            /// back, and error 30100012 carries the exception message. Without rollUpOverStructure
            /// only the extraction runs before the commit.
            /// </summary>
            private Result RollUp(RollingUpBillOfMaterials bom, List<string> warehouses, bool rollUpOverStructure, bool useFinalGoodBatchSize)
            {
                Result result = new Result();
                bool flag = false;
                Result result2;
                try
                {
                    // flag records whether this method owns the transaction. A transaction already
                    // open on the session is joined but never committed or rolled back here.
                    // Otherwise one is started and this method must end it on every exit path.
                    flag = ConnectionHolder.InTransaction(this.Token);
                    bool flag2 = flag;
                    if (flag2)
                    {
                        flag = false;
                    }
                    else
                    {
                        ConnectionHolder.StartTransaction(this.Token);
                        flag = true;
                    }
                    // Loads the bill of materials structure for this item and revision. The
                    // executor below works on the extracted BillOfMaterials, not on the
                    // RollingUpBillOfMaterials entry.
                    Extractors.BillOfMaterialsExtractor billOfMaterialsExtractor = new Extractors.BillOfMaterialsExtractor(this.Token, bom.ItemCode, bom.RevisionCode);
                    Result result3 = billOfMaterialsExtractor.Extract();
                    bool success = result3.Success;
                    if (success)
                    {
                        bool flag3 = rollUpOverStructure;
                        if (flag3)
                        {
                            // The executor gets the session, the extracted structure, the cost
                            // category, the per-warehouse management state read fresh on each
                            // call, and the warehouse list.
                            CostRollUpExecutor costRollUpExecutor = new CostRollUpExecutor(this.Token, billOfMaterialsExtractor.BillOfMaterials, this.CostCategory, RollUpPerformer.GetIsItemCostManagedPerWarehouse(this.Token), warehouses);
                            Result result4 = null;
                            bool flag4 = useFinalGoodBatchSize;
                            if (flag4)
                            {
                                // With useFinalGoodBatchSize the fifth argument is true and the
                                // batch size comes from the BOM header, falling back to 1.0.
                                // Otherwise it is false with a size of 1.0.
                                result4 = costRollUpExecutor.Execute(true, true, null, true, true, this.GetFinalGoodBatchSize(this.Token, billOfMaterialsExtractor.BillOfMaterials.ItemCode, billOfMaterialsExtractor.BillOfMaterials.RevisionCode));
                            }
                            else
                            {
                                result4 = costRollUpExecutor.Execute(true, true, null, true, false, 1.0);
                            }
                            bool flag5 = !result4.Success;
                            if (flag5)
                            {
                                result.Errors.AddRange(result4.Errors);
                                result.Add(new Error(new int?(30100010), Translation.GetTranslatedMessage("CT_PF_RollUpPerformer_BillOfMaterialsRollUpExecutionError", new object[]
                                {
                                    bom.ItemCode,
                                    bom.RevisionCode,
                                    this.CostCategory
                                })));
                                // Rolls back only a transaction this method started and that is
                                // still open. flag is cleared first, so the catch block cannot end
                                // it a second time.
                                bool flag6 = flag && ConnectionHolder.InTransaction(this.Token);
                                if (flag6)
                                {
                                    flag = false;
                                    ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                                }
                                result2 = result;
                                return result2;
                            }
                        }
                    }
                    else
                    {
                        // A failed extraction copies its errors and adds 30100011, whose message
                        // takes only item and revision. The owned transaction is rolled back.
                        result.Errors.AddRange(result3.Errors);
                        result.Add(new Error(new int?(30100011), Translation.GetTranslatedMessage("CT_PF_RollUpPerformer_BillOfMaterialsDataExtractionError", new object[]
                        {
                            bom.ItemCode,
                            bom.RevisionCode
                        })));
                        bool flag7 = flag && ConnectionHolder.InTransaction(this.Token);
                        if (flag7)
                        {
                            flag = false;
                            ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                        }
                        result2 = result;
                        return result2;
                    }
                    // Success path: an owned, still-open transaction is committed. A joined
                    // transaction is left for its owner to end.
                    bool flag8 = flag && ConnectionHolder.InTransaction(this.Token);
                    if (flag8)
                    {
                        flag = false;
                        ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                    }
                    result2 = result;
                    return result2;
                }
                catch (Exception exception)
                {
                    // On an exception the owned transaction is rolled back before the error is
                    // logged. The error is returned instead of rethrown, so the caller sees a
                    // failed Result.
                    bool flag9 = flag && ConnectionHolder.InTransaction(this.Token);
                    if (flag9)
                    {
                        flag = false;
                        ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                    }
                    ExceptionHandler.RegisterError(exception.Message, true, exception);
                    result.Add(new Error(new int?(30100012), Translation.GetTranslatedMessage("CT_PF_RollUpPerformer_RollUpException", new object[]
                    {
                        bom.ItemCode,
                        bom.RevisionCode,
                        this.CostCategory,
                        exception.Message
                    })));
                    result2 = result;
                }
                return result2;
            }

            private double GetFinalGoodBatchSize(string token, string itemCode, string revisionCode)
            {
                double result;
                try
                {
                    QueryManager queryManager = new QueryManager();
                    queryManager.SimpleTableName = "@CT_PF_OBOM";
                    queryManager.SetSimpleResultFields(new string[]
                    {
                        "U_BatchSize"
                    });
                    queryManager.SetSimpleWhereFields(new string[]
                    {
                        "U_ItemCode",
                        "U_Revision"
                    });
                    // The parameter values follow the order of the where fields: item code, then
                    // revision.
                    using (CTRecordset cTRecordset = queryManager.ExecuteSimpleParameters(token, new object[]
                    {
                    itemCode,
                    revisionCode
                    }))
                    {
                        int recordCount = cTRecordset.RecordCount;
                        bool flag = recordCount == 0;
                        if (flag)
                        {
                            // With no header row, a batch size of 1.0 matches the value used when
                            // useFinalGoodBatchSize is off.
                            result = 1.0;
                        }
                        else
                        {
                            // The value is read from the recordset's current row, which is the
                            // first one when several match.
                            result = cTRecordset.Fields.Item("U_BatchSize").Value;
                        }
                    }
                }
                catch
                {
                    // Every exception, whether from the query or the conversion, is swallowed and
                    // replaced by 1.0.
                    result = 1.0;
                }
                return result;
            }

            /// <summary>
            /// Returns item/revision pairs with their level, ascending. On SQL Server they come
            /// from a query; on HANA they come from an in-memory calculation. items is read only on
            /// the HANA path. Any other database type throws.
            /// </summary>
            private List<RollUpOrder> GetRollUpOrder(List<RollingUpBillOfMaterials> items)
            {
                bool flag = ConnectionHolder.DbType == DatabaseType.SQL;
                List<RollUpOrder> result;
                if (flag)
                {
                    CostingBaseQueries costingBaseQueries = new CostingBaseQueries();
                    // The recordset is not in a using block; the finally clause below calls
                    // CleanMemory on every exit from the try block, including the early returns.
                    CTRecordset cTRecordset = costingBaseQueries.GetRollUpOrder(this.Token);
                    try
                    {
                        int recordCount = cTRecordset.RecordCount;
                        bool flag2 = recordCount == 0;
                        if (flag2)
                        {
                            result = new List<RollUpOrder>();
                            return result;
                        }
                        List<RollUpOrder> list = new List<RollUpOrder>();
                        for (int i = 0; i < recordCount; i++)
                        {
                            // Order is read as an int for every row; the item and revision are
                            // read only for rows that are kept.
                            int num = (int)cTRecordset.Fields.Item("Order").Value;
                            // Rows with level zero or below are dropped, so their bills of
                            // materials never reach the later passes.
                            bool flag3 = num > 0;
                            if (flag3)
                            {
                                list.Add(new RollUpOrder(cTRecordset.Fields.Item("ItemCode").Value, cTRecordset.Fields.Item("Revision").Value, num));
                            }
                            cTRecordset.MoveNext();
                        }
                        // Ascending order here, as on the HANA path.
                        list = (from x in list
                                orderby x.Order
                                select x).ToList<RollUpOrder>();
                        result = list;
                        return result;
                    }
                    catch (Exception exception)
                    {
                        ExceptionHandler.RegisterError(exception.Message, true, exception);
                        // The original exception is logged and then wrapped. The public RollUp
                        // lets this propagate to its caller.
                        throw new Exception(string.Format("An unexpected error occurred: {0}", exception.Message), exception);
                    }
                    finally
                    {
                        cTRecordset.CleanMemory();
                    }
                }
                bool flag4 = ConnectionHolder.DbType == DatabaseType.Hana;
                if (flag4)
                {
                    // A single requested item skips the structure calculation and gets level 2
                    // directly, the first level the HANA calculation assigns to parents.
                    bool flag5 = items.Count == 1;
                    if (flag5)
                    {
                        List<RollUpOrder> list2 = new List<RollUpOrder>(1);
                        list2.Add(new RollUpOrder(items[0].ItemCode, items[0].RevisionCode, 2));
                        result = list2;
                    }
                    else
                    {
                        bool flag6 = ConnectionHolder.ConType == ConnectionType.UIDI;
                        if (flag6)
                        {
                            ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_CostRollUp_RetrievingLevelStructureFromDatabase"), SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_None);
                        }
                        // The level structure takes three in-memory steps: read every parent-child
                        // row, move the level-1 rows out, then assign higher levels round by
                        // round. Each step is announced on the status bar under the UI connection.
                        List<RollUpOrderForSapHana> initialRollUpOrderForSapHana = this.GetInitialRollUpOrderForSapHana();
                        bool flag7 = ConnectionHolder.ConType == ConnectionType.UIDI;
                        if (flag7)
                        {
                            ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_CostRollUp_TransferingLevelStructureFromDatabase"), SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_None);
                        }
                        List<RollUpOrderForSapHana> list3 = this.TransferRawMaterialsForSapHana(initialRollUpOrderForSapHana);
                        // Level 2 is the first level given to parents, one above the level-1 rows
                        // moved out by TransferRawMaterialsForSapHana.
                        int num2 = 2;
                        bool flag8 = ConnectionHolder.ConType == ConnectionType.UIDI;
                        if (flag8)
                        {
                            ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_CostRollUp_CalculatingLevelStructureFromDatabase"), SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_None);
                        }
                        // num2 is passed by reference and ends one past the last level assigned.
                        // dbData loses every matched row, and list3 gains all rows that received a
                        // level.
                        this.CalculateRollUpOrderForHana(ref num2, initialRollUpOrderForSapHana, list3);
                        bool flag9 = ConnectionHolder.ConType == ConnectionType.UIDI;
                        if (flag9)
                        {
                            ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_CostRollUp_GettingLevelStructureFromDatabase"), SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_None);
                        }
                        // Only list3, the rows that received a level, feeds the final order. Rows
                        // still left in initialRollUpOrderForSapHana are not used.
                        result = this.GetRollUpOrderForSapHana(list3);
                    }
                }
                else
                {
                    throw new Exception("This database connection type is not supported.");
                }
                return result;
            }

            /// <summary>
            /// Moves every level-1 row out of dbData into a new list and returns that list, which
            /// seeds the level calculation. dbData is changed in place.
            /// </summary>
            private List<RollUpOrderForSapHana> TransferRawMaterialsForSapHana(List<RollUpOrderForSapHana> dbData)
            {
                List<RollUpOrderForSapHana> list = new List<RollUpOrderForSapHana>();
                foreach (RollUpOrderForSapHana current in dbData)
                {
                    bool flag = current.Order == 1;
                    if (flag)
                    {
                        list.Add(current);
                    }
                }
                // Each moved row is removed from dbData by comparing parent and child item and
                // revision. Any other row with the same four values is removed as well.
                foreach (RollUpOrderForSapHana processedItem in list)
                {
                    // The backward walk lets RemoveAt run inside the loop without skipping the
                    // element that shifts into the freed index.
                    for (int i = dbData.Count - 1; i >= 0; i--)
                    {
                        bool flag2 = dbData[i].ParentItemCode == processedItem.ParentItemCode && dbData[i].ParentRevision == processedItem.ParentRevision && dbData[i].ChildItemCode == processedItem.ChildItemCode && dbData[i].ChildRevision == processedItem.ChildRevision;
                        if (flag2)
                        {
                            dbData.RemoveAt(i);
                        }
                        // Every 1000 indexes, including index 0, the UI connection calls
                        // RemoveWindowsMessage for bo_WM_TIMER. Without the UI connection nothing
                        // happens.
                        bool flag3 = i % 1000 == 0;
                        if (flag3)
                        {
                            bool flag4 = ConnectionHolder.ConType == ConnectionType.UIDI;
                            if (flag4)
                            {
                                ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);
                            }
                        }
                    }
                }
                return list;
            }

            /// <summary>
            /// Turns the levelled rows into RollUpOrder entries keyed by parent item, parent
            /// revision and level, in ascending level, then announces the start of the roll-up on
            /// the status bar.
            /// </summary>
            private List<RollUpOrder> GetRollUpOrderForSapHana(List<RollUpOrderForSapHana> items)
            {
                // Sorts by ascending level, so parents with the lowest level come first.
                // List.Sort is not stable, so entries with the same level have no fixed order
                // among themselves.
                items.Sort((RollUpOrderForSapHana item1, RollUpOrderForSapHana item2) => item1.Order.CompareTo(item2.Order));
                List<RollUpOrder> list = new List<RollUpOrder>();
                foreach (RollUpOrderForSapHana current in items)
                {
                    // Only the parent side of each row becomes an order entry. A parent whose
                    // links were assigned in different rounds gives one entry per level.
                    RollUpOrder rollUpOrder = new RollUpOrder(current.ParentItemCode, current.ParentRevision, current.Order);
                    // An entry is added only if list.Contains does not already report it. This
                    // removes repeats from parents with several children on the same level.
                    bool flag = !list.Contains(rollUpOrder);
                    if (flag)
                    {
                        list.Add(rollUpOrder);
                    }
                }
                bool flag2 = ConnectionHolder.ConType == ConnectionType.UIDI;
                if (flag2)
                {
                    ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_CostRollUp_StructureIsBuiltRollUpIsStarting"), SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_None);
                }
                return list;
            }

            /// <summary>
            /// Assigns levels breadth-first from the bottom of the structure. Each call gives level
            /// to every remaining row whose child is a parent already in processedData. Example:
            /// leaf B (level 1) and rows A-B and C-A give A-B level 2 in the first call and C-A
            /// level 3 in the second. The third call finds nothing and stops, with level left at 4.
            /// </summary>
            private void CalculateRollUpOrderForHana(ref int level, List<RollUpOrderForSapHana> dbData, List<RollUpOrderForSapHana> processedData)
            {
                List<RollUpOrderForSapHana> list = new List<RollUpOrderForSapHana>();
                foreach (RollUpOrderForSapHana processedItem in processedData)
                {
                    // The query is lazy, but dbData is not changed until after this loop, so the
                    // enumeration stays valid.
                    IEnumerable<RollUpOrderForSapHana> enumerable = dbData.Where((RollUpOrderForSapHana x) => x.ChildItemCode == processedItem.ParentItemCode && x.ChildRevision == processedItem.ParentRevision);
                    foreach (RollUpOrderForSapHana current in enumerable)
                    {
                        // The level is written onto the shared row object, so the same object in
                        // processedData carries it.
                        current.Order = level;
                        list.Add(current);
                    }
                }
                // New rows are appended only after the scan over processedData ends, since adding
                // to a list while enumerating it would throw.
                processedData.AddRange(list);
                // Levelled rows are removed from dbData so a later round cannot level them again.
                // The same backward removal and periodic UI call are used as in
                // TransferRawMaterialsForSapHana.
                foreach (RollUpOrderForSapHana processedItem in list)
                {
                    for (int i = dbData.Count - 1; i >= 0; i--)
                    {
                        bool flag = dbData[i].ParentItemCode == processedItem.ParentItemCode && dbData[i].ParentRevision == processedItem.ParentRevision && dbData[i].ChildItemCode == processedItem.ChildItemCode && dbData[i].ChildRevision == processedItem.ChildRevision;
                        if (flag)
                        {
                            dbData.RemoveAt(i);
                        }
                        bool flag2 = i % 1000 == 0;
                        if (flag2)
                        {
                            bool flag3 = ConnectionHolder.ConType == ConnectionType.UIDI;
                            if (flag3)
                            {
                                ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);
                            }
                        }
                    }
                }
                // The recursion stops on the first round that levels no rows, so its depth equals
                // the number of levels found. A cycle in the parent-child rows would keep matching
                // and never stop.
                bool flag4 = list.Count > 0;
                if (flag4)
                {
                    level++;
                    this.CalculateRollUpOrderForHana(ref level, dbData, processedData);
                }
            }

            /// <summary>
            /// Reads the parent-child rows from the database into RollUpOrderForSapHana objects.
            /// Phantom flags are set where the column equals "Y", and an empty result gives an
            /// empty list.
            /// </summary>
            private List<RollUpOrderForSapHana> GetInitialRollUpOrderForSapHana()
            {
                List<RollUpOrderForSapHana> result;
                using (CTRecordset cTRecordset = new CostingBaseQueries().GetRollUpOrderForSapHana(this.Token))
                {
                    int recordCount = cTRecordset.RecordCount;
                    bool flag = recordCount == 0;
                    if (flag)
                    {
                        result = new List<RollUpOrderForSapHana>();
                    }
                    else
                    {
                        List<RollUpOrderForSapHana> list = new List<RollUpOrderForSapHana>();
                        for (int i = 0; i < recordCount; i++)
                        {
                            // A row with no child code marks a parent with no components. It is
                            // built with the three-argument constructor and given level 1, the
                            // bottom of the structure.
                            bool flag2 = string.IsNullOrEmpty(cTRecordset.Fields.Item("ChildCode").Value);
                            if (flag2)
                            {
                                RollUpOrderForSapHana rollUpOrderForSapHana = new RollUpOrderForSapHana(cTRecordset.Fields.Item("ParentCode").Value, cTRecordset.Fields.Item("ParentRev").Value, cTRecordset.Fields.Item("Phantom").Value == "Y");
                                rollUpOrderForSapHana.Order = 1;
                                list.Add(rollUpOrderForSapHana);
                            }
                            else
                            {
                                // Rows with a child describe one parent-child link. Their level is
                                // left to the level calculation.
                                list.Add(new RollUpOrderForSapHana(cTRecordset.Fields.Item("ParentCode").Value, cTRecordset.Fields.Item("ParentRev").Value, cTRecordset.Fields.Item("Phantom").Value == "Y", cTRecordset.Fields.Item("ChildCode").Value, cTRecordset.Fields.Item("ChildRev").Value, cTRecordset.Fields.Item("ChildPhantom").Value == "Y"));
                            }
                            cTRecordset.MoveNext();
                            // The check follows MoveNext and fires at i = 0 and every 500 rows
                            // after it, and only under the UI connection.
                            bool flag3 = i % 500 == 0;
                            if (flag3)
                            {
                                bool flag4 = ConnectionHolder.ConType == ConnectionType.UIDI;
                                if (flag4)
                                {
                                    ConnectionHolder.Application.RemoveWindowsMessage(SAPbouiCOM.BoWindowsMessageType.bo_WM_TIMER, true);
                                }
                            }
                        }
                        result = list;
                    }
                }
                return result;
            }

            /// <summary>
            /// Builds the processing list by walking the roll-up order and, for each entry, taking
            /// the first BillOfMaterials item with the same item code and revision. BOMs absent
            /// from the order are left out. A BOM matched by several order entries is added once
            /// for each of them.
            /// </summary>
            private List<RollingUpBillOfMaterials> GetSortedBillOfMaterials(List<RollingUpBillOfMaterials> items)
            {
                List<RollUpOrder> rollUpOrder = this.GetRollUpOrder(items);
                List<RollingUpBillOfMaterials> list = new List<RollingUpBillOfMaterials>();
                foreach (RollUpOrder current in rollUpOrder)
                {
                    // The match is looked up in the BillOfMaterials property, not in the items
                    // argument, so items only shapes the order.
                    RollingUpBillOfMaterials rollingUpBillOfMaterials = this.BillOfMaterials.Where((RollingUpBillOfMaterials x) => x.ItemCode == current.ItemCode && x.RevisionCode == current.Revision).FirstOrDefault<RollingUpBillOfMaterials>();
                    bool flag = rollingUpBillOfMaterials != null;
                    if (flag)
                    {
                        list.Add(rollingUpBillOfMaterials);
                    }
                }
                return list;
            }
        }
    }
