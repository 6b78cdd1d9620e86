/*
 * Resolves G/L account codes for production postings. The receipt and variance lookups first check
 * whether advanced account determination is enabled for the session token. If it is, they ask
 * GetAdvAccount for the WIP or WIP-variance inventory account type. Otherwise they read the
 * matching field from GetProductionAccounts. The costs lookup reads the item's GLMethod from OITM
 * and takes U_CostsAcct from the item-group, item-warehouse or warehouse table accordingly.
 */
using CylaLia.Core.DI.Database;
using System;

namespace CylaLia.Core.DI.Tools.Accounting
{
    public partial class AccountPicker
    {
        /// <summary>
        /// This overload passes the master item and warehouse as both the master and the component
        /// pair, so the account depends only on the finished item and its warehouse.
        /// </summary>
        public static string GetReceiptAccount(string MasterItemCode, string MasterWhsCode, DateTime postingDate, string Token)
        {
            try
            {
                if (IsAdvancedAccountDeterminationEnabled(Token))
                {
                    return GetAdvAccount(Token, MasterItemCode, MasterWhsCode, postingDate, SAPbobsCOM.InventoryAccountTypeEnum.iatWip);
                }
                else
                {
                    AccountsData accountsData = GetProductionAccounts(Token, MasterItemCode, MasterWhsCode, MasterItemCode, MasterWhsCode);
                    return accountsData.VipAcct;
                }
            }
            catch (Exception ex)
            {
                // The bare throw rethrows the original exception with its stack trace intact, so
                // callers see the same failure as if there were no try block.
                throw;
            }
        }
        /// <summary>
        /// This overload lets the component item and warehouse differ from the master pair, and
        /// both pairs reach the account lookup.
        /// </summary>
        public static string GetReceiptAccount(string MasterItemCode, string MasterWhsCode, string ItemCode, string whsCode, DateTime postingDate, string Token)
        {
            try
            {
                if (IsAdvancedAccountDeterminationEnabled(Token))
                {
                    return GetAdvAccount(Token, MasterItemCode, MasterWhsCode, ItemCode, whsCode, postingDate, SAPbobsCOM.InventoryAccountTypeEnum.iatWip);
                }
                else
                {
                    AccountsData accountsData = GetProductionAccounts(Token, MasterItemCode, MasterWhsCode, ItemCode, whsCode);
                    return accountsData.VipAcct;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public static string GetVarianceAccount(string Token, string MasterItemCode, string MasterWhsCode, string ItemCode, string whsCode, DateTime postingDate)
        {
            try
            {
                if (IsAdvancedAccountDeterminationEnabled(Token))
                {
                    // This uses the WIP-variance account type, where the receipt lookups use plain
                    // WIP; the non-advanced branch likewise reads VipVarianceAcct instead of
                    // VipAcct.
                    return GetAdvAccount(Token, MasterItemCode, MasterWhsCode, ItemCode, whsCode, postingDate, SAPbobsCOM.InventoryAccountTypeEnum.iatWipVariance);
                }
                else
                {
                    AccountsData accountsData = GetProductionAccounts(Token, MasterItemCode, MasterWhsCode, ItemCode, whsCode);
                    return accountsData.VipVarianceAcct;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public static string GetCostsByTypeAccount(string ItemCode, string whsCode, string Token)
        {
            try
            {
                // Result starts empty, so a GLMethod outside C, L and W returns "".
                string result = "";
                QueryManager q = new QueryManager();
                q.SimpleTableName = "OITM";
                q.SetSimpleResultFields("GLMethod", "ItmsGrpCod", "DfltWH");
                q.SetSimpleWhereFields("ItemCode");
                string GLMethod = string.Empty;
                string itemsDefWHCode = string.Empty;

                using (var ctRes = q.ExecuteSimpleParameters(Token, ItemCode))
                {
                    GLMethod = ctRes.Fields.Item("GLMethod").Value;
                    int itemgroup = ctRes.Fields.Item("ItmsGrpCod").Value;
                    itemsDefWHCode = ctRes.Fields.Item("DfltWH").Value;
                    // C reads OITB by item group, L reads the OITW row for the item and warehouse
                    // pair, and W reads OWHS by warehouse.
                    switch (GLMethod)
                    {
                        case "C":
                            result = QueryManager.ExecuteSimpleQuery<string>(Token, "OITB", "U_CostsAcct", "ItmsGrpCod", itemgroup).ToString();
                            break;
                        case "L":
                            q = new QueryManager();
                            q.SimpleTableName = "OITW";
                            q.SetSimpleResultFields("U_CostsAcct");
                            q.SetSimpleWhereFields("ItemCode", "WhsCode");
                            // An empty or null whsCode falls back to the item's default warehouse;
                            // for example, whsCode "" with DfltWH "01" reads the OITW row for
                            // ItemCode in "01".
                            using (var ctWhsResult = q.ExecuteSimpleParameters(Token, ItemCode, string.IsNullOrEmpty(whsCode) ? itemsDefWHCode : whsCode))
                                result = ctWhsResult.Fields.Item("U_CostsAcct").Value.ToString();
                            break;
                        case "W":
                            result = QueryManager.ExecuteSimpleQuery<string>(Token, "OWHS", "U_CostsAcct", "WhsCode", string.IsNullOrEmpty(whsCode) ? itemsDefWHCode : whsCode).ToString();
                            break;
                        default:
                            result = "";
                            break;
                    }

                }
                return result;
            }
            catch (Exception ex)
            {
            }

            // Any exception during the lookups is caught and discarded, so a failure also yields
            // "".
            return "";
        }

    }
}
