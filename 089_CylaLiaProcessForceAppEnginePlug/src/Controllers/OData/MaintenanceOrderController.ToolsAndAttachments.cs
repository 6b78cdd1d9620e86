/*
 * Exposes OData endpoints for the Tools, Attachments and Documents rows of a maintenance order,
 * each row addressed by the order's DocEntry and its own U_LineNum. Write handlers load the order
 * with GetObjectInstance and change the live row through a child-bean serializer fetched from
 * ISerializerHandler by row interface type. They then call Update(instance) on the whole order and
 * answer with the row serialized again. Read handlers instead convert the whole order with the
 * controller's Serializer and filter its collection in memory. Deletes find the row among the
 * master bean's children and remove it by position.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class MaintenanceOrderController : ProcessForceODataController<MaintenanceOrder, IMaintenanceOrder, int>
    {
        #region Patch-Put-Post-Delete-Get

        #region Tools

        [HttpPut]
        [ODataRoute("({DocEntry})/Tools({ToolsLineNum})")]
        public IHttpActionResult PutTool([FromODataUri] int DocEntry, [FromODataUri] int ToolsLineNum,  Tool model)
        {
            var instance = GetObjectInstance(DocEntry);
            // The serializer maps live ITool rows to the Tool model and back; every Tools write
            // handler fetches it again per request.
            var serializer = (GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.ITool)) as CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<Tool, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.ITool>);

            // Rows are matched by U_LineNum, not by position, and the first match wins if two rows
            // share a number.
            var child = instance.Tools.FirstOrDefault(item => ToolsLineNum == item.U_LineNum);
            if (child == null)
                throw new NotFoundException("Tools not found", "Tools not found");
            // This only changes the in-memory row; nothing reaches the order until
            // Update(instance) runs on the next line.
            serializer.Update(child, model);
            Update(instance);
            // The response is built from the updated live row rather than from the request, so it
            // shows what the row holds after Update.
            return Ok(serializer.ToModel(child));
        }

        [HttpPatch]
        [ODataRoute("({DocEntry})/Tools({ToolsLineNum})")]
        public IHttpActionResult PatchTool([FromODataUri] int DocEntry, [FromODataUri] int ToolsLineNum, DeepDelta<Tool> model)
        {
            var instance = GetObjectInstance(DocEntry);
            var serializer = (GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.ITool)) as CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<Tool, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.ITool>);

            var child = instance.Tools.FirstOrDefault(item => ToolsLineNum == item.U_LineNum);
            if (child == null)
                throw new NotFoundException("Tools", "Tools");
            // PATCH turns the current row into a full model first, so the delta can overlay it.
            var serializedChild = serializer.ToModel(child);
            // Only properties present in the delta change. A request carrying one field leaves
            // every other field at its current value when the merged model is written back.
            model.Patch(serializedChild);
            serializer.Update(child, serializedChild);
            Update(instance);
            return Ok(serializer.ToModel(child));
        }

        [HttpDelete]
        [ODataRoute("({DocEntry})/Tools({ToolsLineNum})")]
        public IHttpActionResult DeleteTool([FromODataUri] int DocEntry, [FromODataUri] int ToolsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            // The search runs over the master bean's Childs rather than over Tools. IsRowFilled
            // keeps a blank row that happens to carry the same U_LineNum from being chosen.
            var bean = (instance.Tools as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.ITool).U_LineNum == ToolsLineNum && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()));
            if (bean != null)
            {
                // CurrentPosition is the row's index, which DelRowAtPos needs. For example, the
                // row with U_LineNum 3 sitting second in the list is deleted with DelRowAtPos(1).
                var currentPos = (bean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                instance.Tools.DelRowAtPos(currentPos);
            }

            else
            {
                // Raised both when no row has that line number and when the matching row is not
                // filled.
                throw new NotFoundException("udo", "udo");
            }
            // The order is updated only after the row is removed, and the response carries no
            // body.
            Update(instance);
            return Ok();
        }

        #endregion Tools

        #region Attachments

        /// <summary>
        /// EnableQuery applies the client's OData query options to the in-memory list returned
        /// below, allowing nesting up to 10 levels deep.
        /// </summary>
        [EnableQuery(MaxExpansionDepth = 10)]
        [HttpGet]
        [ODataRoute("({DocEntry})/Attachments")]
        public IQueryable<Attachment> GetAttachment([FromODataUri] int DocEntry)
        {
            var instance = GetObjectInstance(DocEntry);
            // The whole order is serialized just to read its Attachments collection, so each GET
            // pays for the full conversion.
            return Serializer.ToModel(instance).Attachments.AsQueryable();
        }

        [EnableQuery(MaxExpansionDepth = 10)]
        [HttpGet]
        [ODataRoute("({DocEntry})/Attachments({AttachmentsLineNum})")]
        public SingleResult<Attachment> GetAttachment([FromODataUri] int DocEntry, [FromODataUri] int AttachmentsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            // The match runs on serialized models, so the returned entity is the model and not the
            // live row.
            var childBean = Serializer.ToModel(instance).Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            if (childBean == null)
                throw new NotFoundException("Attachments", "Attachments");
            // Wrapping the single model in SingleResult lets EnableQuery apply options such as
            // $select to one entity.
            return SingleResult.Create(new List<Attachment>() { childBean }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({DocEntry})/Attachments")]
        public IHttpActionResult PostAttachment([FromODataUri] int DocEntry, Attachment model)
        {
            var instance = GetObjectInstance(DocEntry);
            var serializer = (GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IAttachment)) as CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<Attachment, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IAttachment>);

            instance.Attachments.Add();
            instance.Attachments.SetCurrentLine(instance.Attachments.Count - 1);
            serializer.FillNew(instance.Attachments, model);
            Update(instance);
            // The collection itself is serialized while its current line is still the new row,
            // which is why the cursor must not move before this call.
            return Ok(serializer.ToModel(instance.Attachments));
        }

        [HttpPut]
        [ODataRoute("({DocEntry})/Attachments({AttachmentsLineNum})")]
        public IHttpActionResult PutAttachment([FromODataUri] int DocEntry, [FromODataUri] int AttachmentsLineNum,  Attachment model)
        {
            var instance = GetObjectInstance(DocEntry);
            var serializer = (GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IAttachment)) as CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<Attachment, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IAttachment>);

            // The line number comes from the URI, so a body that carries a different U_LineNum
            // does not choose the target row.
            var child = instance.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            if (child == null)
                throw new NotFoundException("Attachments not found", "Attachments not found");
            serializer.Update(child, model);
            Update(instance);
            return Ok(serializer.ToModel(child));
        }

        [HttpPatch]
        [ODataRoute("({DocEntry})/Attachments({AttachmentsLineNum})")]
        public IHttpActionResult PatchAttachment([FromODataUri] int DocEntry, [FromODataUri] int AttachmentsLineNum, DeepDelta<Attachment> model)
        {
            var instance = GetObjectInstance(DocEntry);
            var serializer = (GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IAttachment)) as CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<Attachment, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IAttachment>);

            var child = instance.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            if (child == null)
                throw new NotFoundException("Attachments", "Attachments");
            // This follows the same order as PatchTool: serialize the current row, overlay the
            // delta, write it back, then update the order.
            var serializedChild = serializer.ToModel(child);
            model.Patch(serializedChild);
            serializer.Update(child, serializedChild);
            Update(instance);
            return Ok(serializer.ToModel(child));
        }

        [HttpDelete]
        [ODataRoute("({DocEntry})/Attachments({AttachmentsLineNum})")]
        public IHttpActionResult DeleteAttachment([FromODataUri] int DocEntry, [FromODataUri] int AttachmentsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            // This mirrors DeleteTool: only a filled child with the requested U_LineNum qualifies,
            // and its CurrentPosition is the index removed from Attachments.
            var bean = (instance.Attachments as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IAttachment).U_LineNum == AttachmentsLineNum && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()));
            if (bean != null)
            {
                var currentPos = (bean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                instance.Attachments.DelRowAtPos(currentPos);
            }

            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // Nothing is written to the order when the row is missing, because the exception is
            // thrown before this call.
            Update(instance);
            return Ok();
        }

        #endregion Attachments

        #region Documents

        [EnableQuery(MaxExpansionDepth = 10)]
        [HttpGet]
        [ODataRoute("({DocEntry})/Documents")]
        public IQueryable<Document> GetDocument([FromODataUri] int DocEntry)
        {
            var instance = GetObjectInstance(DocEntry);
            // Documents follow the same read path as Attachments: serialize the whole order, then
            // expose one collection for EnableQuery to filter.
            return Serializer.ToModel(instance).Documents.AsQueryable();
        }

        [EnableQuery(MaxExpansionDepth = 10)]
        [HttpGet]
        [ODataRoute("({DocEntry})/Documents({DocumentsLineNum})")]
        public SingleResult<Document> GetDocument([FromODataUri] int DocEntry, [FromODataUri] int DocumentsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            // An unknown DocumentsLineNum ends in NotFoundException rather than an empty
            // SingleResult.
            var childBean = Serializer.ToModel(instance).Documents.FirstOrDefault(item => DocumentsLineNum == item.U_LineNum);
            if (childBean == null)
                throw new NotFoundException("Documents", "Documents");
            return SingleResult.Create(new List<Document>() { childBean }.AsQueryable());
        }

        #endregion Documents

        #endregion Patch-Put-Post-Delete-Get
    }
}
