/*
 * Finds the material-cost technical account for an item by reading the user field U_TechAcctMC
 * from a source chosen by the item's GL method. Each company object is fetched through the
 * connection for the given Token. Any exception is swallowed, so callers receive an empty string
 * instead of an error. The five-argument method picks the component or master item and warehouse
 * by production transaction type, then delegates to the three-argument overload.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Connection;

namespace CylaLia.Core2.DI.Tools.Accounting
{
    public partial class AccountPicker
    {
        public static string GetMaterialCostsTechnicalAccount(string ItemCode, string whsCode, string Token)
        {
            try
            {
                var itmSrv = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oItems) as Items;
                itmSrv.GetByKey(ItemCode);
                // The GL method decides the source: the item's group, the item's own warehouse
                // lines, or the warehouse record.
                switch (itmSrv.GLMethod)
                {
                    case BoGLMethods.glm_ItemClass:
                        var igSrv = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oItemGroups) as ItemGroups;
                        igSrv.GetByKey(itmSrv.ItemsGroupCode);
                        return igSrv.UserFields.Fields.Item("U_TechAcctMC").Value.ToString();

                    case BoGLMethods.glm_ItemLevel:
                        // Looks for the line matching whsCode, or the item's default warehouse
                        // when whsCode is null or empty. If no line matches, the last line set
                        // stays current and its field is returned.
                        for (int line = 0; line < itmSrv.WhsInfo.Count; line++)
                        {
                            itmSrv.WhsInfo.SetCurrentLine(line);
                            if (string.IsNullOrEmpty(whsCode))
                            {
                                if (itmSrv.WhsInfo.WarehouseCode.Equals(itmSrv.DefaultWarehouse))
                                    break;
                            }
                            else
                            {
                                if (itmSrv.WhsInfo.WarehouseCode.Equals(whsCode))
                                    break;
                            }
                        }
                        return itmSrv.WhsInfo.UserFields.Fields.Item("U_TechAcctMC").Value.ToString();

                    case BoGLMethods.glm_WH:
                        var whsSrv = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oWarehouses) as Warehouses;
                        // A null or empty whsCode falls back to the item's default warehouse.
                        if (string.IsNullOrEmpty(whsCode))
                            whsSrv.GetByKey(itmSrv.DefaultWarehouse);
                        else
                            whsSrv.GetByKey(whsCode);
                        return whsSrv.UserFields.Fields.Item("U_TechAcctMC").Value.ToString();
                }
            }
            catch (Exception)
            {
            }
            // Reached after an exception or a GL method with no case above.
            return "";
        }

        public static string GetReceiptAdjustmentSupplementaryAccount(string MasterItemCode, string MasterWhsCode, string ItemCode, string whsCode, string Token)
        {
            // Component uses the component's own item and warehouse, MasterItem uses the master's;
            // any other type yields "".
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
    }
}
