using System;
using System.Collections.Generic;

using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    /// <summary>
    /// corresponds to CT_PF_BOM4
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_BOM4_CODE")]
    public interface IBillOfMaterialScraps : IUDOChildBean, IEnumerable<IBillOfMaterialScraps>
    {
        /// <summary>
        /// Unlike the routing child rows, these key columns are not marked AppEnginePropertyIgnore.
        /// </summary>
        string Code { get; }

        int LineId { get; }

        string Object { get; }

        int LogInst { get; }

        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        [AppEngineProperty(Priority = 1)]
        int U_Sequence { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        [AppEngineProperty(Priority = 2)]
        string U_ItemCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        string U_Description { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        [AppEngineProperty(Priority = 3)]
        string U_Revision { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        double U_Factor { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        string U_FactorDescription { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        double U_Quantity { get; set; }


        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        double U_Result { get; }


        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        double U_BatchResult { get; }

        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        string U_Formula { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        string U_InventoryUoM { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        ScrapType U_Type { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        string U_IssueType { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        string U_Remarks { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        string U_WhsCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        string U_OcrCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        string U_OcrCode2 { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        string U_OcrCode3 { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        string U_OcrCode4 { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        string U_OcrCode5 { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        string U_Project { get; set; }

        /// <summary>
        /// Read-only display value that is not a stored U_ column.
        /// </summary>
        string DS_ItemName { get; }

        /// <summary>
        /// Autogenerate is set, so the AppEngine layer supplies this value rather than requiring
        /// the caller to set it.
        /// </summary>
        [AppEngineProperty(Autogenerate = true)]
        double U_Yield { get; set; }


        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        double U_CostPrcnt { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM4
        /// </summary>
        CoproductScrapCostType U_CostType { get; set; }


    }
}
