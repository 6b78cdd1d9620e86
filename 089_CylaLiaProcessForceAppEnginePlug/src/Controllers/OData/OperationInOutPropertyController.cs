/*
 * Serves OData endpoints for OperationInOutProperty records, keyed by a string Code and backed by
 * the table "@CT_PF_OIOP", plus endpoints for each record's Words child lines. Every Words action
 * first loads the parent with GetObjectInstance(Code) and finds a line by its U_LineNum value, not
 * by its position in the list. Reads convert the parent with Serializer.ToModel and return
 * queryables so EnableQuery can apply the client's query options. Writes change the line through a
 * child-bean serializer taken from the ISerializerHandler service, then pass the whole parent
 * entity to Update, so child edits go through the parent object.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{

    [ODataRoutePrefix("OperationInOutProperty")]
    public class OperationInOutPropertyController : ProcessForceODataController<Models.Models.OperationInOutProperty.OperationInOutProperty, API.Documents.OperationInOutProperty.IOperationInOutProperty, string>
    {
        /// <summary>
        /// The four overrides below give the base controller its table, key field, object type and
        /// UDO version for this record type.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "@CT_PF_OIOP";
            }
        }
        protected override string KeyName
        {
            get
            {
                return "Code";
            }
        }
        protected override string ObjectType
        {
            get
            {
                return "InOutProperty";
            }
        }
        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion
        {
            get
            {
                return CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.UDO30;
            }
        }

        #region Words Childs
        /// <summary>
        /// Converts the whole parent to its model and returns every Words line as an in-memory
        /// queryable, so query options run after conversion. Expansion is limited to a depth of 10.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Words")]
        public IQueryable<Models.Models.OperationInOutProperty.OperationInOutPropertyWords> GetOperationInOutPropertyWords([FromODataUri] string Code)
        {
            var entity = GetObjectInstance(Code);
            return ((Serializer.ToModel(entity).Words)).AsQueryable();
        }
        
        /// <summary>
        /// Matching is on U_LineNum, and the first match wins. For example, a request for Words(3)
        /// returns the line whose U_LineNum is 3, even if that line is the first in the list. If no
        /// line matches, the action throws NotFoundException and no result is created.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Words({WordsLineNum})")]
        public SingleResult<Models.Models.OperationInOutProperty.OperationInOutPropertyWords> GetOperationInOutPropertyWords([FromODataUri] string Code, [FromODataUri] int WordsLineNum)
        {
            var entity = GetObjectInstance(Code);
            var item = Serializer.ToModel(entity).Words.FirstOrDefault(
            c =>
            {
                return WordsLineNum == c.U_LineNum;
            }
            );
            if (item == null)
            {
            	throw new NotFoundException("Words", "Words");
            }
            return SingleResult.Create(new[] { item }.AsQueryable());
        }
        
        [HttpPost]
        [ODataRoute("({Code})/Words")]
        public IHttpActionResult PostOperationInOutPropertyWords([FromODataUri] string Code, Models.Models.OperationInOutProperty.OperationInOutPropertyWords model)
        {
            var entity = GetObjectInstance(Code);
			var childBeanSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(API.Documents.OperationInOutProperty.IOperationInOutPropertyWords)) as ProcessForceUdoChildBeanSerializer<Models.Models.OperationInOutProperty.OperationInOutPropertyWords, API.Documents.OperationInOutProperty.IOperationInOutPropertyWords>;
            // Add appends an empty row, and SetCurrentLine(Count - 1) makes that row current, so
            // FillNew writes into it rather than into an existing line. With two existing lines,
            // Add makes three and the current index becomes 2.
            entity.Words.Add();
            entity.Words.SetCurrentLine(entity.Words.Count - 1);
            childBeanSerializer.FillNew(entity.Words, model);
            Update(entity);
            // ToModel is given the Words collection, which now points at the new row, so the
            // response shows the line just added.
            return base.Ok(childBeanSerializer.ToModel(entity.Words));
        }
         
        [HttpPut]
        [ODataRoute("({Code})/Words({WordsLineNum})")]
        public IHttpActionResult PutOperationInOutPropertyWords([FromODataUri] string Code, [FromODataUri] int WordsLineNum, Models.Models.OperationInOutProperty.OperationInOutPropertyWords model)
        {
            var entity = GetObjectInstance(Code);
            var childBeanSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(API.Documents.OperationInOutProperty.IOperationInOutPropertyWords)) as ProcessForceUdoChildBeanSerializer<Models.Models.OperationInOutProperty.OperationInOutPropertyWords, API.Documents.OperationInOutProperty.IOperationInOutPropertyWords>;
            var item = entity.Words.FirstOrDefault(
            c =>
            {
                return WordsLineNum == c.U_LineNum;
            }
            );
            if (item == null)
            {
            	throw new NotFoundException("Words not found", "Words not found");
            }
            // A PUT replaces the matched line's fields with the model through the serializer's
            // Update, and only then is the parent entity updated.
            childBeanSerializer.Update(item, model);
            Update(entity);
            return base.Ok(childBeanSerializer.ToModel(item));
        }
        
        [HttpPatch]
        [ODataRoute("({Code})/Words({WordsLineNum})")]
        public IHttpActionResult PatchOperationInOutPropertyWords([FromODataUri] string Code, [FromODataUri] int WordsLineNum, CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<Models.Models.OperationInOutProperty.OperationInOutPropertyWords> model)
        {
            var entity = GetObjectInstance(Code);
            var childBeanSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(API.Documents.OperationInOutProperty.IOperationInOutPropertyWords)) as ProcessForceUdoChildBeanSerializer<Models.Models.OperationInOutProperty.OperationInOutPropertyWords, API.Documents.OperationInOutProperty.IOperationInOutPropertyWords>;
            var item = entity.Words.FirstOrDefault(
            c =>
            {
                return WordsLineNum == c.U_LineNum;
            }
            );
            if (item == null)
            {
            	throw new NotFoundException("Words", "Words");
            }
            // For a PATCH, the existing line is turned into a model first, and the delta changes
            // only the properties the client sent. The merged model is then written back, so
            // fields the client left out keep their stored values.
            var convertedItem = childBeanSerializer.ToModel(item);
            model.Patch(convertedItem);
            childBeanSerializer.Update(item, convertedItem);
            Update(entity);
            return base.Ok(childBeanSerializer.ToModel(item));
        }
        
        [HttpDelete]
        [ODataRoute("({Code})/Words({WordsLineNum})")]
        public IHttpActionResult DeleteOperationInOutPropertyWords([FromODataUri] string Code, [FromODataUri] int WordsLineNum)
        {
            var entity = GetObjectInstance(Code);
            // The search uses the master bean's Childs collection instead of entity.Words. It
            // needs both a matching U_LineNum and IsRowFilled(), so an unfilled row with the same
            // number is skipped.
            var item = (entity.Words as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.
               FirstOrDefault(childBean => (childBean as API.Documents.OperationInOutProperty.IOperationInOutPropertyWords).U_LineNum == WordsLineNum &&
               (childBean as API.Core.IAdvancedUDOChildBean).IsRowFilled());
            if (item != null)
            {
                // DelRowAtPos deletes by position, so the matched child's CurrentPosition is used
                // as the index instead of the line number.
                int currentPosition = (item as API.Core.IAdvancedUDOChildBean).CurrentPosition;
                entity.Words.DelRowAtPos(currentPosition);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // Update runs only after a row is deleted; when nothing matches, the exception above
            // ends the request before any update.
            Update(entity);
            return Ok();
        }
        #endregion
    }
}
