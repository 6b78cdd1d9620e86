/*
 * Keeps item costing documents in step with their bill of materials and with warehouse data.
 * SynchronizeBillOfMaterials finds every item costing code for an item and revision. If no bill of
 * materials exists, it only re-saves each costing with that item and revision. Otherwise it
 * compares the BOM coproducts, scrap and routings with each costing's own rows and passes the
 * additions and removals to the costing document before updating it. The two SynchronizeWarehouses
 * overloads first fill the shared WarehousesToSynchronize dictionary, keyed by item costing code,
 * and then apply each entry's add and remove lists to the matching document. Every public method
 * opens a transaction only when none is active on the token, commits or rolls back only a
 * transaction it opened, and rolls back and rethrows wrapped on unexpected exceptions.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Queries.CostingQueries;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
namespace CylaLia.ProcessForce.API.Documents.Costing.Synchronization
{
    /// <summary>
    /// Holds the connection token used for every query, transaction and document, and the warehouse
    /// work list that the SynchronizeWarehouses overloads build and then consume.
    /// </summary>
    public class ItemCostingSynchronizer
    {
        /// <summary>
        /// Identifies the connection for ConnectionHolder, query execution and UdoFactoryClass. It
        /// is set once in the constructor and passed to every call in this class.
        /// </summary>
        internal string Token;
        /// <summary>
        /// Maps an item costing code to its pending warehouse additions and removals. The
        /// InitializeWarehouses methods only add to it and nothing in this class clears it. Entries
        /// left from an earlier call on the same instance are therefore still present, and are
        /// applied again, in a later call.
        /// </summary>
        internal Dictionary<string,WarehouseSyncData> WarehousesToSynchronize
        {
            get;
            set;
        }
        /// <summary>
        /// Starts with an empty work list, so a new instance has no warehouse entries until one of
        /// the InitializeWarehouses methods runs.
        /// </summary>
        public ItemCostingSynchronizer(string token)
        {
            this.Token = token;
            this.WarehousesToSynchronize = new Dictionary<string,WarehouseSyncData>();
        }
        /// <summary>
        /// Returns false at once for an empty item code or revision, without touching the database.
        /// Otherwise it returns true when every matching costing was saved, and false after a
        /// registered failure. Unexpected errors are rethrown after any owned transaction is rolled
        /// back.
        /// </summary>
        public bool SynchronizeBillOfMaterials(string itemCode, string revision)
        {
            bool flag;
            List<string> itemCosting;
            IItemCosting itemCostingObject;
            List<string> bomCoproducts;
            List<string> bomScrap;
            List<string> bomRoutings;
            List<string> itemCostingCoproducts;
            List<string> datoToBeAdded;
            List<string> datoToBeRemoved;
            List<string> itemCostingScrap;
            List<string> datoToBeAdded2;
            List<string> datoToBeRemoved2;
            List<string> itemCostingRoutings;
            List<string> datoToBeAdded3;
            List<string> datoToBeRemoved3;
            // Holds the return value. Every failure path sets it to false and returns straight
            // away, so later costings are not attempted after the first failure.
            bool flag3;
            if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(revision))
            {
                flag3 = false;
            }
            else
            {
                // Records whether this call opened the transaction. It is set before the try so
                // that the catch block never rolls back a transaction owned by a caller.
                flag = false;
                try
                {
                    // When a caller already has a transaction open on the token, this work joins
                    // it and the commit or rollback is left to that caller.
                    if (ConnectionHolder.InTransaction(this.Token))
                    {
                        flag = false;
                    }
                    else
                    {
                        ConnectionHolder.StartTransaction(this.Token);
                        flag = true;
                    }
                    // The empty-argument check inside GetItemCosting cannot fire here because
                    // those inputs were already rejected above. Only query failures throw, and the
                    // catch turns them into a rollback.
                    itemCosting = this.GetItemCosting(itemCode, revision);
                    // Without a bill of materials there are no rows to compare, so each costing is
                    // only reloaded, given the item code and revision again, and saved.
                    if (!CostingTools.BillOfMaterialsExists(itemCode, revision, this.Token))
                    {
                        foreach (string current in itemCosting)
                        {
                            itemCostingObject = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ItemCosting);
                            // GetByKey and Update return nonzero on failure. Each failure rolls
                            // back an owned transaction, registers a translated message naming the
                            // costing code, and returns false. When this call owns the
                            // transaction, costings saved earlier in the loop are undone along
                            // with the failing one.
                            if (itemCostingObject.GetByKey(current) != 0)
                            {
                                if (flag && ConnectionHolder.InTransaction(this.Token))
                                {
                                    ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                                }
                                ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_ItemCostingSynchronization_ItemCostingCouldNotBeRetrieved", new object[]
                                {
                                    current
                                }), true);
                                flag3 = false;
                                return flag3;
                            }
                            itemCostingObject.U_ItemCode = "";
                            itemCostingObject.U_ItemCode = itemCode;
                            itemCostingObject.U_RevCode = revision;
                            if (itemCostingObject.Update() != 0)
                            {
                                if (flag && ConnectionHolder.InTransaction(this.Token))
                                {
                                    ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                                }
                                ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_ItemCostingSynchronization_ItemCostingCouldNotBeUpdated", new object[]
                                {
                                    current
                                }), true);
                                flag3 = false;
                                return flag3;
                            }
                        }
                    }
                    else
                    {
                        // The BOM lists are read once, outside the loop, because every costing in
                        // itemCosting shares the same item code and revision.
                        bomCoproducts = this.GetBillOfMaterialsCoproducts(itemCode, revision);
                        bomScrap = this.GetBillOfMaterialsScrap(itemCode, revision);
                        bomRoutings = CostingTools.GetBomRoutings(itemCode, revision, this.Token);
                        foreach (string current2 in itemCosting)
                        {
                            itemCostingObject = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ItemCosting);
                            // Compares per costing. For example, BOM coproducts [A, B] against
                            // costing rows [B, C] give datoToBeAdded [A] and datoToBeRemoved [C],
                            // and B is left untouched. Scrap and routings follow the same pattern.
                            itemCostingCoproducts = this.GetItemCostingCoproducts(current2);
                            datoToBeAdded = this.GetDataToBeAdded(bomCoproducts, itemCostingCoproducts);
                            datoToBeRemoved = this.GetDataToBeRemoved(bomCoproducts, itemCostingCoproducts);
                            itemCostingScrap = this.GetItemCostingScrap(current2);
                            datoToBeAdded2 = this.GetDataToBeAdded(bomScrap, itemCostingScrap);
                            datoToBeRemoved2 = this.GetDataToBeRemoved(bomScrap, itemCostingScrap);
                            itemCostingRoutings = this.GetItemCostingRoutings(current2);
                            datoToBeAdded3 = this.GetDataToBeAdded(bomRoutings, itemCostingRoutings);
                            datoToBeRemoved3 = this.GetDataToBeRemoved(bomRoutings, itemCostingRoutings);
                            // The three comparisons come from table queries and not from the
                            // loaded document. The document is fetched only so the resulting lists
                            // can be applied to it and saved.
                            if (itemCostingObject.GetByKey(current2) != 0)
                            {
                                if (flag && ConnectionHolder.InTransaction(this.Token))
                                {
                                    ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                                }
                                ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_ItemCostingSynchronization_ItemCostingCouldNotBeRetrieved", new object[]
                                {
                                    current2
                                }), true);
                                flag3 = false;
                                return flag3;
                            }
                            // Each synchronization call runs only when its comparison found
                            // something. A failed Result is rolled back and registered with the
                            // translated bill of materials failure message.
                            if (datoToBeAdded.Count > 0 || datoToBeRemoved.Count > 0)
                            {
                                Result result = itemCostingObject.SynchronizeCoproducts(datoToBeAdded, datoToBeRemoved);
                                if (!result.Success)
                                {
                                    if (flag && ConnectionHolder.InTransaction(this.Token))
                                    {
                                        ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                                    }
                                    result.Register(Translation.GetTranslatedMessage("CT_PF_ItemCostingSynchronize_BillOfMaterialsFailure"));
                                    flag3 = false;
                                    return flag3;
                                }
                            }
                            // Scrap is applied to the same loaded document after coproducts, so
                            // one Update below saves both along with the routings.
                            if (datoToBeAdded2.Count > 0 || datoToBeRemoved2.Count > 0)
                            {
                                Result result2 = itemCostingObject.SynchronizeScrap(datoToBeAdded2, datoToBeRemoved2);
                                if (!result2.Success)
                                {
                                    if (flag && ConnectionHolder.InTransaction(this.Token))
                                    {
                                        ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                                    }
                                    result2.Register(Translation.GetTranslatedMessage("CT_PF_ItemCostingSynchronize_BillOfMaterialsFailure"));
                                    flag3 = false;
                                    return flag3;
                                }
                            }
                            if (datoToBeAdded3.Count > 0 || datoToBeRemoved3.Count > 0)
                            {
                                Result result3 = itemCostingObject.SynchronizeRoutings(datoToBeAdded3, datoToBeRemoved3);
                                if (!result3.Success)
                                {
                                    if (flag && ConnectionHolder.InTransaction(this.Token))
                                    {
                                        ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                                    }
                                    result3.Register(Translation.GetTranslatedMessage("CT_PF_ItemCostingSynchronize_BillOfMaterialsFailure"));
                                    flag3 = false;
                                    return flag3;
                                }
                            }
                            // Update runs even when all three comparisons were empty, so every
                            // costing of the item is saved once per call.
                            if (itemCostingObject.Update() != 0)
                            {
                                if (flag && ConnectionHolder.InTransaction(this.Token))
                                {
                                    ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                                }
                                ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_ItemCostingSynchronization_ItemCostingCouldNotBeUpdated", new object[]
                                {
                                    current2
                                }), true);
                                flag3 = false;
                                return flag3;
                            }
                        }
                    }
                    // Commits only when this call opened the transaction and it is still open on
                    // the token. A joined transaction is left for the caller to end.
                    if (flag && ConnectionHolder.InTransaction(this.Token))
                    {
                        ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                    }
                    // Reached only after every costing was processed. An item and revision with no
                    // costing rows also gives true.
                    flag3 = true;
                }
                catch(Exception ex)
                {
                    // Any exception rolls back an owned transaction and is rethrown as a new
                    // Exception that keeps the message and carries the original as its inner
                    // exception.
                    if (flag && ConnectionHolder.InTransaction(this.Token))
                    {
                        ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                    }
                    throw new Exception(ex.Message, ex);
                }
            }
            return flag3;
        }
        /// <summary>
        /// Applies every pending warehouse change found by the unparameterised query. Unlike the
        /// item-code overload, it opens its transaction before reading the work list and returns
        /// true even when nothing is pending. It returns false after a registered failure.
        /// </summary>
        public bool SynchronizeWarehouses()
        {
            bool flag;
            bool flag2;
            flag = false;
            try
            {
                if (ConnectionHolder.InTransaction(this.Token))
                {
                    flag = false;
                }
                else
                {
                    ConnectionHolder.StartTransaction(this.Token);
                    flag = true;
                }
                // Reads the work list inside the transaction just opened, so a query failure here
                // reaches the catch block and rolls back.
                this.InitializeWarehouses();
                foreach (string current in this.WarehousesToSynchronize.Keys)
                {
                    // Skips entries whose lists are both empty, without creating or loading a
                    // document for them.
                    if (this.WarehousesToSynchronize[current].WarehousesToAdd.Count == 0 && this.WarehousesToSynchronize[current].WarehousesToRemove.Count == 0)
                    {
                        continue;
                    }
                    IItemCosting itemCosting = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ItemCosting);
                    // The failure handling matches SynchronizeBillOfMaterials: roll back if owned,
                    // register a message naming the costing code, and return false.
                    if (itemCosting.GetByKey(current) != 0)
                    {
                        bool shouldRollBack = flag && ConnectionHolder.InTransaction(this.Token);
                        if (shouldRollBack)
                        {
                            ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                        }
                        ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_ItemCostingSynchronization_ItemCostingCouldNotBeRetrieved", new object[]
                        {
                            current
                        }), true);
                        flag2 = false;
                        return flag2;
                    }
                    // Passes both lists of this costing's entry in one call. A failed Result is
                    // registered with its failure key after any owned rollback.
                    Result result = itemCosting.SynchronizeWarehouses(this.WarehousesToSynchronize[current].WarehousesToAdd, this.WarehousesToSynchronize[current].WarehousesToRemove);
                    if (!result.Success)
                    {
                        bool shouldRollBack = flag && ConnectionHolder.InTransaction(this.Token);
                        if (shouldRollBack)
                        {
                            ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                        }
                        result.Register("CT_PF_ItemCostingSynchronize_WarehousesFailure");
                        flag2 = false;
                        return flag2;
                    }
                    if (itemCosting.Update() != 0)
                    {
                        bool shouldRollBack = flag && ConnectionHolder.InTransaction(this.Token);
                        if (shouldRollBack)
                        {
                            ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                        }
                        ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_ItemCostingSynchronization_ItemCostingCouldNotBeUpdated", new object[]
                        {
                            current
                        }), true);
                        flag2 = false;
                        return flag2;
                    }
                    // Runs only after a successful update, because every failure path above
                    // returns first.
                    itemCosting.Dispose();
                }
                // Commits only a transaction opened by this call. When the work list was empty,
                // this commits an empty transaction.
                bool shouldCommit = flag && ConnectionHolder.InTransaction(this.Token);
                if (shouldCommit)
                {
                    ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                }
                flag2 = true;
            }
            catch(Exception ex)
            {
                bool shouldRollBack = flag && ConnectionHolder.InTransaction(this.Token);
                if (shouldRollBack)
                {
                    ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
                throw new Exception(ex.Message, ex);
            }
            return flag2;
        }
        /// <summary>
        /// Fills the work list from every row of CT_PF_ItemCostingWarehouse, with no where
        /// parameters. Each row carries an add pair (OITC_Code_ADD, OITW_WhsCode) and a remove pair
        /// (OITC_Code_DEL, ITC1_WhsCode), and at most one of them is used.
        /// </summary>
        internal void InitializeWarehouses()
        {
            QueryManager queryManager;
            queryManager = new QueryManager();
            queryManager.SimpleTableName = "CT_PF_ItemCostingWarehouse";
            queryManager.SetSimpleResultFields(new string[]
            {
                "OITC_Code_ADD",
                "OITW_WhsCode",
                "OITC_Code_DEL",
                "ITC1_WhsCode"
            });
            // The using block releases the recordset even if reading a field throws.
            using (CTRecordset cTRecordset = queryManager.ExecuteSimpleParameters(this.Token, new object[0]))
            {
                int recordCount = cTRecordset.RecordCount;
                // With no rows, the dictionary is left exactly as it was.
                if (recordCount > 0)
                {
                    for (int i = 0; i < recordCount; i++)
                    {
                        string itemCostingToAdd = Convert.ToString(cTRecordset.Fields.Item("OITC_Code_ADD").Value);
                        string warehouseToAdd = Convert.ToString(cTRecordset.Fields.Item("OITW_WhsCode").Value);
                        string itemCostingToRemove = Convert.ToString(cTRecordset.Fields.Item("OITC_Code_DEL").Value);
                        string warehouseToRemove = Convert.ToString(cTRecordset.Fields.Item("ITC1_WhsCode").Value);
                        // The add pair is checked first, so a row with both pairs complete counts
                        // only as an addition. For example, row (C1, W1, C2, W2) adds W1 to C1 and
                        // ignores W2. A row with neither pair complete is skipped.
                        if (!string.IsNullOrEmpty(itemCostingToAdd) && !string.IsNullOrEmpty(warehouseToAdd))
                        {
                            // Creates an entry on first sight of a costing code, so any entry
                            // created here always receives at least one warehouse.
                            if (!this.WarehousesToSynchronize.ContainsKey(itemCostingToAdd))
                            {
                                this.WarehousesToSynchronize.Add(itemCostingToAdd, new WarehouseSyncData());
                            }
                            // The warehouse is passed to Add with no check against values already
                            // in the list.
                            this.WarehousesToSynchronize[itemCostingToAdd].WarehousesToAdd.Add(warehouseToAdd);
                        }
                        else if (!string.IsNullOrEmpty(itemCostingToRemove) && !string.IsNullOrEmpty(warehouseToRemove))
                        {
                            if (!this.WarehousesToSynchronize.ContainsKey(itemCostingToRemove))
                            {
                                this.WarehousesToSynchronize.Add(itemCostingToRemove, new WarehouseSyncData());
                            }
                            this.WarehousesToSynchronize[itemCostingToRemove].WarehousesToRemove.Add(warehouseToRemove);
                        }
                        // MoveNext runs on every pass, including skipped rows, so the loop reads
                        // exactly recordCount rows in order.
                        cTRecordset.MoveNext();
                    }
                }
            }
        }
        /// <summary>
        /// Applies warehouse changes for one item. It returns false for an empty item code and true
        /// without opening a transaction when the work list is empty. Otherwise it returns true
        /// after every entry is saved, or false after a registered failure.
        /// </summary>
        public bool SynchronizeWarehouses(string itemCode)
        {
            bool flag;
            bool flag2;
            if (string.IsNullOrEmpty(itemCode))
            {
                flag = false;
            }
            else
            {
                // Set before the try so that the catch block rolls back only a transaction this
                // call opened.
                flag2 = false;
                try
                {
                    // The work list is read before any transaction exists. A query failure here
                    // therefore has nothing of its own to roll back and is simply rethrown
                    // wrapped.
                    this.InitializeWarehouses(itemCode);
                    // This count includes entries left from earlier calls on this instance, so an
                    // earlier call's entries can prevent the early return.
                    if (this.WarehousesToSynchronize.Keys.Count == 0)
                    {
                        flag = true;
                        return flag;
                    }
                    if (ConnectionHolder.InTransaction(this.Token))
                    {
                        flag2 = false;
                    }
                    else
                    {
                        ConnectionHolder.StartTransaction(this.Token);
                        flag2 = true;
                    }
                    // The loop, and its failure handling, mirrors the parameterless overload: skip
                    // empty entries, load, apply both lists, then update.
                    foreach (string current in this.WarehousesToSynchronize.Keys)
                    {
                        if (this.WarehousesToSynchronize[current].WarehousesToAdd.Count == 0 && this.WarehousesToSynchronize[current].WarehousesToRemove.Count == 0)
                        {
                            continue;
                        }
                        IItemCosting itemCosting = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ItemCosting);
                        if (itemCosting.GetByKey(current) != 0)
                        {
                            bool shouldRollBack = flag2 && ConnectionHolder.InTransaction(this.Token);
                            if (shouldRollBack)
                            {
                                ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                            }
                            ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_ItemCostingSynchronization_ItemCostingCouldNotBeRetrieved", new object[]
                            {
                                current
                            }), true);
                            flag = false;
                            return flag;
                        }
                        Result result = itemCosting.SynchronizeWarehouses(this.WarehousesToSynchronize[current].WarehousesToAdd, this.WarehousesToSynchronize[current].WarehousesToRemove);
                        if (!result.Success)
                        {
                            bool shouldRollBack = flag2 && ConnectionHolder.InTransaction(this.Token);
                            if (shouldRollBack)
                            {
                                ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                            }
                            result.Register("CT_PF_ItemCostingSynchronize_WarehousesFailure");
                            flag = false;
                            return flag;
                        }
                        // Unlike the parameterless overload, the loaded document is not disposed
                        // after a successful update.
                        if (itemCosting.Update() != 0)
                        {
                            bool shouldRollBack = flag2 && ConnectionHolder.InTransaction(this.Token);
                            if (shouldRollBack)
                            {
                                ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                            }
                            ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_ItemCostingSynchronization_ItemCostingCouldNotBeUpdated", new object[]
                            {
                                current
                            }), true);
                            flag = false;
                            return flag;
                        }
                    }
                    // Commits only a transaction opened by this call. The early return above means
                    // one is always open at this point when flag2 is true.
                    bool shouldCommit = flag2 && ConnectionHolder.InTransaction(this.Token);
                    if (shouldCommit)
                    {
                        ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                    }
                    flag = true;
                }
                catch(Exception ex)
                {
                    bool shouldRollBack = flag2 && ConnectionHolder.InTransaction(this.Token);
                    if (shouldRollBack)
                    {
                        ConnectionHolder.EndTransaction(this.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                    }
                    throw new Exception(ex.Message, ex);
                }
            }
            return flag;
        }
        /// <summary>
        /// Uses the same row rules as the parameterless version, but rows come from
        /// CostingBaseQueries.GetWarehousesToSynchronize for one item. An empty item code returns
        /// without running a query.
        /// </summary>
        private void InitializeWarehouses(string itemCode)
        {
            if (string.IsNullOrEmpty(itemCode))
            {
                return;
            }
            CostingBaseQueries costingBaseQueries = new CostingBaseQueries();
            CTRecordset warehousesToSynchronize = costingBaseQueries.GetWarehousesToSynchronize(this.Token, itemCode);
            try
            {
                int recordCount = warehousesToSynchronize.RecordCount;
                if (recordCount > 0)
                {
                    for (int i = 0; i < recordCount; i++)
                    {
                        string itemCostingToAdd = Convert.ToString(warehousesToSynchronize.Fields.Item("OITC_Code_ADD").Value);
                        string warehouseToAdd = Convert.ToString(warehousesToSynchronize.Fields.Item("OITW_WhsCode").Value);
                        string itemCostingToRemove = Convert.ToString(warehousesToSynchronize.Fields.Item("OITC_Code_DEL").Value);
                        string text = Convert.ToString(warehousesToSynchronize.Fields.Item("ITC1_WhsCode").Value);
                        // An add pair wins over a remove pair in the same row, and incomplete
                        // pairs are ignored, just as in the parameterless method.
                        if (!string.IsNullOrEmpty(itemCostingToAdd) && !string.IsNullOrEmpty(warehouseToAdd))
                        {
                            if (!this.WarehousesToSynchronize.ContainsKey(itemCostingToAdd))
                            {
                                this.WarehousesToSynchronize.Add(itemCostingToAdd, new WarehouseSyncData());
                            }
                            this.WarehousesToSynchronize[itemCostingToAdd].WarehousesToAdd.Add(warehouseToAdd);
                        }
                        else if (!string.IsNullOrEmpty(itemCostingToRemove) && !string.IsNullOrEmpty(text))
                        {
                            if (!this.WarehousesToSynchronize.ContainsKey(itemCostingToRemove))
                            {
                                this.WarehousesToSynchronize.Add(itemCostingToRemove, new WarehouseSyncData());
                            }
                            this.WarehousesToSynchronize[itemCostingToRemove].WarehousesToRemove.Add(text);
                        }
                        warehousesToSynchronize.MoveNext();
                    }
                }
            }
            finally
            {
                // CleanMemory is in finally so the recordset is released both after normal reading
                // and when a field read throws.
                warehousesToSynchronize.CleanMemory();
            }
        }
        private List<string> GetItemCosting(string itemCode, string revision)
        {
            if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(revision))
            {
                throw new Exception("Item code and revision must be defined for updating bill of materials related item costing.");
            }
            List<string> result;
            try
            {
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "@CT_PF_OITC";
                queryManager.SetSimpleResultFields(new string[]
                {
                    "Code"
                });
                queryManager.SetSimpleWhereFields(new string[]
                {
                    "U_ItemCode",
                    "U_RevCode"
                });
                using (CTRecordset cTRecordset = queryManager.ExecuteSimpleParameters(this.Token, new object[]
                {
                    itemCode,
                    revision
                }))
                {
                    // The count is read once and drives the loop. Each pass reads the current row
                    // and then moves forward one row.
                    int recordCount = cTRecordset.RecordCount;
                    if (cTRecordset.RecordCount == 0)
                    {
                        result = new List<string>();
                    }
                    else
                    {
                        List<string> list = new List<string>();
                        for (int i = 0; i < recordCount; i++)
                        {
                            list.Add(Convert.ToString(cTRecordset.Fields.Item("Code").Value));
                            cTRecordset.MoveNext();
                        }
                        result = list;
                    }
                }
            }
            catch(Exception innerException)
            {
                throw new Exception(string.Format("Item costing retrieving failure: {0}", innerException.Message), innerException);
            }
            return result;
        }
        /// <summary>
        /// Returns the U_ItemCode values of the bill of materials coproducts in query order.
        /// Each code is kept once, as in the item costing list it is compared with, and an empty
        /// result is an empty list.
        /// </summary>
        private List<string> GetBillOfMaterialsCoproducts(string itemCode, string revision)
        {
            if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(revision))
            {
                throw new Exception("Item code and revision must be defined for retrieving bill of materials coproducts.");
            }
            CostingBaseQueries costingBaseQueries = new CostingBaseQueries();
            // The recordset is created outside the try so that the finally block can always
            // release it.
            CTRecordset cTRecordset = costingBaseQueries.GetBillOfMaterialsCoproducts(this.Token, itemCode, revision);
            List<string> result;
            try
            {
                int recordCount = cTRecordset.RecordCount;
                if (recordCount == 0)
                {
                    result = new List<string>();
                }
                else
                {
                    List<string> list = new List<string>();
                    for (int i = 0; i < recordCount; i++)
                    {
                        string coproductCode = Convert.ToString(cTRecordset.Fields.Item("U_ItemCode").Value);
                        if (!list.Contains(coproductCode))
                        {
                            list.Add(coproductCode);
                        }
                        cTRecordset.MoveNext();
                    }
                    result = list;
                }
            }
            catch(Exception innerException)
            {
                // Only the original message is carried into the new exception, behind a prefix
                // naming the lookup.
                throw new Exception(string.Format("Bill of materials coproducts retrieving failure: {0}", innerException.Message));
            }
            finally
            {
                cTRecordset.CleanMemory();
            }
            return result;
        }
        /// <summary>
        /// Returns the bill of materials scrap item codes. It follows the same rules as the
        /// coproducts lookup: each code is kept once, and an empty result is an empty list.
        /// </summary>
        private List<string> GetBillOfMaterialsScrap(string itemCode, string revision)
        {
            if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(revision))
            {
                throw new Exception("Item code and revision must be defined for retrieving bill of materials scrap.");
            }
            CostingBaseQueries costingBaseQueries = new CostingBaseQueries();
            // Same structure as the coproducts lookup, with the recordset released in finally on
            // every path.
            CTRecordset cTRecordset = costingBaseQueries.GetBillOfMaterialsScrap(this.Token, itemCode, revision);
            List<string> result;
            try
            {
                int recordCount = cTRecordset.RecordCount;
                if (recordCount == 0)
                {
                    result = new List<string>();
                }
                else
                {
                    List<string> list = new List<string>();
                    for (int i = 0; i < recordCount; i++)
                    {
                        string scrapCode = Convert.ToString(cTRecordset.Fields.Item("U_ItemCode").Value);
                        if (!list.Contains(scrapCode))
                        {
                            list.Add(scrapCode);
                        }
                        cTRecordset.MoveNext();
                    }
                    result = list;
                }
            }
            catch(Exception innerException)
            {
                throw new Exception(string.Format("Bill of materials scrap retrieving failure: {0}", innerException.Message));
            }
            finally
            {
                cTRecordset.CleanMemory();
            }
            return result;
        }
        private List<string> GetItemCostingCoproducts(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                throw new Exception("Item costing code must be defined for retrieving its coproducts.");
            }
            List<string> result;
            try
            {
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "@CT_PF_ITC2";
                queryManager.SetSimpleResultFields(new string[]
                {
                    "U_ItemCode"
                });
                queryManager.SetSimpleWhereFields(new string[]
                {
                    "Code"
                });
                using (CTRecordset cTRecordset = queryManager.ExecuteSimpleParameters(this.Token, new object[]
                {
                    code
                }))
                {
                    int recordCount = cTRecordset.RecordCount;
                    if (recordCount == 0)
                    {
                        result = new List<string>();
                    }
                    else
                    {
                        List<string> list = new List<string>();
                        for (int i = 0; i < recordCount; i++)
                        {
                            string itemCode = Convert.ToString(cTRecordset.Fields.Item("U_ItemCode").Value);
                            // Keeps one copy of each code: a coproduct has a row in each warehouse,
                            // and the bill of materials list is kept to one copy as well.
                            if (!list.Contains(itemCode))
                            {
                                list.Add(itemCode);
                            }
                            cTRecordset.MoveNext();
                        }
                        result = list;
                    }
                }
            }
            catch(Exception innerException)
            {
                throw new Exception(string.Format("Item costing coproducts retrieving failure: {0}", innerException.Message));
            }
            return result;
        }
        private List<string> GetItemCostingScrap(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                throw new Exception("Item costing code must be defined for retrieving its scrap.");
            }
            List<string> result;
            try
            {
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "@CT_PF_ITC3";
                queryManager.SetSimpleResultFields(new string[]
                {
                    "U_ItemCode"
                });
                queryManager.SetSimpleWhereFields(new string[]
                {
                    "Code"
                });
                using (CTRecordset cTRecordset = queryManager.ExecuteSimpleParameters(this.Token, new object[]
                {
                    code
                }))
                {
                    int recordCount = cTRecordset.RecordCount;
                    if (recordCount == 0)
                    {
                        result = new List<string>();
                    }
                    else
                    {
                        List<string> list = new List<string>();
                        for (int i = 0; i < recordCount; i++)
                        {
                            string itemCode = Convert.ToString(cTRecordset.Fields.Item("U_ItemCode").Value);
                            if (!list.Contains(itemCode))
                            {
                                list.Add(itemCode);
                            }
                            cTRecordset.MoveNext();
                        }
                        result = list;
                    }
                }
            }
            catch(Exception innerException)
            {
                throw new Exception(string.Format("Item costing scrap retrieving failure: {0}", innerException.Message));
            }
            return result;
        }
        private List<string> GetItemCostingRoutings(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                throw new Exception("Item costing code must be defined for retrieving its routings.");
            }
            List<string> result;
            try
            {
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "@CT_PF_ITC5";
                queryManager.SetSimpleResultFields(new string[]
                {
                    "U_RtgCode"
                });
                queryManager.SetSimpleWhereFields(new string[]
                {
                    "Code"
                });
                using (CTRecordset cTRecordset = queryManager.ExecuteSimpleParameters(this.Token, new object[]
                {
                    code
                }))
                {
                    int recordCount = cTRecordset.RecordCount;
                    if (recordCount == 0)
                    {
                        result = new List<string>();
                    }
                    else
                    {
                        List<string> list = new List<string>();
                        for (int i = 0; i < recordCount; i++)
                        {
                            string routingCode = Convert.ToString(cTRecordset.Fields.Item("U_RtgCode").Value);
                            // Unlike the coproduct and scrap lookups, empty routing codes are
                            // dropped. A blank routing row therefore never appears as a routing to
                            // remove.
                            if (!string.IsNullOrEmpty(routingCode) && !list.Contains(routingCode))
                            {
                                list.Add(routingCode);
                            }
                            cTRecordset.MoveNext();
                        }
                        result = list;
                    }
                }
            }
            catch(Exception innerException)
            {
                throw new Exception(string.Format("Item costing routing retrieving failure: {0}", innerException.Message));
            }
            return result;
        }
        /// <summary>
        /// Returns the BOM entries with no match in itemCostingData. List.Remove drops only the
        /// first occurrence per match, so duplicates in bomData survive: bom [A, A, B] against
        /// costing [A] gives [A, B]. The BOM lists and the item costing lists are both read with
        /// each code once, so no duplicates reach the comparison.
        /// </summary>
        private List<string> GetDataToBeAdded(List<string> bomData, List<string> itemCostingData)
        {
            // Works on a copy because the same BOM list is passed in for every costing in the
            // loop. Changing it in place would alter the comparison for the costings after it.
            List<string> list = new List<string>(bomData);
            foreach (string current in itemCostingData)
            {
                if (list.Contains(current))
                {
                    list.Remove(current);
                }
            }
            return list;
        }
        /// <summary>
        /// Returns the item costing entries with no match in bomData, removing at most one copy per
        /// BOM entry. For example, bom [A, B] against costing [B, C] gives [C]. Both input lists
        /// stay unchanged because only the copy is edited.
        /// </summary>
        private List<string> GetDataToBeRemoved(List<string> bomData, List<string> itemCostingData)
        {
            List<string> list = new List<string>(itemCostingData);
            foreach (string current in bomData)
            {
                if (list.Contains(current))
                {
                    list.Remove(current);
                }
            }
            return list;
        }
    }
}
