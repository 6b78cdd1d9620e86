/*
 * Runs named SQL statements for the data layer. Each method creates a fresh QueryManager, loads
 * statement text by key from QueryResourceManager, binds named parameters and executes it under
 * the caller's token. Most methods return the CTRecordset unread, so the caller owns it and must
 * dispose it. A few read the rows inside a using block and return a dictionary, bool or int
 * instead. The bin-location methods first ask ItemUtils for the item's manage type and splice a
 * matching table name into the statement text before binding. No state is kept between calls, so
 * the methods can be called in any order.
 */
using System.Collections.Generic;
using System.Linq;

using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Tools;
using CylaLia.Core2.Resources;

namespace CylaLia.Core2.DI.Queries
{
    /// <summary>
    /// Keeps no fields, so one instance can serve any number of calls without one call affecting
    /// another.
    /// </summary>
    public class BaseQueries
    {
        /// <summary>
        /// Runs the stored statement with no parameters; only the token decides which session it
        /// runs under.
        /// </summary>
        public CTRecordset GetQuantityPrecision(string Token)
        {
            QueryManager qrm = new QueryManager();
            qrm.CommandText = QueryResourceManager.GetResurce("GetQuantityPrecision");
            return qrm.Execute(Token);
        }

        /// <summary>
        /// Both identifiers are bound as named parameters rather than formatted into the text, so
        /// their values never change the statement itself.
        /// </summary>
        public CTRecordset GetFieldInfo(string token, string tableId, string aliasID)
        {
            QueryManager qrm = new QueryManager();
            qrm.CommandText = QueryResourceManager.GetResurce("GetFieldInfo");
            qrm.AddParameter("TableID", tableId);
            qrm.AddParameter("AliasID", aliasID);
            return qrm.Execute(token);
        }

        public CTRecordset GetLocalCurrency(string Token)
        {
            QueryManager qrm = new QueryManager();
            qrm.CommandText = QueryResourceManager.GetResurce("GetLocalCurrency");
            return qrm.Execute(Token);
        }

        public CTRecordset GetPriceFromOITT(string Token, string ItemCode)
        {
            QueryManager qrm = new QueryManager();
            qrm.CommandText = QueryResourceManager.GetResurce("GetPriceFromOITT");
            qrm.AddParameter("ItemCode", ItemCode);
            return qrm.Execute(Token);
        }

        public CTRecordset GetItemManageType(string Token, string ItemCode)
        {
            QueryManager qrm = new QueryManager();
            qrm.CommandText = QueryResourceManager.GetResurce("GetItemManageType");
            qrm.AddParameter("ItemCode", ItemCode);
            return qrm.Execute(Token);
        }

        /// <summary>
        /// whsCode is bound under the name LocCode, not WhsCode, and isSystem under SysBin, so the
        /// stored statement must use those names; a1 and a2 are passed through as integers with no
        /// range check here.
        /// </summary>
        public CTRecordset GetItemLastBinLocation(string Token, string itemCode, string whsCode, int a1, int a2, string isSystem)
        {
            QueryManager qrm = new QueryManager();
            qrm.CommandText = QueryResourceManager.GetResurce("GetItemLastBinLocation");
            qrm.AddParameter("ItemCode", itemCode);
            qrm.AddParameter("LocCode", whsCode);
            qrm.AddParameter("A1", a1);
            qrm.AddParameter("A2", a2);
            qrm.AddParameter("SysBin", isSystem);
            return qrm.Execute(Token);
        }

