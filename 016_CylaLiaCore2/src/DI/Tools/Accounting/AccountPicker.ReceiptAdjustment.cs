/*
 * Finds the receipt-adjustment supplementary account for an item and checks an account code
 * against the chart of accounts. The lookup loads the item and uses its GL method to choose where
 * to read the U_RecAdjSuppAcct user field: the item's group, the matching warehouse line on the
 * item, or the warehouse record. Each call resolves the company connection from Token and fetches
 * new business objects from it.
 */
using System;
using System.Runtime.InteropServices;

namespace CylaLia.Core2.DI.Tools.Accounting
{
    public partial class AccountPicker
    {
        public partial class AccountsData
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private string AccountCode;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private string AccountName;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private string AccountGroup;
        }

        /// <summary>
        /// Returns an empty string when the GL method is not one of the three handled cases or when
        /// any step throws, so callers cannot tell a blank field from a failure.
        /// </summary>
        public static string GetReceiptAdjustmentSupplementaryAccount(string ItemCode, string whsCode, string Token)
        {
            string result;
            try
            {
                CylaLia.BaseLayer.DI.Items it = CylaLia.Core2.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(CylaLia.BaseLayer.DI.BoObjectTypes.oItems) as CylaLia.BaseLayer.DI.Items;
                it.GetByKey(ItemCode);
                switch (it.GLMethod)
                {
                    // Item-class accounting keeps the account on the item group, which is found
                    // through the item's group code.
                    case CylaLia.BaseLayer.DI.BoGLMethods.glm_ItemClass:
                        CylaLia.BaseLayer.DI.ItemGroups group = CylaLia.Core2.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(CylaLia.BaseLayer.DI.BoObjectTypes.oItemGroups) as CylaLia.BaseLayer.DI.ItemGroups;
                        group.GetByKey(it.ItemsGroupCode);
                        result = (group.UserFields.Fields.Item("U_RecAdjSuppAcct").Value).ToString();
                        break;
                    case CylaLia.BaseLayer.DI.BoGLMethods.glm_ItemLevel:
                        int i;
                        // The loop leaves WhsInfo positioned on the first line that matches, or on
                        // the last line if none matches. For example, with three lines and no
                        // match, i ends at 3 but the current line stays at index 2, so the field
                        // is read from that line.
                        for (i = 0; i < it.WhsInfo.Count; i++)
                        {
                            it.WhsInfo.SetCurrentLine(i);
                            // A null or empty whsCode means the item's default warehouse is used
                            // instead.
                            if (String.IsNullOrEmpty(whsCode))
                            {
                                if (it.WhsInfo.WarehouseCode.Equals(it.DefaultWarehouse))
                                    break;
                            }
                            else
                            {
                                if (it.WhsInfo.WarehouseCode.Equals(whsCode))
                                    break;                                
                            }
                        }

                        result = (it.WhsInfo.UserFields.Fields.Item("U_RecAdjSuppAcct").Value).ToString();
                        break;
                    case CylaLia.BaseLayer.DI.BoGLMethods.glm_WH:
                        CylaLia.BaseLayer.DI.Warehouses whs = CylaLia.Core2.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(CylaLia.BaseLayer.DI.BoObjectTypes.oWarehouses) as CylaLia.BaseLayer.DI.Warehouses;
                        // The same fallback applies here: with no warehouse code, the item's
                        // default warehouse is loaded.
                        if (String.IsNullOrEmpty(whsCode))
                        {
                            whs.GetByKey(it.DefaultWarehouse);
                        }
                        else
                        {
                           whs.GetByKey(whsCode);
                        }
                     

                        result = (whs.UserFields.Fields.Item("U_RecAdjSuppAcct").Value).ToString();
                        break;
                    default:
                        result = "";
                        break;
                }
            }
            catch (Exception)
            {
                result = "";
            }
            return result;
        }


        /// <summary>
        /// Returns true only when the account exists and is active. Otherwise messageCode holds a
        /// key naming the reason: not found, inactive, or the lookup threw.
        /// </summary>
        public static bool CheckAccount(string acctCode, out string messageCode, string Token)
        {
            messageCode = string.Empty;
            CylaLia.BaseLayer.DI.ChartOfAccounts acct = (CylaLia.BaseLayer.DI.ChartOfAccounts)CylaLia.Core2.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(CylaLia.BaseLayer.DI.BoObjectTypes.oChartOfAccounts);
            try
            {
                if (acct.GetByKey(acctCode))
                {
                    if (acct.ActiveAccount == CylaLia.BaseLayer.DI.BoYesNoEnum.tYES)
                        return true;
                    else
                    {
                        messageCode = "CT_PF_AccountIsNotActive";
                        return false;
                    }
                }
                messageCode = "CT_PF_AccountNotFoundInOACT";
                return false;
            }
            catch
            {
                messageCode = "CT_PF_CantCheckAccount";
                return false;
            }
            finally
            {
                // The finally block releases the COM object on every return path, including the
                // exception path.
                Marshal.ReleaseComObject(acct);
            }
        }
    }
}
