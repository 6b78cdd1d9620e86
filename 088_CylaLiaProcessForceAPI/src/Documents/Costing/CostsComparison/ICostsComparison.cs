/*
 * Describes a costs comparison record over IUDOBean, with get-only key and audit fields and
 * settable item, revision, cost category, routing, sorting and batch-size settings. Its
 * ExampleBatchSizes child is settable and enumerates its own rows. The DS_ members are get-only
 * and marked AppEnginePropertyIgnore. Refresh takes no arguments and returns nothing.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;


namespace CylaLia.ProcessForce.API.Documents.Costing.CostsComparison
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "CostsComparison", ObjectCode = "CT_PF_CostsComp", TableName = "@CT_PF_OCMP", UDOVersion = "UDO_10")]
    public interface ICostsComparison : IUDOBean
    {

        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }

        string Name { get; }

        int DocEntry { get; }

        string Canceled { get; }

        string Object { get; }

        int LogInst { get; }

        int UserSign { get; }

        string Transfered { get; }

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

        string U_PFVersion { get; set; }

        string U_PFDBVersion { get; set; }


        [AppEngineProperty(Required = true)]
        string U_ItemCode { get; set; }

        string U_RevisionCode { get; set; }

        string U_CostCategoryCode { get; set; }

        string U_RoutingCode { get; set; }

        string U_Sorting { get; set; }

        /// <summary>
        /// Held as a string here, whereas ICostedBillOfMaterials types its U_UseFGBatchSize as
        /// YesNoType.
        /// </summary>
        string U_UseFGBatchSize { get; set; }

        IExampleBatchSizes ExampleBatchSizes { get; set; }

        [AppEnginePropertyIgnore]
        string DS_BillOfMaterialsCode { get; }

        [AppEnginePropertyIgnore]
        double DS_DefaultBillOfMaterialsBatchSize { get; }

        void Refresh();
    }
}
