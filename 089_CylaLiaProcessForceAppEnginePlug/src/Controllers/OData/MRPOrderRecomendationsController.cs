/*
 * Serves OData endpoints for MRP order recommendation records and for the Links child lines of one
 * record. Each Links action loads the parent by its Code key through GetObjectInstance. It then
 * finds the child whose U_LineNum equals the route's LinksLineNum, changes that child through the
 * child serializer from the serializer handler, and saves the whole parent with Update. Reads do
 * not touch the beans directly: they convert the parent to its model with Serializer and pick from
 * the model's Links list.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MRPOrderRecomendations;
using CylaLia.ProcessForce.API.Documents.MRPOrderRecomendations;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.OrderRecomendations;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("MRPOrderRecomendations")]
    public class MRPOrderRecomendationsController : ProcessForceODataController<MRPOrderRecomendations, IMRPOrderRecomendations, string>
    {
        /// <summary>
        /// These values are read by the base controller; Code is also the key that every route
        /// below binds as {Code}.
        /// </summary>
        protected override string TableName { get { return "@CT_PF_OMRC"; } }
        protected override string KeyName { get { return "Code"; } }
        protected override string ObjectType { get { return "MRPOrderRecomendation"; } }

        protected override eUDOVersion UDOVersion
        {
            get
            {
                return eUDOVersion.Legacy;
            }
        }

        #region Links

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Links")]
        public IQueryable<MRPOrderRecomendationLinks> GetMRPOrderRecomendationLinks([FromODataUri] string Code)
        {
            var _sourceInstance = this.GetObjectInstance(Code);
            var model = Serializer.ToModel(_sourceInstance);
            // Returning an IQueryable lets EnableQuery apply OData query options, with expansion
            // up to depth 10, over the in-memory Links list.
            return model.Links.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Links({LinksLineNum})")]
        public SingleResult<MRPOrderRecomendationLinks> GetMRPOrderRecomendationLinks([FromODataUri] string Code, [FromODataUri] int LinksLineNum)
        {
            var _sourceInstance = this.GetObjectInstance(Code);
            // Lines are matched by U_LineNum, not by position; if several lines share a number,
            // the first one wins, and if none matches, a NotFoundException is thrown.
            var _child = Serializer.ToModel(_sourceInstance).Links.FirstOrDefault(item => LinksLineNum == item.U_LineNum);

            if (_child == null)
            {
                throw new NotFoundException("Links", "Links");
            }
            // The single match is wrapped in a one-element queryable so that SingleResult can
            // still apply query options.
            return SingleResult.Create((new List<MRPOrderRecomendationLinks> { _child }).AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/Links")]
        public IHttpActionResult PostMRPOrderRecomendationLinks([FromODataUri] string Code, MRPOrderRecomendationLinks model)
        {
            var _sourceInstance = this.GetObjectInstance(Code);
            var _chieldSerializer = GetService<ISerializerHandler>().Get(typeof(IMRPOrderRecomendationLinks)) as  ProcessForceUdoChildBeanSerializer<MRPOrderRecomendationLinks, IMRPOrderRecomendationLinks>;
            // Add appends an empty row, and SetCurrentLine moves the cursor onto it (with 3 rows,
            // index 2). This makes FillNew write into the new row rather than into whichever line
            // was current before.
            _sourceInstance.Links.Add();
            _sourceInstance.Links.SetCurrentLine(_sourceInstance.Links.Count - 1);
            _chieldSerializer.FillNew(_sourceInstance.Links, model);
            this.Update(_sourceInstance);
            // ToModel on the collection reads its current line, which is still the row just added
            // and saved.
            return Ok(_chieldSerializer.ToModel(_sourceInstance.Links));
        }

        [HttpPut, ODataRoute("({Code})/Links({LinksLineNum})")]
        public IHttpActionResult PutMRPOrderRecomendationLinks([FromODataUri] string Code, [FromODataUri] int LinksLineNum, MRPOrderRecomendationLinks model)
        {
            var _sourceInstance = this.GetObjectInstance(Code);
            var _chieldSerializer = GetService<ISerializerHandler>().Get(typeof(IMRPOrderRecomendationLinks)) as ProcessForceUdoChildBeanSerializer<MRPOrderRecomendationLinks, IMRPOrderRecomendationLinks>;
            // Unlike the GET lookup, this search runs over the bean collection itself, so the
            // match can be changed in place.
            var _currentLink = _sourceInstance.Links.FirstOrDefault(item => LinksLineNum == item.U_LineNum);
            if (_currentLink == null)
            {
                throw new NotFoundException("Links not found", "Links not found");
            }
            // A PUT passes the full model, so every mapped field of the line is overwritten.
            _chieldSerializer.Update(_currentLink, model);
            this.Update(_sourceInstance);
            return Ok(_chieldSerializer.ToModel(_currentLink));
        }

        [HttpPatch, ODataRoute("({Code})/Links({LinksLineNum})")]
        public IHttpActionResult PatchMRPOrderRecomendationLinks([FromODataUri] string Code, [FromODataUri] int LinksLineNum, DeepDelta<MRPOrderRecomendationLinks> model)
        {
            var _sourceInstance = this.GetObjectInstance(Code);
            var _chieldSerializer = GetService<ISerializerHandler>().Get(typeof(IMRPOrderRecomendationLinks)) as ProcessForceUdoChildBeanSerializer<MRPOrderRecomendationLinks, IMRPOrderRecomendationLinks>;
            var _currentLink = _sourceInstance.Links.FirstOrDefault(item => LinksLineNum == item.U_LineNum);
            if (_currentLink == null)
            {
                throw new NotFoundException("Links", "Links");
            }
            // The current line is serialized first and only the properties present in the delta
            // are patched onto it. Fields the client left out therefore keep their stored values
            // when the model is written back.
            var _serializedModel = _chieldSerializer.ToModel(_currentLink);
            model.Patch(_serializedModel);
            _chieldSerializer.Update(_currentLink, _serializedModel);
            this.Update(_sourceInstance);
            return Ok(_chieldSerializer.ToModel(_currentLink));
        }

        [HttpDelete, ODataRoute("({Code})/Links({LinksLineNum})")]
        public IHttpActionResult DeleteMRPOrderRecomendationLinks([FromODataUri] string Code, [FromODataUri] int LinksLineNum)
        {
            var _sourceInstance = this.GetObjectInstance(Code);
            // The search runs over the master bean's Childs and counts only rows where IsRowFilled
            // is true. The matching child's CurrentPosition supplies the index that DelRowAtPos
            // needs.
            var _mchild = (_sourceInstance.Links as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault((IUDOChildBean childBean) =>
            {
                return (childBean as IMRPOrderRecomendationLinks).U_LineNum == LinksLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled();
            });
            if (_mchild != null)
            {
                var index = (_mchild as IAdvancedUDOChildBean).CurrentPosition;
                _sourceInstance.Links.DelRowAtPos(index);
            }
            else
            {
                // Throwing here means the parent is never saved when no line matches.
                throw new NotFoundException("udo", "udo");

            }
            // The removal is only persisted when the whole parent is saved through Update.
            this.Update(_sourceInstance);
            return Ok();
        }
        #endregion Links
    }
}
