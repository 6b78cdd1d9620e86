/*
 * Declares one rolled cost line and the sequence of such lines. Alongside U_Use, U_RtgCode and
 * U_WhsCode it holds a four-by-five grid of settable doubles: groups ATL, LL, CA and TC, each with
 * Material, Resources, FixOH, VarOH and Total. Neutralize is the only operation.
 */
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_ITC4")]
    public interface IItemCostingRolledCost : IUDOChildBean, IEnumerable<IItemCostingRolledCost>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }


        string U_Use { get; set; }
        string U_RtgCode { get; set; }

        string U_WhsCode { get; set; }

        double U_ATLMaterial { get; set; }
        double U_ATLResources { get; set; }
        double U_ATLFixOH { get; set; }
        double U_ATLVarOH { get; set; }

        double U_ATLTotal { get; set; }


        double U_LLMaterial { get; set; }
        double U_LLResources { get; set; }
        double U_LLFixOH { get; set; }
        double U_LLVarOH { get; set; }

        double U_LLTotal { get; set; }


        double U_CAMaterial { get; set; }
        double U_CAResources { get; set; }
        double U_CAFixOH { get; set; }
        double U_CAVarOH { get; set; }

        double U_CATotal { get; set; }

        double U_TCMaterial { get; set; }
        double U_TCResources { get; set; }
        double U_TCFixOH { get; set; }
        double U_TCVarOH { get; set; }

        double U_TCTotal { get; set; }

        string DS_RoutingTableCode { get; }

        bool DS_IsUsed { get; }

        void Neutralize();


    }
}
