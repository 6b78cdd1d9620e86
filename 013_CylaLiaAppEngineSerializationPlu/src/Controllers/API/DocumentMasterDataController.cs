/*
 * Ties the generic Core2 CRUD controller to document master data records. The table, key column,
 * UDO object type and UDO version come from the overrides below, and every action comes from the
 * base class.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.DocumentMasterData;
using CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData;
using DocumentMasterData = CylaLia.AppEngine.SerializationPlugin.Models.Models.DocumentMasterData.DocumentMasterData;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.Api
{
    public class DocumentMasterDataController : AppEngineCore2Controller<DocumentMasterData, IDocumentMasterData, string>
    {
        /// <summary>
        /// The table name carries the "@" prefix, while ObjectType is a separate UDO identifier.
        /// The two differ here, so neither can be derived from the other.
        /// </summary>
        protected override string TableName => "@CT_SR_OSDO";

        protected override string KeyName => "Code";

        protected override string ObjectType => "CT_SR_Document";

        protected override eUDOVersion UDOVersion => eUDOVersion.v3_0;
    }
}
