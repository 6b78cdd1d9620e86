/*
 * Exposes a stage's task number, description and cost and invoice amounts by passing each get and
 * set straight to pms_stagedata, keeping no copy here.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class PMS_StageDataSap : BaseCOMBridge, PMS_StageData
    {
        public int Task { get => pms_stagedata.Task; set => pms_stagedata.Task = value; }
        public string Description { get => pms_stagedata.Description; set => pms_stagedata.Description = value; }
        /// <summary>
        /// Amounts pass through as doubles with no range or rounding check, so a negative value
        /// reaches pms_stagedata unchanged.
        /// </summary>
        public double ExpectedCosts { get => pms_stagedata.ExpectedCosts; set => pms_stagedata.ExpectedCosts = value; }
        public double InvoicedAmountSales { get => pms_stagedata.InvoicedAmountSales; set => pms_stagedata.InvoicedAmountSales = value; }
        public double OpenAmountSales { get => pms_stagedata.OpenAmountSales; set => pms_stagedata.OpenAmountSales = value; }
        public double InvoicedAmountPurchase { get => pms_stagedata.InvoicedAmountPurchase; set => pms_stagedata.InvoicedAmountPurchase = value; }
    }
}
