/*
 * Serves the simple production planning document over OData and adds routes for its Operations
 * child rows, addressed by the parent Code and the row's U_LineNum. Each child route loads the
 * parent through GetObjectInstance and converts rows with a child-bean serializer taken from the
 * serializer handler. Writes take effect only when the whole parent is passed to Update.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Documents.SimpleProductionPlanning;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SimpleProductionPlanning;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefixAttribute("SimpleProductionPlanning")]
    public class SimpleProductionPlanningController : ProcessForceODataController<SimpleProductionPlanning, ISimpleProductionPlanning, string>
    {
        protected override string TableName => @"@CT_PF_OSPP";
        protected override string KeyName => "Code";
        protected override string ObjectType => "SimpleProductionPlanning";

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.NewVersion;


        #region Table
        /// <summary>
        /// Clients may nest $expand up to ten levels when querying the row list.
        /// </summary>
        [HttpGet, EnableQuery(MaxExpansionDepth = 10)]
        [ODataRouteAttribute("({Code})/Operations")]
        public IQueryable<SimpleProductionPlanningOperations> GetSimpleProductionPlanningOperations([FromODataUri] string Code)
        {
            var objectInstance = GetObjectInstance(Code);
            // The whole parent is converted to its model and Operations wrapped as IQueryable, so
            // EnableQuery applies $filter or $orderby in memory over these rows.
            return Serializer.ToModel(objectInstance).Operations.AsQueryable();
        }

        [HttpGet, EnableQuery(MaxExpansionDepth = 10)]
        [ODataRouteAttribute("({Code})/Operations({OperationsLineNum})")]
        public SingleResult<SimpleProductionPlanningOperations> GetSimpleProductionPlanningOperations([FromODataUri] string Code, [FromODataUri]int OperationsLineNum)
        {
            var objectInstance = GetObjectInstance(Code);
            var model = Serializer.ToModel(objectInstance).Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (model == null)
                throw new NotFoundException("Operations", "Operations");
            return SingleResult.Create(new SimpleProductionPlanningOperations[] { model }.AsQueryable());
        }
        [HttpPost, ODataRouteAttribute("({Code})/Operations")]
        public IHttpActionResult PostSimpleProductionPlanningOperations([FromODataUri] string Code, SimpleProductionPlanningOperations model)
        {
            var objectInstance = GetObjectInstance(Code);
            // This serializer comes from the handler, keyed by the Operations interface type,
            // rather than from the parent's Serializer.
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(ISimpleProductionPlanningOperations)) as ProcessForceUdoChildBeanSerializer<SimpleProductionPlanningOperations, ISimpleProductionPlanningOperations>;
            // Add appends an empty row and SetCurrentLine moves the child bean onto it, for
            // example index 4 after growing to five rows. FillNew therefore writes into the new
            // row, and reversing the steps would fill whichever row was current before.
            objectInstance.Operations.Add();
            objectInstance.Operations.SetCurrentLine(objectInstance.Operations.Count - 1);
            serializer.FillNew(objectInstance.Operations, model);
            Update(objectInstance);
            // The child bean still points at the new row, so the response returns that row after
            // the save.
            return Ok(serializer.ToModel(objectInstance.Operations));
        }
        [HttpPut, ODataRouteAttribute("({Code})/Operations({OperationsLineNum})")]
        public IHttpActionResult PutSimpleProductionPlanningOperations([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, SimpleProductionPlanningOperations model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(ISimpleProductionPlanningOperations)) as ProcessForceUdoChildBeanSerializer<SimpleProductionPlanningOperations, ISimpleProductionPlanningOperations>;
            // A missing line number raises NotFoundException before anything is changed.
            var queryOperationsRow = objectInstance.Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (queryOperationsRow == null)
                throw new NotFoundException("Operations not found", "Operations not found");
            // PUT overwrites the row from the supplied model, unlike PATCH below.
            serializer.Update(queryOperationsRow, model);
            Update(objectInstance);
            return Ok(serializer.ToModel(queryOperationsRow));
        }
        [HttpPatch, ODataRouteAttribute("({Code})/Operations({OperationsLineNum})")]
        public IHttpActionResult PatchSimpleProductionPlanningOperations([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, DeepDelta<SimpleProductionPlanningOperations> model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(ISimpleProductionPlanningOperations)) as ProcessForceUdoChildBeanSerializer<SimpleProductionPlanningOperations, ISimpleProductionPlanningOperations>;
            var queryOperationsRow = objectInstance.Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (queryOperationsRow == null)
                throw new NotFoundException("Operations", "Operations");
            // The stored row is read into a model and the delta overwrites only the properties the
            // client sent. A patch setting one field therefore keeps every other field at its
            // saved value when written back.
            var currentModel = serializer.ToModel(queryOperationsRow);
            model.Patch(currentModel);
            serializer.Update(queryOperationsRow, currentModel);
            Update(objectInstance);
            return Ok(serializer.ToModel(queryOperationsRow));
        }
        [HttpDelete, ODataRouteAttribute("({Code})/Operations({OperationsLineNum})")]
        public IHttpActionResult DeleteSimpleProductionPlanningOperations([FromODataUri] string Code, [FromODataUri] int OperationsLineNum)
        {
            var instance = GetObjectInstance(Code);
            // Searches every child of the master bean for one with the matching U_LineNum that
            // IsRowFilled reports as filled.
            var udo = (instance.Operations as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as ISimpleProductionPlanningOperations).U_LineNum == OperationsLineNum && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());
            if (udo != null)
            {
                // CurrentPosition of the found child gives the index that DelRowAtPos needs.
                var index = (udo as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                instance.Operations.DelRowAtPos(index);
            }
            else
                throw new NotFoundException("udo", "udo");
            // The removal is saved only through Update of the parent; a missing row throws before
            // this point, leaving the document unchanged.
            Update(instance);
            return Ok();
        }
        #endregion
    }
}
