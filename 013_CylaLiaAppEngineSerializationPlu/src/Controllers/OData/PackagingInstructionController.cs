/*
 * Serves packaging instruction records over OData, with the base batch controller handling the
 * header records and this class adding routes for their InstructionDetails child rows, addressed
 * by the parent Code and a line number. Each child action loads the whole parent document by Code,
 * finds the row by its U_LineNum field rather than by position, and throws NotFoundException when
 * no row matches. Reads convert the parent with the controller's own serializer. Post, Put and
 * Patch fetch a separate child serializer from ISerializerHandler. Every write ends by saving the
 * whole parent document with base.Update.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Models;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.PackagingStandard;
using CylaLia.Core2.Beans;
using CylaLia.Serialization.Objects.SerializationDocument.PackagingStandard;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Extensions;
using Microsoft.AspNet.OData.Routing;


namespace CylaLia.AppEngine.SerializationPlugin.Controllers.OData
{
    [ODataRoutePrefix("PackagingInstruction")]
    public class PackagingInstructionController : AppEngineCore2ODataBatchController<Models.Models.PackagingStandard.PackagingInstruction,
                                                                                    Serialization.Objects.SerializationDocument.PackagingStandard.IPackagingInstruction,
                                                                                    string>
    {
        /// <summary>
        /// These four overrides are the only per-entity settings here; they are handed to the
        /// generic base controller together with the model, object interface and string key type.
        /// </summary>
        protected override string TableName => "@CT_WMS_OPKI";

        protected override string KeyName => "Code";

        protected override string ObjectType => "CT_WMS_OPKI";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO40;
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/InstructionDetails")]
        public IQueryable<PackagingInstructionDetails> GetPackagingInstructionDetails(
            [FromODataUri] string Code)
        {
            var document = base.GetObjectInstance(Code);
            // The whole parent is converted to its model and only its detail list is returned;
            // EnableQuery then applies the request's query options to that in-memory list.
            return this.Serializer.ToModel(document).InstructionDetails.AsQueryable();
        }
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/InstructionDetails({InstructionDetailsLineNum})")]
        public SingleResult<PackagingInstructionDetails> GetPackagingInstructionDetails(
            [FromODataUri] string Code, [FromODataUri] int InstructionDetailsLineNum)
        {
            var document = base.GetObjectInstance(Code);
            // The search runs over the converted model rows, not the document rows; if two rows
            // share a line number, the first one wins.
            var line = this.Serializer.ToModel(document).InstructionDetails.FirstOrDefault(
                item => InstructionDetailsLineNum == item.U_LineNum);
            if (line == null)
            {
                throw new NotFoundException("InstructionDetails", "InstructionDetails");
            }
            // The single row is wrapped in a one-item queryable so that SingleResult and
            // EnableQuery can still apply query options such as expand and select.
            return SingleResult.Create(new List<PackagingInstructionDetails> { line }.AsQueryable());
        }
        [HttpPost]
        [ODataRoute("({Code})/InstructionDetails")]
        public IHttpActionResult PostPackagingInstructionDetails([FromODataUri] string Code, PackagingInstructionDetails model)
        {
            var document = base.GetObjectInstance(Code);
            // Child rows need their own serializer, looked up by the detail interface type,
            // because the controller's Serializer works on the parent document.
            var Serializer = this.GetService<ISerializerHandler>().Get(typeof(IPackagingInstructionDetails)) as UdoChildBeanSerializer<PackagingInstructionDetails, IPackagingInstructionDetails>;
            // Add appends a row, and SetCurrentLine moves the cursor onto it so FillNew writes
            // into the new row and not the previously current one; with 3 rows, Add makes 4 and
            // the cursor goes to index 3.
            document.InstructionDetails.Add();
            document.InstructionDetails.SetCurrentLine(document.InstructionDetails.Count - 1);
            Serializer.FillNew(document.InstructionDetails, model);
            // The new row is stored only by saving the parent document.
            base.Update(document);
            // The response is built from the details collection, whose cursor still points at the
            // new row.
            return Ok(Serializer.ToModel(document.InstructionDetails));
        }
        [HttpPut]
        [ODataRoute("({Code})/InstructionDetails({InstructionDetailsLineNum})")]
        public IHttpActionResult PutPackagingInstructionDetails([FromODataUri] string Code, [FromODataUri] int InstructionDetailsLineNum, PackagingInstructionDetails model)
        {
            var document = base.GetObjectInstance(Code);
            var Serializer = this.GetService<ISerializerHandler>().Get(typeof(IPackagingInstructionDetails)) as UdoChildBeanSerializer<PackagingInstructionDetails, IPackagingInstructionDetails>;
            // Unlike the GET, this searches the document's rows directly, so Update below changes
            // the stored row.
            var line = document.InstructionDetails.FirstOrDefault(item => InstructionDetailsLineNum == item.U_LineNum);
            if (line == null)
            {
                throw new NotFoundException("InstructionDetails not found", "InstructionDetails not found");
            }
            Serializer.Update(line, model);
            base.Update(document);
            return Ok(Serializer.ToModel(line));
        }
        /// <summary>
        /// PATCH carries only the fields that were sent, unlike PUT, which passes a full model.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/InstructionDetails({InstructionDetailsLineNum})")]
        public IHttpActionResult PatchPackagingInstructionDetails([FromODataUri] string Code, [FromODataUri] int InstructionDetailsLineNum, CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<PackagingInstructionDetails> model)
        {
            var document = base.GetObjectInstance(Code);
            var Serializer = this.GetService<ISerializerHandler>().Get(typeof(IPackagingInstructionDetails)) as UdoChildBeanSerializer<PackagingInstructionDetails, IPackagingInstructionDetails>;
            var line = document.InstructionDetails.FirstOrDefault(item => InstructionDetailsLineNum == item.U_LineNum);
            if (line == null)
            {
                throw new NotFoundException("InstructionDetails", "InstructionDetails");
            }
            // The stored row is converted to a full model, the delta overwrites only the sent
            // fields, and the merged model is written back, so fields that were not sent keep
            // their values.
            var lineData = Serializer.ToModel(line);
            model.Patch(lineData);
            Serializer.Update(line, lineData);
            base.Update(document);
            return Ok(Serializer.ToModel(line));
        }
        [HttpDelete]
        [ODataRoute("({Code})/InstructionDetails({InstructionDetailsLineNum})")]
        public IHttpActionResult DeletePackagingInstructionDetails([FromODataUri] string Code, [FromODataUri] int InstructionDetailsLineNum)
        {
            var document = base.GetObjectInstance(Code);
            // The search goes through the master bean's Childs list and skips rows that
            // IsRowFilled reports as unfilled, so an empty row with a matching number is not
            // deleted.
            var line = (document.InstructionDetails as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(
                childBean => (childBean as IPackagingInstructionDetails).U_LineNum == InstructionDetailsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (line != null)
            {
                // DelRowAtPos needs a position, and U_LineNum is a stored field rather than an
                // index, so the position is read from the row that was found.
                int CurrentPosition = (line as IAdvancedUDOChildBean).CurrentPosition;
                document.InstructionDetails.DelRowAtPos(CurrentPosition);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // The deletion is saved only when a row was found; the not-found branch throws before
            // this save.
            base.Update(document);
            return Ok();
        }

    }
}
