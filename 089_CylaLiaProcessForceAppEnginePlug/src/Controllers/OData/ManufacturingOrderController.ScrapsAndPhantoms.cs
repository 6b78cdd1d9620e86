/*
 * Exposes OData endpoints for the coproduct, scrap and phantom child rows of a manufacturing
 * order, addressing each row by the order's DocEntry and the row's U_LineNum. Every handler first
 * loads the order with GetObjectInstance. Reads serialize the whole order to the model and pick
 * from its child list. Writes change the API object in place, then save the whole order with
 * Update. Scrap and phantom writes get a child-row serializer from ISerializerHandler, and deletes
 * find the row's position among the master bean's Childs before calling DelRowAtPos.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using System.Linq;

    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    using CylaLia.ProcessForce.API.Core;

    using System.Collections.Generic;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using Newtonsoft.Json;
    using System.Dynamic;
    using Newtonsoft.Json.Linq;
    using System.Net.Http;
    using Microsoft.AspNet.OData.Routing;
    using System.Web.Http;
    using Microsoft.AspNet.OData;
    using Microsoft.AspNet.OData.Query;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;


    using MODEL = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
    using API = CylaLia.ProcessForce.API.Documents.ManufacturingOrder;

   



    public partial class ManufacturingOrderController : ProcessForceODataController<MODEL.ManufacturingOrder, API.IManufacturingOrder, int>
    {
		[HttpDelete]
        [ODataRoute("({DocEntry})/Coproducts({CoproductsLineNum})")]
        public IHttpActionResult DeleteManufacturingOrderCoproducts([FromODataUri] int DocEntry, [FromODataUri]int CoproductsLineNum)
        {
            var obj = GetObjectInstance(DocEntry);
            // A row matches only when its U_LineNum equals the route value and IsRowFilled is
            // true, so an unfilled row with the same number is never chosen. The search runs over
            // the master bean's Childs rather than the Coproducts collection itself.
            var childBean = (obj.Coproducts as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(e => ((IUDOChildBean)(e as API.IManufacturingOrderCoproducts)).U_LineNum == CoproductsLineNum && (e as IAdvancedUDOChildBean).IsRowFilled());
            if (childBean != null)
            {
                // CurrentPosition of the matched bean is the index that DelRowAtPos expects, which
                // is not the U_LineNum.
                var line = (childBean as IAdvancedUDOChildBean).CurrentPosition;
                obj.Coproducts.DelRowAtPos(line);
            }
            else
                throw new NotFoundException("udo", "udo");
            // The row is only removed from the loaded object until Update writes the whole order
            // back.
            this.Update(obj);
            return Ok();
        }
		 [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Scraps")]
        public IQueryable<MODEL.ManufacturingOrderScraps> GetManufacturingOrderScraps([FromODataUri] int DocEntry)
        {
            var obj = GetObjectInstance(DocEntry);
            // The model's Scraps are copied into a new List and exposed as IQueryable, so
            // EnableQuery applies query options in memory after the whole order has been
            // serialized.
            return new List<MODEL.ManufacturingOrderScraps>(Serializer.ToModel(obj).Scraps).AsQueryable();
        }
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Scraps({ScrapsLineNum})")]
        public SingleResult<MODEL.ManufacturingOrderScraps> GetManufacturingOrderScraps([FromODataUri] int DocEntry, [FromODataUri] int ScrapsLineNum)
        {
            var obj = GetObjectInstance(DocEntry);
            // The whole order is converted to the model first. If several rows share the line
            // number, FirstOrDefault returns the first one.
            MODEL.ManufacturingOrderScraps item = Serializer.ToModel(obj).Scraps.FirstOrDefault(e => ScrapsLineNum == e.U_LineNum);
            if (item == null)
            {
                throw new NotFoundException("Scraps", "Scraps");
            }
            // A one-element queryable is wrapped in SingleResult so EnableQuery can apply $select
            // and $expand to a single entity.
            return SingleResult.Create(new List<MODEL.ManufacturingOrderScraps>() { item }.AsQueryable());
        }
        [HttpPost]
        [ODataRoute("({DocEntry})/Scraps")]
        public IHttpActionResult PostManufacturingOrderScraps([FromODataUri] int DocEntry, MODEL.ManufacturingOrderScraps model)
        {
            var obj = GetObjectInstance(DocEntry);
            // The `as` cast expects the handler to return a ProcessForceUdoChildBeanSerializer for
            // the scraps interface. Its FillNew, ToModel and Update calls below depend on that.
            var serializer = GetService<ISerializerHandler>().Get(typeof(API.IManufacturingOrderScraps)) as CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<MODEL.ManufacturingOrderScraps, API.IManufacturingOrderScraps>;
            obj.Scraps.Add();
            // The cursor moves to index Count - 1, so FillNew writes into the last row. For
            // example, if Add leaves four rows, the cursor goes to index 3.
            obj.Scraps.SetCurrentLine(obj.Scraps.Count - 1);
            serializer.FillNew(obj.Scraps, model);
            Update(obj);
            // The response is built from the collection itself, whose cursor was left on the row
            // just filled.
            return Ok(serializer.ToModel(obj.Scraps));
        }

 

		  [HttpPut]
        [ODataRoute("({DocEntry})/Scraps({ScrapsLineNum})")]
        public IHttpActionResult PutManufacturingOrderScraps([FromODataUri] int DocEntry, [FromODataUri]int ScrapsLineNum, MODEL.ManufacturingOrderScraps model)
        {

            var obj = GetObjectInstance(DocEntry);
			var serializer = GetService<ISerializerHandler>().Get(typeof(API.IManufacturingOrderScraps)) as CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<MODEL.ManufacturingOrderScraps, API.IManufacturingOrderScraps>;
            // Unlike the delete handler, this lookup runs on the Scraps collection directly and
            // does not check IsRowFilled.
            var item = obj.Scraps.FirstOrDefault(e => ScrapsLineNum == e.U_LineNum);
            if (item == null)
            {
                throw new NotFoundException("Scraps not found", "Scraps not found");
            }
			// PUT writes the whole request model onto the existing row, so values the request
			// leaves out are written as well.
			serializer.Update(item, model);
            Update(obj);
            return Ok(serializer.ToModel(item));
        }

		
        [HttpPatch]
        [ODataRoute("({DocEntry})/Scraps({ScrapsLineNum})")]
        public IHttpActionResult PatchManufacturingOrderScraps([FromODataUri] int DocEntry, [FromODataUri]int ScrapsLineNum, DeepDelta<MODEL.ManufacturingOrderScraps> model)
        {
            var obj = GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(API.IManufacturingOrderScraps)) as CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<MODEL.ManufacturingOrderScraps, API.IManufacturingOrderScraps>;
            var item = obj.Scraps.FirstOrDefault(e => ScrapsLineNum == e.U_LineNum);
            if (item == null)
            {
                throw new NotFoundException("Scraps", "Scraps");
            }
            // The stored row is turned into a model so the delta has a full object to patch.
            MODEL.ManufacturingOrderScraps modelItem = serializer.ToModel(item);
            // Only the properties carried by the delta are changed on modelItem. The patched model
            // is then written back in full, which leaves the other fields as they were.
            model.Patch(modelItem);
            serializer.Update(item, modelItem);
            Update(obj);
            return Ok(serializer.ToModel(item));
        }

		[HttpDelete]
        [ODataRoute("({DocEntry})/Scraps({ScrapsLineNum})")]
        public IHttpActionResult DeleteManufacturingOrderScraps([FromODataUri] int DocEntry, [FromODataUri]int ScrapsLineNum)
        {
            var obj = GetObjectInstance(DocEntry);
            // Same lookup as the coproduct delete: the row must be filled and carry the requested
            // U_LineNum, and its position comes from the master bean's Childs.
            var childBean = (obj.Scraps as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(e => ((IUDOChildBean)(e as API.IManufacturingOrderScraps)).U_LineNum == ScrapsLineNum && (e as IAdvancedUDOChildBean).IsRowFilled());
            if (childBean != null)
            {
                var line = (childBean as IAdvancedUDOChildBean).CurrentPosition;
                obj.Scraps.DelRowAtPos(line);
            }
            else
                throw new NotFoundException("udo", "udo");
            // The row is removed from the loaded object first, and this Update then writes the
            // order back.
            this.Update(obj);
            return Ok();
        }
		 [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Phantoms")]
        public IQueryable<MODEL.ManufacturingOrderPhantoms> GetManufacturingOrderPhantoms([FromODataUri] int DocEntry)
        {
            var obj = GetObjectInstance(DocEntry);
            // Like the scraps list, the whole order is serialized and the Phantoms are copied into
            // an in-memory queryable for EnableQuery.
            return new List<MODEL.ManufacturingOrderPhantoms>(Serializer.ToModel(obj).Phantoms).AsQueryable();
        }
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Phantoms({PhantomsLineNum})")]
        public SingleResult<MODEL.ManufacturingOrderPhantoms> GetManufacturingOrderPhantoms([FromODataUri] int DocEntry, [FromODataUri] int PhantomsLineNum)
        {
            var obj = GetObjectInstance(DocEntry);
            // If several phantom rows share the number, the first one in the serialized model is
            // returned.
            MODEL.ManufacturingOrderPhantoms item = Serializer.ToModel(obj).Phantoms.FirstOrDefault(e => PhantomsLineNum == e.U_LineNum);
            if (item == null)
            {
                throw new NotFoundException("Phantoms", "Phantoms");
            }
            return SingleResult.Create(new List<MODEL.ManufacturingOrderPhantoms>() { item }.AsQueryable());
        }
        [HttpPost]
        [ODataRoute("({DocEntry})/Phantoms")]
        public IHttpActionResult PostManufacturingOrderPhantoms([FromODataUri] int DocEntry, MODEL.ManufacturingOrderPhantoms model)
        {
            var obj = GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(API.IManufacturingOrderPhantoms)) as CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<MODEL.ManufacturingOrderPhantoms, API.IManufacturingOrderPhantoms>;
            obj.Phantoms.Add();
            // The new phantom row gets the same cursor step as scraps: index Count - 1 becomes
            // current before FillNew fills it.
            obj.Phantoms.SetCurrentLine(obj.Phantoms.Count - 1);
            serializer.FillNew(obj.Phantoms, model);
            Update(obj);
            // The returned model is read from the Phantoms collection, whose cursor is still on
            // the new row.
            return Ok(serializer.ToModel(obj.Phantoms));
        }

 

		  [HttpPut]
        [ODataRoute("({DocEntry})/Phantoms({PhantomsLineNum})")]
        public IHttpActionResult PutManufacturingOrderPhantoms([FromODataUri] int DocEntry, [FromODataUri]int PhantomsLineNum, MODEL.ManufacturingOrderPhantoms model)
        {

            var obj = GetObjectInstance(DocEntry);
			var serializer = GetService<ISerializerHandler>().Get(typeof(API.IManufacturingOrderPhantoms)) as CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<MODEL.ManufacturingOrderPhantoms, API.IManufacturingOrderPhantoms>;
            // Phantom rows are looked up directly by U_LineNum, with no IsRowFilled check.
            var item = obj.Phantoms.FirstOrDefault(e => PhantomsLineNum == e.U_LineNum);
            if (item == null)
            {
                throw new NotFoundException("Phantoms not found", "Phantoms not found");
            }
			// PUT replaces the phantom row's values from the request model before the order is
			// saved.
			serializer.Update(item, model);
            Update(obj);
            return Ok(serializer.ToModel(item));
        }
    }
}
