/*
 * Publishes the TestProperty entity, keyed by a string Code, and adds routes for its Words child
 * lines: list all, get one, add, replace, patch and delete. Every action first loads the parent
 * object with GetObjectInstance(Code). Single lines are found by their U_LineNum value, not by
 * their position in the collection. The write actions change lines through the ITestPropertyWords
 * child serializer taken from ISerializerHandler. Each write action ends with Update(udo), which
 * saves the whole parent, because the lines are changed only inside the loaded parent.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProperty;
using ProcessForceEntity = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProperty.TestProperty;
using Microsoft.AspNet.OData.Routing;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Builder;
using Microsoft.AspNet.OData.Formatter;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Query.Expressions;
using Microsoft.AspNet.OData.Query.Validators;
using Microsoft.AspNet.OData.Extensions;
using Microsoft.AspNet.OData.Batch;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProperty;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using System.Web.UI;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("TestProperty")]
    public class TestPropertyController : ProcessForceODataController<ProcessForceEntity, ITestProperty, string>
    {
        protected override string TableName
        {
            get
            {
                return "@CT_PF_OTPR";
            }
        }
        protected override string KeyName => "Code";
        protected override string ObjectType => "TestProperty";
        protected override eUDOVersion UDOVersion => eUDOVersion.AdvancedUDO;
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Words")]
        public IQueryable<TestPropertyWords> GetTestPropertyWords([FromODataUri] string Code)
        {
            // The lines are read by turning the whole parent into its model. EnableQuery then
            // applies query options to that in-memory list.
            var udo = GetObjectInstance(Code);

            // The explicit cast throws InvalidCastException if Serializer is not this
            // EntitySerializer type.
            return ((EntitySerializer<ProcessForceEntity, ITestProperty>)Serializer).ToModel(udo).Words.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Words({WordsLineNum})")]
        public SingleResult<TestPropertyWords> GetTestPropertyWords([FromODataUri] string Code, [FromODataUri] int WordsLineNum)
        {
            var udo = GetObjectInstance(Code);

            // Lines are matched on U_LineNum, so lines numbered 1, 2 and 5 make WordsLineNum 5
            // return the third line. If two lines share a number, the first one wins.
            var model = ((EntitySerializer<ProcessForceEntity, ITestProperty>)Serializer).ToModel(udo).Words.FirstOrDefault(item => WordsLineNum == item.U_LineNum);
            if (model == null)
            {
                // A missing line becomes a NotFoundException rather than an empty SingleResult.
                throw new NotFoundException("Words", "Words");
            }
            // Wrapping the single line in a one-item queryable lets EnableQuery still apply
            // $select and $expand to it.
            return SingleResult.Create(new List<TestPropertyWords>() { model }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/Words")]
        public IHttpActionResult PostTestPropertyWords([FromODataUri] string Code, TestPropertyWords model)
        {
            var udo = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ITestPropertyWords)) as ProcessForceUdoChildBeanSerializer<TestPropertyWords, ITestPropertyWords>;

            // Add appends an empty row. Setting the current line to Count - 1 points at that new
            // last row, so FillNew writes the posted values into it.
            udo.Words.Add();
            udo.Words.SetCurrentLine(udo.Words.Count - 1);
            serializer.FillNew(udo.Words, model);
            // The new line is saved only by this Update of the parent.
            Update(udo);

            // The response is built from udo.Words after the save.
            return Ok(serializer.ToModel(udo.Words));
        }

        [HttpPut]
        [ODataRoute("({Code})/Words({WordsLineNum})")]
        public IHttpActionResult PutTestPropertyWords([FromODataUri] string Code, [FromODataUri] int WordsLineNum, TestPropertyWords model)
        {
            var udo = GetObjectInstance(Code);

            var serializer = GetService<ISerializerHandler>().Get(typeof(ITestPropertyWords)) as ProcessForceUdoChildBeanSerializer<TestPropertyWords, ITestPropertyWords>;

            // This uses the same U_LineNum lookup as the GET route, but here it runs on the loaded
            // object rather than on its model.
            var udoWords = udo.Words.FirstOrDefault(item => WordsLineNum == item.U_LineNum);
            if (udoWords == null)
            {
                throw new NotFoundException("Words not found", "Words not found");
            }

            serializer.Update(udoWords, model);
            Update(udo);

            return Ok(serializer.ToModel(udoWords));
        }

        [HttpPatch]
        [ODataRoute("({Code})/Words({WordsLineNum})")]
        public IHttpActionResult PatchTestPropertyWords([FromODataUri] string Code, [FromODataUri] int WordsLineNum, DeepDelta<TestPropertyWords> model)
        {
            var udo = GetObjectInstance(Code);

            var serializer = GetService<ISerializerHandler>().Get(typeof(ITestPropertyWords)) as ProcessForceUdoChildBeanSerializer<TestPropertyWords, ITestPropertyWords>;

            var udoWords = udo.Words.FirstOrDefault(item => WordsLineNum == item.U_LineNum);
            if (udoWords == null)
            {
                throw new NotFoundException("Words", "Words");
            }

            // Patch is done as read, merge, write. The line is turned into a model, only the
            // properties carried by the delta are applied, and the full model is written back.
            // Properties the request omits therefore keep their stored values.
            var modelWords = serializer.ToModel(udoWords); ;
            model.Patch(modelWords);

            serializer.Update(udoWords, modelWords);
            Update(udo);

            return Ok(serializer.ToModel(udoWords));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Words({WordsLineNum})")]
        public IHttpActionResult DeleteTestPropertyWords([FromODataUri] string Code, [FromODataUri] int WordsLineNum)
        {
            // Delete searches the master bean's Childs rather than Words. It needs both a matching
            // U_LineNum and IsRowFilled, so empty rows with the same number are skipped.
            var udo = GetObjectInstance(Code); var bean = (udo.Words as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as ITestPropertyWords).U_LineNum == WordsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled()));
            if (bean != null)
            {
                // DelRowAtPos works by position, so the line number is turned into the bean's
                // CurrentPosition. For example, U_LineNum 5 held at position 2 removes row 2.
                var currentPosition = (bean as IAdvancedUDOChildBean).CurrentPosition;
                udo.Words.DelRowAtPos(currentPosition);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // The removal takes effect only when the parent is saved. The action then returns Ok
            // with no body.
            Update(udo);
            return Ok();
        }
    }
}
