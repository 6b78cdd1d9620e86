/*
 * Answers item and ProcessForce lookups through one pattern: each method builds its own
 * QueryManager, sets a table, result fields and where fields, then runs ExecuteSimpleParameters
 * with the token first and one value per where field in the same order. Results are read from a
 * CTRecordset that is disposed by the using block. No state is shared between calls. Flag checks
 * compare columns with "Y", name lookups fall back to an empty string, and configuration readers
 * map single-letter codes onto ReceiptEvaluationType.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        /// <summary>
        /// Copies the three quantity columns of the matching item row into the caller's variables.
        /// The method does not check RecordCount first. Because the parameters are ref, callers
        /// must pass variables that are already assigned.
        /// </summary>
        public static void GetMinMaxQty(string Token, string ItemCOde, ref double minOrderQty, ref double maxOrderQty, ref double ordrMultiQty)
        {
            QueryManager QM = new QueryManager();
            QM.SimpleTableName = "OITM";
            QM.SetSimpleResultFields(new string[] { "MinOrdrQty", "U_MaxOrdrQty", "OrdrMulti" });
            QM.SetSimpleWhereFields(new string[] { "ItemCode" });        
            using (CTRecordset RS = QM.ExecuteSimpleParameters(Token, ItemCOde))
            {
                minOrderQty = RS.Fields.Item("MinOrdrQty").Value;
                maxOrderQty = RS.Fields.Item("U_MaxOrdrQty").Value;
                ordrMultiQty = RS.Fields.Item("OrdrMulti").Value;
            }
        }

        public static bool IsStockItem(string Token, string ItemCode)
        {
            QueryManager QM = new QueryManager();
            QM.SimpleTableName = "OITM";
            QM.SetSimpleWhereFields(new string[] { "ItemCode" });
            QM.SetSimpleResultFields(new string[] { "InvntItem" });

            using (CTRecordset RS = QM.ExecuteSimpleParameters(Token, ItemCode))
            {
                // Index 0 is the only result field, InvntItem. Any value other than "Y" yields
                // false.
                return RS.Fields.Item(0).Value == "Y";
            }
        }

        public static bool IsNotStockAndPPurchaseItem(string Token, string ItemCode)
        {
            QueryManager QM = new QueryManager();
            QM.SimpleTableName = "OITM";
            QM.SetSimpleWhereFields(new string[] { "ItemCode" });
            QM.SetSimpleResultFields(new string[] { "PrchseItem", "InvntItem" });

            using (CTRecordset RS = QM.ExecuteSimpleParameters(Token, ItemCode))
            {
                // Indexes follow the SetSimpleResultFields order: 0 is PrchseItem and 1 is
                // InvntItem. For example, PrchseItem "Y" with InvntItem "N" gives true, while
                // "Y"/"Y" or "N"/"N" give false.
                return (RS.Fields.Item(0).Value == "Y" && RS.Fields.Item(1).Value != "Y");
            }
        }
        public static bool IsurchaseItem(string Token, string ItemCode)
        {
            QueryManager QM = new QueryManager();
            QM.SimpleTableName = "OITM";
            QM.SetSimpleWhereFields(new string[] { "ItemCode" });
            QM.SetSimpleResultFields(new string[] { "PrchseItem" });

            using (CTRecordset RS = QM.ExecuteSimpleParameters(Token, ItemCode))
            {
                return RS.Fields.Item(0).Value == "Y";
            }
        }

        /// <summary>
        /// True when at least one header row matches both the item code and the revision. Only the
        /// row count is used, not the returned Code.
        /// </summary>
        public static bool IsBom(string token, string Itemcode, string Revision)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OBOM";
            qm.SetSimpleResultFields(new string[] { "Code" });
            qm.SetSimpleWhereFields(new string[] { "U_ItemCode", "U_Revision" });
            using (CTRecordset RS =qm.ExecuteSimpleParameters(token, Itemcode, Revision))
            {
                if (RS.RecordCount > 0) return true;            
            }
            return false;
        }

        /// <summary>
        /// Searches the header table and then four related tables with the same QueryManager. It
        /// returns true at the first table that has a match, so later tables are queried only when
        /// earlier ones come back empty.
        /// </summary>
        public static bool IsRevisionUsedInBOM(string token, string Itemcode, string Revision)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OBOM";
            qm.SetSimpleResultFields(new string[] { "Code" });
            qm.SetSimpleWhereFields(new string[] { "U_ItemCode", "U_Revision" });
            using (CTRecordset RS = qm.ExecuteSimpleParameters(token, Itemcode, Revision))
            {
                if (RS.RecordCount > 0) return true;
            }

            // Only the table name changes here. The result and where fields set above still apply,
            // so every table queried must have Code, U_ItemCode and U_Revision columns.
            qm.SimpleTableName = "@CT_PF_BOM1";
            using (CTRecordset RS = qm.ExecuteSimpleParameters(token, Itemcode, Revision))
            {
                if (RS.RecordCount > 0) return true;
            }

            qm.SimpleTableName = "@CT_PF_BOM4";
            using (CTRecordset RS = qm.ExecuteSimpleParameters(token, Itemcode, Revision))
            {
                if (RS.RecordCount > 0) return true;
            }

            qm.SimpleTableName = "@CT_PF_BOM3";
            using (CTRecordset RS = qm.ExecuteSimpleParameters(token, Itemcode, Revision))
            {
                if (RS.RecordCount > 0) return true;
            }

            qm.SimpleTableName = "@CT_PF_BOM5";
            using (CTRecordset RS = qm.ExecuteSimpleParameters(token, Itemcode, Revision))
            {
                if (RS.RecordCount > 0) return true;
            }

            return false;
        }

        public static string GetReworkReasonName(string Token, string Code)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_ORWRS";
            qm.SetSimpleResultFields(new string[] { "Name" });
            qm.SetSimpleWhereFields(new string[] { "Code" });
            using (CTRecordset RS = qm.ExecuteSimpleParameters(Token, Code))
            {
                // A missing code returns an empty string, not null, so callers cannot tell an
                // unknown code from a stored blank name.
                if (RS.RecordCount == 0) { return ""; }
                return RS.Fields.Item("Name").Value;
            }
        }

        public static string GetScrapReasonName(string Token, string Code)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OSCRS";
            qm.SetSimpleResultFields(new string[] { "Name" });
            qm.SetSimpleWhereFields(new string[] { "Code" });
            using (CTRecordset RS = qm.ExecuteSimpleParameters(Token, Code))
            {
                if (RS.RecordCount == 0) { return ""; }
                return RS.Fields.Item("Name").Value;
            }
        }

        /// <summary>
        /// Unlike the other methods, the token comes last in this signature, but it is still passed
        /// first to the query. The item code and revision code fill U_ParentItemCode and U_Code in
        /// that order.
        /// </summary>
        public static string GetRevisionName(string itemcode, string revisionCode, string Token)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_IDT1";
            qm.SetSimpleResultFields(new string[] { "U_Description" });
            qm.SetSimpleWhereFields(new string[] { "U_ParentItemCode", "U_Code" });
            using (CTRecordset RS = qm.ExecuteSimpleParameters(Token, itemcode, revisionCode))
            {
                if (RS.RecordCount == 0) { return ""; }
                return RS.Fields.Item("U_Description").Value;
            }
        }

        /// <summary>
        /// No where fields are set, so the value comes from the recordset's current configuration
        /// row.
        /// </summary>
        public static ReceiptEvaluationType GetReceiptReevaluationType(string Token)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_CONFIG";
            qm.SetSimpleResultFields(new string[] { "U_EvalType" });
            using (CTRecordset RS = qm.ExecuteSimpleParameters(Token))
            {
                // Only "I" and "D" are recognised. Any other value, including an empty string or a
                // null cast to string, falls through to Costing.
                switch ((string)RS.Fields.Item("U_EvalType").Value) 
                {
                    case "I":
                        return ReceiptEvaluationType.ItemCosting;
                    case "D":
                        return ReceiptEvaluationType.Dynamic;
                    default:
                        return ReceiptEvaluationType.Costing;
                }
            }
        }
       
        public static ReceiptEvaluationType GetScrapReevaluationType(string Token)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_CONFIG";
            qm.SetSimpleResultFields(new string[] { "U_SCEvalType" });
            using (CTRecordset RS = qm.ExecuteSimpleParameters(Token))
            {
                // Scrap evaluation recognises only "I". A "D" that would mean Dynamic for receipts
                // maps to Costing here.
                switch ((string)RS.Fields.Item("U_SCEvalType").Value)
                {
                    case "I":
                        return ReceiptEvaluationType.ItemCosting;
                    default:
                        return ReceiptEvaluationType.Costing;
                }
            }
        }
    }
}