        public CTRecordset GetItemCurrentBinLocation(string Token, string ItemCode, string WhsCode)
        {
            // The manage type is looked up in a separate call before this query is built, so this
            // method makes two database round trips.
            string manType = ItemUtils.GetItemManageType(Token, ItemCode);
            string tableName = string.Empty;
            // "B" selects OBBQ and "S" selects OSBQ. Any other value, including null, empty or
            // lowercase "b", falls through to OIBQ, because the comparison is ordinal and
            // case-sensitive. The same mapping is repeated in the three methods below, so a change
            // must be made in all four.
            if (manType == "B")
            {
                tableName = "OBBQ";
            }
            else if (manType == "S")
            {
                tableName = "OSBQ";
            }
            else
            {
                tableName = "OIBQ";
            }

            QueryManager qrm = new QueryManager();
            // string.Format replaces the {0} placeholder in the resource text with the chosen
            // table, e.g. "... FROM {0} ..." becomes "... FROM OBBQ ..." for a "B" item; any
            // literal brace in that resource must be doubled or Format throws FormatException.
            qrm.CommandText = string.Format(QueryResourceManager.GetResurce("GetItemCurrentBinLocation"), tableName);
            qrm.AddParameter("ItemCode", ItemCode);
            qrm.AddParameter("WhsCode", WhsCode);
            return qrm.Execute(Token);
        }

        public CTRecordset GetItemCurrentAndHistoricalBinLocation(string Token, string ItemCode, string WhsCode)
        {
            string manType = ItemUtils.GetItemManageType(Token, ItemCode);
            string tableName = string.Empty;
            if (manType == "B")
            {
                tableName = "OBBQ";
            }
            else if (manType == "S")
            {
                tableName = "OSBQ";
            }
            else
            {
                tableName = "OIBQ";
            }

            QueryManager qrm = new QueryManager();
            // Only the resource key differs from the current-location query; the chosen table and
            // both bound parameters are the same.
            qrm.CommandText = string.Format(QueryResourceManager.GetResurce("GetItemCurrentAndHistoricalBinLocation"), tableName);
            qrm.AddParameter("ItemCode", ItemCode);
            qrm.AddParameter("WhsCode", WhsCode);
            return qrm.Execute(Token);
        }

        public CTRecordset GetItemLIFOBinsWitnOnHandQty(string Token, string ItemCode, string WhsCode)
        {
            string manType = ItemUtils.GetItemManageType(Token, ItemCode);
            string tableName = string.Empty;
            if (manType == "B")
            {
                tableName = "OBBQ";
            }
            else if (manType == "S")
            {
                tableName = "OSBQ";
            }
            else
            {
                tableName = "OIBQ";
            }

            QueryManager qrm = new QueryManager();
            // Nothing in this method orders rows; any ordering comes from the stored statement
            // text.
            qrm.CommandText = string.Format(QueryResourceManager.GetResurce("GetItemLIFOBinsWitnOnHandQty"), tableName);
            qrm.AddParameter("ItemCode", ItemCode);
            qrm.AddParameter("WhsCode", WhsCode);
            return qrm.Execute(Token);
        }

        public CTRecordset GetItemFIFOBinsWitnOnHandQty(string Token, string ItemCode, string WhsCode)
        {
            string manType = ItemUtils.GetItemManageType(Token, ItemCode);
            string tableName = string.Empty;
            if (manType == "B")
            {
                tableName = "OBBQ";
            }
            else if (manType == "S")
            {
                tableName = "OSBQ";
            }
            else
            {
                tableName = "OIBQ";
            }

            QueryManager qrm = new QueryManager();
            // Differs from the previous method only in its resource key, so the two stay
            // interchangeable apart from the statement text.
            qrm.CommandText = string.Format(QueryResourceManager.GetResurce("GetItemFIFOBinsWitnOnHandQty"), tableName);
            qrm.AddParameter("ItemCode", ItemCode);
            qrm.AddParameter("WhsCode", WhsCode);
            return qrm.Execute(Token);
        }

        public CTRecordset GenerateCode(string token, string TableName)
        {
            QueryManager qrm = new QueryManager();
            // TableName is formatted into the statement text rather than bound, so it becomes part
            // of the SQL itself and must be a valid table name for the statement to run.
            qrm.CommandText = string.Format(QueryResourceManager.GetResurce("GenerateCode"), TableName);
            return qrm.Execute(token);
        }

