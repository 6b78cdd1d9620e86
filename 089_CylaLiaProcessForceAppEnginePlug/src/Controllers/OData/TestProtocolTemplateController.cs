/*
 * Extends the generic OData controller for TestProtocolTemplate with endpoints for its Properties
 * child rows, addressed by the parent Code and the row's U_LineNum rather than its position. Each
 * action loads the parent through GetObjectInstance. Reads turn the parent into a model via
 * Serializer. Writes get a child-row serializer from ISerializerHandler, change the row in place
 * and then call Update on the whole parent, so a row change is stored only by saving the parent.
 */
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using ITestProtocolTemplate = CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate.ITestProtocolTemplate;
using ITestProtocolTemplateProperties = CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate.ITestProtocolTemplateProperties;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("TestProtocolTemplate")]
    public class TestProtocolTemplateController : ProcessForceODataController<TestProtocolTemplate, ITestProtocolTemplate, string>
    {
        protected override string TableName => "@CT_PF_OTPT";

        protected override string KeyName => "Code";

        protected override string ObjectType => "TestProtocolTemplate";

        protected override eUDOVersion UDOVersion => eUDOVersion.Current;

        [HttpGet, EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Properties")]
        public IQueryable<TestProtocolTemplateProperties> GetTestProtocolTemplateProperties([FromODataUri] string Code)
        {
            var udo = GetObjectInstance(Code);
            // Serializes the whole parent and returns just its Properties list, so EnableQuery
            // applies OData options such as $filter to these rows in memory.
            var model = Serializer.ToModel(udo);
            return model.Properties.AsQueryable();
        }

        [HttpGet, EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Properties({PropertiesLineNum})")]
        public SingleResult<TestProtocolTemplateProperties> GetTestProtocolTemplateProperties([FromODataUri] string Code, [FromODataUri] int PropertiesLineNum)
        {
            var current = GetObjectInstance(Code);
            var currentModel = Serializer.ToModel(current);
            // Matches on U_LineNum, not list index: with rows numbered 1, 2 and 5, a request for
            // Properties(5) returns the third row and Properties(3) throws NotFoundException.
            var res = currentModel.Properties.FirstOrDefault(item => PropertiesLineNum == item.U_LineNum);
            if (res == null)
                throw new NotFoundException("Properties", "Properties");
            // Wraps the one row in a SingleResult so EnableQuery can still apply $select and
            // $expand to it.
            return SingleResult.Create(new[] { res}.AsQueryable());
        }

        [HttpPost, ODataRoute("({Code})/Properties")]
        public IHttpActionResult PostTestProtocolTemplateProperties([FromODataUri] string Code, TestProtocolTemplateProperties model)
        {
            var udo = GetObjectInstance(Code);
            // Child-row serializer used here to fill, update and read back single Properties rows.
            var childSerializer =
                    GetService<ISerializerHandler>()
                        .Get(typeof(ITestProtocolTemplateProperties)) as
                            ProcessForceUdoChildBeanSerializer<TestProtocolTemplateProperties, ITestProtocolTemplateProperties>;
            udo.Properties.Add();
            // Makes the row just added current so FillNew writes into it: with three rows, Count
            // becomes 4 after Add and index 3 is selected.
            udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
            childSerializer.FillNew(udo.Properties, model);
            // The new row exists only on the loaded object until the parent is updated here.
            Update(udo);
            // ToModel is given the collection whose current line is still the new row, so the
            // response shows that row.
            return Ok(childSerializer.ToModel(udo.Properties));
        }

        [HttpPut]
        [ODataRoute("({Code})/Properties({PropertiesLineNum})")]
        public IHttpActionResult PutTestProtocolTemplateProperties([FromODataUri] string Code, [FromODataUri] int PropertiesLineNum, TestProtocolTemplateProperties model)
        {
            var udo = GetObjectInstance(Code);
            var childSerializer =
                    GetService<ISerializerHandler>()
                        .Get(typeof(ITestProtocolTemplateProperties)) as
                            ProcessForceUdoChildBeanSerializer<TestProtocolTemplateProperties, ITestProtocolTemplateProperties>;
            // A missing U_LineNum fails here, before anything is changed or saved.
            var current = udo.Properties.FirstOrDefault(item => PropertiesLineNum == item.U_LineNum);
            if (current == null)
                throw new NotFoundException("Properties not found", "Properties not found");
            // Writes the whole body model onto the row; for a partial change the Patch action
            // merges into the current values first.
            childSerializer.Update(current, model);
            Update(udo);
            return Ok(childSerializer.ToModel(current));
        }

        [HttpPatch, ODataRoute("({Code})/Properties({PropertiesLineNum})")]
        public IHttpActionResult PatchTestProtocolTemplateProperties([FromODataUri] string Code, [FromODataUri] int PropertiesLineNum, DeepDelta<TestProtocolTemplateProperties> model)
        {
            var udo = GetObjectInstance(Code);
            var childSerializer =
                    GetService<ISerializerHandler>()
                        .Get(typeof(ITestProtocolTemplateProperties)) as
                            ProcessForceUdoChildBeanSerializer<TestProtocolTemplateProperties, ITestProtocolTemplateProperties>;
            var current = udo.Properties.FirstOrDefault(item => PropertiesLineNum == item.U_LineNum);
            if (current == null)
                throw new NotFoundException("Properties", "Properties");
            // Serializes the current row first so the delta is applied over its existing values,
            // and fields absent from the request keep what the row already holds.
            var serializedModel = childSerializer.ToModel(current);
            model.Patch(serializedModel);
            // The merged model is written back to the same row and then saved with the parent.
            childSerializer.Update(current, serializedModel);
            Update(udo);
            return Ok(childSerializer.ToModel(current));
        }
        [HttpDelete]
        [ODataRoute("({Code})/Properties({PropertiesLineNum})")]
        public IHttpActionResult DeleteTestProtocolTemplateProperties([FromODataUri] string Code, [FromODataUri] int PropertiesLineNum)
        {
            var udo = GetObjectInstance(Code);
            // Searches all child rows of the master bean and requires IsRowFilled, so an unfilled
            // row carrying the same U_LineNum is not picked.
            var res = (udo.Properties as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(
                childBean => (childBean as ITestProtocolTemplateProperties).U_LineNum == PropertiesLineNum &&
                             (childBean as IAdvancedUDOChildBean).IsRowFilled());
            // When no filled row has that U_LineNum, NotFoundException is thrown and the parent is
            // not updated.
            if (res != null)
            {
                // Deletion works by position, so the position is read from the row found by line
                // number.
                var pos = (res as IAdvancedUDOChildBean).CurrentPosition; ;
                udo.Properties.DelRowAtPos(pos);
            }
            else
                throw new NotFoundException("udo", "udo");
            // Saves the parent so the removal is stored; the response has no body.
            Update(udo);
            return Ok();
        }
    }
}
