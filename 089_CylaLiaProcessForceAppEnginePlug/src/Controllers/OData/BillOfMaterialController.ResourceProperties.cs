/*
 * Serves OData endpoints for the resource-property rows that sit four levels under a bill of
 * material: routing, then routing operation, then routing operation resource, then property. It
 * also serves a delete endpoint for a routing operation resource row. Reads convert the whole
 * loaded bill of material with Serializer.ToModel and walk the nested model, picking each level by
 * its line number. Writes work on the flat child collections of the loaded object instead. There,
 * each level is matched by its line number plus the routing, operation and resource codes taken
 * from its parent. Every write loads with GetObjectInstance, changes that object in memory, and
 * persists it only through the final Update call. A missing level at any depth raises
 * NotFoundException.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class BillOfMaterialController : ProcessForceODataController<BillOfMaterial, IBillOfMaterial, String>
    {
        /// <summary>
        /// Deletes one routing operation resource row, not a property row. It resolves the routing
        /// and its operation first, then searches the underlying child beans for the resource row.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources({RoutingOperationResourcesLineNum})")]
        public IHttpActionResult DeleteBillOfMaterialRoutingOperationResources([FromODataUri] String Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationResourcesLineNum)
        {
            var BillOfMaterial = GetObjectInstance(Code);
            // The routing is chosen by U_LineNum alone; if several rows share it, the first one
            // wins.
            var Routings = BillOfMaterial.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }
            var RoutingOperations = BillOfMaterial.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            // Searches the master bean's Childs list of the resources collection. A bean matches
            // only if its routing code, operation code and line number all fit and IsRowFilled
            // reports the row as filled.
            var child = (BillOfMaterial.RoutingOperationResources as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IBillOfMaterialRoutingOperationResources).U_RtgCode == RoutingOperations.U_RtgCode
                && (childBean as IBillOfMaterialRoutingOperationResources).U_RtgOprCode == RoutingOperations.U_RtgOprCode
                && (childBean as IBillOfMaterialRoutingOperationResources).U_LineNum == RoutingOperationResourcesLineNum
                && (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (child != null) {
                // The matched bean's CurrentPosition is handed to DelRowAtPos, so the row removed
                // is exactly the one the search found.
                var currentPosition = (child as IAdvancedUDOChildBean).CurrentPosition;
                BillOfMaterial.RoutingOperationResources.DelRowAtPos(currentPosition);
            }
            else
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }

            // The deletion exists only in memory until Update persists the bill of material;
            // success returns an empty Ok.
            Update(BillOfMaterial);
            return Ok();
        }

        /// <summary>
        /// Returns all property rows under one resource. The nested model already groups children
        /// under their parents, so each level needs only its line number here, unlike the write
        /// endpoints.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources({RoutingOperationResourcesLineNum})/RoutingsOperationResourceProperties")]
        public IQueryable<BillOfMaterialRoutingOperationResourceProperties> GetBillOfMaterialRoutingOperationResourceProperties([FromODataUri] String Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationResourcesLineNum)
        {
            var BillOfMaterial = GetObjectInstance(Code);
            var dependentBillOfMaterialModel = Serializer.ToModel(BillOfMaterial);
            var Routings = dependentBillOfMaterialModel.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }
            var RoutingOperations = Routings.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            var RoutingOperationResources = RoutingOperations.RoutingOperationResources.FirstOrDefault(item => RoutingOperationResourcesLineNum == item.U_LineNum);
            if (RoutingOperationResources == null)
            {
                throw new NotFoundException("RoutingOperationResources", "RoutingOperationResources");
            }

            // AsQueryable lets EnableQuery apply the client's query options to this in-memory
            // list, with expansion limited to a depth of 10.
            return RoutingOperationResources.RoutingsOperationResourceProperties.AsQueryable();
        }

        /// <summary>
        /// Same walk as the collection endpoint, plus one more lookup that picks a single property
        /// row by its line number.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources({RoutingOperationResourcesLineNum})/RoutingsOperationResourceProperties({RoutingsOperationResourcePropertiesLineNum})")]
        public SingleResult<BillOfMaterialRoutingOperationResourceProperties> GetBillOfMaterialRoutingOperationResourceProperties([FromODataUri] String Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationResourcesLineNum, [FromODataUri] int RoutingsOperationResourcePropertiesLineNum)
        {
            var BillOfMaterial = GetObjectInstance(Code);
            var dependentBillOfMaterialModel = Serializer.ToModel(BillOfMaterial);
            var Routings = dependentBillOfMaterialModel.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }
            var RoutingOperations = Routings.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            var RoutingOperationResources = RoutingOperations.RoutingOperationResources.FirstOrDefault(item => RoutingOperationResourcesLineNum == item.U_LineNum);
            if (RoutingOperationResources == null)
            {
                throw new NotFoundException("RoutingOperationResources", "RoutingOperationResources");
            }
            var RoutingsOperationResourceProperties = RoutingOperationResources.RoutingsOperationResourceProperties.FirstOrDefault(item => RoutingsOperationResourcePropertiesLineNum == item.U_LineNum);
            if (RoutingsOperationResourceProperties == null)
            {
                throw new NotFoundException("RoutingsOperationResourceProperties", "RoutingsOperationResourceProperties");
            }
            // The found row is wrapped in a one-element list so SingleResult can carry it while
            // still allowing query options such as $select.
            return SingleResult.Create(new List<BillOfMaterialRoutingOperationResourceProperties> { RoutingsOperationResourceProperties }.AsQueryable());
        }

        /// <summary>
        /// Appends a new property row under the resolved resource and returns that row as a model.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources({RoutingOperationResourcesLineNum})/RoutingsOperationResourceProperties")]
        public IHttpActionResult PostBillOfMaterialRoutingOperationResourceProperties([FromODataUri] String Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationResourcesLineNum, BillOfMaterialRoutingOperationResourceProperties model)
        {
            var BillOfMaterial = GetObjectInstance(Code);
            // The child serializer is looked up by the property interface type and cast with as to
            // the concrete child-bean serializer that FillNew, Update and ToModel are called on.
            var BillOfMaterialSerializer = GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialRoutingOperationResourceProperties)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationResourceProperties, IBillOfMaterialRoutingOperationResourceProperties>;
            var Routings = BillOfMaterial.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }
            // As in the delete, the operation must belong to the resolved routing. The resource
            // below must also match both the routing code and the operation code.
            var RoutingOperations = BillOfMaterial.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations", "RoutingOperations");
            }
            var RoutingOperationResources = BillOfMaterial.RoutingOperationResources.FirstOrDefault(item => RoutingOperationResourcesLineNum == item.U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode);
            if (RoutingOperationResources == null)
            {
                throw new NotFoundException("RoutingOperationResources", "RoutingOperationResources");
            }

            // Add appends a row, and SetCurrentLine moves to the last index so the following
            // assignments write into the new row. For example, with 3 rows Add gives 4 and
            // SetCurrentLine(3) selects the new one.
            BillOfMaterial.RoutingsOperationResourceProperties.Add();
            BillOfMaterial.RoutingsOperationResourceProperties.SetCurrentLine(BillOfMaterial.RoutingsOperationResourceProperties.Count - 1);
            // The new row is tied to its parent resource by copying the three parent codes. The
            // resource's U_RtgOprRscCode is stored in the property's U_RtOpRscCode field.
            BillOfMaterial.RoutingsOperationResourceProperties.U_RtgCode = RoutingOperationResources.U_RtgCode;
            BillOfMaterial.RoutingsOperationResourceProperties.U_RtgOprCode = RoutingOperationResources.U_RtgOprCode;
            BillOfMaterial.RoutingsOperationResourceProperties.U_RtOpRscCode = RoutingOperationResources.U_RtgOprRscCode;

            // The client's model fields are written into the current, new row after the link codes
            // have been set.
            BillOfMaterialSerializer.FillNew(BillOfMaterial.RoutingsOperationResourceProperties, model);

            Update(BillOfMaterial);
            // ToModel reads the collection's current line, which is still the newly added row
            // after Update.
            return Ok(BillOfMaterialSerializer.ToModel(BillOfMaterial.RoutingsOperationResourceProperties));
        }

        /// <summary>
        /// Replaces the fields of one existing property row. All four levels are resolved against
        /// the flat collections, and each is keyed by its parent's codes.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})/RoutingOperations({RoutingOperationsLineNum})/RoutingOperationResources({RoutingOperationResourcesLineNum})/RoutingsOperationResourceProperties({RoutingsOperationResourcePropertiesLineNum})")]
        public IHttpActionResult PutBillOfMaterialRoutingOperationResourceProperties([FromODataUri] String Code, [FromODataUri] int RoutingsLineNum, [FromODataUri] int RoutingOperationsLineNum, [FromODataUri] int RoutingOperationResourcesLineNum, [FromODataUri] int RoutingsOperationResourcePropertiesLineNum, BillOfMaterialRoutingOperationResourceProperties model)
        {
            var BillOfMaterial = GetObjectInstance(Code);
            var BillOfMaterialSerializer = GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialRoutingOperationResourceProperties)) as ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationResourceProperties, IBillOfMaterialRoutingOperationResourceProperties>;
            var Routings = BillOfMaterial.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException("Routings not found", "Routings not found");
            }
            var RoutingOperations = BillOfMaterial.RoutingOperations.FirstOrDefault(item => RoutingOperationsLineNum == item.U_LineNum && Routings.U_RtgCode == item.U_RtgCode);
            if (RoutingOperations == null)
            {
                throw new NotFoundException("RoutingOperations not found", "RoutingOperations not found");
            }
            var RoutingOperationResources = BillOfMaterial.RoutingOperationResources.FirstOrDefault(item => RoutingOperationResourcesLineNum == item.U_LineNum && RoutingOperations.U_RtgCode == item.U_RtgCode && RoutingOperations.U_RtgOprCode == item.U_RtgOprCode);
            if (RoutingOperationResources == null)
            {
                throw new NotFoundException("RoutingOperationResources not found", "RoutingOperationResources not found");
            }
            // A property row matches only if its line number and all three parent codes agree. Its
            // U_RtOpRscCode is compared with the resource's U_RtgOprRscCode.
            var RoutingsOperationResourceProperties = BillOfMaterial.RoutingsOperationResourceProperties.FirstOrDefault(item => RoutingsOperationResourcePropertiesLineNum == item.U_LineNum && RoutingOperationResources.U_RtgCode == item.U_RtgCode && RoutingOperationResources.U_RtgOprCode == item.U_RtgOprCode && RoutingOperationResources.U_RtgOprRscCode == item.U_RtOpRscCode);
            if (RoutingsOperationResourceProperties == null)
            {
                throw new NotFoundException("RoutingsOperationResourceProperties not found", "RoutingsOperationResourceProperties not found");
            }

            // The model is applied to the matched row object. That change is persisted by the
            // Update of the whole bill of material that follows, and the response is built from
            // the same row.
            BillOfMaterialSerializer.Update(RoutingsOperationResourceProperties, model);

            Update(BillOfMaterial);
            return Ok(BillOfMaterialSerializer.ToModel(RoutingsOperationResourceProperties));
        }

    }
}
