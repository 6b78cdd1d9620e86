/*
 * Declares the rolled cost line exposed by IItemCosting.RolledCostPrecision and the sequence of
 * such lines. Each of the twenty cost values (groups ATL, LL, CA and TC times Material, Resources,
 * FixOH, VarOH and Total) appears three times. It appears as a settable U_ string, as a settable
 * decimal without a prefix, and as a get-only DS_ double. The interface does not tie the three
 * forms together, so writing one form carries no guarantee in this contract that the others
 * change.
 */
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_ITC5")]
    public interface IItemCostingRolledCostPrecision : IUDOChildBean, IEnumerable<IItemCostingRolledCostPrecision>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }


        string U_Use { get; set; }
        string U_RtgCode { get; set; }

        string U_WhsCode { get; set; }

        /// <summary>
        /// The U_ cost fields are strings here, unlike the double U_ fields of
        /// IItemCostingRolledCost, so arithmetic on them needs parsing first.
        /// </summary>
        string U_ATLMaterial { get; set; }
        string U_ATLResources { get; set; }
        string U_ATLFixOH { get; set; }
        string U_ATLVarOH { get; set; }

        string U_ATLTotal { get; set; }


        string U_LLMaterial { get; set; }
        string U_LLResources { get; set; }
        string U_LLFixOH { get; set; }
        string U_LLVarOH { get; set; }

        string U_LLTotal { get; set; }


        string U_CAMaterial { get; set; }
        string U_CAResources { get; set; }
        string U_CAFixOH { get; set; }
        string U_CAVarOH { get; set; }

        string U_CATotal { get; set; }

        string U_TCMaterial { get; set; }
        string U_TCResources { get; set; }
        string U_TCFixOH { get; set; }
        string U_TCVarOH { get; set; }

        string U_TCTotal { get; set; }


        /// <summary>
        /// Decimal keeps base-10 amounts such as 0.1 exactly, which the double forms below cannot.
        /// </summary>
        decimal ATLMaterial { get; set; }
        decimal ATLResources { get; set; }
        decimal ATLFixOH { get; set; }
        decimal ATLVarOH { get; set; }
        decimal ATLTotal { get; set; }

        decimal LLMaterial { get; set; }
        decimal LLResources { get; set; }
        decimal LLFixOH { get; set; }
        decimal LLVarOH { get; set; }
        decimal LLTotal { get; set; }

        decimal CAMaterial { get; set; }
        decimal CAResources { get; set; }
        decimal CAFixOH { get; set; }
        decimal CAVarOH { get; set; }
        decimal CATotal { get; set; }

        decimal TCMaterial { get; set; }
        decimal TCResources { get; set; }
        decimal TCFixOH { get; set; }
        decimal TCVarOH { get; set; }
        decimal TCTotal { get; set; }

        /// <summary>
        /// The DS_ doubles are get-only and, unlike DS_RoutingTableCode and DS_IsUsed below, carry
        /// no AppEnginePropertyIgnore attribute.
        /// </summary>
        double DS_ATLMaterial { get; }
        double DS_ATLResources { get; }
        double DS_ATLFixOH { get; }
        double DS_ATLVarOH { get; }
        double DS_ATLTotal { get; }

        double DS_LLMaterial { get; }
        double DS_LLResources { get; }
        double DS_LLFixOH { get; }
        double DS_LLVarOH { get; }
        double DS_LLTotal { get; }

        double DS_CAMaterial { get; }
        double DS_CAResources { get; }
        double DS_CAFixOH { get; }
        double DS_CAVarOH { get; }
        double DS_CATotal { get; }

        double DS_TCMaterial { get; }
        double DS_TCResources { get; }
        double DS_TCFixOH { get; }
        double DS_TCVarOH { get; }
        double DS_TCTotal { get; }

        [AppEnginePropertyIgnore]
        string DS_RoutingTableCode { get; }

        [AppEnginePropertyIgnore]
        bool DS_IsUsed { get; }

        /// <summary>
        /// The only operation; it returns nothing and does not declare which of the three forms it
        /// affects.
        /// </summary>
        void Neutralize();
    }
}