        public CTRecordset GenerateHolidayInfo(string token)
        {
            QueryManager qrm = new QueryManager();
            qrm.CommandText = QueryResourceManager.GetResurce("GenerateHolidayInfo");
            return qrm.Execute(token);
        }

        /// <summary>
        /// All five values are bound by name and the recordset is returned unread, so the caller
        /// decides what the presence or absence of rows means.
        /// </summary>
        public CTRecordset FormatedSerchExists(string token, string FormID, string ItemID, string ColID, string QName, string CatName)
        {
            QueryManager qrm = new QueryManager();
            qrm.CommandText = QueryResourceManager.GetResurce("FormatedSerchExists");
            qrm.AddParameter("FormID", FormID);
            qrm.AddParameter("ItemID", ItemID);
            qrm.AddParameter("ColID", ColID);
            qrm.AddParameter("QName", QName);
            qrm.AddParameter("CatName", CatName);
            return qrm.Execute(token);
        }

        public CTRecordset GetUserQueryKey(string token, string QName, string CatName)
        {
            QueryManager qrm = new QueryManager();
            qrm.CommandText = QueryResourceManager.GetResurce("GetUserQueryKey");
            qrm.AddParameter("QName", QName);
            qrm.AddParameter("CatName", CatName);
            return qrm.Execute(token);
        }

        public CTRecordset GetFileData(string token, int StartPos, string TableCode, string TableName)
        {
            QueryManager qrm = new QueryManager();
            qrm.CommandText = QueryResourceManager.GetResurce("GetFileData");
            // StartPos is bound as an integer next to the two string identifiers.
            qrm.AddParameter("StartPos", StartPos);
            qrm.AddParameter("TableCode", TableCode);
            qrm.AddParameter("TableName", TableName);
            return qrm.Execute(token);
        }

        /// <summary>
        /// FileData is bound as a string, so any binary content must already be encoded as text by
        /// the caller.
        /// </summary>
        public CTRecordset SaveBlob(string token, string Code, string TableCode, string TableName, string FileName, string FileData)
        {
            QueryManager qrm = new QueryManager();
            qrm.CommandText = QueryResourceManager.GetResurce("SaveBlob");
            qrm.AddParameter("Code", Code);
            qrm.AddParameter("TableCode", TableCode);
            qrm.AddParameter("TableName", TableName);
            qrm.AddParameter("FileName", FileName);
            qrm.AddParameter("FileData", FileData);
            return qrm.Execute(token);
        }

        /// <summary>
        /// Unlike SaveBlob, no Code is bound; only the table code and table name reach the
        /// statement.
        /// </summary>
        public CTRecordset DelBlob(string token, string TableCode, string TableName)
        {
            QueryManager qrm = new QueryManager();
            qrm.CommandText = QueryResourceManager.GetResurce("DelBlob");
            qrm.AddParameter("TableCode", TableCode);
            qrm.AddParameter("TableName", TableName);
            return qrm.Execute(token);
        }

        public CTRecordset GetItemsInformations(string token, IEnumerable<string> itemCodes)
        {
            // With no codes the query is skipped and a new SAPRecordset built from the token is
            // returned instead. A null itemCodes makes Any throw ArgumentNullException.
            if (!itemCodes.Any())
                return new SAPRecordset(token);

            QueryManager qrm = new QueryManager();
            qrm.CommandText = QueryResourceManager.GetResurce("GetItemsInformations");
            // The whole list becomes one parameter value through GenerateSqlInStatment, so the
            // statement receives a single Items parameter, not one parameter per code.
            qrm.AddParameter("Items", QueryManager.GenerateSqlInStatment(itemCodes));

            return qrm.Execute(token);
        }

