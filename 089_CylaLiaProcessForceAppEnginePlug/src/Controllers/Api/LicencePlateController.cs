/*
 * Serves licence plates through ProcessForceController with a string Code key and UDO version V2.
 * The object type string uses the spelling LicensePlate, while the class uses Licence.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.LicencePlate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class LicencePlateController : ProcessForceController<LicencePlate, ILicencePlate, string>
    {
        protected override string TableName => "@CT_PF_OLPL";

        protected override string KeyName => "Code";

        protected override string ObjectType => "LicensePlate";

        protected override eUDOVersion UDOVersion => eUDOVersion.V2;
    }
}
