/*
 * Declares a resource costing record: a header keyed by Code, settable resource and cost category
 * fields, and Costs and OverheadCosts child collections. Get takes a resource code and a cost
 * category code and returns a bool. Unlike IItemCosting it declares no recalculation, roll-up or
 * synchronize operations.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    [AppEngineUDOBean(ObjectCode = "CT_PF_RscCost", ObjectType = "ResourceCosting", TableName = "@CT_PF_ORCT", UDOVersion = "UDO_10", Ignore = false, ExcludedHttpMethods = "POST,DELETE")]
    public interface IResourceCosting : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }
        string Name { get; }

        int DocEntry { get; }

        /// <summary>
        /// Canceled is a string here, not the YesNoType used by IItemCosting.
        /// </summary>
        string Canceled { get; }
        string Object { get; }
        int LogInst { get; }
        int UserSign { get; }
        string Transfered { get; }

        [AppEnginePropertyIgnore]
        System.DateTime CreateDate { get; }

        [AppEnginePropertyIgnore]
        System.DateTime CreateTime { get; }

        [AppEnginePropertyIgnore]
        System.DateTime UpdateDate { get; }

        [AppEnginePropertyIgnore]
        System.DateTime UpdateTime { get; }

        [AppEnginePropertyIgnore]
        string DataSource { get; }

        //User Defined Fields
        string U_PFVersion { get; set; }
        string U_PFDBVersion { get; set; }
        /// <summary>
        /// U_RscCode is the only field marked Required. Together with U_CostCategoryCode it matches
        /// Get's two arguments.
        /// </summary>
        [AppEngineProperty(Required = true)]
        string U_RscCode { get; set; }
        string U_CostCategoryCode { get; set; }

        string U_Sorting { get; set; }

        [AppEnginePropertyIgnore]
        string DS_RscName { get; }
        [AppEnginePropertyIgnore]
        string DS_ResourceTableCode { get; }
        [AppEnginePropertyIgnore]
        string DS_CostCategoryTableCode { get; }
        
        IResourceCostingCosts Costs { get; set; }

        IResourceCostingOverheadCosts OverheadCosts { get; set; }

        bool Get(string resourceCode, string costCategoryCode);
    }
}
