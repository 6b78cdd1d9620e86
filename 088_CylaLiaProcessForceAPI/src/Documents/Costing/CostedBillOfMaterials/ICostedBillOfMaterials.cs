/*
 * Describes a costed bill of materials header over IUDOBean. It holds item, revision, warehouse,
 * routing and cost category codes, quantity and batch sizes, and four YesNoType switches. It also
 * holds totals for material, resources, fixed and variable overhead, each with its percentage. Its
 * Lines member is an ILine that enumerates itself and yields the costed rows under the header.
 * Unlike the other headers in these files, its Code and Name are settable.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.ComponentModel;
using System.Xml.Serialization;


namespace CylaLia.ProcessForce.API.Documents.Costing.CostedBillOfMaterials
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "CostedBOM", TableName = "@CT_PF_OCBM")]
    public interface ICostedBillOfMaterials : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }

        string Name { get; set; }

        int DocEntry { get;}

        string Canceled { get; }

        string Object { get; }

        int LogInst { get; }

        int UserSign { get; }

        String Transfered { get; }

        [AppEnginePropertyIgnore]
        DateTime CreateDate { get; }

        [AppEnginePropertyIgnore]
        DateTime CreateTime { get; }

        [AppEnginePropertyIgnore]
        DateTime UpdateDate { get; }

        [AppEnginePropertyIgnore]
        DateTime UpdateTime { get; }

        [AppEnginePropertyIgnore]
        string DataSource { get; }


        string U_ItemCode { get; set; }

        string U_RevCode { get; set; }

        string U_WhsCode { get; set; }

        string U_RtgCode { get; set; }

        string U_CostCategoryCode { get; set; }

        double U_Quantity { get; set; }

        double U_BatchSize { get; set; }

        double U_CCBatchSize { get; set; }

        double U_Yield { get; set; }

        /// <summary>
        /// DefaultValue from System.ComponentModel is metadata only and assigns nothing by itself,
        /// so the No default holds only where the implementation honours it.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        YesNoType U_UseRealRMCosts { get; set; }

        [DefaultValue(YesNoType.No)]
        YesNoType U_UseFGBatchSize { get; set; }

        [DefaultValue(YesNoType.No)]
        YesNoType U_UseCPCosts { get; set; }

        [DefaultValue(YesNoType.No)]
        YesNoType U_UseSCCosts { get; set; }

        /// <summary>
        /// Header totals are doubles, while the matching ILine cost columns are strings, so moving
        /// values between them takes a parse or format step.
        /// </summary>
        double U_TCMaterial { get; set; }

        double U_TCResources { get; set; }

        double U_TCFixedOH { get; set; }

        double U_TCVariableOH { get; set; }

        double U_TCTotal { get; set; }

        double U_TCMaterialPrct { get; set; }

        double U_TCResourcesPrct { get; set; }

        double U_TCFixedOHPrct { get; set; }

        double U_TCVariableOHPrct { get; set; }

        string U_Remarks { get; set; }

        ILine Lines { get; set; }
    }
}
