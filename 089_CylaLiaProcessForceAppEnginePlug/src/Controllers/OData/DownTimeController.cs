/*
 * Serves OData endpoints for the Reasons child lines of one DownTime document, found by its
 * integer DocEntry key. Every action first loads the whole parent through GetObjectInstance and
 * finds a line by the U_LineNum value it stores, not by its position. Reads pass the line through
 * Serializer.ToModel. Writes get the child-line serializer from ISerializerHandler, change the
 * loaded document in memory and then call Update on the whole parent, so nothing is saved before
 * that call.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.DownTime;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.DownTime;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("DownTime")]
    public class DownTimeController : ProcessForceODataController<DownTime, IDownTime, int>
    {
        /// <summary>
        /// The DownTime table and its DocEntry key column, which matches the int key type given to
        /// the base controller.
        /// </summary>
        protected override string TableName => "@CT_PF_ODTM";
        protected override string KeyName => "DocEntry";

        protected override string ObjectType => "DownTime";
        protected override eUDOVersion UDOVersion => eUDOVersion.UDO_T;

        /// <summary>
        /// EnableQuery lets OData query options run on the returned IQueryable, with $expand
        /// nesting up to 10 levels.
        /// </summary>
        [HttpGet, EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Reasons")]
        public IQueryable<DownTimeLines> GetDownTimeLines([FromODataUri]int DocEntry)
        {
            var dataObject = this.GetObjectInstance(DocEntry);
            return Serializer.ToModel(dataObject).Reasons.AsQueryable();
        }

        [HttpGet, EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Reasons({ReasonsLineNum})")]
        public SingleResult<DownTimeLines> GetDownTimeLines([FromODataUri]int DocEntry, [FromODataUri]int ReasonsLineNum)
        {
            var dataObject = this.GetObjectInstance(DocEntry);
            // The lookup matches the stored U_LineNum and not the list index: a request for
            // Reasons(3) returns the line whose U_LineNum is 3, even if that line is first in the
            // list.
            var item = Serializer.ToModel(dataObject).Reasons.FirstOrDefault(i => ReasonsLineNum == i.U_LineNum);
            if (item == null) { throw new NotFoundException("Reasons", "Reasons"); }

            // The single line is wrapped in a one-item queryable so SingleResult and EnableQuery
            // can still apply $select or $expand to it.
            return SingleResult.Create(new[] { item }.AsQueryable());

        }

        [HttpPost]
        [ODataRoute("({DocEntry})/Reasons")]
        public IHttpActionResult PostDownTimeLines([FromODataUri]int DocEntry, DownTimeLines model)
        {
            var dataObject = this.GetObjectInstance(DocEntry);
            var serializer = this.GetService<ISerializerHandler>()
                                            .Get(typeof(IDownTimeLines)) as ProcessForceUdoChildBeanSerializer<DownTimeLines, IDownTimeLines>; ;

            // Add appends an empty row. SetCurrentLine then moves to its index, Count - 1, so
            // FillNew writes into the new row and not into whichever line was current before. For
            // example, with two lines Count becomes 3 after Add and the cursor moves to index 2.
            dataObject.Reasons.Add();
            dataObject.Reasons.SetCurrentLine(dataObject.Reasons.Count - 1);
            serializer.FillNew(dataObject.Reasons, model);

            // The new line is saved only here, as part of saving the whole DownTime document.
            this.Update(dataObject);

            return Ok(serializer.ToModel(dataObject.Reasons));
        }

        [HttpPut]
        [ODataRoute("({DocEntry})/Reasons({ReasonsLineNum})")]
        public IHttpActionResult PutDownTimeLines([FromODataUri]int DocEntry,
            [FromODataUri]int ReasonsLineNum, DownTimeLines model)
        {
            var dataObject = this.GetObjectInstance(DocEntry);
            var serializer = this.GetService<ISerializerHandler>()
                .Get(typeof(IDownTimeLines)) as ProcessForceUdoChildBeanSerializer<DownTimeLines, IDownTimeLines>;

            // PUT passes the full incoming model to serializer.Update for the matched line.
            var dataModel = dataObject.Reasons.FirstOrDefault(item => ReasonsLineNum == item.U_LineNum);
            if (dataModel == null) { throw new NotFoundException("Reasons not found", "Reasons not found"); }
            serializer.Update(dataModel, model);
            this.Update(dataObject);
            return Ok(serializer.ToModel(dataModel));
        }

        [HttpPatch]
        [ODataRoute("({DocEntry})/Reasons({ReasonsLineNum})")]
        public IHttpActionResult PatchDownTimeLines([FromODataUri]int DocEntry, [FromODataUri]int ReasonsLineNum, CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<DownTimeLines> model)
        {
            var dataObject = this.GetObjectInstance(DocEntry);

            var serializer = this.GetService<ISerializerHandler>()
                .Get(typeof(IDownTimeLines)) as ProcessForceUdoChildBeanSerializer<DownTimeLines, IDownTimeLines>;

            var dataModel = dataObject.Reasons.FirstOrDefault(item => ReasonsLineNum == item.U_LineNum);
            if (dataModel == null) { throw new NotFoundException("Reasons", "Reasons"); }
            // PATCH turns the stored line into a model and applies only the properties the delta
            // carries. It then writes that merged model back, so fields the client left out keep
            // their stored values.
            var modelToChange = serializer.ToModel(dataModel);
            model.Patch(modelToChange);
            serializer.Update(dataModel, modelToChange);

            this.Update(dataObject);

            return Ok(serializer.ToModel(dataModel));
        }

        [HttpDelete]
        [ODataRoute("({DocEntry})/Reasons({ReasonsLineNum})")]
        public IHttpActionResult DeleteDownTimeLines([FromODataUri]int DocEntry, [FromODataUri]int ReasonsLineNum)
        {
            var dataObject = this.GetObjectInstance(DocEntry);
            // Delete searches the master bean's Childs and needs both a matching U_LineNum and
            // IsRowFilled. The matched bean's CurrentPosition then gives the row index for
            // DelRowAtPos.
            var itemToRemove = (dataObject.Reasons as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IDownTimeLines).U_LineNum == ReasonsLineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (itemToRemove != null)
            {
                var index = (itemToRemove as IAdvancedUDOChildBean).CurrentPosition;
                dataObject.Reasons.DelRowAtPos(index);
            }
            else { throw new NotFoundException("udo", "udo"); }

            // Removing the row changes only the in-memory document until this Update saves the
            // parent.
            this.Update(dataObject);
            return Ok();
        }

    }
}
