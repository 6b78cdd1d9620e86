/*
 * Publishes CA document master data through the generic AppEngineCore2Controller. This class
 * supplies only the table, key, object type and UDO version settings and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using Udo = CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.Api
{
    using Model = CylaLia.AppEngine.SerializationPlugin.Models.Models.DocumentMasterData;
    /// <summary>
    /// The Model and Udo aliases select the CADocumentMasterData model and its
    /// ICADocumentMasterData interface; the key type is string.
    /// </summary>
    public class CADocumentMasterDataController : AppEngineCore2Controller<Model.CADocumentMasterData, Udo.ICADocumentMasterData, string>
    {
        protected override string TableName => "@CT_SR_OCAD";

        /// <summary>
        /// Code is the key column, consistent with the string key type argument.
        /// </summary>
        protected override string KeyName => "Code";

        protected override string ObjectType => "CT_SR_CA_Document";

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.U2;
    }
}
