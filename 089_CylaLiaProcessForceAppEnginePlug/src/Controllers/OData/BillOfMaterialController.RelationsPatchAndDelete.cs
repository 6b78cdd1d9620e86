/*
 * Adds PATCH and DELETE endpoints for one operation relation of a bill of materials, addressed by
 * the BOM Code and the line numbers of its routing, routing operation and relation. Both actions
 * load the whole BOM and walk the same lookup chain. The chain finds the routing by line number,
 * then the operation by line number within that routing's code, then the relation whose base line
 * is that operation's line number. Each action changes that one child row and saves the whole BOM
 * through Update.
 */
using System.Linq;

using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;

using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;

using Newtonsoft.Json.Linq;

using Sap.Data.Hana;

using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using System.Web.Http;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class BillOfMaterialController : ProcessForceODataController<BillOfMaterial, IBillOfMaterial, string>
    {
        [HttpPatch]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingsOperationRelation({RoutingsOperationRelationLineNum})")]
        public IHttpActionResult PatchBillOfMaterialRoutingOperationRelations([FromODataUri]string Code, [FromODataUri]int RoutingsLineNum, [FromODataUri]int RoutingOperationsLineNum, [FromODataUri]int RoutingsOperationRelationLineNum, DeepDelta<BillOfMaterialRoutingOperationRelations> model)
        {
            // Each step of the lookup chain throws NotFoundException when nothing matches, and
            // this happens before any row is changed.
            var obj = this.GetObjectInstance(Code);

            ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationRelations, IBillOfMaterialRoutingOperationRelations> serializer = this.GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialRoutingOperationRelations)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationRelations, IBillOfMaterialRoutingOperationRelations>;

            var routings = obj.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (routings == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }

            // The operation's line number is matched together with the routing code, so the same
            // line number under another routing is not picked.
            var routingOperations = obj.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && routings.U_RtgCode == item.U_RtgCode);
            if (routingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }

            // A relation is tied to its operation through U_BaseLine, which must equal the
            // operation's U_LineNum.
            var routingsOperationRelation = obj.RoutingsOperationRelation.FirstOrDefault(item => RoutingsOperationRelationLineNum == item.U_LineNum && routingOperations.U_LineNum == item.U_BaseLine);
            if (routingsOperationRelation == null)
            {
                throw new NotFoundException("RoutingsOperationRelation", "RoutingsOperationRelation");
            }

            // The request delta is applied to a model built from the current row, and the patched
            // model is then written back into that row before the BOM is saved.
            var modelData = serializer.ToModel(routingsOperationRelation);

            model.Patch(modelData);

            serializer.Update(routingsOperationRelation, modelData);

            this.Update((IBillOfMaterial)obj);

            // The reply is rebuilt from the updated row rather than taken from the patched model.
            return this.Ok(serializer.ToModel(routingsOperationRelation));
        }



        [HttpDelete]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingsOperationRelation({RoutingsOperationRelationLineNum})")]
        public IHttpActionResult DeleteBillOfMaterialRoutingOperationRelations([FromODataUri]string Code, [FromODataUri]int RoutingsLineNum, [FromODataUri]int RoutingOperationsLineNum, [FromODataUri]int RoutingsOperationRelationLineNum)
        {
            var obj = this.GetObjectInstance(Code);

            var routings = obj.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (routings == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }

            var routingOperations = obj.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && routings.U_RtgCode == item.U_RtgCode);
            if (routingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }

            // Unlike the patch path, the relation is searched among all child beans of the master
            // bean so that its CurrentPosition can be read. Rows that are not filled are skipped,
            // and the match uses the relation's line number and its base line against the
            // operation's line number.
            var detail = (obj.RoutingsOperationRelation as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IBillOfMaterialRoutingOperationRelations).U_BaseLine == routingOperations.U_LineNum && (childBean as IBillOfMaterialRoutingOperationRelations).U_LineNum == RoutingsOperationRelationLineNum && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());
            if (detail != null)
            {
                int pos = (detail as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                // Deletion works by position, not by line number, which is why the matching bean's
                // position is read first.
                obj.RoutingsOperationRelation.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            this.Update((IBillOfMaterial)obj);

            return this.Ok();
        }
    }
}
