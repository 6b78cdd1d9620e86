/*
 * Exposes the line rows of an orderless production document as an OData sub-resource, covering
 * listing, reading, adding, replacing, patching and deleting lines. Each action first fetches the
 * parent document with GetObjectInstance using the DocEntry key. It then reads or changes the
 * document's Lines collection. Every write ends with Update on the whole document. Individual
 * lines are found by their U_LineNum value, not by their position in the collection. Reads turn
 * beans into models through the serializers.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OrderlessProductionDocument;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OrderlessProductionDocument;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Extensions;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Query.Validators;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// Every route below is relative to this prefix, so a line is addressed as, for example,
    /// OrderlessProductionDocument(5)/Lines(3).
    /// </summary>
    [ODataRoutePrefix("OrderlessProductionDocument")]
    public class OrderlessProductionDocumentController : ProcessForceODataController<OrderlessProductionDocument, IOrderlessProductionDocument, int>
    {
        protected override string TableName => "@CT_PF_OPRD";

        protected override string KeyName => "DocEntry";

        protected override string ObjectType => "OrderlessProduction";

        protected override eUDOVersion UDOVersion => eUDOVersion.DynamicRelational;

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Lines")]
        public IQueryable<OrderlessProductionDocumentLines> GetOrderlessProductionDocumentLines([FromODataUri] int DocEntry)
        {
            // The whole document is turned into a model, and its Lines list is returned as a
            // queryable. EnableQuery then applies OData query options to these lines in memory.
            var instance = GetObjectInstance(DocEntry);

            return Serializer.ToModel(instance).Lines.AsQueryable();

        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})")]
        public SingleResult<OrderlessProductionDocumentLines> GetOrderlessProductionDocumentLines([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            // Lines are matched on U_LineNum, not on list index. If several lines share a number,
            // the first one wins.
            var result = Serializer.ToModel(instance).Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (result == null)
            {
                throw new NotFoundException("Lines", "Lines");
            }
            else
            {
                // A one-element queryable is wrapped in SingleResult so that query options such as
                // $expand still apply to the single line.
                return SingleResult.Create(new List<OrderlessProductionDocumentLines> { result }.AsQueryable());
            }
        }
             

        [HttpPost]
        [ODataRoute("({DocEntry})/Lines")]
        public IHttpActionResult PostOrderlessProductionDocumentLines([FromODataUri] int DocEntry, OrderlessProductionDocumentLines model)
        {
            var instance = GetObjectInstance(DocEntry);
            // The child serializer for line beans turns a single line into a model and back.
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IOrderlessProductionDocumentLines)) as ProcessForceUdoChildBeanSerializer<OrderlessProductionDocumentLines, IOrderlessProductionDocumentLines>;
            // Add appends an empty row. Moving the current line to Count - 1 selects that new row
            // before FillNew fills it. With three rows after Add, that is index 2.
            instance.Lines.Add();
            instance.Lines.SetCurrentLine(instance.Lines.Count - 1);
            childSerializer.FillNew(instance.Lines, model);
            // The whole parent document is saved. The response is then built from the collection's
            // current line, which is the newly added one.
            Update(instance);
            return Ok(childSerializer.ToModel(instance.Lines));
          }

        [HttpPut]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})")]
        public IHttpActionResult PutOrderlessProductionDocumentLines([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum, OrderlessProductionDocumentLines model)
        {
            var instance = GetObjectInstance(DocEntry);
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IOrderlessProductionDocumentLines)) as ProcessForceUdoChildBeanSerializer<OrderlessProductionDocumentLines, IOrderlessProductionDocumentLines>;
            // The lookup runs on the bean collection itself, so Update below changes the matching
            // row in place.
            var original = instance.Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (original == null)
            {
                throw new NotFoundException("Lines not found", "Lines not found");
            }
            // A PUT replaces the line's values with those in the supplied model.
            childSerializer.Update(original, model);
            Update(instance);
            return Ok(childSerializer.ToModel(original));
          }

        [ODataRoute("({DocEntry})/Lines({LinesLineNum})")]
        [HttpPatch]
        public IHttpActionResult PatchOrderlessProductionDocumentLines([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum, DeepDelta<OrderlessProductionDocumentLines> model)
        {
            var instance = GetObjectInstance(DocEntry);
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IOrderlessProductionDocumentLines)) as ProcessForceUdoChildBeanSerializer<OrderlessProductionDocumentLines, IOrderlessProductionDocumentLines>;
            var original = instance.Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (original == null)
            {
                throw new NotFoundException("Lines", "Lines");
            }
            // For a PATCH, the current line is first turned into a model. The delta then
            // overwrites only the properties the client sent, and the merged model is written
            // back. Fields left out of the request keep their stored values.
            var originalModel = childSerializer.ToModel(original);
            model.Patch(originalModel);
            childSerializer.Update(original, originalModel);
            Update(instance);
            return Ok(childSerializer.ToModel(original));
         }

		[HttpDelete]
		[ODataRoute("({DocEntry})/Lines({LinesLineNum})")]
		public IHttpActionResult DeleteOrderlessProductionDocumentLines([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum)
		{
			var instance = GetObjectInstance(DocEntry);

			// The search runs over the master bean's child rows. It takes the first row whose
			// U_LineNum matches and whose IsRowFilled check passes, so rows that fail that check
			// are skipped.
			var childLine = (instance.Lines as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IOrderlessProductionDocumentLines).U_LineNum == LinesLineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled());
			if (childLine != null)
			{
				// DelRowAtPos removes by position, so the matched row's line number is turned into
				// its CurrentPosition first.
				int curr = ((childLine as IAdvancedUDOChildBean).CurrentPosition);
			    instance.Lines.DelRowAtPos(curr);
			}
            else
            {
                // When no row matches, the exception is thrown before Update, so the document is
                // not saved.
                throw new NotFoundException("udo", "udo");
            }
			// The document is saved after the row is removed, and Ok is returned without a body.
			Update(instance);
			return Ok();
		}
	}
}
