/*
 * Configures the shared OData batch base controller for CA document master data records, with
 * string keys read from the Code field.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.DocumentMasterData;
using CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using Microsoft.AspNet.OData.Query;
using CADocumentMasterData = CylaLia.AppEngine.SerializationPlugin.Models.Models.DocumentMasterData.CADocumentMasterData;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.OData
{
    [ODataRoutePrefix("CADocumentMasterData")]
    public class CADocumentMasterDataController : AppEngineCore2ODataBatchController<CADocumentMasterData, ICADocumentMasterData, string>
    {
        /// <summary>
        /// The base class gets everything it needs from these four overrides, and the entity set is
        /// reached under a route prefix that matches the model name.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion.Version9;
        protected override string TableName => "@CT_SR_OCAD";
        protected override string KeyName => "Code";
        protected override string ObjectType => "CT_SR_CA_Document";
    }
}