        /// <summary>
        /// Reads the first column of each row as the key and the second as the value, so the stored
        /// statement must return code then name in that order.
        /// </summary>
        public Dictionary<string, string> GetAccocuntsNamesForCodes(string token, IEnumerable<string> accountCodes)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Empty input returns an empty dictionary without a database round trip; null input
            // makes Any throw.
            if (!accountCodes.Any())
                return dic;

            QueryManager qrm = new QueryManager();
            qrm.CommandText = QueryResourceManager.GetResurce("GetAccocuntsNamesForCodes");
            qrm.AddParameter("AccountCodes", CylaLia.Core2.DI.Database.QueryManager.GenerateSqlInStatment(accountCodes));
            // The using block disposes the recordset after the loop, even when reading a field
            // throws.
            using (CTRecordset rs = qrm.Execute(token))
            {
                while (!rs.EoF)
                {
                    // Indexer assignment is used instead of Add, so a code that appears in two
                    // rows keeps the last row's name rather than throwing. Codes with no matching
                    // row are simply absent from the result.
                    dic[rs.Fields.Item(0).Value] = rs.Fields.Item(1).Value;
                    rs.MoveNext();
                }
            }

            return dic;
        }

        public CTRecordset GetDocumentAuthorizationsData(string token, string PermissionID)
        {
            QueryManager qrm = new QueryManager();
            qrm.CommandText = QueryResourceManager.GetResurce("GetDocumentAuthorizationsData");
            // The parameter name is spelled PermisionID, and the stored statement must reference
            // it with that exact spelling.
            qrm.AddParameter("PermisionID", PermissionID);
            return qrm.Execute(token);
        }

        /// <summary>
        /// Same code-to-name loop as the account lookup, with the codes bound under BPCodes;
        /// duplicates overwrite and unmatched codes are absent.
        /// </summary>
        public Dictionary<string, string> GetBPNamesForCodes(string token, IEnumerable<string> bpCodes)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (!bpCodes.Any())
                return dic;

            QueryManager qrm = new QueryManager();
            qrm.CommandText = QueryResourceManager.GetResurce("GetBPNamesForCodes");
            qrm.AddParameter("BPCodes", CylaLia.Core2.DI.Database.QueryManager.GenerateSqlInStatment(bpCodes));
            using (CTRecordset rs = qrm.Execute(token))
            {
                while (!rs.EoF)
                {
                    dic[rs.Fields.Item(0).Value] = rs.Fields.Item(1).Value;
                    rs.MoveNext();
                }
            }

