/*
 * Serves clusterization trees over HTTP. GET actions read a whole tree by document code, or a
 * fragment narrowed by item code and revision, in either the In or the Out direction, and a PUT
 * action saves a tree sent by the client. Every action builds a new ClusteringTools from the
 * session's ProcessForce company and the registered ISerializerHandler service, then passes the
 * session token with each call, so the controller keeps no state between requests. Public actions
 * only fix the direction and forward to a protected helper. The "BaseDocument" routes return the
 * BaseClusterizationTree shape instead of the full ClusterizationTree.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Models.Models;
using CylaLia.AppEngine.SerializationPlugin.Tools;
using CylaLia.ProcessForce.API;
using static CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData.DocumentMasterData;
using System.Web.Http;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.Api
{
    public class ClusterizationTreeCrudController : AppEngineSecureController
    {
        /// <summary>
        /// Shared body of the two whole-tree GET actions. For example, GET In/ABC arrives here as
        /// ("ABC", Directions.In) and reaches the tools unchanged.
        /// </summary>
        protected ClusterizationTree GetTreeByCode(string code, Directions direction)
        {
            var company = Session.GetCompany<IProcessForceCompany>();
            var clusteringTools = new ClusteringTools(GetService<ISerializerHandler>(), company);
            return clusteringTools.GetClusterizationTreeDocument(Session.Token, code, direction);
        }

        [HttpGet]
        [Route("In/{code}")]
        public ClusterizationTree GetInTreeByCode(string code)
        {
            return GetTreeByCode(code, Directions.In);
        }

        [HttpGet]
        [Route("Out/{code}")]
        public ClusterizationTree GetOutTreeByCode(string code)
        {
            return GetTreeByCode(code, Directions.Out);
        }

        /// <summary>
        /// Uses the GetClusterizationTreeDocument overload that also takes itemCode and revision,
        /// so only the part of the tree for that item revision is asked for.
        /// </summary>
        protected ClusterizationTree GetTreeFragmentByItemCodeAndRevision(string code, string itemCode, string revision, Directions direction)
        {
            var company = Session.GetCompany<IProcessForceCompany>();
            var clusteringTools = new ClusteringTools(GetService<ISerializerHandler>(), company);
            return clusteringTools.GetClusterizationTreeDocument(Session.Token, code, itemCode, revision, direction);
        }

        /// <summary>
        /// All three route segments are required, so a request without a revision does not match
        /// this action.
        /// </summary>
        [HttpGet]
        [Route("In/TreeFragment/{code}/{itemCode}/{revision}")]
        public ClusterizationTree GetInTreeFragmentByItemCodeAndRevision(string code, string itemCode, string revision)
        {
            return GetTreeFragmentByItemCodeAndRevision(code, itemCode, revision, Directions.In);
        }

        [HttpGet]
        [Route("Out/TreeFragment/{code}/{itemCode}/{revision}")]
        public ClusterizationTree GetOutTreeFragmentByItemCodeAndRevision(string code, string itemCode, string revision)
        {
            return GetTreeFragmentByItemCodeAndRevision(code, itemCode, revision, Directions.Out);
        }

        /// <summary>
        /// Fragment counterpart of GetBaseDocumentTree. It calls GetBaseClusterizationTreeDocument
        /// with the item code and revision added.
        /// </summary>
        protected BaseClusterizationTree GetBaseTreeFragmentByItemCodeAndRevision(string code, string itemCode, string revision, Directions direction)
        {
            var company = Session.GetCompany<IProcessForceCompany>();
            var clusteringTools = new ClusteringTools(GetService<ISerializerHandler>(), company);
            return clusteringTools.GetBaseClusterizationTreeDocument(Session.Token, code, itemCode, revision, direction);
        }

        /// <summary>
        /// The "BaseDocument" prefix keeps these routes apart from the In/TreeFragment routes,
        /// which return the full tree type.
        /// </summary>
        [HttpGet]
        [Route("BaseDocument/In/TreeFragment/{code}/{itemCode}/{revision}")]
        public BaseClusterizationTree GetBaseInTreeFragmentByItemCodeAndRevision(string code, string itemCode, string revision)
        {
            return GetBaseTreeFragmentByItemCodeAndRevision(code, itemCode, revision, Directions.In);
        }

        [HttpGet]
        [Route("BaseDocument/Out/TreeFragment/{code}/{itemCode}/{revision}")]
        public BaseClusterizationTree GetBaseOutTreeFragmentByItemCodeAndRevision(string code, string itemCode, string revision)
        {
            return GetBaseTreeFragmentByItemCodeAndRevision(code, itemCode, revision, Directions.Out);
        }

        /// <summary>
        /// Whole-tree helper for the base shape, with the same ClusteringTools setup as
        /// GetTreeByCode.
        /// </summary>
        protected BaseClusterizationTree GetBaseDocumentTree(string code, Directions direction)
        {
            var company = Session.GetCompany<IProcessForceCompany>();
            var clusteringTools = new ClusteringTools(GetService<ISerializerHandler>(), company);
            return clusteringTools.GetBaseClusterizationTreeDocument(Session.Token, code, direction);
        }

        [HttpGet]
        [Route("BaseDocument/In/{code}")]
        public BaseClusterizationTree GetBaseInDocumentTree(string code)
        {
            return GetBaseDocumentTree(code, Directions.In);
        }

        [HttpGet]
        [Route("BaseDocument/Out/{code}")]
        public BaseClusterizationTree GetBaseOutDocumentTree(string code)
        {
            return GetBaseDocumentTree(code, Directions.Out);
        }

        /// <summary>
        /// This action shares the Out/{code} template with GetOutTreeByCode, and only the HTTP verb
        /// tells them apart. No direction is passed on save. The response is the tree that
        /// SaveClusterizationTree returns, not the request body.
        /// </summary>
        [HttpPut]
        [Route("Out/{code}")]
        public ClusterizationTree SaveClusterizationTreeFragment(string code, [FromBody] ClusterizationTree clusterizationTree)
        {
            var company = Session.GetCompany<IProcessForceCompany>();
            var clusteringTools = new ClusteringTools(GetService<ISerializerHandler>(), company);
            return clusteringTools.SaveClusterizationTree(Session.Token, code, clusterizationTree);
        }
    }
}
