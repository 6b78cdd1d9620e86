/*
 * Declares one costing detail line and, through IEnumerable of itself, the sequence held by
 * IItemCosting.CostingDetails. Inputs such as price list, item cost, overhead amounts, percentages
 * and other overheads are settable. The percentage costs, both subtotals and U_Total are get-only,
 * so their values can come only from the implementation. RefreshPrice, Recalculate and Neutralize
 * act on the line and return nothing.
 */
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_ITC1")]
    public interface IItemCostingCostingDetails : IUDOChildBean, IEnumerable<IItemCostingCostingDetails>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        /// <summary>
        /// Here LineId is marked ignored while LogInst is not, the reverse of the co-product, scrap
        /// and overhead cost lines.
        /// </summary>
        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        int LogInst { get; }

        string U_Use { get; set; }

        string U_WhsCode { get; set; }

        string U_Type { get; set; }

        string U_PriceList { get; set; }

        double U_WhenZero { get; set; }



        double U_ItemCost { get; set; }

        double U_FixOH { get; set; }
        double U_FixOHPrct { get; set; }

        double U_FixOHPrctCost { get; }

        double U_FixOHOther { get; set; }



        double U_FixOHSubTotal { get; }
        double U_VarOH { get; set; }

        double U_VarOHPrct { get; set; }

        double U_VarOHPrctCost { get; }

        double U_VarOHOther { get; set; }

        double U_VarOHSubTotal { get; }



        double U_Total { get; }

        string U_Remarks { get; set; }


        [AppEnginePropertyIgnore]
        bool DS_IsItemOnStock { get; }

        [AppEnginePropertyIgnore]
        bool DS_IsUsed { get; }

        [AppEnginePropertyIgnore]
        bool DS_IsRollUpCompliant { get; }

        void RefreshPrice();

        void Recalculate();

        void Neutralize();
    }
}
