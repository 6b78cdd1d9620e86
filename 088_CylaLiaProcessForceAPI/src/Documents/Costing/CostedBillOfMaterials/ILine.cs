/*
 * Describes one costed row of a costed bill of materials; as an IEnumerable of itself, it is also
 * the sequence of all rows. Each row carries string Guid fields for itself, its parent and its
 * parent BOM, an int U_LineLevel, and a LineType telling what kind of row it is. Every quantity,
 * time and cost value here is a string. The costs come in groups of material, resources, fixed and
 * variable overhead plus a total.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostedBillOfMaterials
{
    public interface ILine : IUDOChildBean, IEnumerable<ILine>
    {
        string Code { get; }

        int LineId { get; }

        string Object { get; }

        int LogInst { get; }

        int U_LineLevel { get; set; }

        /// <summary>
        /// The DefaultValue is metadata only; it equals LineType.Undefined, value 12, which the
        /// EnumType mark on LineType pairs with the code UNDEFINED.
        /// </summary>
        [DefaultValue(LineType.Undefined)]
        LineType U_LineType { get; set; }

        string U_Guid { get; set; }

        string U_ParentGuid { get; set; }

        string U_ParentBomGuid { get; set; }

        string U_BomCode { get; set; }

        string U_BomItemType { get; set; }

        string U_BomLineNo { get; set; }

        string U_ItemCode { get; set; }

        string U_RtgCode { get; set; }

        string U_OprCode { get; set; }

        string U_RscCode { get; set; }

        string U_RevCode { get; set; }

        string U_WhsCode { get; set; }

        string U_Quantity { get; set; }

        string U_InventoryUoM { get; set; }

        string U_RscTime { get; set; }

        string U_RscTimeInSec { get; set; }

        string U_CostingType { get; set; }

        string U_CostingPriceListId { get; set; }

        /// <summary>
        /// The ATL, LL, CA and TC groups each repeat the same five string columns: material,
        /// resources, fixed overhead, variable overhead and total.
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

        string DS_DisplayedCode { get; set; }
    }
}
