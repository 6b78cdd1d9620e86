/*
 * Resolves G/L account codes for production postings: the WIP receipt account, the WIP variance
 * account and a costs account held in a user field. For receipt and variance, the connection
 * identified by Token decides the path. When advanced account determination is on, GetAdvAccount
 * resolves the account by posting date and an inventory account type. Otherwise the account is
 * read from the AccountsData that GetProductionAccounts returns. The costs account is looked up by
 * the item's G/L method, and any failure yields an empty string.
 */
namespace CylaLia.Core2.DI.Tools.Accounting
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.Core2.Connection;
    using System;

    public partial class AccountPicker
    {
        /// <summary>
        /// Passes the master item and warehouse in both the master and component positions of
        /// GetProductionAccounts, so the master item is looked up as its own component.
        /// </summary>
        public static string GetReceiptAccount(string MasterItemCode, string MasterWhsCode, DateTime postingDate, string Token)
        {
            string str;
            string robAssemblyAccount;
            if (IsAdvancedAccountDeterminationEnabled(Token))
            {
                robAssemblyAccount = GetAdvAccount(Token, MasterItemCode, MasterWhsCode, postingDate, InventoryAccountTypeEnum.iatWip);
            }
            else
            {
                AccountsData productionAccounts = GetProductionAccounts(Token, MasterItemCode, MasterWhsCode, MasterItemCode, MasterWhsCode);
                robAssemblyAccount = productionAccounts.VipAcct;
            }
            str = robAssemblyAccount;
            return str;
        }

        /// <summary>
        /// Same lookup as the single-item overload, but the component item and warehouse can differ
        /// from the master's, and both pairs reach the advanced or standard lookup.
        /// </summary>
        public static string GetReceiptAccount(string MasterItemCode, string MasterWhsCode, string ItemCode, string whsCode, DateTime postingDate, string Token)
        {
            string str;
            string robAssemblyAccount;
            if (IsAdvancedAccountDeterminationEnabled(Token))
            {
                robAssemblyAccount = GetAdvAccount(Token, MasterItemCode, MasterWhsCode, ItemCode, whsCode, postingDate, InventoryAccountTypeEnum.iatWip);
            }
            else
            {
                AccountsData productionAccounts = GetProductionAccounts(Token, MasterItemCode, MasterWhsCode, ItemCode, whsCode);
                robAssemblyAccount = productionAccounts.VipAcct;
            }
            str = robAssemblyAccount;
            return str;
        }

        /// <summary>
        /// Mirrors the six-argument GetReceiptAccount but asks for iatWipVariance or
        /// VipVarianceAcct instead of the WIP receipt account.
        /// </summary>
        public static string GetVarianceAccount(string Token, string MasterItemCode, string MasterWhsCode, string ItemCode, string whsCode, DateTime postingDate)
        {
            string str;
            string robAssemblyVarianceAccount;
            if (IsAdvancedAccountDeterminationEnabled(Token))
            {
                robAssemblyVarianceAccount = GetAdvAccount(Token, MasterItemCode, MasterWhsCode, ItemCode, whsCode, postingDate, InventoryAccountTypeEnum.iatWipVariance);
            }
            else
            {
                AccountsData productionAccounts = GetProductionAccounts(Token, MasterItemCode, MasterWhsCode, ItemCode, whsCode);
                robAssemblyVarianceAccount = productionAccounts.VipVarianceAcct;
            }
            str = robAssemblyVarianceAccount;
            return str;
        }

        /// <summary>
        /// Reads U_CostsAcct from the item group, the item's warehouse line or the warehouse
        /// record, depending on the item's G/L method.
        /// </summary>
        public static string GetCostsByTypeAccount(string ItemCode, string whsCode, string Token)
        {
            try
            {
                Items items = Core2.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oItems) as Items;
                items.GetByKey(ItemCode);
                if (items.GLMethod == BoGLMethods.glm_ItemClass)
                {
                    ItemGroups bO = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oItemGroups) as ItemGroups;
                    bO.GetByKey(items.ItemsGroupCode);
                    return bO.UserFields.Fields.Item("U_CostsAcct").Value.ToString();
                }
                if (items.GLMethod == BoGLMethods.glm_ItemLevel)
                {
                    // Walks the item's warehouse lines looking for whsCode, or for the default
                    // warehouse when whsCode is empty. If nothing matches, the last line stays
                    // current and its field is returned.
                    int i = 0;
                    while (i < items.WhsInfo.Count)
                    {
                        items.WhsInfo.SetCurrentLine(i);
                        if (string.IsNullOrEmpty(whsCode))
                        {
                            if (items.WhsInfo.WarehouseCode.Equals(items.DefaultWarehouse))
                            {
                                break;
                            }
                        }
                        else if (items.WhsInfo.WarehouseCode.Equals(whsCode))
                        {
                            break;
                        }
                        i++;
                    }
                    // Reads the user field of whichever warehouse line SetCurrentLine left
                    // current.
                    return items.WhsInfo.UserFields.Fields.Item("U_CostsAcct").Value.ToString();
                }
                if (items.GLMethod == BoGLMethods.glm_WH)
                {
                    Warehouses warehouses = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oWarehouses) as Warehouses;
                    // An empty whsCode falls back to the item's default warehouse, as on the
                    // item-level path.
                    if (string.IsNullOrEmpty(whsCode))
                    {
                        warehouses.GetByKey(items.DefaultWarehouse);
                    }
                    else
                    {
                        warehouses.GetByKey(whsCode);
                    }
                    return warehouses.UserFields.Fields.Item("U_CostsAcct").Value.ToString();
                }
            }
            catch (Exception)
            {
            }
            // Reached after any exception, or when the G/L method is none of the three handled, so
            // callers see "" rather than an error.
            return "";
        }
    }
}
