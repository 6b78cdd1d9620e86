/*
 * Serves bill of materials records through the generic ProcessForceController and declares no
 * actions of its own. It only supplies the table, the string Code key, the object type and the
 * Classic UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class BillOfMaterialController : ProcessForceController<BillOfMaterial, CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterial, string>
    {
        protected override string TableName => "@CT_PF_OBOM";

        protected override string KeyName => "Code";

        protected override string ObjectType => "BillOfMaterial";

        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;
    }
}