            return dic;
        }

        /// <summary>
        /// Returns true when the query yields at least one row: RecordCount 1 gives true, 0 gives
        /// false. UserSign is bound as UserID and AuthorizationID as FormType. The recordset is
        /// disposed before the result reaches the caller.
        /// </summary>
        public bool HasReadOnlyPerrmissionForForm(string token, int UserSign, string AuthorizationID)
        {
            QueryManager qrm = new QueryManager();
            qrm.CommandText = QueryResourceManager.GetResurce("HasReadOnlyPerrmissionForForm");
            qrm.AddParameter("UserID", UserSign);
            qrm.AddParameter("FormType", AuthorizationID);
            using (CTRecordset rs = qrm.Execute(token))
            {
                return rs.RecordCount > 0;
            }
        }

        /// <summary>
        /// Same code-to-name pattern again, with the codes bound under OcrCodes and an empty
        /// dictionary returned for empty input.
        /// </summary>
        public Dictionary<string, string> GetOCRNamesForCodes(string token, IEnumerable<string> ocrCodes)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (!ocrCodes.Any())
                return dic;
            QueryManager qrm = new QueryManager();
            qrm.CommandText = QueryResourceManager.GetResurce("GetOCRNamesForCodes");
            qrm.AddParameter("OcrCodes", CylaLia.Core2.DI.Database.QueryManager.GenerateSqlInStatment(ocrCodes));
            using (CTRecordset rs = qrm.Execute(token))
            {
                while (!rs.EoF)
                {
                    dic[rs.Fields.Item(0).Value] = rs.Fields.Item(1).Value;
                    rs.MoveNext();
                }
            }
            return dic;
        }

        public CTRecordset GetNonStockAccts(string token, string ItemCode, string WhsCode)
        {
            QueryManager qrm = new QueryManager();
            qrm.CommandText = QueryResourceManager.GetResurce("GetNonStockAccts");
            qrm.AddParameter("ItemCode", ItemCode);
            qrm.AddParameter("WhsCode", WhsCode);

            return qrm.Execute(token);
        }

        /// <summary>
        /// Parent and component item and warehouse codes are bound under four distinct names in a
        /// single execution.
        /// </summary>
        public CTRecordset GetProductionAccounts(string Token, string ParentItemCode, string ParentWhsCode, string ComponentItemCode, string ComponentWhsCode)
        {
            QueryManager qrm = new QueryManager();
            string stm = QueryResourceManager.GetResurce("GetProductionAccounts");
            qrm.CommandText = stm;
            qrm.AddParameter("ParentItemCode", ParentItemCode);
            qrm.AddParameter("ParentWhsCode", ParentWhsCode);
            qrm.AddParameter("ComponentItemCode", ComponentItemCode);
            qrm.AddParameter("ComponentWhsCode", ComponentWhsCode);
            return qrm.Execute(Token);
        }

        public CTRecordset GetBranchData(string Token, string WhsCode)
        {
            QueryManager qrm = new QueryManager();
            // The resource key is GetBranch, not the method's name, so that key is the one that
            // must exist in the resources.
            string stm = QueryResourceManager.GetResurce("GetBranch");
            qrm.CommandText = stm;
            qrm.AddParameter("WhsCode", WhsCode);
            return qrm.Execute(Token);
        }

        public CTRecordset GetDfltBinForItem(string Token, string WhsCode, string ItemCode)
        {
            QueryManager qrm = new QueryManager();
            string stm = QueryResourceManager.GetResurce("GetDfltBinForItem");
            qrm.CommandText = stm;
            qrm.AddParameter("WhsCode", WhsCode);
            qrm.AddParameter("ItemCode", ItemCode);
            return qrm.Execute(Token);
        }

        /// <summary>
        /// Uses no resource statement: ExecuteSimpleQuery reads field SriUniqFld from table OADM
        /// and returns it typed as a string.
        /// </summary>
        public string GetSerialUniqueBy(string Token)
        {
            string ret = QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "SriUniqFld");
            return ret;
        }

        public int GetTimeZoneOffset(string Token)
        {
            QueryManager qrm = new QueryManager();
            string stm = QueryResourceManager.GetResurce("GetTimeZoneOffset");
            qrm.CommandText = stm;
            using (CTRecordset rs = qrm.Execute(Token))
            {
                // With no rows the method returns -999 instead of throwing, so callers must check
                // for that value before treating the result as an offset. Otherwise the first
                // column of the first row is returned.
                if (rs.RecordCount == 0)
                    return -999;
                return rs.Fields.Item(0).Value;
            }
        }

        /// <summary>
        /// userName is bound under the name userId, ObjType under DocType and BPLID under BplID.
        /// </summary>
        public int GetWorkaroundSeriesNumber(string Token, string ObjType, string userName, int BPLID)
        {
            QueryManager qrm = new QueryManager();
            string stm = QueryResourceManager.GetResurce("GetWorkaroundSeriesNumber");
            qrm.CommandText = stm;
            qrm.AddParameter("DocType", ObjType);
            qrm.AddParameter("BplID", BPLID);
            qrm.AddParameter("userId", userName);
            using (CTRecordset rs = qrm.Execute(Token))
            {
                // No rows yields 0; otherwise the first column of the first row is returned as the
                // number.
                if (rs.RecordCount == 0)
                    return 0;
                return rs.Fields.Item(0).Value;
            }
        }
    }
}
