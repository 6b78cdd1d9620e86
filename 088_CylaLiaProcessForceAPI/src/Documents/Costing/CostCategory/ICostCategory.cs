/*
 * Describes a costing cost category record over IUDOBean, with get-only key and audit fields,
 * settable version strings and cost settings, and a lookup method. U_CostCode is marked Required,
 * and U_Active and U_Default are plain strings rather than bools. GetByCostCategoryCode takes a
 * code and answers with a bool. The same simple name ICostCategory is also declared in the
 * CostCategory namespace, so code importing both must qualify it.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;


namespace CylaLia.ProcessForce.API.Documents.Costing.CostCategory
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "CostingCostCategory", ObjectCode = "CT_PF_CostCategory", TableName = "@CT_PF_OCCT", UDOVersion = "UDO_10")]
    public interface ICostCategory : IUDOBean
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
        string U_CostCode { get; set; }

        string U_CostName { get; set; }

        string U_Active { get; set; }

        string U_Default { get; set; }

        string U_DfltCostPriceList { get; set; }

        bool GetByCostCategoryCode(string costCategoryCode);


    }
}
