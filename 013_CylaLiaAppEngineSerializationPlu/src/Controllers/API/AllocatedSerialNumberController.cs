/*
 * Exposes allocated serial number records over the plain Web API controller base, not the OData
 * one. This class declares no actions of its own. It supplies only the table, key column, object
 * type and UDO version that AppEngineCore2Controller works with.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.AllocatedSerialNumber;
using CylaLia.Serialization.Objects.AllocatedSerialNumber;
using System.Web.Http;
using AllocatedSerialNumber = CylaLia.AppEngine.SerializationPlugin.Models.Models.AllocatedSerialNumber.AllocatedSerialNumber;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.Api
{

    /// <summary>
    /// The generic arguments are the API model, the UDO interface it maps to, and a string key
    /// type, which matches the Code key column below.
    /// </summary>
    public class AllocatedSerialNumberController : AppEngineCore2Controller<AllocatedSerialNumber, IAllocatedSerialNumber, string>
    {
        /// <summary>
        /// The table name is returned exactly as written, leading @ included.
        /// </summary>
        protected override string TableName => "@CT_SR_OASN";

        protected override string KeyName => "Code";

        /// <summary>
        /// This object type identifies the UDO that backs the model; it is kept separate from the
        /// table name.
        /// </summary>
        protected override string ObjectType => "CT_SR_AllocatedSN";

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.U2;
    }
}
