/*
 * Exposes weight documents through OData and adds routes that read and change the document's child
 * Lines by their U_LineNum value. Every line action follows the same pattern. It loads the parent
 * with GetObjectInstance(DocEntry), finds the line, changes it through the child-line serializer,
 * and then passes the whole parent to Update. As a result, a line is never saved on its own. A
 * line that cannot be found raises NotFoundException before any change is made.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.AppEngine.Plugin.Services;
using CylaLia.ProcessForce.API.Core;
using Newtonsoft.Json;
using StructureMap;
using StructureMap.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;
using pfAPIDocs = CylaLia.ProcessForce.API.Documents;
using pfCore = CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("WeightDocument")]
    public class WeightDocumentController : ProcessForceODataController<WeightDocument, pfAPIDocs._Production_Planing_._Manufacturing_Order_.WeightProcess.IWeightDocument, int>
    {
        /// <summary>
        /// The key is the integer DocEntry column. This matches the int key type of the base class
        /// and the {DocEntry} route segment.
        /// </summary>
        protected override string TableName => "@CT_PF_OWDC";

        protected override string KeyName => "DocEntry";

        protected override string ObjectType => "WeightDocument";

        protected override eUDOVersion UDOVersion => eUDOVersion.ProductionControllerVersion;

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Lines")]
        public IQueryable<WeightDocumentLine> GetWeightDocumentLine([FromODataUri] int DocEntry)
        {
            // Serializer converts the loaded document into its OData model. The Lines are returned
            // as IQueryable so that EnableQuery can apply $filter, $top and similar options, with
            // expansion limited to 10 levels.
            var model = GetObjectInstance(DocEntry);
            return Serializer.ToModel(model).Lines.AsQueryable();
        }
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})")]
        public SingleResult<WeightDocumentLine> GetWeightDocumentLine([FromODataUri] int DocEntry, [FromODataUri] Int32 LinesLineNum)
        {
            var model = GetObjectInstance(DocEntry);
            var line = Serializer.ToModel(model).Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (line == null)
            {
                throw new NotFoundException("Lines", "Lines");
            }
            // The single match is wrapped in a one-item list so that SingleResult can return it as
            // a queryable.
            return SingleResult.Create(new List<WeightDocumentLine>()
            {
                line
            }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({DocEntry})/Lines")]
        public IHttpActionResult PostWeightDocumentLine([FromODataUri] int DocEntry, WeightDocumentLine model)
        {
            var model2 = GetObjectInstance(DocEntry);
            // The child-line serializer is looked up by the line interface type. The as cast
            // narrows it to the typed serializer, which provides FillNew, Update and ToModel.
            var serializer = GetService<ISerializerHandler>().Get(typeof(API.Documents._Production_Planing_._Manufacturing_Order_.WeightProcess.IWeightDocumentLine)) as ProcessForceUdoChildBeanSerializer<WeightDocumentLine, pfAPIDocs._Production_Planing_._Manufacturing_Order_.WeightProcess.IWeightDocumentLine>;
            // A blank row is appended, and the collection is positioned on it before FillNew is
            // called. With 3 existing lines, Count becomes 4, so the current line is index 3.
            model2.Lines.Add();
            model2.Lines.SetCurrentLine(model2.Lines.Count - 1);
            serializer.FillNew(model2.Lines, model);
            // Only the parent document is passed to Update. The new line goes along with it as
            // part of that document.
            Update(model2);

            return Ok(serializer.ToModel(model2.Lines));
        }
        [HttpPut]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})")]
        public IHttpActionResult PutWeightDocumentLine([FromODataUri] int DocEntry, [FromODataUri] Int32 LinesLineNum, WeightDocumentLine model)
        {
            var model2 = GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(API.Documents._Production_Planing_._Manufacturing_Order_.WeightProcess.IWeightDocumentLine)) as ProcessForceUdoChildBeanSerializer<WeightDocumentLine, pfAPIDocs._Production_Planing_._Manufacturing_Order_.WeightProcess.IWeightDocumentLine>;
            // This uses the same U_LineNum lookup as the GET by line number. Here it runs against
            // the live child bean, not the OData model.
            var childbean = model2.Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (childbean == null)
            {
                throw new NotFoundException("Lines not found", "Lines not found");
            }
            // Update applies the fields of the request body to the child bean. The parent Update
            // then runs, and the response is serialized from the updated bean.
            serializer.Update(childbean, model);
            Update(model2);
            return Ok(serializer.ToModel(childbean));
        }

        [HttpPatch]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})")]
        public IHttpActionResult PatchWeightDocumentLine([FromODataUri] int DocEntry, [FromODataUri] Int32 LinesLineNum, DeepDelta<WeightDocumentLine> model)
        {
            var model2 = GetObjectInstance(DocEntry);
            var serializer = GetService<ISerializerHandler>().Get(typeof(API.Documents._Production_Planing_._Manufacturing_Order_.WeightProcess.IWeightDocumentLine)) as ProcessForceUdoChildBeanSerializer<WeightDocumentLine, pfAPIDocs._Production_Planing_._Manufacturing_Order_.WeightProcess.IWeightDocumentLine>;
            var childbean = model2.Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (childbean == null)
            {
                throw new NotFoundException("Lines", "Lines");
            }
            // The current line is converted to a model first, so that the delta has a full
            // baseline. Patch then changes only the properties sent in the request.
            // Serializer.Update writes the merged model back, so unsent fields keep their present
            // values.
            var odataModel = serializer.ToModel(childbean);
            model.Patch(odataModel);
            serializer.Update(childbean, odataModel);
            Update(model2);
            return Ok(serializer.ToModel(childbean));
        }
        [HttpDelete]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})")]
        public IHttpActionResult DeleteWeightDocumentLine([FromODataUri] int DocEntry, [FromODataUri] Int32 LinesLineNum)
        {
            var model = GetObjectInstance(DocEntry);
            // The search goes through the master bean's Childs instead of the Lines collection. A
            // row matches only when its U_LineNum equals LinesLineNum and IsRowFilled() is true,
            // so empty rows are skipped.
            var line = (model.Lines as pfCore.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as pfAPIDocs._Production_Planing_._Manufacturing_Order_.WeightProcess.IWeightDocumentLine).U_LineNum == LinesLineNum && (childBean as pfCore.IAdvancedUDOChildBean).IsRowFilled());
            if (line != null)
            {
                // The matched bean's CurrentPosition is the index that DelRowAtPos uses to remove
                // that row from Lines.
                var currentLineIndex = (line as pfCore.IAdvancedUDOChildBean).CurrentPosition;
                model.Lines.DelRowAtPos(currentLineIndex);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // Update runs only after a row has been removed, because the not-found branch throws
            // first.
            Update(model);
            return Ok();
        }
    }
}
