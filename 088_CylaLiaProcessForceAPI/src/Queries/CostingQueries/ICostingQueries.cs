/*
 * Query contract for item and resource costing, cost roll-up and costing data upkeep, mostly
 * returning CTRecordset results keyed by a token. The roll-up lookups take a caller-owned
 * DbConnection together with a table name for all items, so a whole roll-up can run on one
 * connection. The GetRollUpItems variants and ImportItemsDataToTemporaryTable fill or name such
 * tables, and lookups such as GetAllItemData, GetITC5ForRollUp and the name readers read them.
 * AddContainer and RemoveContainer bind a StructureMap container to a token and release it.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Costing.New;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using StructureMap;


namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public interface ICostingQueries
    {
        /// <summary>
        /// Unlike most members, this returns a typed list of CostingDetails for an item and
        /// revision rather than a recordset.
        /// </summary>
        List<ItemCostingHelper.CostingDetails> GetCostForBOM(string itemCode, string revisionCode, string Token);
        /// <summary>
        /// Stores a StructureMap container under a token; RemoveContainer later drops it by the
        /// token alone.
        /// </summary>
        void AddContainer(string token, IContainer container);
        void RemoveContainer(string token);
        CTRecordset GetReceiptPriceExForHeader(string Token, string ItemCode, string WhsCode, string RevCode, string Routing);

        /// <summary>
        /// Cost categories arrive here as one string, whereas GetAllResourceCosts takes them as a
        /// sequence.
        /// </summary>
        CTRecordset GetITC5ForRollUp(string token, string allItemsTableName, string costCategoriesString, DbConnection connection);
        CTRecordset GetAllItemData(string token, string allItemsTableName, DbConnection connection);
        CTRecordset GetAllItemsInventroyUoM(string token, string allItemsTableName, DbConnection connection);
        CTRecordset GetAllRtgNames(string token, string allItemsTableName, DbConnection connection);
        CTRecordset GetAllOprNames(string token, string allItemsTableName, DbConnection connection);
        CTRecordset GetAllItemNames(string token, string allItemsTableName, DbConnection connection);
        CTRecordset GetAllRscNames(string token, string allItemsTableName, DbConnection connection);
        CTRecordset GetBomCodesForRollUp(string token, string allItemsTableName, DbConnection connection);

        /// <summary>
        /// The revision code is optional and defaults to null when omitted.
        /// </summary>
        CTRecordset GetReceiptPriceEx(string Token, string ItemCode, string WhsCode, string revCode = null);
        /// <summary>
        /// Marked obsolete: GetItemCostByRevisionEx takes the extra revision code and is the one to
        /// call instead.
        /// </summary>
        [Obsolete("Please use get costing with Revision - GetItemCostByRevisionEx(...)")]
         CTRecordset GetItemCostsEx(string Token, string ItemCode, string WhsCode);
        CTRecordset GetItemCostByRevisionEx(string Token, string ItemCode, string WhsCode, string RevisionCode);
        CTRecordset GetResourceCosts(string Token, string RscCode);
        CTRecordset GetAllResourceCosts(string Token, IEnumerable<string> costCategories);
        CTRecordset GetFixedVariableValueForItem(string token, string ItemCode, string WhsCode, string RevCode);
        CTRecordset UpdateAccountCostingOnSpecificMOR(string token, int MORDocEntry);
        CTRecordset UpdateAccountCostingOnAllMORs(string token);
        /// <summary>
        /// The four GetRollUpItems variants return nothing and all take an item range from fromItem
        /// to toItem, a table name and a connection; the later ones add a group number, a
        /// properties string, or both, as filters.
        /// </summary>
        void GetRollUpItems(string token, string fromItem, string toItem, string tablename, DbConnection conn);
        void GetRollUpItemsMatchingGroup(string token, string fromItem, string toItem, int group, string tablename, DbConnection conn);
        void GetRollUpItemsMatchingProperties(string token, string fromItem, string toItem, string properties, string tablename, DbConnection conn);
        void GetRollUpItemsMatchingGroupAndProperties(string token, string fromItem, string toItem, int group, string properties, string tablename, DbConnection conn);

        void CallCleanUpProcedure(string Token);
        void CreateTempItemsTable(string Token, string tableName, DbConnection connection);
        CTRecordset ExtractBillOfMaterials(string Token,string tableName, DbConnection connection);
        CTRecordset GetRollUpAllowedItems2(string token, string tablename, DbConnection connection);
        string ImportItemsDataToTemporaryTable(string Token, List<string> list, DbConnection conn);
        /// <summary>
        /// Returns a string; GetAllSingleStructureItems takes a single structure temp table name as
        /// a string, so the two can be chained on the same connection.
        /// </summary>
        string PrepareSingleStructureTempTable(string Token, System.Data.Common.DbConnection connection, string baseItemCode, string baseRevisionCode);
        CTRecordset GetAllSingleStructureItems(string Tokem, DbConnection connection, string SingleStructureTempTable);
        CTRecordset UpdateCostTypeInJournalEntryLines(string token);
        CTRecordset ItemCostingDbStructureValidation(string token);
        CTRecordset ResourceCostingDbStructureValidation(string token);
        CTRecordset GetAllCostingData(string Token);
        CTRecordset GetITC7Records(string Token, string itemCode, string revisionCode, string costCategory);
        /// <summary>
        /// Takes a RollUpParameters object instead of separate range and filter arguments.
        /// </summary>
        CTRecordset GetRollUpBaseData(string Token, RollUpParameters parameters, DbConnection connection);

        /// <summary>
        /// Overloaded: this form reads through an items table and connection, while the form below
        /// takes only a BOM code.
        /// </summary>
        CTRecordset GetCostingCoproductScrapsData(string token, string allItemsTableName, string costCategoriesString, DbConnection connection);
        void UpdateStandardPriceInItemCosting(string token, int docEntry, string itemCode, int userSign);

        CTRecordset GetCostingCoproductScrapsData(string token, string bomCode);
    }
}
