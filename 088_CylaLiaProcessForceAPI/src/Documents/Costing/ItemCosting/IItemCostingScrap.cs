/*
 * Declares one scrap line of an item costing and the sequence of such lines. It has the same
 * settable amounts, percentages and percentage values for item cost, resource cost and both
 * overheads as the co-product lines.
 */
using System.Collections.Generic;

using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    /// <summary>
    /// Unlike every other child bean in these files, this attribute names no ObjectCode.
    /// </summary>
    [AppEngineUDOChildBean]
    public interface IItemCostingScrap : IUDOChildBean, IEnumerable<IItemCostingScrap>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }


        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        string U_Use { get; set; }

        string U_WhsCode { get; set; }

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

        /// <summary>
        /// The only member with no counterpart in IItemCostingCoproducts.
        /// </summary>
        [AppEnginePropertyIgnore]
        string DS_ScrapType { get; }

        [AppEnginePropertyIgnore]
        bool DS_IsUsed { get; }

        /// <summary>
        /// The only operation; it returns nothing, so a caller gets no report of its outcome.
        /// </summary>
        void Neutralize();


    }
}
