/*
 * Serves licence plate groups through ProcessForceController with a string Code key and UDO
 * version V2. The object type is spelled LicensePlateGroup, unlike the class name, and is used as
 * written.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.LicencePlateGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlateGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class LicencePlateGroupController : ProcessForceController<LicencePlateGroup, ILicencePlateGroup, string>
    {
        protected override string TableName => "@CT_PF_OLPG";

        protected override string KeyName => "Code";

        protected override string ObjectType => "LicensePlateGroup";

        protected override eUDOVersion UDOVersion => eUDOVersion.V2;
    }
}
