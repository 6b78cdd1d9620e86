/*
 * Declares one resource cost line and the sequence of such lines, holding an hour rate and fixed
 * and variable overhead inputs for each U_CostType. As in the item costing detail lines, the
 * percentage costs, subtotals and U_Total are get-only, and no operations are declared.
 */
using System.Collections.Generic;

using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_RCT1")]
    public interface IResourceCostingCosts : IUDOChildBean, IEnumerable<IResourceCostingCosts>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        string U_CostType { get; set; }
        /// <summary>
        /// U_HourRate takes the place of the U_ItemCost field in IItemCostingCostingDetails.
        /// </summary>
        double U_HourRate { get; set; }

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
    }
}
