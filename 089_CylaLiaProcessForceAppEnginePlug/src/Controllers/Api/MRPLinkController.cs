/*
 * Binds the MRPLink model and IMRPLink interface to the generic ProcessForceController base with
 * an int key. It supplies the table, the Code key field, the object type and UDO version v2, and
 * adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.MRP.MRPLink;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MRPLink;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class MRPLinkController : ProcessForceController<MRPLink, IMRPLink, int>
    {
        protected override string TableName => "@CT_PF_OLMR";
        protected override string KeyName => "Code";
        protected override string ObjectType => "MRPLink";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}
