/*
 * Exposes CRUD for packaging instructions through the generic Core2 controller. The base class
 * does all the work, using the table, key, object type and UDO version set by these overrides.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.PackagingStandard;
using CylaLia.Serialization.Objects.SerializationDocument.PackagingStandard;
using PackagingInstruction = CylaLia.AppEngine.SerializationPlugin.Models.Models.PackagingStandard.PackagingInstruction;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.Api
{
    public class PackagingInstructionController : AppEngineCore2Controller<PackagingInstruction, IPackagingInstruction, string>
    {
        protected override string TableName => "@CT_WMS_OPKI";

        protected override string KeyName => "Code";

        /// <summary>
        /// Here ObjectType matches the table name without its "@" prefix, unlike the CT_SR_
        /// controllers.
        /// </summary>
        protected override string ObjectType => "CT_WMS_OPKI";

        protected override eUDOVersion UDOVersion => eUDOVersion.v3_0;
    }
}
