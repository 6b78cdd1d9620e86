/*
 * Handles PATCH and DELETE requests for one attachment row of a manufacturing order. The row is
 * found by the document's DocEntry and the row's U_LineNum. Both methods load the document, find
 * the row, change it in memory, and then call Update on the whole document to store the change. If
 * no matching row exists, the method throws NotFoundException before anything is saved.
 */
using System.Linq;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;


using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using System.Web.Http;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using System.Net.Http;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("ManufacturingOrder")]
    public partial class ManufacturingOrderController : ProcessForceODataController<ManufacturingOrder, IManufacturingOrder, int>
    {
        [ODataRoute("({DocEntry})/Attachments({AttachmentsLineNum})")]
        [HttpPatch]
        public IHttpActionResult PatchManufacturingOrderAttachments([FromODataUri] int DocEntry,[FromODataUri] int AttachmentsLineNum, DeepDelta<ManufacturingOrderAttachments> model)
        {
            var documentBean = GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(API.Documents.ManufacturingOrder.IManufacturingOrderAttachments)) as ProcessForceUdoChildBeanSerializer<ManufacturingOrderAttachments, API.Documents.ManufacturingOrder.IManufacturingOrderAttachments>;
            var attachments = documentBean.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            if (attachments == null)
            {
                throw new NotFoundException("Attachments", "Attachments");
            }
            // The delta is applied to a model built from the current row, not to the row itself,
            // so only fields sent in the request change. The serializer then writes the merged
            // model back onto the row.
            var model1 = serializer.ToModel(attachments);
            model.Patch(model1);
            serializer.Update(attachments, model1);
            Update(documentBean);
            // The response is serialized again from the row after Update, so it shows the stored
            // values.
            return Ok(serializer.ToModel(attachments));
        }

        [ODataRoute("({DocEntry})/Attachments({AttachmentsLineNum})")]
        [HttpDelete]
        public IHttpActionResult DeleteManufacturingOrderAttachments([FromODataUri] int DocEntry, [FromODataUri] int AttachmentsLineNum)
        {
            var documentBean = GetObjectInstance(DocEntry);
            // The search runs over the master bean's child rows and also requires IsRowFilled, so
            // an empty row with the same line number is never matched.
            IUDOChildBean child = ((IAdvancedUDOChildBean)documentBean.Attachments).IMasterBean.Childs.FirstOrDefault(childBean =>
                ((API.Documents.ManufacturingOrder.IManufacturingOrderAttachments)childBean).U_LineNum == AttachmentsLineNum
                && ((IAdvancedUDOChildBean)childBean).IsRowFilled());

            if (child != null)
            {
                // The matched child's CurrentPosition is the index that DelRowAtPos removes.
                var pos = ((IAdvancedUDOChildBean)child).CurrentPosition;
                documentBean.Attachments.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // The removal is only stored when the whole document is updated.
            Update(documentBean);
            return Ok();
        }
    }
}
