/*
 * Declares one costed BOM line and, through IEnumerable of itself, the sequence held by
 * IItemCosting.CostedBomLines. Each line carries a level, a type, and three Guid-named string
 * identifiers. It also holds codes for BOM, routing, operation and resource, a quantity, resource
 * time values and a four-by-five grid of cost amounts. Every U_ member is settable, the other
 * members are get-only, and no operations are declared.
 */
using System.Collections.Generic;
using System.ComponentModel;

using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_ITC7")]
    public interface IItemCostingCostedBomLines : IUDOChildBean, IEnumerable<IItemCostingCostedBomLines>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }


        int U_LineLevel { get; set; }
        /// <summary>
        /// DefaultValue from System.ComponentModel is metadata only and does not assign Undefined,
        /// so the value of a new line depends on the implementation.
        /// </summary>
        [DefaultValue(CostedBomLineType.Undefined)]
        CostedBomLineType U_LineType { get; set; }

        /// <summary>
        /// These identifiers are plain strings, so nothing in the type enforces that U_ParentGuid
        /// matches some other line's U_Guid.
        /// </summary>
        string U_Guid { get; set; }
        string U_ParentGuid { get; set; }
        string U_ParentBomGuid { get; set; }

        string U_BomCode { get; set; }
        string U_ParentBomCode { get; set; }
        string U_BomItemType { get; set; }
        /// <summary>
        /// The BOM, routing and operation line numbers are stored as strings, as is U_SequenceNo
        /// below, unlike the int sequence numbers of co-product and scrap lines.
        /// </summary>
        string U_BomLineNo { get; set; }
        string U_RtgLineNo { get; set; }
        string U_OprLineNo { get; set; }


        string U_SequenceNo { get; set; }


        string U_ItemCode { get; set; }
        string U_RtgCode { get; set; }
        string U_OprCode { get; set; }
        string U_RscCode { get; set; }

        string U_RevCode { get; set; }
        string U_WhsCode { get; set; }


        double U_QuantityEx { get; set; }

        string U_InventoryUoM { get; set; }



        /// <summary>
        /// Resource time and its seconds form are strings, while U_RscTimeQty is a double, so only
        /// the latter can be used in arithmetic without parsing.
        /// </summary>
        string U_RscTime { get; set; }
        string U_RscTimeInSec { get; set; }

        double U_RscTimeQty { get; set; }

        string U_RscTimeRate { get; set; }
        string U_CostingType { get; set; }

        string U_CostingPriceListId { get; set; }


        /// <summary>
        /// The Ex cost fields form four groups, ATL, LL, CA and TC, each with Material, Resources,
        /// FixOH, VarOH and Total. This is the same layout as the rolled cost lines, without the Ex
        /// suffix.
        /// </summary>
        double U_ATLMaterialEx { get; set; }
        double U_ATLResourcesEx { get; set; }
        double U_ATLFixOHEx { get; set; }
        double U_ATLVarOHEx { get; set; }
        double U_ATLTotalEx { get; set; }

        double U_LLMaterialEx { get; set; }
        double U_LLResourcesEx { get; set; }
        double U_LLFixOHEx { get; set; }
        double U_LLVarOHEx { get; set; }
        double U_LLTotalEx { get; set; }

        double U_CAMaterialEx { get; set; }
        double U_CAResourcesEx { get; set; }
        double U_CAFixOHEx { get; set; }
        double U_CAVarOHEx { get; set; }
        double U_CATotalEx { get; set; }

        double U_TCMaterialEx { get; set; }
        double U_TCResourcesEx { get; set; }
        double U_TCFixOHEx { get; set; }
        double U_TCVarOHEx { get; set; }
        double U_TCTotalEx { get; set; }




        /// <summary>
        /// Get-only, and unlike the DS_ members of IItemCosting it carries no
        /// AppEnginePropertyIgnore attribute.
        /// </summary>
        string DS_DisplayedCode { get; }
    }
}
