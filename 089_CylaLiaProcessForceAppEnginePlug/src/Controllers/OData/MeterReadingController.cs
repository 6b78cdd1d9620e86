/*
 * Exposes MeterReading documents over OData and adds routes for their Inheritences child lines.
 * Two POST actions pass the document key to IPlantMaintenanceReadingService and return its integer
 * result. Every child route first loads the whole document with GetObjectInstance. Reads convert
 * it through the controller's Serializer. Writes fetch a child serializer from ISerializerHandler,
 * change the loaded document and pass it to Update. Child lines are matched by their U_LineNum
 * value, not by their position in the collection, and a line that is not found raises
 * NotFoundException.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.Http;
    using Microsoft.AspNet.OData;
    using Microsoft.AspNet.OData.Routing;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MeterReading;
    using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Services;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;

    [ODataRoutePrefix("MeterReading")]
    public class MeterReadingController : ProcessForceODataController<Models.Models.MeterReading.MeterReading, IMeterReading, int>
    {
        /// <summary>
        /// DocEntry is the key column here, matching the int key type in the generic arguments.
        /// </summary>
        protected override string TableName => "@CT_PF_OMRD";
        protected override string KeyName => "DocEntry";
        protected override string ObjectType => "MeterReading";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO;

        #region Actions
        [HttpPost]
        public IHttpActionResult CloseDocument([FromODataUri] int key, ODataActionParameters parameters)
        {
            // The literal true is passed to the service together with the current Company, and the
            // service's int result becomes the response body.
            var result = this.GetService<IPlantMaintenanceReadingService>().CloseDocument(this.Company, true, key);
            return Ok<int>(result);
        }

        [HttpPost]
        public IHttpActionResult propagate([FromODataUri] int key, ODataActionParameters parameters)
        {
            // Follows the same pattern as CloseDocument, with no extra flag.
            var result = this.GetService<IPlantMaintenanceReadingService>().PropagateInheritences(this.Company, key);
            return Ok<int>(result);
        }
        #endregion

        #region Child
        #region Get
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Inheritences")]
        public IQueryable<Inheritence> GetInheritence([FromODataUri] int DocEntry)
        {
            // The whole document is loaded and serialized even to list one child collection.
            // Returning IQueryable lets EnableQuery apply options such as $filter and $select,
            // with expansion up to 10 levels.
            var udo = this.GetObjectInstance(DocEntry);
            var model = this.Serializer.ToModel(udo);
            return model.Inheritences.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Inheritences({InheritencesLineNum})")]
        public SingleResult<Inheritence> GetInheritence([FromODataUri] int DocEntry, [FromODataUri] int InheritencesLineNum)
        {
            var udo = this.GetObjectInstance(DocEntry);
            var model = this.Serializer.ToModel(udo);
            // Matches on U_LineNum, so an InheritencesLineNum of 5 finds the line whose stored
            // number is 5, wherever it sits in the list.
            var item = model.Inheritences.FirstOrDefault(line => InheritencesLineNum == line.U_LineNum);

            if (item == null)
                throw new NotFoundException("Inheritences", "Inheritences");

            // Wrapping the item in a one-element queryable lets SingleResult still honour query
            // options such as $select.
            return SingleResult.Create(new List<Inheritence>
            {
                item
            }.AsQueryable());
        }
        #endregion

        #region Post
        [HttpPost]
        [ODataRoute("({DocEntry})/Inheritences")]
        public IHttpActionResult PostInheritence([FromODataUri] int DocEntry, Inheritence model)
        {
            var udo = this.GetObjectInstance(DocEntry);
            // The handler looks up a serializer by API interface type, and the as cast gives null
            // if the registered serializer is of another type.
            var serializer = this.GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.IInheritence))
                as ProcessForceUdoChildBeanSerializer<Inheritence, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.IInheritence>;
            // Add appends a row, and moving the cursor to Count - 1 makes that row current so
            // FillNew writes into it. With two existing lines, Count becomes 3 and the cursor goes
            // to index 2.
            udo.Inheritences.Add(); 
            udo.Inheritences.SetCurrentLine(udo.Inheritences.Count - 1);
            serializer.FillNew(udo.Inheritences, model);
            // Changes reach storage only through Update on the whole document, and the response is
            // built from the child collection afterwards.
            Update(udo);
            return Ok(serializer.ToModel(udo.Inheritences));
        }
        #endregion

        #region Put
        [HttpPut]
        [ODataRoute("({DocEntry})/Inheritences({InheritencesLineNum})")]
        public IHttpActionResult PutInheritence([FromODataUri] int DocEntry, [FromODataUri] int InheritencesLineNum, Inheritence model)
        {
            var udo = this.GetObjectInstance(DocEntry);
            var serializer = this.GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.IInheritence))
                as ProcessForceUdoChildBeanSerializer<Inheritence, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.IInheritence>;
            // Unlike the GET routes, this searches the live child collection, so serializer.Update
            // changes the document's own line.
            var item = udo.Inheritences.FirstOrDefault(line => InheritencesLineNum == line.U_LineNum);


            if (item == null)
                throw new NotFoundException("Inheritences not found", "Inheritences not found");
            // The request model goes straight to serializer.Update, unlike PATCH below, which
            // first merges the request into the stored values.
            serializer.Update(item, model);
            Update(udo);
            return Ok(serializer.ToModel(item));
        }
        #endregion

        #region Patch
        [HttpPatch]
        [ODataRoute("({DocEntry})/Inheritences({InheritencesLineNum})")]
        public IHttpActionResult PatchInheritence([FromODataUri] int DocEntry, [FromODataUri] int InheritencesLineNum, DeepDelta<Inheritence> model)
        {
            var udo = this.GetObjectInstance(DocEntry);
            var serializer = this.GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.IInheritence))
                as ProcessForceUdoChildBeanSerializer<Inheritence, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.IInheritence>;
            var item = udo.Inheritences.FirstOrDefault(line => InheritencesLineNum == line.U_LineNum);

            if (item == null)
                throw new NotFoundException("Inheritences", "Inheritences");

            // The stored line is converted to a model first so the delta is applied on top of its
            // current values.
            var itemModel = serializer.ToModel(item);
            model.Patch(itemModel);
                      
            // The merged model is written back through the same Update path as PUT.
            serializer.Update(item, itemModel);
            Update(udo);
            return Ok(serializer.ToModel(item));
        }
        #endregion

        #region Remove
        [HttpDelete]
        [ODataRoute("({DocEntry})/Inheritences({InheritencesLineNum})")]
        public IHttpActionResult DeleteInheritence([FromODataUri] int DocEntry, [FromODataUri] int InheritencesLineNum)
        {
            var udo = this.GetObjectInstance(DocEntry);
            // Deletion searches the master bean's Childs collection instead and also requires
            // IsRowFilled, so a row that has a matching U_LineNum but is not filled is skipped.
            var item = (udo.Inheritences as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.IInheritence).U_LineNum == InheritencesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            
            if (item == null)
                throw new NotFoundException("udo", "udo");

            // CurrentPosition of the found child gives the row index that DelRowAtPos needs,
            // turning the line number into a position.
            var pos = (item as IAdvancedUDOChildBean).CurrentPosition;

            udo.Inheritences.DelRowAtPos(pos);

            // The removal is persisted by Update, and the response carries no body.
            Update(udo);
            return Ok();
        }
        #endregion
        #endregion
    }
}
