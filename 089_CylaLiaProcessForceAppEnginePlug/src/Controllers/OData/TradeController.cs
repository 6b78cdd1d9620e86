/*
 * Exposes Trade records over OData under the Trade route prefix. The base controller serves the
 * header entity, and this class adds routes for its two child collections, Rates and
 * Qualifications. Each child route loads the parent by Code through GetObjectInstance. Reads
 * convert the whole parent with Serializer.ToModel and pick from the model. Writes fetch the row's
 * child serializer from the ISerializerHandler service, change the row on the loaded object, then
 * pass the parent to Update. Child rows are addressed by their U_LineNum value, not by their
 * position, and a missing row raises NotFoundException.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using Microsoft.AspNet.OData.Query;
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Trade;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("Trade")]
    public class TradeController : ProcessForceODataController<Trade, ITrade,string>
    {
        /// <summary>
        /// These four overrides tell the shared base which table, key field, object type and UDO
        /// version this controller works with; KeyName Code matches the string key type given as
        /// the base class's third type argument.
        /// </summary>
        protected override string TableName => "@CT_PF_OTRD";
        protected override string KeyName => "Code";
        protected override string ObjectType => "Trade";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
        #region Rate
        /// <summary>
        /// Returns every Rate of the trade as a queryable so EnableQuery can apply query options
        /// such as $filter, $select and $expand, with expansion limited to ten levels, after the
        /// method returns.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth =10)]
        [ODataRoute("({Code})/Rates")]
        public IQueryable<Rate> GetRate([FromODataUri]string Code)
        {
            var oObj = GetObjectInstance(Code);
            var model = Serializer.ToModel(oObj);
            return model.Rates.AsQueryable();
        }
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Rates({RatesLineNum})")]
        public SingleResult<Rate> GetRate([FromODataUri] string Code,[FromODataUri] int RatesLineNum)
        {
            var oObj = GetObjectInstance(Code);
            var model = Serializer.ToModel(oObj);
            // The lookup is by U_LineNum, not index: with rows numbered 1, 2 and 5, Rates(5)
            // returns the third row and Rates(3) finds nothing.
            var result = model.Rates.FirstOrDefault(item => RatesLineNum == item.U_LineNum);
            if (result == null)
            {
                throw new NotFoundException("Rates", "Rates");
            }
            // Wrapping the single match in a one-item queryable lets EnableQuery still apply query
            // options to a single-entity response.
            return SingleResult.Create((new List<Rate>() { result }).AsQueryable());
        }
        [HttpPost]
        [ODataRoute("({Code})/Rates")]
        public IHttpActionResult PostRate([FromODataUri] string Code, Rate model)
        {
            var oObj = GetObjectInstance(Code);
            // The serializer is looked up by the row interface IRate and cast to the concrete
            // child serializer that offers FillNew, Update and ToModel.
            ProcessForceUdoChildBeanSerializer<Rate, IRate> childSerializer = GetService<ISerializerHandler>().Get(typeof(IRate)) as ProcessForceUdoChildBeanSerializer<Rate, IRate>;
            oObj.Rates.Add();
            oObj.Rates.SetCurrentLine(oObj.Rates.Count - 1);
            childSerializer.FillNew(oObj.Rates, model);
            // Update runs only after the row is filled, so the parent is passed on with the new
            // rate already in place.
            Update(oObj);
            // ToModel is given the collection, still positioned on the new row, to build the
            // response body.
            return this.Ok(childSerializer.ToModel(oObj.Rates));
        }
        [HttpPut]
        [ODataRoute("({Code})/Rates({RatesLineNum})")]
        public IHttpActionResult PutRate([FromODataUri] string Code,[FromODataUri] int RatesLineNum, Rate model)
        {
            var oObj = GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<Rate, IRate> childSerializer = GetService<ISerializerHandler>().Get(typeof(IRate)) as ProcessForceUdoChildBeanSerializer<Rate, IRate>;
            var exiting = oObj.Rates.FirstOrDefault(item => RatesLineNum == item.U_LineNum);
            if (exiting == null)
            {
                throw new NotFoundException("Rates not found", "Rates not found");
            }
            // PUT passes the whole incoming model to Update for the matched row, unlike PATCH
            // below, which merges with the current values first.
            childSerializer.Update(exiting, model);
            Update(oObj);
            return this.Ok(childSerializer.ToModel(exiting));
        }
        [HttpPatch]
        [ODataRoute("({Code})/Rates({RatesLineNum})")]
        public IHttpActionResult PatchRate([FromODataUri] string Code,[FromODataUri] int RatesLineNum, DeepDelta<Rate> model)
        {
            var oObj = GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<Rate, IRate> childSerializer = GetService<ISerializerHandler>().Get(typeof(IRate)) as ProcessForceUdoChildBeanSerializer<Rate, IRate>;
            var exiting = oObj.Rates.FirstOrDefault(item => RatesLineNum == item.U_LineNum);
            if (exiting == null)
            {
                throw new NotFoundException("Rates", "Rates");
            }
            // The current row is converted to a model first so the delta overwrites only the
            // properties the client sent; a delta holding one field leaves every other field of
            // the row as it was.
            var exitingModel = childSerializer.ToModel(exiting);
            model.Patch(exitingModel);
            childSerializer.Update(exiting, exitingModel);
            Update(oObj);
            return this.Ok(childSerializer.ToModel(exiting));
        }
        [HttpDelete]
        [ODataRoute("({Code})/Rates({RatesLineNum})")]
        public IHttpActionResult DeleteRate([FromODataUri] string Code,[FromODataUri] int RatesLineNum)
        {
            var oObj = GetObjectInstance(Code);
            var _udo = oObj.Rates;
            // The search goes through the master bean's Childs rather than the Rates collection,
            // matching U_LineNum and skipping rows whose IsRowFilled is false, because the
            // position needed for deletion is read from the matched child bean.
            var exiting = ((IAdvancedUDOChildBean)_udo).IMasterBean.Childs.FirstOrDefault(childBean =>
                (childBean as IRate).U_LineNum == RatesLineNum
                    && (childBean as IAdvancedUDOChildBean).IsRowFilled() == true);

            if (exiting != null)
            {
                // CurrentPosition of the matched bean gives the row index that DelRowAtPos
                // expects.
                var delPos = ((IAdvancedUDOChildBean)exiting).CurrentPosition;
                oObj.Rates.DelRowAtPos(delPos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // Update is reached only when a row was removed, since the not-found branch throws
            // first.
            Update(oObj);
            // Returns Ok with no body because no row remains to return.
            return this.Ok();
        }
        #endregion
        #region Qualification
        /// <summary>
        /// The Qualification routes repeat the Rate pattern step for step, using the Qualifications
        /// collection, the IQualification serializer and QualificationsLineNum as the row key.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Qualifications")]
        public IQueryable<Qualification> GetQualification([FromODataUri] string Code)
        {
            var oObj = GetObjectInstance(Code);
            var model = Serializer.ToModel(oObj);
            return model.Qualifications.AsQueryable();
        }
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Qualifications({QualificationsLineNum})")]
        public SingleResult<Qualification> GetQualification([FromODataUri] string Code, [FromODataUri] int QualificationsLineNum)
        {
            var oObj = GetObjectInstance(Code);
            var model = Serializer.ToModel(oObj);
            // Matched on U_LineNum within the serialized model, so the key is the stored line
            // number and not a zero-based index.
            var result = model.Qualifications.FirstOrDefault(item => QualificationsLineNum == item.U_LineNum);
            if (result == null)
            {
                throw new NotFoundException("Qualifications", "Qualifications");
            }
            return SingleResult.Create((new List<Qualification>() { result }).AsQueryable());
        }
        [HttpPost]
        [ODataRoute("({Code})/Qualifications")]
        public IHttpActionResult PostQualification([FromODataUri] string Code, Qualification model)
        {
            var oObj = GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<Qualification, IQualification> childSerializer = GetService<ISerializerHandler>().Get(typeof(IQualification)) as ProcessForceUdoChildBeanSerializer<Qualification, IQualification>;
            oObj.Qualifications.Add();
            // Selects the row just added, at Count - 1, so FillNew writes the posted values into
            // it rather than into an existing qualification.
            oObj.Qualifications.SetCurrentLine(oObj.Qualifications.Count - 1);
            childSerializer.FillNew(oObj.Qualifications, model);
            Update(oObj);
            return this.Ok(childSerializer.ToModel(oObj.Qualifications));
        }
        [HttpPut]
        [ODataRoute("({Code})/Qualifications({QualificationsLineNum})")]
        public IHttpActionResult PutQualification([FromODataUri] string Code,[FromODataUri] int QualificationsLineNum, Qualification model)
        {
            var oObj = GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<Qualification, IQualification> childSerializer = GetService<ISerializerHandler>().Get(typeof(IQualification)) as ProcessForceUdoChildBeanSerializer<Qualification, IQualification>;
            var exiting = oObj.Qualifications.FirstOrDefault(item => QualificationsLineNum == item.U_LineNum);
            if (exiting == null)
            {
                throw new NotFoundException("Qualifications not found", "Qualifications not found");
            }
            childSerializer.Update(exiting, model);
            Update(oObj);
            return this.Ok(childSerializer.ToModel(exiting));
        }
        [HttpPatch]
        [ODataRoute("({Code})/Qualifications({QualificationsLineNum})")]
        public IHttpActionResult PatchQualification([FromODataUri] string Code,[FromODataUri] int QualificationsLineNum, DeepDelta<Qualification> model)
        {
            var oObj = GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<Qualification, IQualification> childSerializer = GetService<ISerializerHandler>().Get(typeof(IQualification)) as ProcessForceUdoChildBeanSerializer<Qualification, IQualification>;
            var exiting = oObj.Qualifications.FirstOrDefault(item => QualificationsLineNum == item.U_LineNum);
            if (exiting == null)
            {
                throw new NotFoundException("Qualifications", "Qualifications");
            }
            var exitingModel = childSerializer.ToModel(exiting);
            // Patch applies only the sent properties onto the current model before Update writes
            // the merged model back to the row.
            model.Patch(exitingModel);
            childSerializer.Update(exiting, exitingModel);
            Update(oObj);
            return this.Ok(childSerializer.ToModel(exiting));
        }
        [HttpDelete]
        [ODataRoute("({Code})/Qualifications({QualificationsLineNum})")]
        public IHttpActionResult DeleteQualification([FromODataUri] string Code,[FromODataUri] int QualificationsLineNum)
        {
            var oObj = GetObjectInstance(Code);
            var _udo = oObj.Qualifications;
            // The master bean's Childs are searched with the IQualification line number and a
            // filled-row check, mirroring DeleteRate.
            var exiting = ((IAdvancedUDOChildBean)_udo).IMasterBean.Childs.FirstOrDefault(childBean =>
                (childBean as IQualification).U_LineNum == QualificationsLineNum
                    && (childBean as IAdvancedUDOChildBean).IsRowFilled() == true);

            if (exiting != null)
            {
                var delPos = ((IAdvancedUDOChildBean)exiting).CurrentPosition;
                oObj.Qualifications.DelRowAtPos(delPos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // The parent is updated only after a successful removal; a missing row has already
            // thrown.
            Update(oObj);
            return this.Ok();
        }
        #endregion
    }
}
