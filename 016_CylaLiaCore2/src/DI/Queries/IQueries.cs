/*
 * Declares query operations for quantity precision, local currency, item prices and tracking type,
 * bin locations, field metadata, code generation, stored file data, names for codes, permissions,
 * accounts and series numbers. Every member takes a token string as its first argument. Most
 * members return a CTRecordset for the caller to read; a few return a dictionary, bool, string or
 * int, and the three install members return nothing. The bin location lookups all take an item
 * code and a warehouse code, with variants for current, current plus historical, LIFO and FIFO
 * views.
 */
using CylaLia.Core2.DI.Database;
using System.Collections.Generic;

namespace CylaLia.Core2.DI.Queries
{
    public interface IQueries
    {
        CTRecordset GetQuantityPrecision(string Token);

        CTRecordset GetLocalCurrency(string Token);

        CTRecordset GetPriceFromOITT(string Token, string ItemCode);

        CTRecordset GetItemManageType(string Token, string ItemCode);

        CTRecordset GetFieldInfo(string token, string tableId, string aliasID);

        CTRecordset GetItemLastBinLocation(string Token, string itemCode, string whsCode, int a1, int a2, string isSystem);

        CTRecordset GetItemCurrentBinLocation(string Token, string ItemCode, string WhsCode);

        CTRecordset GetItemCurrentAndHistoricalBinLocation(string Token, string ItemCode, string WhsCode);

        CTRecordset GetItemLIFOBinsWitnOnHandQty(string Token, string ItemCode, string WhsCode);

        CTRecordset GetItemFIFOBinsWitnOnHandQty(string Token, string ItemCode, string WhsCode);

        CTRecordset GenerateCode(string token, string TableName);

        CTRecordset GenerateHolidayInfo(string token);

        /// <summary>
        /// The three install members share one shape: a command name, the command text and a
        /// database type string. The text parameter is named ViewCommand in all three, including
        /// the procedure and function ones. They return void, so the caller gets no result value to
        /// check.
        /// </summary>
        void InstallSpecificView(string Token, string commandName, string ViewCommand, string dbType);

        void InstallSpecificProcedure(string Token, string commandName, string ViewCommand, string dbType);

        void InstallSpecificFunction(string Token, string commandName, string ViewCommand, string dbType);

        CTRecordset FormatedSerchExists(string token, string FormID, string ItemID, string ColID, string QName, string CatName);

        CTRecordset GetUserQueryKey(string token, string QName, string CatName);

        CTRecordset GetFileData(string token, int StartPos, string TableCode, string TableName);

        /// <summary>
        /// FileData is a string, so binary content must be encoded as text before the call;
        /// GetFileData, SaveBlob and DelBlob all take the same TableCode and TableName pair.
        /// </summary>
        CTRecordset SaveBlob(string token, string Code, string TableCode, string TableName, string FileName, string FileData);

        CTRecordset DelBlob(string token, string TableCode, string TableName);

        CTRecordset GetItemsInformations(string token, IEnumerable<string> itemCodes);

        /// <summary>
        /// The three name lookups take a collection of codes and return a string-to-string
        /// dictionary instead of a recordset, so callers look values up by key rather than walking
        /// rows.
        /// </summary>
        Dictionary<string, string> GetAccocuntsNamesForCodes(string token, IEnumerable<string> accountCodes);

        Dictionary<string, string> GetBPNamesForCodes(string token, IEnumerable<string> bpCodes);

        Dictionary<string, string> GetOCRNamesForCodes(string token, IEnumerable<string> ocrCodes);

        CTRecordset GetDocumentAuthorizationsData(string token, string PermissionID);

        bool HasReadOnlyPerrmissionForForm(string token, int UserSign, string AuthID);

        CTRecordset GetNonStockAccts(string token, string ItemCode, string WhsCode);

        CTRecordset GetProductionAccounts(string Token, string ParentItemCode, string ParentWhsCode, string ComponentItemCode, string ComponentWhsCode);

        CTRecordset GetBranchData(string Token, string WhsCode);

        CTRecordset GetDfltBinForItem(string Token, string WhsCode, string ItemCode);

        string GetSerialUniqueBy(string Token);

        /// <summary>
        /// The offset comes back as a plain int, and the signature does not fix its unit.
        /// </summary>
        int GetTimeZoneOffset(string Token);

        int GetWorkaroundSeriesNumber(string Token, string ObjType, string userName, int BPLID);
    }
}
