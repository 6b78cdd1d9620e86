/*
 * Serves costs comparison records through the generic ProcessForceController, supplying the table,
 * string Code key, object type and the Lagacy rather than Classic UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Costing.CostsComparison;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CostsComparison;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class CostsComparisonController : ProcessForceController<CostsComparison, ICostsComparison, string>
    {
        protected override string TableName => "@CT_PF_OCMP";
        protected override string KeyName => "Code";

        protected override string ObjectType => "CostsComparison";

        protected override eUDOVersion UDOVersion => eUDOVersion.Lagacy;
    }
}
