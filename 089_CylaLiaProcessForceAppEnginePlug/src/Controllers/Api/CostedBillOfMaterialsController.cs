/*
 * Serves costed bill of materials records through the generic ProcessForceController with a string
 * Code key and the Classic UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Costing.CostedBillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CostedBillOfMaterials;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class CostedBillOfMaterialsController : ProcessForceController<CostedBillOfMaterials, ICostedBillOfMaterials, string>
    {
        protected override string TableName => "@CT_PF_OCBM";

        protected override string KeyName => "Code";

        /// <summary>
        /// The object type is the shorter CostedBOM, not the class name, so the two must not be
        /// assumed to match.
        /// </summary>
        protected override string ObjectType => "CostedBOM";

        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;
    }
}
