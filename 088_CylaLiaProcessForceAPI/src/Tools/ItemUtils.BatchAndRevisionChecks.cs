/*
 * Reads item, batch, serial and configuration data and reduces each result to a single flag, code,
 * number or enum value. Most methods build a one-table QueryManager query, bind the connection
 * token plus key values, and read the first row of the returned CTRecordset. Others hand off to
 * SystemQueries, CostingBaseQueries or Technology.GetBomCode. Every method is static, keeps only
 * local state and disposes its recordset in a using block, so calls can come in any order.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries.CostingQueries;
namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public static bool CopyClassificationFromManufacturingOrder(string token)
        {
            // No where fields are set, so the token is the only parameter and the setting is taken
            // from the first row the config table returns.
            QueryManager UQueryManager = new QueryManager() { SimpleTableName = "@CT_PF_CONFIG" };
            UQueryManager.SetSimpleResultFields("U_CopyClsfPickRcpt");

            using (CTRecordset resultRecordset = UQueryManager.ExecuteSimpleParameters(token))
            {
                var copySetting = resultRecordset.Fields.Item("U_CopyClsfPickRcpt").Value.ToString();
                // Only an exact uppercase "Y" yields true; "y", "N" or an empty value all yield
                // false.
                if (copySetting == "Y") return true;
                else return false;
            }
        }

        /// <summary>
        /// Pobranie rodzaju kolejki LOT dla produktu
        /// </summary>
        /// <param name="Token">Connection Token</param>
        /// <param name="itemCode">Kolejkowany produkt</param>
        public static Enumerators.BatchQueueType GetBatchQueueType(string Token, string itemCode)
        {
            // An empty item code skips the query and falls back to FIFO, the same default used
            // when no row or an unknown code comes back.
            if (string.IsNullOrEmpty(itemCode)) return Enumerators.BatchQueueType.FIFO;
            using (CTRecordset resultRecordset = Queries.Query.SystemQueries.GetItemBatchQueue(Token, itemCode))
            {
                if (resultRecordset.RecordCount == 0) return Enumerators.BatchQueueType.FIFO;
                var bqType = ((string)resultRecordset.Fields.Item(0).Value);
                // Comparison ignores case, so "e" also gives FEFO and "m" gives FMFO; any other
                // letter falls through to FIFO.
                if (bqType.Equals("E", StringComparison.InvariantCultureIgnoreCase)) return Enumerators.BatchQueueType.FEFO;
                else if (bqType.Equals("M", StringComparison.InvariantCultureIgnoreCase)) return Enumerators.BatchQueueType.FMFO;
                else return Enumerators.BatchQueueType.FIFO;

            }
        }

        /// <summary>
        /// Pobranie wartości pola "Code" na podstawie numeru LOT'a
        /// Na podstawie tabeli @CT_PF_OABT
        /// </summary>
        public static string GetAdditionalBatchDetailsTableCode(string token, string itemCode, string batch)
        {
            QueryManager UQueryManager = new QueryManager() { SimpleTableName = "@CT_PF_OABT" };
            UQueryManager.SetSimpleResultFields("Code");
            // Where fields bind to the later ExecuteSimpleParameters arguments in order: itemCode
            // to U_ItemCode, batch to U_DistNumber.
            UQueryManager.SetSimpleWhereFields("U_ItemCode", "U_DistNumber");

            using (CTRecordset resultRecordset = UQueryManager.ExecuteSimpleParameters(token, itemCode, batch))
            {
                int recordCount = resultRecordset.RecordCount;
                if (recordCount == 0)
                {
                    // An empty string, not null, marks a batch with no additional-details row, so
                    // callers must test for "".
                    return "";
                }

                // If several rows match, the Code of the first row is returned.
                return (string)resultRecordset.Fields.Item("Code").Value;
            }
        }

        /// <summary>
        /// Pobranie wartości pola "AbsEntry" na podstawie numeru seryjnego oraz kodu produktu
        /// Na podstawie tabeli OSRN
        /// </summary>
        public static int GetSerialAbsEntryCode(string token, string itemCode, int sysNumber)
        {
            QueryManager UQueryManager = new QueryManager() { SimpleTableName = "OSRN" };
            UQueryManager.SetSimpleResultFields("AbsEntry");
            UQueryManager.SetSimpleWhereFields("ItemCode", "SysNumber");

            // Serial is matched by its integer SysNumber; a result of 0 means no matching serial
            // row was found.
            using (CTRecordset resultRecordset = UQueryManager.ExecuteSimpleParameters(token, itemCode, sysNumber))
            {
                int recordCount = resultRecordset.RecordCount;
                if (recordCount == 0)
                {
                    return 0;
                }

                return (int)resultRecordset.Fields.Item("AbsEntry").Value;
            }
        }






        
        /// <summary>
        /// Metoda sprawdza czy dla danego produktu jest zdefiniowany Domyślny Magazyn.
        /// W przypadku gdy magazyn nie jest zdefiniowany - zwraca false 
        /// </summary>
        public static bool CheckDefaultWarehouse(string Token, string itemCode)
        {
            // Starts true and turns false only when DfltWH comes back empty, so an item with any
            // warehouse code set passes.
            bool resultFlag = true;
            QueryManager UQueryManager = new QueryManager() { SimpleTableName = "OITM" };
            UQueryManager.SetSimpleResultFields("DfltWH");
            UQueryManager.SetSimpleWhereFields("ItemCode");

            using (CTRecordset resultRecordset = UQueryManager.ExecuteSimpleParameters(Token, itemCode))
            {
                if (string.IsNullOrEmpty(resultRecordset.Fields.Item("DfltWH").Value))
                {
                    resultFlag = false;
                }
            }

            return resultFlag;
        }

        public static bool CheckRevisionUsability(string token, string itemCode, string revCode)
        {
            try
            {
                // A revision counts as usable when a BOM code exists for this item and revision
                // pair.
                var RevCode = ProcessForce.API.Tools.ItemUtils.Technology.GetBomCode(token, itemCode, revCode);
                return !string.IsNullOrEmpty(RevCode);
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a plain Exception whose message is the prefix
                // followed by the original message text.
                throw new Exception($"Revision usability checking failure: {e.Message}");
            }

        }

        public static bool ExistsItemIngredientMasterData(string token, string Itemcode, string Revision)
        {
            QueryManager UQueryManager = new QueryManager() { SimpleTableName = "@CT_PF_OIID" };
            UQueryManager.SetSimpleResultFields("U_ItemCode");
            UQueryManager.SetSimpleWhereFields("U_ItemCode", "U_Revision");
            using (CTRecordset recordset = UQueryManager.ExecuteSimpleParameters(token, Itemcode, Revision))
            {
                // Only existence matters; the selected U_ItemCode value itself is never read.
                return recordset.RecordCount > 0;
            }
        }

        public static double GetItemCostForCostCategory000(string token, string itemCode, string revCode, string whsCode)
        {
            // A missing item, revision or warehouse returns 0 without querying, the same value as
            // a missing cost row, so callers cannot tell the two apart.
            if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(revCode) || string.IsNullOrEmpty(whsCode)) return 0;
            var bmCostQuery = new CostingBaseQueries();
            using (var recordset = bmCostQuery.GetItemCostForCostCategory000(token, itemCode, revCode,whsCode))
            {
                if (recordset.RecordCount == 0)
                {
                    return 0;
                }
                // U_TCTotal from the first row is passed through GetDoublePrcesision to produce
                // the returned double.
                return GetDoublePrcesision(recordset.Fields.Item("U_TCTotal").Value);
            };
        }
    }
}
