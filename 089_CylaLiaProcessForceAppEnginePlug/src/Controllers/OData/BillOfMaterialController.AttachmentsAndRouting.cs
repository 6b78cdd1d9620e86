/*
 * Exposes OData endpoints over the child rows of a bill of material: its phantoms, attachments and
 * routings. Each child row is addressed by the parent's Code and the row's U_LineNum value. Reads
 * serialize the whole parent to a model and filter that model's collection. Writes load the parent
 * with GetObjectInstance and change the child row through a serializer taken from
 * ISerializerHandler. They then save the whole parent with Update and answer with the row read
 * back after the save.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class BillOfMaterialController : ProcessForceODataController<BillOfMaterial, IBillOfMaterial, string>
    {
        #region Phantoms
        /// <summary>
        /// Loads the stored row into a model, applies only the delta's changed properties to it,
        /// then writes the full model back. Properties the request leaves out keep their stored
        /// values.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Phantoms({PhantomsLineNum})")]
        public IHttpActionResult PatchBillOfMaterialPhantoms([FromODataUri] string Code, [FromODataUri] int PhantomsLineNum, DeepDelta<BillOfMaterialPhantoms> model)
        {
            var dbObject = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialPhantoms)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialPhantoms, IBillOfMaterialPhantoms>;
            // Rows are matched by U_LineNum, not by index, so line number 3 finds the row whose
            // U_LineNum is 3 wherever it sits. If line numbers repeat, FirstOrDefault takes the
            // first match.
            var o = dbObject.Phantoms.FirstOrDefault(item => PhantomsLineNum == item.U_LineNum);
            if (o == null)
            {
                // An unknown line number ends the request here, before anything is changed or
                // saved.
                throw new NotFoundException("Phantoms", "Phantoms");
            }

            var billOfMaterialPhantomsModel = serializer.ToModel(o);
            // Patching the freshly read model rather than an empty one keeps unmentioned fields
            // intact. For example, a delta carrying one property changes only that property.
            model.Patch(billOfMaterialPhantomsModel);
            serializer.Update(o, billOfMaterialPhantomsModel);
            // The child change is persisted only as part of saving the whole parent document.
            Update(dbObject);
            // The row is serialized again after Update so the response shows the values as they
            // stand after the save.
            return Ok(serializer.ToModel(o));
        }
        [HttpDelete]
        [ODataRoute("({Code})/Phantoms({PhantomsLineNum})")]
        public IHttpActionResult DeleteBillOfMaterialPhantoms([FromODataUri] string Code, [FromODataUri] int PhantomsLineNum)
        {
            var object_System = GetObjectInstance(Code);
            // Searches the master bean's child list rather than the phantom collection itself. A
            // row matches only when its U_LineNum equals the requested number and IsRowFilled
            // returns true.
            var foundChild = (object_System.Phantoms as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IBillOfMaterialPhantoms).U_LineNum == PhantomsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (foundChild != null)
            {
                // The matched child's CurrentPosition is the position that DelRowAtPos needs to
                // remove the row from the parent's phantom rows.
                var pos = (foundChild as IAdvancedUDOChildBean).CurrentPosition;
                object_System.Phantoms.DelRowAtPos(pos);
            }
            else
            {
                // Throwing here skips Update, so a missing row leaves the parent unsaved and
                // unchanged.
                throw new NotFoundException("udo", "udo");
            }

            Update(object_System);
            return Ok();
        }
        #endregion
        #region Attachments
        /// <summary>
        /// Returns every attachment of the parent. EnableQuery applies OData query options such as
        /// filter and expand, with nesting up to ten levels, to the in-memory list.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Attachments")]
        public IQueryable<BillOfMaterialAttachments> GetBillOfMaterialAttachments([FromODataUri] string Code)
        {
            var dbObject = GetObjectInstance(Code);
            // The whole parent is serialized to its model, and only its Attachments collection is
            // handed to the query layer.
            return ((BillOfMaterial)Serializer.ToModel(dbObject)).Attachments.AsQueryable();
        }
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
        public SingleResult<BillOfMaterialAttachments> GetBillOfMaterialAttachments([FromODataUri] string Code, [FromODataUri] int AttachmentsLineNum)
        {
            var dbObject = GetObjectInstance(Code);
            // The lookup runs on the serialized model, not on the stored rows, and matches on
            // U_LineNum.
            var attachmentsModel = ((BillOfMaterial)Serializer.ToModel(dbObject)).Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            if (attachmentsModel == null)
            {
                throw new NotFoundException("Attachments", "Attachments");
            }

            // Wrapping the one match in SingleResult lets EnableQuery still apply options such as
            // select and expand to a single entity.
            return SingleResult.Create(new[] { attachmentsModel }.AsQueryable());
        }
        [HttpPost]
        [ODataRoute("({Code})/Attachments")]
        public IHttpActionResult PostBillOfMaterialAttachments([FromODataUri] string Code, BillOfMaterialAttachments model)
        {
            var dbObject = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialAttachments)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialAttachments, IBillOfMaterialAttachments>;
            // Add appends an empty row, and SetCurrentLine then points at it by its zero-based
            // index. With two rows, Count becomes 3 and the current line becomes 2. FillNew writes
            // the model into that current row.
            dbObject.Attachments.Add();
            dbObject.Attachments.SetCurrentLine(dbObject.Attachments.Count - 1);
            serializer.FillNew(dbObject.Attachments, model);
            Update(dbObject);
            // The collection passed here still has the new row as its current line.
            return Ok(serializer.ToModel(dbObject.Attachments));
        }
        [HttpPut]
        [ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
        public IHttpActionResult PutBillOfMaterialAttachments([FromODataUri] string Code, [FromODataUri] int AttachmentsLineNum, BillOfMaterialAttachments model)
        {
            var dbObject = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialAttachments)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialAttachments, IBillOfMaterialAttachments>;
            // Finds the target row by U_LineNum, as in the patch action.
            var o = dbObject.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            if (o == null)
            {
                throw new NotFoundException("Attachments not found", "Attachments not found");
            }

            // Unlike the patch, the request model is written over the row as given, without first
            // reading the stored values.
            serializer.Update(o, model);
            Update(dbObject);
            return Ok(serializer.ToModel(o));
        }
        [HttpPatch]
        [ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
        public IHttpActionResult PatchBillOfMaterialAttachments([FromODataUri] string Code, [FromODataUri] int AttachmentsLineNum, DeepDelta<BillOfMaterialAttachments> model)
        {
            // Follows the same read, patch, write and save sequence as the phantom patch, applied
            // to an attachment row.
            var dbObject = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialAttachments)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialAttachments, IBillOfMaterialAttachments>;
            var o = dbObject.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            if (o == null)
            {
                throw new NotFoundException("Attachments", "Attachments");
            }

            var billOfMaterialAttachmentsModel = serializer.ToModel(o);
            model.Patch(billOfMaterialAttachmentsModel);
            serializer.Update(o, billOfMaterialAttachmentsModel);
            Update(dbObject);
            return Ok(serializer.ToModel(o));
        }
        [HttpDelete]
        [ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
        public IHttpActionResult DeleteBillOfMaterialAttachments([FromODataUri] string Code, [FromODataUri] int AttachmentsLineNum)
        {
            var object_System = GetObjectInstance(Code);
            // A row is deleted only if it is found among the master bean's children with a
            // matching U_LineNum and IsRowFilled returns true. Its CurrentPosition then selects
            // the row for DelRowAtPos.
            var foundChild = (object_System.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IBillOfMaterialAttachments).U_LineNum == AttachmentsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (foundChild != null)
            {
                var pos = (foundChild as IAdvancedUDOChildBean).CurrentPosition;
                object_System.Attachments.DelRowAtPos(pos);
            }
            else
            {
                // No match throws before Update, so nothing is saved.
                throw new NotFoundException("udo", "udo");
            }

            Update(object_System);
            return Ok();
        }
        #endregion
        #region Routings
        /// <summary>
        /// Same pattern as the attachment list: the parent is serialized and its Routings are
        /// queried in memory.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Routings")]
        public IQueryable<BillOfMaterialRouting> GetBillOfMaterialRouting([FromODataUri] string Code)
        {
            var dbObject = GetObjectInstance(Code);
            return ((BillOfMaterial)Serializer.ToModel(dbObject)).Routings.AsQueryable();
        }
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})")]
        public SingleResult<BillOfMaterialRouting> GetBillOfMaterialRouting([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum)
        {
            var dbObject = GetObjectInstance(Code);
            // Searches the serialized Routings by U_LineNum. No match raises NotFoundException.
            var routingsModel = ((BillOfMaterial)Serializer.ToModel(dbObject)).Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (routingsModel == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }

            return SingleResult.Create(new[] { routingsModel }.AsQueryable());
        }
        [HttpPost]
        [ODataRoute("({Code})/Routings")]
        public IHttpActionResult PostBillOfMaterialRouting([FromODataUri] string Code, BillOfMaterialRouting model)
        {
            var dbObject = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialRouting)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialRouting, IBillOfMaterialRouting>;
            // Appends a routing row and makes it the current line before FillNew fills it. The
            // same index arithmetic applies as for attachments.
            dbObject.Routings.Add();
            dbObject.Routings.SetCurrentLine(dbObject.Routings.Count - 1);
            serializer.FillNew(dbObject.Routings, model);
            Update(dbObject);
            // Returns the new routing row after the parent has been saved.
            return Ok(serializer.ToModel(dbObject.Routings));
        }
        #endregion
    }
}
