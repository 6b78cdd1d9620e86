/*
 * Decides whether settlement costs by type are on for an item by reading the "U_SettCstsBT" user
 * field from the item group, the item's warehouse line or the warehouse record. Which of the three
 * is read depends on the item's GL method. It also picks the material-costs technical account from
 * the component or the master item, following the production transaction type. Every lookup goes
 * through the company object that ConnectionHolder returns for the token.
 */
using System;
using System.Linq.Expressions;
using System.Xml.Serialization;
using CylaLia.Core2.Connection;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.DI.Tools.Accounting
{
    public partial class AccountPicker
    {
        /// <summary>
        /// Returns true only when the chosen user field reads exactly "Y". Any exception thrown
        /// while loading objects or reading fields is swallowed, and the method returns false.
        /// </summary>
        public static bool GetSettlementCostsByTypeDecision(string ItemCode, string whsCode, string Token)
        {
            try
            {
                BaseLayer.DI.Items item = ConnectionHolder.GetCompany(Token).GetBusinessObject(BaseLayer.DI.BoObjectTypes.oItems) as BaseLayer.DI.Items;
                item.GetByKey(ItemCode);
                switch (item.GLMethod)
                {
                    case BaseLayer.DI.BoGLMethods.glm_ItemClass:
                        BaseLayer.DI.ItemGroups itemGroup = ConnectionHolder.GetCompany(Token).GetBusinessObject(BaseLayer.DI.BoObjectTypes.oItemGroups) as BaseLayer.DI.ItemGroups;
                        itemGroup.GetByKey(item.ItemsGroupCode);
                        if (itemGroup.UserFields.Fields.Item("U_SettCstsBT").Value.ToString() == "Y")
                            return true;
                        else
                            return false;
                    case BaseLayer.DI.BoGLMethods.glm_ItemLevel:
                        // Moves the current WhsInfo line to the matching warehouse. If nothing
                        // matches, the loop ends on the last line, so with lines A, B, C and
                        // whsCode "X" the field is read from C.
                        for (int i = 0; i < item.WhsInfo.Count; i++)
                        {
                            item.WhsInfo.SetCurrentLine(i);
                            // An empty or null whsCode falls back to the item's default warehouse.
                            if (String.IsNullOrEmpty(whsCode))
                            {
                                if (item.WhsInfo.WarehouseCode.Equals(item.DefaultWarehouse))
                                    break;
                            }
                            else
                            {
                                if (item.WhsInfo.WarehouseCode.Equals(whsCode))
                                    break;
                            }
                        }
                        if (item.WhsInfo.UserFields.Fields.Item("U_SettCstsBT").Value.ToString() == "Y")
                            return true;
                        else
                            return false;
                    case BaseLayer.DI.BoGLMethods.glm_WH:
                        BaseLayer.DI.Warehouses warehouse = ConnectionHolder.GetCompany(Token).GetBusinessObject(BaseLayer.DI.BoObjectTypes.oWarehouses) as BaseLayer.DI.Warehouses;
                        // Uses the same default-warehouse fallback as the item-level branch.
                        if (String.IsNullOrEmpty(whsCode))
                        {
                            warehouse.GetByKey(item.DefaultWarehouse);
                        }
                        else
                        {
                            warehouse.GetByKey(whsCode);
                        }
                        if (warehouse.UserFields.Fields.Item("U_SettCstsBT").Value.ToString() == "Y")
                            return true;
                        else
                            return false;
                }
            }
            catch (Exception)
            {
            }
            // Reached for GL methods outside the three handled cases, or after an exception.
            return false;
        }
        public static string GetMaterialCostsTechnicalAccount(string MasterItemCode, string MasterWhsCode, string ItemCode, string whsCode, string Token)
        {
            // Component types resolve the account from the component item and warehouse, and
            // MasterItem types from the master's. Any other type yields an empty string.
            switch (Core2.DI.Tools.Accounting.AccountPicker.GetproductionTransactionType(Token))
            {
                case Core2.DI.Tools.Accounting.AccountPicker.ProductionWipType.Component:
                    return AccountPicker.GetMaterialCostsTechnicalAccount(ItemCode, whsCode, Token);
                case Core2.DI.Tools.Accounting.AccountPicker.ProductionWipType.MasterItem:
                    return AccountPicker.GetMaterialCostsTechnicalAccount(MasterItemCode, MasterWhsCode, Token);
                default:
                    return "";
            }
        }
    }
}
