/*
 * Sets the two quantity label texts for a catch-weight item from its unit fields, looked up by
 * ItemCode through the connection.
 */
#region

using System.Collections.Generic;
using CylaLia.Base.Extensions;
using CylaLia.Base.Tools;
using CylaLia.Base.WorkflowStepSettings.Factory;
using CylaLia.Connection;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Tools.Extensions;

#endregion

namespace CylaLia.Base.WorkflowStepSettings.Tools.Transaction.CatchWeight
{
    public class CatchWeightUoMLabelsTool
    {
        public static void CatchWeightUoMLabelsSet(BusinessItem value, FactoryLabelControl lblQty,
            FactoryLabelControl lblQtyCatchWeight, WMSConnection connection)
        {
            var itemCode = value.Header.GetValue<string>("ItemCode");
            var item = connection.GetItemDetails(itemCode);
            // Every step uses ?., so a missing item, header or field gives an empty string, and
            // the fallback texts below then apply.
            var salesUoM = item?.Header?.GetValue<string>("InvntryUom")?.ToUpper() ?? "";
            var buyUoM = item?.Header?.GetValue<string>("BuyUnitMsr")?.ToUpper() ?? "";
            var salesUnit = item?.Header?.GetValue<string>("SalUnitMsr")?.ToUpper() ?? "";
            var transactionWMS = BusinessItemTools.GetTransactionWMS(value);
            // For these six transactions the second label shows the sales unit, otherwise the buy
            // unit. For example, PickAndPack with SalUnitMsr "kg" gives "Qty KG", and an empty
            // unit gives "Qty BOX".
            if (new HashSet<TransactionWMS>
            {
                TransactionWMS.GoodsReceiptFromProductionOrder, TransactionWMS.GoodsReceiptFromPurchaseOrder,
                TransactionWMS.PickAndPack, TransactionWMS.Transfers, TransactionWMS.BatchProcessing, TransactionWMS.RelocationAndConsolidation
            }.Contains(transactionWMS))
            {
                lblQtyCatchWeight.SetText(!string.IsNullOrEmpty(salesUnit) ? $"Qty {salesUnit}" : "Qty BOX");
            }
            else
            {
                lblQtyCatchWeight.SetText(!string.IsNullOrEmpty(buyUoM) ? $"Qty {buyUoM}" : "Qty BOX");
            }

            // The first label uses InvntryUom and falls back to "Qty (Inv. Un.)" when that is
            // empty.
            lblQty.SetText(!string.IsNullOrEmpty(salesUoM) ? $"Qty {salesUoM}" : "Qty (Inv. Un.)");
        }
    }
}
