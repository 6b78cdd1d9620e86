/*
 * Extends the shared OData batch base controller for serialization document records with five
 * actions that forward to ClusteringTools. Each action takes the company from the session and
 * builds a new ClusteringTools from the registered ISerializerHandler service and that company, so
 * nothing is kept between requests. It then passes on the session token and the route key. The GET
 * action returns the new SSCC string, and the four POST actions answer 204 No Content once the
 * tool call has returned.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.DocumentMasterData;
using CylaLia.AppEngine.SerializationPlugin.Tools;
using CylaLia.ProcessForce.API;
using CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData;
using System.Net.Http;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;
using DocumentMasterData = CylaLia.AppEngine.SerializationPlugin.Models.Models.DocumentMasterData.DocumentMasterData;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.OData
{
    [ODataRoutePrefix("DocumentMasterData")]
    public class DocumentMasterDataController : AppEngineCore2ODataBatchController<DocumentMasterData, IDocumentMasterData, string>
    {
        protected override string TableName => "@CT_SR_OSDO";
        protected override string KeyName => "Code";
        protected override string ObjectType => "CT_SR_Document";
        protected override eUDOVersion UDOVersion => eUDOVersion.Version9;

        /// <summary>
        /// The key names the document for which ClusteringTools produces the SSCC, and that value
        /// comes back unchanged in a 200 OK response.
        /// </summary>
        [HttpGet]
        public IHttpActionResult GetNewStorageUnitSSCC([FromODataUri] string key)
        {
            var company = Session.GetCompany<IProcessForceCompany>();
            var clusteringTools = new ClusteringTools(GetService<ISerializerHandler>(), company);
            string newSSCC = clusteringTools.GetNewStorageUnitSSCC(Session.Token, key);
            return Ok<string>(newSSCC);
        }

        /// <summary>
        /// Forwards the key to OpedDocumentMasterDataToEdit; any exception thrown there propagates
        /// and replaces the 204 reply.
        /// </summary>
        [HttpPost]
        public IHttpActionResult OpenDocumentToEdit([FromODataUri] string key, ODataActionParameters parameters)
        {
            var company = Session.GetCompany<IProcessForceCompany>();
            var clusteringTools = new ClusteringTools(GetService<ISerializerHandler>(), company);
            clusteringTools.OpedDocumentMasterDataToEdit(Session.Token, key);

            return StatusCode(System.Net.HttpStatusCode.NoContent);
        }

        /// <summary>
        /// Unlike the open and accept actions, both draft actions also pass the company to the
        /// ClusteringTools method, in addition to giving it to the constructor.
        /// </summary>
        [HttpPost]
        public IHttpActionResult AcceptDraftDocument([FromODataUri] string key, ODataActionParameters parameters)
        {
            var company = Session.GetCompany<IProcessForceCompany>();
            var clusteringTools = new ClusteringTools(GetService<ISerializerHandler>(), company);
            clusteringTools.AcceptDraftDocument(Session.Token, key, company);
            return StatusCode(System.Net.HttpStatusCode.NoContent);
        }

        [HttpPost]
        public IHttpActionResult SaveDraftDocument([FromODataUri] string key, ODataActionParameters parameters)
        {
            var company = Session.GetCompany<IProcessForceCompany>();
            var clusteringTools = new ClusteringTools(GetService<ISerializerHandler>(), company);
            clusteringTools.SaveDraftDocument(Session.Token, key, company);
            return StatusCode(System.Net.HttpStatusCode.NoContent);
        }

        /// <summary>
        /// Accepts the document through ClusteringTools.AcceptDocument, passing only the token and
        /// the key.
        /// </summary>
        [HttpPost]
        public IHttpActionResult AcceptDocument([FromODataUri] string key, ODataActionParameters parameters)
        {
            var company = Session.GetCompany<IProcessForceCompany>();
            var clusteringTools = new ClusteringTools(GetService<ISerializerHandler>(), company);
            clusteringTools.AcceptDocument(Session.Token, key);
            return StatusCode(System.Net.HttpStatusCode.NoContent);
        }

    }
}
