/*
 * Serves cost category records through the generic ProcessForceController, keyed by a string Code.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Costing.CostCategory;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CostCategory;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class CostCategoryController : ProcessForceController<CostCategory,ICostCategory, string>
    {
        protected override string TableName => "@CT_PF_OCCT";

        protected override string KeyName => "Code";

        /// <summary>
        /// The object type, CostingCostCategory, differs from the class name and must stay as
        /// written.
        /// </summary>
        protected override string ObjectType => "CostingCostCategory";

        protected override eUDOVersion UDOVersion => eUDOVersion.Lagacy;
    }
}
