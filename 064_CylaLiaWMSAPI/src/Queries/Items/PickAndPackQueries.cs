/*
 * Builds and runs SQL against the @CT_WMS_OSUA, @CT_WMS_OIRG, @CT_WMS_IRG1 and @CT_WMS_STU1 tables
 * through QueryManager. Each method sets its parameters and executes with the caller's token. The
 * OSUA readers hand the open recordset back to the caller. The lookup helpers read one value
 * inside a using block and return -1 or an empty string when no row comes back. Most OSUA readers
 * come in pairs: an "All" form grouped on every column including Code, and a "Groupped" form that
 * merges rows differing only in Code.
 */
using CylaLia.Core2.DI.Database;
using System.Text;

namespace CylaLia.WMS.API.Queries.Items
{
    public class PickAndPackQueries
    {
        /// <summary>
        /// Returns completed actions of one pick-and-pack document. Because Code is in the GROUP
        /// BY, SUM only merges rows equal in every selected column, Code included. The recordset is
        /// not disposed here, so the caller owns it.
        /// </summary>
        public CTRecordset GetByTransactionAll(string token, int pickAndPackDocEntry)
        {
            var queryMgr = new QueryManager()
            {

                CommandText = @"SELECT ""Code"", ""U_TransactionId"", ""U_ActionState"", ""U_ActionStatus"", ""U_ActionType"", ""U_SUCode"", ""U_ItemCode"", SUM(""U_QuantityBaseUnit"") AS ""U_QuantityBaseUnit"", ""U_BatchNumber"", ""U_SerialNumber"", ""U_AbsEntry"", ""U_BaseDocEntry"", ""U_BaseDocLineNum"", ""U_BaseDocType"", ""U_Picker"", ""U_WMSLineNum"", ""U_PickListDate"", ""U_CardCode"", ""U_Courier"", ""U_BinAbs"", ""U_MaxQuantityBaseUnit"", ""U_NewSUMaster"", ""U_OldSUMaster"", ""U_RootSU"", ""U_PickAndPackEntry"", ""U_PickAndPackLineNum"" 
FROM ""@CT_WMS_OSUA"" 
WHERE ""U_PickAndPackEntry"" = @PickAndPackEntry AND ""U_ActionStatus"" = 'Completed'
GROUP BY ""Code"", ""U_TransactionId"", ""U_ActionState"", ""U_ActionStatus"", ""U_ActionType"", ""U_SUCode"", ""U_ItemCode"", ""U_BatchNumber"", ""U_SerialNumber"", ""U_AbsEntry"", ""U_BaseDocEntry"", ""U_BaseDocLineNum"", ""U_BaseDocType"", ""U_Picker"", ""U_WMSLineNum"", ""U_PickListDate"", ""U_CardCode"", ""U_Courier"", ""U_BinAbs"", ""U_MaxQuantityBaseUnit"", ""U_NewSUMaster"", ""U_OldSUMaster"", ""U_RootSU"", ""U_PickAndPackEntry"", ""U_PickAndPackLineNum""
ORDER BY ""Code"""
            };
            queryMgr.AddParameter("PickAndPackEntry", pickAndPackDocEntry);
            return queryMgr.Execute(token);
        }

        /// <summary>
        /// Same as the overload above, narrowed to one SU code. COALESCE matches rows whose
        /// U_RootSU equals SUCode, or whose own U_SUCode does when U_RootSU is null. Example: a row
        /// with U_RootSU 'A' and U_SUCode 'B' is returned for SUCode 'A' but not for 'B'.
        /// </summary>
        public CTRecordset GetByTransactionAll(string token, string SUCode, int pickAndPackDocEntry)
        {
            var queryMgr = new QueryManager()
            {
                CommandText = @"SELECT ""Code"", ""U_TransactionId"", ""U_ActionState"", ""U_ActionStatus"", ""U_ActionType"", ""U_SUCode"", ""U_ItemCode"", SUM(""U_QuantityBaseUnit"") AS ""U_QuantityBaseUnit"", ""U_BatchNumber"", ""U_SerialNumber"", ""U_AbsEntry"", ""U_BaseDocEntry"", ""U_BaseDocLineNum"", ""U_BaseDocType"", ""U_Picker"", ""U_WMSLineNum"", ""U_PickListDate"", ""U_CardCode"", ""U_Courier"", ""U_BinAbs"", ""U_MaxQuantityBaseUnit"", ""U_NewSUMaster"", ""U_OldSUMaster"", ""U_RootSU"", ""U_PickAndPackEntry"", ""U_PickAndPackLineNum""
FROM ""@CT_WMS_OSUA"" 
WHERE COALESCE(""U_RootSU"", ""U_SUCode"") = @SUCode and ""U_PickAndPackEntry"" = @PickAndPackEntry AND ""U_ActionStatus"" = 'Completed'
GROUP BY ""Code"", ""U_TransactionId"", ""U_ActionState"", ""U_ActionStatus"", ""U_ActionType"", ""U_SUCode"", ""U_ItemCode"", ""U_BatchNumber"", ""U_SerialNumber"", ""U_AbsEntry"", ""U_BaseDocEntry"", ""U_BaseDocLineNum"", ""U_BaseDocType"", ""U_Picker"", ""U_WMSLineNum"", ""U_PickListDate"", ""U_CardCode"", ""U_Courier"", ""U_BinAbs"", ""U_MaxQuantityBaseUnit"", ""U_NewSUMaster"", ""U_OldSUMaster"", ""U_RootSU"", ""U_PickAndPackEntry"", ""U_PickAndPackLineNum""
ORDER BY ""Code"" "
            };
            queryMgr.AddParameter("SUCode", SUCode);
            queryMgr.AddParameter("PickAndPackEntry", pickAndPackDocEntry);
            return queryMgr.Execute(token);
        }

        /// <summary>
        /// Selects by base document entry and type with no U_ActionStatus filter, so actions in any
        /// status are returned, unlike the pick-and-pack readers.
        /// </summary>
        public CTRecordset GetByBaseDocEntry(string token, int BaseDocEntry, int BaseDocType)
        {
            var queryMgr = new QueryManager()
            {
                CommandText = @"SELECT ""Code"", ""U_TransactionId"", ""U_ActionState"", ""U_ActionStatus"", ""U_ActionType"", ""U_SUCode"", ""U_ItemCode"", SUM(""U_QuantityBaseUnit"") AS ""U_QuantityBaseUnit"", ""U_BatchNumber"", ""U_SerialNumber"", ""U_AbsEntry"", ""U_BaseDocEntry"", ""U_BaseDocLineNum"", ""U_BaseDocType"", ""U_Picker"", ""U_WMSLineNum"", ""U_PickListDate"", ""U_CardCode"", ""U_Courier"", ""U_BinAbs"", ""U_MaxQuantityBaseUnit"", ""U_NewSUMaster"", ""U_OldSUMaster"", ""U_RootSU"", ""U_PickAndPackEntry"", ""U_PickAndPackLineNum""
FROM ""@CT_WMS_OSUA"" 
WHERE  ""U_BaseDocEntry"" = @U_BaseDocEntry and ""U_BaseDocType"" = @U_BaseDocType 
GROUP BY ""Code"", ""U_TransactionId"", ""U_ActionState"", ""U_ActionStatus"", ""U_ActionType"", ""U_SUCode"", ""U_ItemCode"", ""U_BatchNumber"", ""U_SerialNumber"", ""U_AbsEntry"", ""U_BaseDocEntry"", ""U_BaseDocLineNum"", ""U_BaseDocType"", ""U_Picker"", ""U_WMSLineNum"", ""U_PickListDate"", ""U_CardCode"", ""U_Courier"", ""U_BinAbs"", ""U_MaxQuantityBaseUnit"", ""U_NewSUMaster"", ""U_OldSUMaster"", ""U_RootSU"", ""U_PickAndPackEntry"", ""U_PickAndPackLineNum""
ORDER BY ""Code"" "
            };
            // Parameter names carry the U_ prefix to match the @U_BaseDocEntry and @U_BaseDocType
            // placeholders in the text.
            queryMgr.AddParameter("U_BaseDocEntry", BaseDocEntry);
            queryMgr.AddParameter("U_BaseDocType", BaseDocType);
            return queryMgr.Execute(token);
        }

        /// <summary>
        /// Code is left out of the GROUP BY and MIN(Code) stands in for the merged rows, so rows
        /// alike in every other column collapse into one with their quantities summed. HAVING then
        /// drops groups that net to zero unless the action type is 'Create'. Example: rows with
        /// quantities 5 and -5 for the same SU and item sum to 0 and vanish, but a 'Create' group
        /// summing to 0 stays. ORDER BY 1 sorts on the MIN(Code) column.
        /// </summary>
        public CTRecordset GetByTransactionGroupped(string token, int pickAndPackDocEntry)
        {
            var queryMgr = new QueryManager()
            {
                CommandText = @"SELECT MIN(""Code"") AS ""Code"", ""U_TransactionId"", ""U_ActionState"", ""U_ActionStatus"", ""U_ActionType"", ""U_SUCode"", ""U_ItemCode"", SUM(""U_QuantityBaseUnit"") AS ""U_QuantityBaseUnit"", ""U_BatchNumber"", ""U_SerialNumber"", ""U_AbsEntry"", ""U_BaseDocEntry"", ""U_BaseDocLineNum"", ""U_BaseDocType"", ""U_Picker"", ""U_WMSLineNum"", ""U_PickListDate"", ""U_CardCode"", ""U_Courier"", ""U_BinAbs"", ""U_MaxQuantityBaseUnit"", ""U_NewSUMaster"", ""U_OldSUMaster"", ""U_RootSU"", ""U_PickAndPackEntry"", ""U_PickAndPackLineNum"" 
FROM ""@CT_WMS_OSUA"" 
WHERE ""U_PickAndPackEntry"" = @PickAndPackEntry AND ""U_ActionStatus"" = 'Completed'
GROUP BY ""U_TransactionId"", ""U_ActionState"", ""U_ActionStatus"", ""U_ActionType"", ""U_SUCode"", ""U_ItemCode"", ""U_BatchNumber"", ""U_SerialNumber"", ""U_AbsEntry"", ""U_BaseDocEntry"", ""U_BaseDocLineNum"", ""U_BaseDocType"", ""U_Picker"", ""U_WMSLineNum"", ""U_PickListDate"", ""U_CardCode"", ""U_Courier"", ""U_BinAbs"", ""U_MaxQuantityBaseUnit"", ""U_NewSUMaster"", ""U_OldSUMaster"", ""U_RootSU"", ""U_PickAndPackEntry"", ""U_PickAndPackLineNum""
HAVING SUM(""U_QuantityBaseUnit"") != 0 OR ""U_ActionType"" = 'Create'
ORDER BY 1"
            };
            queryMgr.AddParameter("PickAndPackEntry", pickAndPackDocEntry);
            return queryMgr.Execute(token);
        }

        /// <summary>
        /// Grouped form filtered to one SU code with the same COALESCE rule as the ungrouped
        /// overload. Its grouping, HAVING and ordering match the overload above.
        /// </summary>
        public CTRecordset GetByTransactionGroupped(string token, string SUCode, int pickAndPackDocEntry)
        {
            var queryMgr = new QueryManager()
            {
                CommandText = @"SELECT MIN(""Code"") AS ""Code"", ""U_TransactionId"", ""U_ActionState"", ""U_ActionStatus"", ""U_ActionType"", ""U_SUCode"", ""U_ItemCode"", SUM(""U_QuantityBaseUnit"") AS ""U_QuantityBaseUnit"", ""U_BatchNumber"", ""U_SerialNumber"", ""U_AbsEntry"", ""U_BaseDocEntry"", ""U_BaseDocLineNum"", ""U_BaseDocType"", ""U_Picker"", ""U_WMSLineNum"", ""U_PickListDate"", ""U_CardCode"", ""U_Courier"", ""U_BinAbs"", ""U_MaxQuantityBaseUnit"", ""U_NewSUMaster"", ""U_OldSUMaster"", ""U_RootSU"", ""U_PickAndPackEntry"", ""U_PickAndPackLineNum""
FROM ""@CT_WMS_OSUA"" 
WHERE COALESCE(""U_RootSU"", ""U_SUCode"") = @SUCode and ""U_PickAndPackEntry"" = @PickAndPackEntry AND ""U_ActionStatus"" = 'Completed'
GROUP BY ""U_TransactionId"", ""U_ActionState"", ""U_ActionStatus"", ""U_ActionType"", ""U_SUCode"", ""U_ItemCode"", ""U_BatchNumber"", ""U_SerialNumber"", ""U_AbsEntry"", ""U_BaseDocEntry"", ""U_BaseDocLineNum"", ""U_BaseDocType"", ""U_Picker"", ""U_WMSLineNum"", ""U_PickListDate"", ""U_CardCode"", ""U_Courier"", ""U_BinAbs"", ""U_MaxQuantityBaseUnit"", ""U_NewSUMaster"", ""U_OldSUMaster"", ""U_RootSU"", ""U_PickAndPackEntry"", ""U_PickAndPackLineNum""
HAVING SUM(""U_QuantityBaseUnit"") != 0 OR ""U_ActionType"" = 'Create'
ORDER BY 1"
            };
            queryMgr.AddParameter("SUCode", SUCode);
            queryMgr.AddParameter("PickAndPackEntry", pickAndPackDocEntry);
            return queryMgr.Execute(token);
        }

        public string GetKeyFromInventoryRegister(string token, int trgDocType, int trgDocEnt)
        {
            var irKey = string.Empty;
            var queryMgr = new QueryManager();
            queryMgr.SimpleTableName = "@CT_WMS_OIRG";
            queryMgr.SetSimpleResultFields("Code");
            queryMgr.SetSimpleWhereFields("U_TrgDocEnt", "U_TrgDocType");

            // Values are passed in the order the where fields were listed, entry before type,
            // which is the reverse of this method's parameter order.
            using (var cTRecordset = queryMgr.ExecuteSimpleParameters(token, trgDocEnt, trgDocType))
            {
                if (cTRecordset.RecordCount > 0)
                    irKey = cTRecordset.Fields.Item(0).Value;
            }
            return irKey;
        }

        /// <summary>
        /// Returns the highest U_LplLineId for a register code and LPL code. Null codes are sent as
        /// empty strings.
        /// </summary>
        public int GetMAXIRG1LplLine(string token, string irCode, string suCode)
        {
            var lineNum = -1;
            var queryMgr = new QueryManager();
            queryMgr.CommandText = @"SELECT MAX(""U_LplLineId"") FROM ""@CT_WMS_IRG1"" WHERE ""Code"" = @IrCode AND ""U_LplCode"" = @LplCode";
            queryMgr.AddParameter("IrCode", irCode ?? string.Empty);
            queryMgr.AddParameter("LplCode", suCode ?? string.Empty);
            // MAX without GROUP BY yields one row even when nothing matches, so the -1 default is
            // kept only when the recordset reports no rows.
            using (var cTRecordset = queryMgr.Execute(token))
            {
                if (cTRecordset.RecordCount > 0)
                    lineNum = cTRecordset.Fields.Item(0).Value;
            }
            return lineNum;
        }

        internal int GetIRG1ExistingLineNum(string token, string irCode, string itemCode, string batchNumber, string serialNumber, string lplCode, string direction)
        {
            var lineNum = -1;
            var queryMgr = new QueryManager();
            var queryString = @"SELECT ""LineId"" FROM ""@CT_WMS_IRG1"" WHERE ""Code"" = @IrCode AND ""U_LplCode"" = @LplCode AND ""U_ItemCode"" = @ItemCode";
            queryMgr.AddParameter("IrCode", irCode ?? string.Empty);
            queryMgr.AddParameter("LplCode", lplCode ?? string.Empty);
            queryMgr.AddParameter("ItemCode", itemCode ?? string.Empty);
            // A batch number wins over a serial number, and both are compared against the same
            // U_DistNumber column. With neither set, U_DistNumber is not filtered, and with no
            // ORDER BY the first row the database returns decides the result.
            if (!string.IsNullOrEmpty(batchNumber))
            {
                queryString += @" AND ""U_DistNumber"" = @DistNumber";
                queryMgr.AddParameter("DistNumber", batchNumber);
            }
            else if (!string.IsNullOrEmpty(serialNumber))
            {
                queryString += @" AND ""U_DistNumber"" = @DistNumber";
                queryMgr.AddParameter("DistNumber", serialNumber);
            }
            // A null or empty direction leaves U_Direction unfiltered.
            if (!string.IsNullOrEmpty(direction))
            {
                queryString += @" AND ""U_Direction"" = @Direction";
                queryMgr.AddParameter("Direction", direction);
            }
            // CommandText is set only after every clause is appended, since the text is built up
            // conditionally.
            queryMgr.CommandText = queryString;
            using (var cTRecordset = queryMgr.Execute(token))
            {
                if (cTRecordset.RecordCount > 0)
                    lineNum = cTRecordset.Fields.Item(0).Value;
            }
            return lineNum;
        }

        internal int GetSTU1ExistingLineNumber(string token, string code, string itemCode, string batchNumber, string serialNumber, int SnOrBtnAbs)
        {
            var lineNum = -1;
            var queryMgr = new QueryManager();
            var stringBuilder = new StringBuilder();
            // The inner select is limited to the code before numbering, so row numbers count only
            // that code's lines and gaps in LineId do not shift them.
            stringBuilder.Append(@"SELECT S0.""rn"" FROM (select ROW_NUMBER() OVER (PARTITION BY ""Code"" ORDER BY ""LineId"") as ""rn"", ""U_ItemCode"", ""U_DistNumber"", ""U_SnOrBtnAbs"" from ""@CT_WMS_STU1"" WHERE ""Code"" = @Code) AS S0 WHERE S0.""U_ItemCode"" = @ItemCode");
            queryMgr.AddParameter("Code", code ?? string.Empty);
            queryMgr.AddParameter("ItemCode", itemCode ?? string.Empty);
            // Batch number takes precedence over serial number, as in GetIRG1ExistingLineNum.
            if (!string.IsNullOrEmpty(batchNumber))
            {
                stringBuilder.Append(@" AND S0.""U_DistNumber"" = @DistNumber");
                queryMgr.AddParameter("DistNumber", batchNumber);
            }
            else if (!string.IsNullOrEmpty(serialNumber))
            {
                stringBuilder.Append(@" AND S0.""U_DistNumber"" = @DistNumber");
                queryMgr.AddParameter("DistNumber", serialNumber);
            }
            // Zero means no filter on U_SnOrBtnAbs. A nonzero value is written into the SQL text
            // as a quoted literal rather than added as a parameter.
            if (SnOrBtnAbs != 0)
                stringBuilder.Append($@" AND S0.""U_SnOrBtnAbs"" = '{SnOrBtnAbs}'");
            queryMgr.CommandText = stringBuilder.ToString();
            using (var cTRecordset = queryMgr.Execute(token))
            {
                if (cTRecordset.RecordCount > 0)
                    lineNum = (int)cTRecordset.Fields.Item(0).Value - 1;
            }

            return lineNum;
        }
    }
}
