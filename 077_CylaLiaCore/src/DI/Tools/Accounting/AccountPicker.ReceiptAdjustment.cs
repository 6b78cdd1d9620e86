/*
 * Resolves an item's receipt-adjustment supplementary account and checks whether an account code
 * is postable. The three-argument lookup reads the item's GLMethod, item group and default
 * warehouse from OITM. It then reads U_RecAdjSuppAcct from the group, item-warehouse or warehouse
 * table, depending on GLMethod. The five-argument overload uses the production transaction type
 * for Token to choose between the component and master item, then delegates to it. Both lookups
 * return an empty string rather than throwing.
 */
using CylaLia.Core.DI.Database;
using System;

namespace CylaLia.Core.DI.Tools.Accounting
{
    public partial class AccountPicker
    {
        public static string GetReceiptAdjustmentSupplementaryAccount(string MasterItemCode, string MasterWhsCode, string ItemCode, string whsCode, string Token)
        {
            // Only the Component and MasterItem types yield an account; any other type returns an
            // empty string.
            switch (GetproductionTransactionType(Token))
            {
                case ProductionWipType.Component:
                    return GetReceiptAdjustmentSupplementaryAccount(ItemCode, whsCode, Token);

                case ProductionWipType.MasterItem:
                    return GetReceiptAdjustmentSupplementaryAccount(MasterItemCode, MasterWhsCode, Token);

                default:
                    return "";
            }
        }

        public static string GetReceiptAdjustmentSupplementaryAccount(string ItemCode, string whsCode, string Token)
        {
            string result = "";
            // Any exception, such as a missing item row or a null field, ends in an empty string.
            try
            {
                string value = string.Empty;
                string text = string.Empty;
                int itmsGrpCod;
                using (CTRecordset cTRecordset = new QueryManager
                {
                    SimpleTableName = "OITM"
                }.SetSimpleResultFields(new string[3]
                {
                    "GLMethod",
                    "ItmsGrpCod",
                    "DfltWH"
                }).SetSimpleWhereFields("ItemCode").ExecuteSimpleParameters(Token, ItemCode))
                {
                    value = cTRecordset.Fields.Item("GLMethod").Value;
                    itmsGrpCod = cTRecordset.Fields.Item("ItmsGrpCod").Value;
                    text = cTRecordset.Fields.Item("DfltWH").Value;
                }
                // Example: GLMethod "L" with a null whsCode and DfltWH "01" queries OITW for the
                // item and warehouse "01".
                switch (value)
                {
                    case "C":
                        result = QueryManager.ExecuteSimpleQuery<string>(Token, "OITB", "U_RecAdjSuppAcct", "ItmsGrpCod", itmsGrpCod).ToString();
                        break;

                    // The item-warehouse row is keyed by both codes; an empty whsCode falls back
                    // to the item's default warehouse, as in the "W" case.
                    case "L":
                    {
                        using (CTRecordset cTRecordset2 = new QueryManager
                        {
                            SimpleTableName = "OITW"
                        }.SetSimpleResultFields("U_RecAdjSuppAcct").SetSimpleWhereFields("ItemCode", "WhsCode").ExecuteSimpleParameters(Token, ItemCode, string.IsNullOrEmpty(whsCode) ? text : whsCode))
                        {
                            result = cTRecordset2.Fields.Item("U_RecAdjSuppAcct").Value.ToString();
                        }
                        break;
                    }

                    case "W":
                        result = QueryManager.ExecuteSimpleQuery<string>(Token, "OWHS", "U_RecAdjSuppAcct", "WhsCode", string.IsNullOrEmpty(whsCode) ? text : whsCode).ToString();
                        break;

                    // Any other GLMethod value, including null, yields an empty string.
                    default:
                        result = "";
                        break;
                }
                return result;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Returns true only when exactly one OACT row matches and its Postable is "Y". Otherwise
        /// messageCode gives the reason: not postable, not matched by exactly one row, or a failed
        /// query.
        /// </summary>
        public static bool CheckAccount(string acctCode, out string messageCode, string Token)
        {
            // Cleared first so that a true result always leaves messageCode empty.
            messageCode = string.Empty;
            try
            {
                using (CTRecordset cTRecordset = new QueryManager
                {
                    SimpleTableName = "OACT"
                }.SetSimpleResultFields(new string[1]
                {
                    "Postable"
                }).SetSimpleWhereFields("AcctCode").ExecuteSimpleParameters(Token, acctCode))
                {
                    if (cTRecordset.RecordCount == 1)
                    {
                        if (cTRecordset.Fields.Item("Postable").Value.ToString().Equals("Y"))
                            return true;
                        messageCode = "CT_PF_AccountIsNotActive";
                        return false;
                    }
                    messageCode = "CT_PF_AccountNotFoundInOACT";
                    return false;
                }
            }
            catch
            {
                messageCode = "CT_PF_CantCheckAccount";
                return false;
            }
        }
    }
}
