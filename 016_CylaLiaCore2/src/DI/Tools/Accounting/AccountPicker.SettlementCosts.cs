/*
 * Finds the settlement-costs account code for an item by reading the "U_AcctCstsBT" user field
 * from one of three sources, chosen by the item's G/L method: the item group, one of the item's
 * warehouse lines, or a warehouse record. Every business object is fetched through the company
 * connection tied to the token. A second method chooses whether the component pair or the master
 * pair of item and warehouse codes is passed on, based on the token's production transaction type.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Connection;
using CylaLia;

namespace CylaLia.Core2.DI.Tools.Accounting
{
    public partial class AccountPicker
    {
        /// <summary>
        /// Yields an empty string when the G/L method matches none of the three cases, or when any
        /// lookup throws, because the catch block swallows the exception.
        /// </summary>
        public static string GetSettlementCostsByTypeAccount(string ItemCode, string whsCode, string Token)
        {
            try
            {
                Items item = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oItems) as Items;
                item.GetByKey(ItemCode);
                switch (item.GLMethod)
                {
                    case BoGLMethods.glm_ItemClass:
                        ItemGroups itemGroup =
                            ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oItemGroups) as
                                ItemGroups;
                        itemGroup.GetByKey(item.ItemsGroupCode);
                        return itemGroup.UserFields.Fields.Item("U_AcctCstsBT").Value.ToString();
                    case BoGLMethods.glm_ItemLevel:
                        // Moves the warehouse-line cursor until it reaches the line for whsCode,
                        // or the item's default warehouse when whsCode is empty; the user field is
                        // then read from whichever line is current.
                        for (var i = 0; i < item.WhsInfo.Count; i++)
                        {
                            item.WhsInfo.SetCurrentLine(i);
                            if (string.IsNullOrEmpty(whsCode))
                            {
                                if (item.WhsInfo.WarehouseCode.Equals(item.DefaultWarehouse))
                                    break;
                            }
                            else
                            {
                                if (item.WhsInfo.WarehouseCode.Equals(whsCode)) break;
                            }
                        }

                        return item.WhsInfo.UserFields.Fields.Item("U_AcctCstsBT").Value.ToString();
                    case BoGLMethods.glm_WH:
                        BaseLayer.DI.Warehouses wh =
                            ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oWarehouses)
                                as Warehouses;
                        // An empty or null warehouse code falls back to the item's default
                        // warehouse.
                        if (string.IsNullOrEmpty(whsCode))
                        {
                            wh.GetByKey(item.DefaultWarehouse);
                        }
                        else
                        {
                            wh.GetByKey(whsCode);
                        }

                        return wh.UserFields.Fields.Item("U_AcctCstsBT").Value.ToString();
                }
            }
            catch (Exception e)
            {
            }

            return "";
        }

        /// <summary>
        /// The Component type uses itemCode and whsCode, and the MasterItem type uses the master
        /// codes. Any other type returns false, and exceptions are rethrown instead of being
        /// swallowed.
        /// </summary>
        public static bool GetSettlementCostsByTypeDecision(string masterItemCode, string masterWhsCode, string itemCode,
            string whsCode, string Token)
        {
            try
            {
                switch (GetproductionTransactionType(Token))
                {
                    case ProductionWipType.Component:
                        return GetSettlementCostsByTypeDecision(itemCode, whsCode, Token);
                    case ProductionWipType.MasterItem:
                        return GetSettlementCostsByTypeDecision(masterItemCode, masterWhsCode, Token);
                }
            }
            catch (Exception e)
            {
                throw ;
            }

            return false;
        }
    }
}
