/*
 * Exposes the Words child rows of an OperationProperty object as an OData sub-resource, with
 * routes for listing, reading, adding, replacing, patching and deleting rows. Each action first
 * loads the parent object by its Code with GetObjectInstance. Write actions change the parent's
 * Words collection and then call Update on the whole parent, so a row change is saved as part of
 * its parent. Rows are addressed by their U_LineNum value, and a line number that matches no row
 * raises NotFoundException. Writes use a child-row serializer obtained from ISerializerHandler.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OperationProperty;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationProperty;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("OperationProperty")]
    public class OperationPropertyController : ProcessForceODataController<Models.Models.OperationProperty.OperationProperty, IOperationProperty, string>
    {
        /// <summary>
        /// These overrides configure the base controller; the key name Code matches the {Code}
        /// segment bound in every route below.
        /// </summary>
        protected override string TableName { get { return "@CT_PF_OPRO"; } }

        protected override string KeyName { get { return "Code"; } }

        protected override string ObjectType { get { return "OperationProperty"; } }

        protected override eUDOVersion UDOVersion { get { return eUDOVersion.OLD; } }

        /// <summary>
        /// Returning IQueryable lets EnableQuery apply query options such as $filter or $expand to
        /// the rows, with expansion nested at most 10 levels deep.
        /// </summary>
        [HttpGet, EnableQuery(MaxExpansionDepth = 10), ODataRoute("({Code})/Words")]
        public IQueryable<OperationPropertyWords> GetOperationPropertyWords([FromODataUri] string Code)
        {
            var objectInstance = GetObjectInstance(Code);

            return Serializer.ToModel(objectInstance).Words.AsQueryable();
        }

        [HttpGet, EnableQuery(MaxExpansionDepth = 10), ODataRoute("({Code})/Words({WordsLineNum})")]
        public SingleResult<OperationPropertyWords> GetOperationPropertyWords([FromODataUri] string Code, [FromODataUri] int WordsLineNum)
        {
            var objectInstance = GetObjectInstance(Code);

            // The match is on the U_LineNum value, not the list position: WordsLineNum 3 finds the
            // row whose U_LineNum is 3, even if that row is first in the list.
            var result = Serializer.ToModel(objectInstance).Words.FirstOrDefault(item => WordsLineNum == item.U_LineNum);
            if (result == null)
                throw new NotFoundException("Words", "Words");

            // Wrapping the single row in a one-item queryable lets EnableQuery still apply options
            // such as $select to it.
            return SingleResult.Create(new System.Collections.Generic.List<OperationPropertyWords> { result }.AsQueryable());
        }

        [HttpPost, ODataRoute("({Code})/Words")]
        public IHttpActionResult PostOperationPropertyWords([FromODataUri] string Code, OperationPropertyWords model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IOperationPropertyWords)) as ProcessForceUdoChildBeanSerializer<OperationPropertyWords, IOperationPropertyWords>;
            // Add appends a row, and SetCurrentLine then selects the new last row (index Count -
            // 1). This makes FillNew write into the new row rather than into whichever row was
            // current before, so these three calls must stay in this order.
            objectInstance.Words.Add();
            objectInstance.Words.SetCurrentLine(objectInstance.Words.Count - 1);
            serializer.FillNew(objectInstance.Words, model);
            Update(objectInstance);
            return Ok(serializer.ToModel(objectInstance.Words));
        }

        [HttpPut, ODataRoute("({Code})/Words({WordsLineNum})")]
        public IHttpActionResult PutOperationPropertyWords([FromODataUri] string Code, [FromODataUri] int WordsLineNum, OperationPropertyWords model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IOperationPropertyWords)) as ProcessForceUdoChildBeanSerializer<OperationPropertyWords, IOperationPropertyWords>;

            // PUT passes the whole incoming model to serializer.Update as the row's new content,
            // unlike PATCH below.
            var entity = objectInstance.Words.FirstOrDefault(item => WordsLineNum == item.U_LineNum);
            if (entity == null)
                throw new NotFoundException("Words not found", "Words not found");

            serializer.Update(entity, model);
            Update(objectInstance);
            return Ok(serializer.ToModel(entity));
        }

        [HttpPatch, ODataRoute("({Code})/Words({WordsLineNum})")]
        public IHttpActionResult PatchOperationPropertyWords([FromODataUri] string Code, [FromODataUri] int WordsLineNum, CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<OperationPropertyWords> model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IOperationPropertyWords)) as ProcessForceUdoChildBeanSerializer<OperationPropertyWords, IOperationPropertyWords>;

            var entity = objectInstance.Words.FirstOrDefault(item => WordsLineNum == item.U_LineNum);
            if (entity == null)
                throw new NotFoundException("Words", "Words");

            // The stored row is turned into a model and the delta is applied on top of it, so
            // fields missing from the request keep their stored values before the merged model is
            // written back.
            var patchedModel = serializer.ToModel(entity);
            model.Patch(patchedModel);

            serializer.Update(entity, patchedModel);
            Update(objectInstance);
            return Ok(serializer.ToModel(entity));
        }

        [HttpDelete, ODataRoute("({Code})/Words({WordsLineNum})")]
        public IHttpActionResult DeleteOperationPropertyWords([FromODataUri] string Code, [FromODataUri] int WordsLineNum)
        {
            var objectInstance = GetObjectInstance(Code);

            // The search runs over the master bean's child beans and needs both a matching
            // U_LineNum and IsRowFilled. The row's CurrentPosition is then the index that
            // DelRowAtPos removes.
            var wordsRow = (objectInstance.Words as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IOperationPropertyWords).U_LineNum == WordsLineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (wordsRow != null)
            {
                var rowIndex = (wordsRow as IAdvancedUDOChildBean).CurrentPosition;
                objectInstance.Words.DelRowAtPos(rowIndex);
            }
            else
                throw new NotFoundException("udo", "udo");

            // This is reached only after a row was deleted, because a missing row throws first.
            Update(objectInstance);
            return Ok();
        }
    }
}
