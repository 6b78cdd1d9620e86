/*
 * Declares one co-product line of an item costing and, through IEnumerable of itself, the sequence
 * of such lines. Four components are each stored as an amount, a percentage and a percentage
 * value, all settable doubles: item cost, resource cost, fixed overhead and variable overhead.
 * Neutralize is the only operation.
 */
using System.Collections.Generic;

using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_ITC2")]
    public interface IItemCostingCoproducts : IUDOChildBean, IEnumerable<IItemCostingCoproducts>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        /// <summary>
        /// IItemCostingScrap declares these same members plus DS_ScrapType, so a field added here
        /// has no counterpart there unless it is added to both.
        /// </summary>
        string U_Use { get; set; }

        string U_WhsCode { get; set; }
        /// <summary>
        /// U_SequenceNo is an int here and in the scrap lines, but a string in the costed BOM
        /// lines.
        /// </summary>
        int U_SequenceNo { get; set; }

        string U_ItemCode { get; set; }

        string U_Type { get; set; }

        string U_PriceList { get; set; }

        double U_WhenZero { get; set; }
        double U_ItemCost { get; set; }


        double U_ItemCostPrct { get; set; }
        double U_ItemCostPrctValue { get; set; }


        double U_RscCost { get; set; }

        double U_RscCostPrct { get; set; }
        double U_RscCostPrctValue { get; set; }


        double U_FixOH { get; set; }
        double U_FixOHPrct { get; set; }
        double U_FixOHPrctValue { get; set; }

        double U_VarOH { get; set; }
        double U_VarOHPrct { get; set; }

        double U_VarOHPrctValue { get; set; }

        string U_Remarks { get; set; }

        [AppEnginePropertyIgnore]
        string DS_ItemName { get; }

        [AppEnginePropertyIgnore]
        bool DS_IsUsed { get; }

        void Neutralize();




    }
}
