using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries.CostingQueries;
namespace CylaLia.ProcessForce.API.Tools
{
    public class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        #region Evaluation Type

        /// <summary>
        /// Pobiera typ wyceny produktu koprodukowanego, odpadu i finalnego produktu
        /// </summary>
        /// <param name="coproduct">Enum, typ wyceny produktu koprodukowanego</param>
        /// <param name="scrap">Enum, typ wyceny odpadu</param>
        /// <param name="finalGood">Enum, typ wyceny finalnego produktu</param>
        public static bool GetReevaluationTypes(string Token, out Enumerators.ReceiptEvaluationType coproduct, out Enumerators.ReceiptEvaluationType scrap, out Enumerators.ReceiptEvaluationType finalGood)
        {
            // Only the first row of @CT_PF_CONFIG is read. Any value other than the listed codes,
            // including null, falls to Costing. Only the final good accepts "D" for Dynamic. This
            // method always returns true.
            QueryManager UQueryManager = new QueryManager { SimpleTableName = "@CT_PF_CONFIG" };
            UQueryManager.SetSimpleResultFields("U_CPEvalType", "U_SCEvalType", "U_EvalType");

            using (Core.DI.Database.CTRecordset recordset = UQueryManager.ExecuteSimpleParameters(Token))
            {
                switch ((string)recordset.Fields.Item("U_CPEvalType").Value)
                {
                    case "I":
                        coproduct = Enumerators.ReceiptEvaluationType.ItemCosting;
                        break;
                    default:
                        coproduct = Enumerators.ReceiptEvaluationType.Costing;
                        break;
                }

                switch ((string)recordset.Fields.Item("U_SCEvalType").Value)
                {
                    case "I":
                        scrap = Enumerators.ReceiptEvaluationType.ItemCosting;
                        break;
                    default:
                        scrap = Enumerators.ReceiptEvaluationType.Costing;
                        break;
                }
                switch ((string)recordset.Fields.Item("U_EvalType").Value)
                {
                    case "I":
                        finalGood = Enumerators.ReceiptEvaluationType.ItemCosting;
                        break;
                    case "D":
                        finalGood = Enumerators.ReceiptEvaluationType.Dynamic;
                        break;
                    default:
                        finalGood = Enumerators.ReceiptEvaluationType.Costing;
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Pobiera typ wyceny produktu koprodukowanego
        /// </summary>
        public static Enumerators.ReceiptEvaluationType GetCoproductReevaluationType(string Token)
        {
            QueryManager UQueryManager = new QueryManager { SimpleTableName = "@CT_PF_CONFIG" };
            UQueryManager.SetSimpleResultFields("U_CPEvalType");

            using (Core.DI.Database.CTRecordset recordset = UQueryManager.ExecuteSimpleParameters(Token))
            {
                // This mapping must stay in step with the coproduct switch in
                // GetReevaluationTypes.
                switch ((string)recordset.Fields.Item("U_CPEvalType").Value)
                {
                    case "I":
                        return Enumerators.ReceiptEvaluationType.ItemCosting;
                    default:
                        return Enumerators.ReceiptEvaluationType.Costing;
                }
            }
        }
        #endregion


        public static bool CopyClassificationFromManufacturingOrder(string token)
        {
            QueryManager UQueryManager = new QueryManager() { SimpleTableName = "@CT_PF_CONFIG" };
            UQueryManager.SetSimpleResultFields("U_CopyClsfPickRcpt");

            using (Core.DI.Database.CTRecordset resultRecordset = UQueryManager.ExecuteSimpleParameters(token))
            {
                var copySetting = resultRecordset.Fields.Item("U_CopyClsfPickRcpt").Value.ToString();
                // Only the exact value "Y" turns copying on. Any other value, including "y", turns
                // it off.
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
            // FIFO is the fallback for an empty item code and for an item that has no row.
            if (string.IsNullOrEmpty(itemCode)) return Enumerators.BatchQueueType.FIFO;
            using (Core.DI.Database.CTRecordset resultRecordset = Queries.Query.SystemQueries.GetItemBatchQueue(Token, itemCode))
            {
                if (resultRecordset.RecordCount == 0) return Enumerators.BatchQueueType.FIFO;
                // Column 0 is read by position, so the queue type must stay the first column
                // returned by GetItemBatchQueue.
                var bqType = ((string)resultRecordset.Fields.Item(0).Value);
                // Codes are compared ignoring case: "E" maps to FEFO, "M" to FMFO, and any other
                // value to FIFO.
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
            // The where fields pair with the parameters by position: item code first, then the
            // batch number.
            UQueryManager.SetSimpleWhereFields("U_ItemCode", "U_DistNumber");

            using (Core.DI.Database.CTRecordset resultRecordset = UQueryManager.ExecuteSimpleParameters(token, itemCode, batch))
            {
                int recordCount = resultRecordset.RecordCount;
                if (recordCount == 0)
                {
                    // An empty string, not null, means no batch details row exists for this item
                    // and batch.
                    return "";
                }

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

            using (Core.DI.Database.CTRecordset resultRecordset = UQueryManager.ExecuteSimpleParameters(token, itemCode, sysNumber))
            {
                int recordCount = resultRecordset.RecordCount;
                if (recordCount == 0)
                {
                    // 0 means no serial number matches; callers cannot tell it apart from a stored
                    // AbsEntry of 0.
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
            // The result stays true unless the DfltWH value read for the item is null or empty.
            bool resultFlag = true;
            QueryManager UQueryManager = new QueryManager() { SimpleTableName = "OITM" };
            UQueryManager.SetSimpleResultFields("DfltWH");
            UQueryManager.SetSimpleWhereFields("ItemCode");

            using (Core.DI.Database.CTRecordset resultRecordset = UQueryManager.ExecuteSimpleParameters(Token, itemCode))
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
                var RevCode = ProcessForce.API.Tools.ItemUtils.Technology.GetBomCode(token, itemCode, revCode);
                // A revision counts as usable when GetBomCode returns a non-empty code for the
                // item and revision.
                return !string.IsNullOrEmpty(RevCode);
            }
            catch (Exception e)
            {
                // The new exception carries the original message with a prefix. The original
                // exception is not attached as the inner exception.
                throw new Exception($"Revision usability checking failure: {e.Message}");
            }

        }

        public static bool ExistsItemIngredientMasterData(string token, string Itemcode, string Revision)
        {
            QueryManager UQueryManager = new QueryManager() { SimpleTableName = "@CT_PF_OIID" };
            UQueryManager.SetSimpleResultFields("U_ItemCode");
            UQueryManager.SetSimpleWhereFields("U_ItemCode", "U_Revision");
            using (Core.DI.Database.CTRecordset recordset = UQueryManager.ExecuteSimpleParameters(token, Itemcode, Revision))
            {
                // True when at least one ingredient row exists for the item and revision pair.
                return recordset.RecordCount > 0;
            }
        }

        public static double GetItemCostForCostCategory000(string token, string itemCode, string revCode, string whsCode)
        {
            // 0 is returned for any empty input and for a missing cost row, so callers cannot tell
            // a zero cost from a missing one. Only the first row's U_TCTotal is used.
            if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(revCode) || string.IsNullOrEmpty(whsCode)) return 0;
            var bmCostQuery = new CostingBaseQueries();
            using (var recordset = bmCostQuery.GetItemCostForCostCategory000(token, itemCode, revCode,whsCode))
            {
                if (recordset.RecordCount == 0)
                {
                    return 0;
                }
                // GetDoublePrcesision parses with the invariant culture and NumberStyles.Any, so
                // "1234.5" gives 1234.5. A comma is read as a thousands separator, so "12,5" gives
                // 125, not 12.5. Text that does not parse, or null, gives 0.
                return GetDoublePrcesision(recordset.Fields.Item("U_TCTotal").Value);
            };
        }

        public static double GetDoublePrcesision(string strProperty)
        {
            double dPropertyValue = 0d;
            try
            {
                // The return value of TryParse is ignored, so on failure the result keeps the 0
                // set by TryParse rather than raising an error.
                double.TryParse(strProperty, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out dPropertyValue);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }

            return dPropertyValue;
        }
       
        public static int GetItemGroupCode(string token, string itemCode)
        {
            QueryManager UQueryManager = new QueryManager() { SimpleTableName = "OITM" };
            UQueryManager.SetSimpleResultFields("ItmsGrpCod");
            UQueryManager.SetSimpleWhereFields("ItemCode");

            using (Core.DI.Database.CTRecordset resultRecordset = UQueryManager.ExecuteSimpleParameters(token, itemCode))
            {
                int recordCount = resultRecordset.RecordCount;
                if (recordCount == 0)
                {
                    // 0 stands for an unknown item code.
                    return 0;
                }

                return (int)resultRecordset.Fields.Item("ItmsGrpCod").Value;
            }
        }

        public static System.Collections.Generic.List<CodeDescriptionContainer> GetItemGroups(string token)
        {

            QueryManager UQueryManager = new QueryManager() { SimpleTableName = "OITB" };
            UQueryManager.SetSimpleResultFields("ItmsGrpCod", "ItmsGrpNam");

            using (Core.DI.Database.CTRecordset resultRecordset = UQueryManager.ExecuteSimpleParameters(token))
            {
                int recordCount = resultRecordset.RecordCount;
                if (recordCount == 0)
                {
                    // A table with no groups yields an empty list, never null.
                    return new System.Collections.Generic.List<CodeDescriptionContainer>();
                }
                System.Collections.Generic.List<CodeDescriptionContainer> resultList = new System.Collections.Generic.List<CodeDescriptionContainer>();

                // The loop is bounded by RecordCount and advances with MoveNext after each row.
                // Rows are added in the order the query returns them.
                for (int i = 0; i < recordCount; i++)
                {
                    resultList.Add(new CodeDescriptionContainer(resultRecordset.Fields.Item("ItmsGrpCod").Value.ToString(), resultRecordset.Fields.Item("ItmsGrpNam").Value));
                    resultRecordset.MoveNext();
                }



                return resultList;
            }
        }
    }
}
