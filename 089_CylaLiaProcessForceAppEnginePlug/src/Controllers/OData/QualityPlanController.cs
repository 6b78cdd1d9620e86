/*
 * Serves quality plans as an OData entity set keyed by a string Code. The base controller handles
 * the plan itself, and this class adds create, read, update and delete routes for its
 * QualityPlanLines child rows. Every line action first loads the whole plan with GetObjectInstance
 * and finds a line by its U_LineNum value rather than by its position. Writes change the business
 * object through a child serializer and then save the entire parent with Update. Reads instead
 * convert the loaded plan to its model through the shared Serializer and return lines from that
 * model.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.Http;
    using Microsoft.AspNet.OData;
    using Microsoft.AspNet.OData.Routing;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.QualityControl.QualityPlan;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityPlan;
    using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

    [ODataRoutePrefix("QualityPlan")]
    public class QualityPlanController : ProcessForceODataController<QualityPlan, IQualityPlan, string>
    {
        protected override string TableName
        {
            get
            {
                return "@CT_PF_OQPL";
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
                return "QualityPlan";
            }
        }
        protected override eUDOVersion UDOVersion
        {
            get
            {
                return eUDOVersion._22 | eUDOVersion._23;
            }
        }

        #region QualityPlanLines
        /// <summary>
        /// Returns every line of the plan. EnableQuery applies the client's OData query options,
        /// such as filter or expand, to the returned IQueryable, with expansion nested at most ten
        /// levels deep.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/QualityPlanLines")]
        public IQueryable<QualityPlanLines> GetQualityPlanLines([FromODataUri] string Code)
        {
             var requestedObject = GetObjectInstance(Code);
            // The lines come from the model that the shared Serializer builds, cast to the entity
            // serializer for this plan type.
            return ((EntitySerializer<QualityPlan, IQualityPlan>)Serializer).ToModel(requestedObject).QualityPlanLines.AsQueryable();
        }

        [HttpGet]
        [ODataRoute("({Code})/QualityPlanLines({QualityPlanLinesLineNum})")]
        [EnableQuery(MaxExpansionDepth = 10)]
        public SingleResult<QualityPlanLines> GetQualityPlanLines([FromODataUri] string Code, [FromODataUri] int QualityPlanLinesLineNum)
        {
            var requestedObject = GetObjectInstance(Code);
            
            var wantedQualityPlanLines = ((EntitySerializer<QualityPlan, IQualityPlan>)Serializer).ToModel(requestedObject).QualityPlanLines.FirstOrDefault(item => QualityPlanLinesLineNum == item.U_LineNum);

            // An unknown line number ends in a NotFoundException rather than an empty result.
            if (wantedQualityPlanLines == null)
            {
                throw new NotFoundException("QualityPlanLines", "QualityPlanLines");
            }

            // SingleResult marks the response as one entity while keeping it queryable for
            // EnableQuery.
            return SingleResult.Create(new List<QualityPlanLines>() { wantedQualityPlanLines }.AsQueryable());
        }

        /// <summary>
        /// Appends a new line to an existing plan and saves the plan.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/QualityPlanLines")]
        public IHttpActionResult PostQualityPlanLines([FromODataUri] string Code, QualityPlanLines model)
        {
            var requestedObject = GetObjectInstance(Code);
            // The child serializer is looked up by the line interface type, so it can write bean
            // fields from a QualityPlanLines model and read them back.
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityPlanLines)) as ProcessForceUdoChildBeanSerializer<QualityPlanLines, IQualityPlanLines>;

            // Add appends an empty row, and SetCurrentLine points the collection at it, so FillNew
            // writes into the new row instead of whichever row was current. With three existing
            // lines, Count becomes 4 and index 3 is selected.
            requestedObject.QualityPlanLines.Add();
            requestedObject.QualityPlanLines.SetCurrentLine(requestedObject.QualityPlanLines.Count - 1);

            childSerializer.FillNew(requestedObject.QualityPlanLines, model);
            // Line changes are saved through the parent plan, so this call stores the new row
            // together with the rest of the plan.
            Update(requestedObject);

            // ToModel is given the collection itself, which still has the new row as its current
            // line, so the response shows the added line.
            return Ok(childSerializer.ToModel(requestedObject.QualityPlanLines));
        }

        [HttpPut]
        [ODataRoute("({Code})/QualityPlanLines({QualityPlanLinesLineNum})")]
        public IHttpActionResult PutQualityPlanLines([FromODataUri] string Code, [FromODataUri] int QualityPlanLinesLineNum, QualityPlanLines model)
        {
            var requestedObject = GetObjectInstance(Code);
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityPlanLines)) as ProcessForceUdoChildBeanSerializer<QualityPlanLines, IQualityPlanLines>;
            
            // Here the search runs on the business object's line collection, not on a model copy,
            // so the found item can be changed in place.
            var wantedQualityPlanLines = requestedObject.QualityPlanLines.FirstOrDefault(item => QualityPlanLinesLineNum == item.U_LineNum);

            if (wantedQualityPlanLines == null)
            {
                throw new NotFoundException("QualityPlanLines not found", "QualityPlanLines not found");
            }

            // Overwrites the line's fields from the full model the client sent; the parent is
            // saved afterwards.
            childSerializer.Update(wantedQualityPlanLines, model);
            Update(requestedObject);

            return Ok(childSerializer.ToModel(wantedQualityPlanLines));
        }

        /// <summary>
        /// Applies a partial change to one line: only the properties present in the delta are
        /// changed.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/QualityPlanLines({QualityPlanLinesLineNum})")]
        public IHttpActionResult PatchQualityPlanLines([FromODataUri] string Code, [FromODataUri] int QualityPlanLinesLineNum, DeepDelta<QualityPlanLines> model)
        {
            var requestedObject = GetObjectInstance(Code);
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityPlanLines)) as ProcessForceUdoChildBeanSerializer<QualityPlanLines, IQualityPlanLines>;

            var wantedQualityPlanLines = requestedObject.QualityPlanLines.FirstOrDefault(item => QualityPlanLinesLineNum == item.U_LineNum);

            if (wantedQualityPlanLines == null)
            {
                throw new NotFoundException("QualityPlanLines", "QualityPlanLines");
            }

            // The stored line is converted to a model first, so properties absent from the delta
            // keep their current values when the model is written back.
            var modelToPatch = childSerializer.ToModel(wantedQualityPlanLines) as QualityPlanLines;
            model.Patch(modelToPatch);
            
            // The merged model goes through the same Update path as PUT, and then the plan is
            // saved.
            childSerializer.Update(wantedQualityPlanLines, modelToPatch);
            Update(requestedObject);

            return Ok(childSerializer.ToModel(wantedQualityPlanLines));
        }

        /// <summary>
        /// Removes one line by its U_LineNum, saves the plan and returns an empty success response.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/QualityPlanLines({QualityPlanLinesLineNum})")]
        public IHttpActionResult DeleteQualityPlanLines([FromODataUri] string Code, [FromODataUri] int QualityPlanLinesLineNum)
        {
            var requestedObject = GetObjectInstance(Code);

            // Searches the master bean's Childs rather than the typed collection and also requires
            // IsRowFilled, so only rows that hold data can match the number. Each child is cast to
            // both interfaces to read its line number and its fill state.
            var wantedQualityPlanLines = (requestedObject
                                              .QualityPlanLines as IAdvancedUDOChildBean)
                                          .IMasterBean.Childs
                                          .FirstOrDefault(childBean => (childBean as IQualityPlanLines)
                                                                       .U_LineNum
                                                                       == QualityPlanLinesLineNum
                                                                       && (childBean as IAdvancedUDOChildBean)
                                                                          .IsRowFilled());
            if (wantedQualityPlanLines != null)
            {
                // DelRowAtPos needs a row position, so the matched child's CurrentPosition turns
                // the line number into that position.
                var position = (wantedQualityPlanLines as IAdvancedUDOChildBean).CurrentPosition;
                requestedObject.QualityPlanLines.DelRowAtPos(position);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            // The plan is saved only after a row has been removed, because a missing line throws
            // before this point.
            Update(requestedObject);
            return Ok();
        }
        #endregion QualityPlanLines
    }
}
