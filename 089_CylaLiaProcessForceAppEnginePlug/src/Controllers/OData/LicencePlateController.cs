/*
 * Serves licence plates over OData and adds endpoints for the batch-number rows nested under each
 * plate. Every endpoint first loads the plate by its Code through GetObjectInstance. Reads convert
 * the plate to models with a serializer. Writes change the loaded object in place and then call
 * Update on the whole plate, so a row change is saved through its parent. Rows are addressed by
 * their U_LineNum value rather than by list position, and a line number that matches no row ends
 * in a NotFoundException.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.LicencePlate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlate;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Services;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("LicencePlate")]
    public class LicencePlateController : ProcessForceODataController<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlate.LicencePlate, CylaLia.ProcessForce.API.Documents.LicencePlate.ILicencePlate, string>
    {
        /// <summary>
        /// These overrides give the inherited controller the table, key column, object type and UDO
        /// version for this entity set.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "@CT_PF_OLPL";
            }
        }

        protected override string KeyName
        {
            get
            {
                return "Code";
            }
        }

        protected override string ObjectType
        {
            get
            {
                // The object type is spelled with an s, unlike the route prefix and class name,
                // which use a c.
                return "LicensePlate";
            }
        }
        protected override eUDOVersion UDOVersion
        {
            get
            {
                return eUDOVersion.eUDOFind;
            }
        }

        #region Batch Numbers
        /// <summary>
        /// Returns the plate's batch rows as an IQueryable so EnableQuery can apply the client's
        /// query options, with expansion allowed up to ten levels deep. The whole plate is
        /// serialized to reach them.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/BatchNumbers")]
        public IQueryable<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlate.LicencePlateBatchNumbers> GetLicencePlateBatchNumbers([FromODataUri] string Code)
        {
            var udo = GetObjectInstance(Code);
            return (Serializer.ToModel(udo) as CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlate.LicencePlate).BatchNumbers.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/BatchNumbers({BatchNumbersLineNum})")]
        public SingleResult<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlate.LicencePlateBatchNumbers> GetLicencePlateBatchNumbers([FromODataUri] string Code, [FromODataUri] int BatchNumbersLineNum)
        {
            var udo = GetObjectInstance(Code);
            // The key is matched against U_LineNum, not the row index: for BatchNumbers(3) the row
            // whose U_LineNum is 3 is returned, even if it is the first in the list.
            var result = (Serializer.ToModel(udo) as CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlate.LicencePlate).BatchNumbers.FirstOrDefault(item => BatchNumbersLineNum == item.U_LineNum);
            if (result == null)
            {
                throw new NotFoundException("BatchNumbers", "BatchNumbers");
            }
            // SingleResult wraps a one-element list so the OData layer can still apply options
            // such as $select to the single row.
            return SingleResult.Create(new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlate.LicencePlateBatchNumbers> { result }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/BatchNumbers")]
        public IHttpActionResult PostLicencePlateBatchNumbers([FromODataUri] string Code, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlate.LicencePlateBatchNumbers model)
        {
            var udo = GetObjectInstance(Code);
            // The row serializer is looked up by the row interface type and cast to the child-bean
            // serializer, whose FillNew and ToModel are called below.
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.LicencePlate.ILicencePlateBatchNumbers)) as CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlate.LicencePlateBatchNumbers, CylaLia.ProcessForce.API.Documents.LicencePlate.ILicencePlateBatchNumbers>;
            // Order matters here: Add appends a row, SetCurrentLine selects the last line (index
            // Count - 1), and only then does FillNew copy the posted model into it. Update then
            // saves the whole plate.
            udo.BatchNumbers.Add();
            udo.BatchNumbers.SetCurrentLine(udo.BatchNumbers.Count - 1);
            serializer.FillNew(udo.BatchNumbers, model);
            Update(udo);
            return Ok(serializer.ToModel(udo.BatchNumbers));
        }
        [HttpPut]
        [ODataRoute("({Code})/BatchNumbers({BatchNumbersLineNum})")]
        public IHttpActionResult PutLicencePlateBatchNumbers([FromODataUri] string Code, [FromODataUri] int BatchNumbersLineNum, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlate.LicencePlateBatchNumbers model)
        {
            var udo = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.LicencePlate.ILicencePlateBatchNumbers)) as CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlate.LicencePlateBatchNumbers, CylaLia.ProcessForce.API.Documents.LicencePlate.ILicencePlateBatchNumbers>;
            // PUT writes the request model onto the row found by U_LineNum and then saves the
            // plate; the response is built from that row after the write.
            var item = udo.BatchNumbers.FirstOrDefault(Item => BatchNumbersLineNum == Item.U_LineNum);
            if (item == null)
            {
                throw new NotFoundException("BatchNumbers not found", "BatchNumbers not found");
            }
            serializer.Update(item, model);
            Update(udo);
            return Ok(serializer.ToModel(item));
        }
        [HttpPatch]
        [ODataRoute("({Code})/BatchNumbers({BatchNumbersLineNum})")]
        public IHttpActionResult PatchLicencePlateBatchNumbers([FromODataUri] string Code, [FromODataUri] int BatchNumbersLineNum, DeepDelta<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlate.LicencePlateBatchNumbers> model)
        {
            var udo = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.LicencePlate.ILicencePlateBatchNumbers)) as CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlate.LicencePlateBatchNumbers, CylaLia.ProcessForce.API.Documents.LicencePlate.ILicencePlateBatchNumbers>;
            var UdoItem = udo.BatchNumbers.FirstOrDefault(item => BatchNumbersLineNum == item.U_LineNum);
            if (UdoItem == null)
            {
                throw new NotFoundException("BatchNumbers", "BatchNumbers");
            }
            // The stored row is converted to a model first so that Patch changes only the
            // properties the client sent and leaves the rest at their stored values. The merged
            // model is then written back to the row.
            var item = serializer.ToModel(UdoItem);
            model.Patch(item);
            serializer.Update(UdoItem, item);
            Update(udo);
            return Ok(serializer.ToModel(UdoItem));
        }
        [HttpDelete]
        [ODataRoute("({Code})/BatchNumbers({BatchNumbersLineNum})")]
        public IHttpActionResult DeleteLicencePlateBatchNumbers([FromODataUri] string Code, [FromODataUri] int BatchNumbersLineNum)
        {
            CylaLia.ProcessForce.API.Documents.LicencePlate.ILicencePlate udo = GetObjectInstance(Code);

            // Deletion searches the master bean's Childs for a row whose U_LineNum matches and
            // which IsRowFilled reports as filled, so a row that is not filled is passed over even
            // when its line number matches.
            IUDOChildBean BatchNumbers = (udo.BatchNumbers as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
            {
                bool found = (childBean as CylaLia.ProcessForce.API.Documents.LicencePlate.ILicencePlateBatchNumbers).U_LineNum == BatchNumbersLineNum;
                return found && (childBean as IAdvancedUDOChildBean).IsRowFilled();
            });

            if (BatchNumbers != null)
            {
                // DelRowAtPos takes a position, so the matched row's CurrentPosition is used
                // instead of its line number.
                int position = (BatchNumbers as IAdvancedUDOChildBean).CurrentPosition;
                udo.BatchNumbers.DelRowAtPos(position);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            // Update is reached only after a row was removed, because the branch with no matching
            // row throws first.
            Update(udo);
            return Ok();
        }
        #endregion
    }
}
