/*
 * Copies overhead settings from an item group onto the costing details of item costing records. A
 * synchronizer is built either for a group code or for an item code, whose group is then looked
 * up. The constructor loads the matching item costing codes and the group's four overhead values
 * from the OITB table. Synchronize opens each item costing document by code, overwrites the
 * overhead fields on rows flagged as used, recalculates those rows and updates the document. It
 * does this inside one transaction, which it starts, commits and rolls back only when no
 * transaction was already open on the token.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using CylaLia.ProcessForce.API.Tools;
using System;
using System.Collections.Generic;


namespace CylaLia.ProcessForce.API.Documents.Costing.Synchronization
{
    internal class ItemGroupDataSynchronizer
    {
  
        /// <summary>
        /// Group whose overhead values are applied; when built by item code, this comes from the
        /// item's group.
        /// </summary>
        int _groupCode;
        /// <summary>
        /// Empty means the synchronizer works group-wide; otherwise only costings of this item are
        /// loaded.
        /// </summary>
        string _itemCode = string.Empty;
        /// <summary>
        /// Codes of the item costing records to update, filled once at construction.
        /// </summary>
        List<string> _itemCostingCodes;
        /// <summary>
        /// Overhead values read from the group; stays a default-constructed instance when no group
        /// row matches.
        /// </summary>
        ItemGroupCostingData _costingData;

        internal string Token;

        public ItemGroupDataSynchronizer(string token, int groupCode)
        {
            Token = token;
            _itemCode = string.Empty;
            _groupCode = groupCode;

            InitializeItemCostingCodes();
            InitializeItemGroupCostingData();

        }

        /// <summary>
        /// The item code must be set before GetGroupCodeForItem and InitializeItemCostingCodes run,
        /// since both read it.
        /// </summary>
        public ItemGroupDataSynchronizer(string token, string itemCode)
        {
            Token = token;
            _itemCode = itemCode;
            _groupCode = GetGroupCodeForItem();

            InitializeItemCostingCodes();
            InitializeItemGroupCostingData();

        }

        /// <summary>
        /// Fills the code list from a query chosen by whether an item code was given; the recordset
        /// is released in finally even when the query or the loop fails.
        /// </summary>
        private void InitializeItemCostingCodes()
        {
            _itemCostingCodes = new List<string>();
            CTRecordset rs = null;

            try
            {
                if (string.IsNullOrEmpty(_itemCode))
                    rs = new Queries.CostingQueries.CostingBaseQueries().GetItemCostingByItemGroupCode(Token, _groupCode);
                else
                    rs = new Queries.CostingQueries.CostingBaseQueries().GetItemCostingByItemCode(Token, _itemCode);

                int cnt = rs.RecordCount;
                if (cnt == 0)
                    return;

                // Walks exactly RecordCount rows, reading Code and then advancing; for example, 3
                // records give 3 codes in query order.
                for (int i = 0; i < cnt; i++)
                {
                    _itemCostingCodes.Add(rs.Fields.Item("Code").Value);
                    rs.MoveNext();
                }

                return;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.CleanMemory();
            }
        }

        /// <summary>
        /// Returns 0 without querying when no item code is set.
        /// </summary>
        private int GetGroupCodeForItem()
        {
            if (string.IsNullOrEmpty(_itemCode))
                return 0;

            try
            {
                return ItemUtils.GetItemGroupCode(Token, _itemCode);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Reads the group's fixed and variable overhead amounts and percentages; when no group row
        /// matches, the values from the parameterless ItemGroupCostingData constructor are kept.
        /// </summary>
        private void InitializeItemGroupCostingData()
        {
            _costingData = new ItemGroupCostingData();

            try
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "OITB";

                qm.SetSimpleResultFields("U_FixedOvhd", "U_FixOvhdPrc", "U_VarOvhd", "U_VarOvhdPrct");
                qm.SetSimpleWhereFields("ItmsGrpCod");
                using (var rs = qm.ExecuteSimpleParameters(Token, _groupCode))
                {
                    if (rs.RecordCount == 0)
                        return;

                    // These casts assume the fields hold doubles; any other type throws and is
                    // rewrapped in the catch below.
                    var FixedOvhd = (double)rs.Fields.Item("U_FixedOvhd").Value;
                    var FixOvhdPrc = (double)rs.Fields.Item("U_FixOvhdPrc").Value;
                    var VarOvhd = (double)rs.Fields.Item("U_VarOvhd").Value;
                    var VarOvhdPrct = (double)rs.Fields.Item("U_VarOvhdPrct").Value;

                    _costingData = new ItemGroupCostingData(FixedOvhd, FixOvhdPrc, VarOvhd, VarOvhdPrct);
                }

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns true once all costings are updated, and false after registering a translated
        /// error when one cannot be loaded or saved.
        /// </summary>
        public bool Synchronize()
        {
            var internalTransaction = false;

            try
            {
                // A transaction already open on the token belongs to the caller, so this method
                // neither commits nor rolls it back.
                if (ConnectionHolder.InTransaction(Token))
                    internalTransaction = false;
                else
                {
                    ConnectionHolder.StartTransaction(Token);
                    internalTransaction = true;
                }

                foreach (var itemCostingCode in _itemCostingCodes)
                {
                    IItemCosting itemCostingDocument = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ItemCosting);
                    var documentKey = itemCostingCode;
                    // A nonzero result from GetByKey counts as failure; rolling back this method's
                    // own transaction undoes updates already made earlier in the loop.
                    if (itemCostingDocument.GetByKey(documentKey) != 0)
                    {
                        if (internalTransaction && ConnectionHolder.InTransaction(Token))
                            ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);

                        ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_ItemCostingSynchronization_ItemCostingCouldNotBeRetrieved", itemCostingCode), true);
                        return false;
                    }

                    foreach (IItemCostingCostingDetails costingDetailsRow in itemCostingDocument.CostingDetails)
                    {
                        // Rows not flagged DS_IsUsed keep their existing overhead values.
                        if (costingDetailsRow.DS_IsUsed)
                        {
                            costingDetailsRow.U_FixOH = _costingData.FixedOh;
                            costingDetailsRow.U_FixOHPrct = _costingData.FixedOhPercentage;
                            costingDetailsRow.U_VarOH = _costingData.VariableOh;
                            costingDetailsRow.U_VarOHPrct = _costingData.VariableOhPercentage;
                            // Recalculate runs after all four fields are set, so derived values
                            // reflect the new overheads.
                            costingDetailsRow.Recalculate();
                        }
                    }

                    if (itemCostingDocument.Update() != 0)
                    {
                        if (internalTransaction && ConnectionHolder.InTransaction(Token))
                            ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);

                        ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_ItemCostingSynchronization_ItemCostingCouldNotBeUpdated", itemCostingCode), true);
                        return false;
                    }
                }

                // Commits only a transaction this method started, and only after every document
                // has been updated.
                if (internalTransaction && ConnectionHolder.InTransaction(Token))
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                return true;
            }
            catch (Exception ex)
            {
                // On an exception, this method's own transaction is rolled back before rethrowing
                // with the same message.
                if (internalTransaction && ConnectionHolder.InTransaction(Token))
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);

                throw new Exception(ex.Message, ex);
            }
        }
    }
}
