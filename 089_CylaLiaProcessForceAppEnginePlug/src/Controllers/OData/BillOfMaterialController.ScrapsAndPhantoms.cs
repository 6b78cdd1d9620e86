/*
 * Exposes OData endpoints for the child lines of a bill of material. Co-product lines can be
 * deleted; scrap lines can be read, added, replaced, patched and deleted; phantom lines can be
 * read, added and replaced. Every action first loads the parent object by Code through
 * GetObjectInstance. Write actions change a child collection and then save the whole parent with
 * Update. Reads go through the parent Serializer's ToModel, while writes use a child-line
 * serializer resolved from the ISerializerHandler service by the child interface type; lines are
 * matched on U_LineNum rather than on their position.
 */
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class BillOfMaterialController : ProcessForceODataController<BillOfMaterial, IBillOfMaterial, string>
    {
        [HttpDelete]
        [ODataRoute("({Code})/CoProducts({CoProductsLineNum})")]
        public IHttpActionResult DeleteBillOfMaterialCoProducts([FromODataUri]string Code, [FromODataUri]int CoProductsLineNum)
        {
            var udo = this.GetObjectInstance(Code);
            // Searches every child of the master bean and keeps only rows where IsRowFilled is
            // true, so an empty row with a matching U_LineNum is skipped. The match's
            // CurrentPosition is then the index handed to DelRowAtPos; for example, if the filled
            // row with U_LineNum 3 sits at position 1, position 1 is deleted.
            var current = (udo.CoProducts as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IBillOfMaterialCoProducts).U_LineNum == CoProductsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled()));
            if (current != null)
            {
                var index = (current as IAdvancedUDOChildBean).CurrentPosition;
                udo.CoProducts.DelRowAtPos(index);
            }
            else
            {
                // With no filled match the request fails here, before Update, so the stored parent
                // is left unchanged.
                throw new NotFoundException("udo", "udo");
            }
            // The row removal only takes effect once the whole parent object is saved.
            Update(udo);
            return Ok();
        }
        [HttpGet]
        [ODataRoute("({Code})/Scraps")]
        [EnableQuery(MaxExpansionDepth = 10)]
        public IQueryable<BillOfMaterialScraps> GetBillOfMaterialScraps([FromODataUri]string Code)
        {
            var udo = GetObjectInstance(Code);
            // The entire parent is converted to its model first, and EnableQuery then applies the
            // request's query options to this in-memory Scraps list.
            return Serializer.ToModel(udo).Scraps.AsQueryable();
        }
        [HttpGet]
        [ODataRoute("({Code})/Scraps({ScrapsLineNum})")]
        [EnableQuery(MaxExpansionDepth = 10)]
        public SingleResult<BillOfMaterialScraps> GetBillOfMaterialScraps([FromODataUri]string Code, [FromODataUri]int ScrapsLineNum)
        {
            var udo = GetObjectInstance(Code);
            // Matching happens on the converted models; if several lines share the number, the
            // first one found is returned.
            var current = Serializer.ToModel(udo).Scraps.FirstOrDefault(item => ScrapsLineNum == item.U_LineNum);
            if (current == null)
            {
                throw new NotFoundException("Scraps", "Scraps");
            }
            // Wrapping the single match in SingleResult lets OData query options such as select
            // and expand still apply to one entity.
            return SingleResult.Create(new[] { current }.AsQueryable());
        }
        [HttpPost]
        [ODataRoute("({Code})/Scraps")]
        public IHttpActionResult PostBillOfMaterialScraps([FromODataUri] string Code, BillOfMaterialScraps model)
        {
            var udo = GetObjectInstance(Code);
            // The child-line serializer, not the parent Serializer, knows how to write a single
            // scrap row into the collection.
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IBillOfMaterialScraps)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialScraps, IBillOfMaterialScraps>;
            udo.Scraps.Add();
            udo.Scraps.SetCurrentLine(udo.Scraps.Count - 1);
            serializer.FillNew(udo.Scraps, model);
            Update(udo);
            // The response is read from the collection's current line after saving, that is, the
            // row just added.
            return Ok(serializer.ToModel(udo.Scraps));
        }
        [HttpPut]
        [ODataRoute("({Code})/Scraps({ScrapsLineNum})")]
        public IHttpActionResult PutBillOfMaterialScraps([FromODataUri]string Code, [FromODataUri]int ScrapsLineNum, BillOfMaterialScraps model)
        {
            var udo = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IBillOfMaterialScraps)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialScraps, IBillOfMaterialScraps>;
            // Unlike delete, this lookup runs over udo.Scraps directly, without the IsRowFilled
            // check.
            var current = udo.Scraps.FirstOrDefault(item => ScrapsLineNum == item.U_LineNum);
            if (current == null)
            {
                throw new NotFoundException("Scraps not found", "Scraps not found");
            }
            // A PUT writes the supplied model over the matched row as a whole.
            serializer.Update(current, model);
            Update(udo);
            return Ok(serializer.ToModel(current));
        }
        [HttpPatch]
        [ODataRoute("({Code})/Scraps({ScrapsLineNum})")]
        public IHttpActionResult PatchBillOfMaterialScraps([FromODataUri]string Code, [FromODataUri]int ScrapsLineNum, DeepDelta<BillOfMaterialScraps> model)
        {
            var udo = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IBillOfMaterialScraps)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialScraps, IBillOfMaterialScraps>;
            var current = udo.Scraps.FirstOrDefault(item => ScrapsLineNum == item.U_LineNum);
            if (current == null)
            {
                throw new NotFoundException("Scraps", "Scraps");
            }
            // The stored row is turned into a model, the delta is applied to it, and that full
            // model is written back. Fields missing from the delta therefore keep their stored
            // values.
            var target = serializer.ToModel(current);
            model.Patch(target);
            serializer.Update(current, target);
            Update(udo);
            return Ok(serializer.ToModel(current));
        }
        [HttpDelete]
        [ODataRoute("({Code})/Scraps({ScrapsLineNum})")]
        public IHttpActionResult DeleteBillOfMaterialScraps([FromODataUri]string Code, [FromODataUri]int ScrapsLineNum)
        {
            var udo = this.GetObjectInstance(Code);
            // Same lookup as the co-product delete: a filled row with the requested line number,
            // removed by its CurrentPosition.
            var current = (udo.Scraps as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IBillOfMaterialScraps).U_LineNum == ScrapsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled()));
            if (current != null)
            {
                var index = (current as IAdvancedUDOChildBean).CurrentPosition;
                udo.Scraps.DelRowAtPos(index);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            Update(udo);
            return Ok();
        }
        [HttpGet]
        [ODataRoute("({Code})/Phantoms")]
        [EnableQuery(MaxExpansionDepth = 10)]
        public IQueryable<BillOfMaterialPhantoms> GetBillOfMaterialPhantoms([FromODataUri]string Code)
        {
            var udo = GetObjectInstance(Code);
            // Phantoms are read from a full conversion of the parent, like scraps, with query
            // options applied in memory.
            return Serializer.ToModel(udo).Phantoms.AsQueryable();
        }
        [HttpGet]
        [ODataRoute("({Code})/Phantoms({PhantomsLineNum})")]
        [EnableQuery(MaxExpansionDepth = 10)]
        public SingleResult<BillOfMaterialPhantoms> GetBillOfMaterialPhantoms([FromODataUri]string Code, [FromODataUri]int PhantomsLineNum)
        {
            var udo = GetObjectInstance(Code);
            // Returns the first phantom model whose U_LineNum matches, or fails with
            // NotFoundException.
            var current = Serializer.ToModel(udo).Phantoms.FirstOrDefault(item => PhantomsLineNum == item.U_LineNum);
            if (current == null)
            {
                throw new NotFoundException("Phantoms", "Phantoms");
            }
            return SingleResult.Create(new[] { current }.AsQueryable());
        }
        [HttpPost]
        [ODataRoute("({Code})/Phantoms")]
        public IHttpActionResult PostBillOfMaterialPhantoms([FromODataUri] string Code, BillOfMaterialPhantoms model)
        {
            var udo = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IBillOfMaterialPhantoms)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialPhantoms, IBillOfMaterialPhantoms>;
            // Appends a phantom row and makes it current, so FillNew fills it and the response is
            // read from it.
            udo.Phantoms.Add();
            udo.Phantoms.SetCurrentLine(udo.Phantoms.Count - 1);
            serializer.FillNew(udo.Phantoms, model);
            Update(udo);
            return Ok(serializer.ToModel(udo.Phantoms));
        }
        [HttpPut]
        [ODataRoute("({Code})/Phantoms({PhantomsLineNum})")]
        public IHttpActionResult PutBillOfMaterialPhantoms([FromODataUri]string Code, [FromODataUri]int PhantomsLineNum, BillOfMaterialPhantoms model)
        {
            var udo = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IBillOfMaterialPhantoms)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialPhantoms, IBillOfMaterialPhantoms>;
            // Looks up the phantom row on the live collection by U_LineNum.
            var current = udo.Phantoms.FirstOrDefault(item => PhantomsLineNum == item.U_LineNum);
            if (current == null)
            {
                throw new NotFoundException("Phantoms not found", "Phantoms not found");
            }
            // Overwrites the matched phantom row from the model before the parent is saved and the
            // row is returned.
            serializer.Update(current, model);
            Update(udo);
            return Ok(serializer.ToModel(current));
        }
    }
}
