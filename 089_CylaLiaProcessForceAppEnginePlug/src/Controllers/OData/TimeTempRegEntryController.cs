/*
 * Exposes the Lines and Materials child rows of a TimeTempRegEntry record as OData sub-resources,
 * addressed by the parent Code and each row's U_LineNum. Every action first loads the parent bean
 * with GetObjectInstance(Code). Reads serialize the whole parent with the controller's Serializer
 * and then pick out the child collection. Writes get a child serializer from ISerializerHandler,
 * keyed by the child interface type, change the bean's rows, and then call Update(bean) so the
 * parent is saved together with its children. The Materials actions follow the Lines actions step
 * for step, differing only in collection and types.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.API.Documents.TimeTempRegEntry;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("TimeTempRegEntry")]
    public class TimeTempRegEntryController : ProcessForceODataController<TimeTempRegEntry, ITimeTempRegEntry, string>
    {
        /// <summary>
        /// These overrides configure the base ProcessForceODataController. KeyName "Code" matches
        /// the {Code} route segment that each action below passes to GetObjectInstance.
        /// </summary>
        protected override string TableName
        {
            get { return "@CT_PF_OTRT";}
        }

        protected override string KeyName
        {
            get { return "Code"; }
        }

        protected override string ObjectType
        {
            get { return "TimeTempRegEntry"; }
        }

        protected override eUDOVersion UDOVersion
        {
            get { return eUDOVersion.AlwaysV2; }
        }

        #region Lines

        /// <summary>
        /// Serializes the whole parent to its model and returns Lines as an IQueryable. EnableQuery
        /// then applies $filter, $select and $expand to that in-memory list, with expansion limited
        /// to 10 levels.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Lines")]
        public IQueryable<TimeTempRegLines> GetTimeTempRegLines([FromODataUri] string Code)
        {
            var bean = GetObjectInstance(Code);
            return Serializer.ToModel(bean).Lines.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Lines({LinesLineNum})")]
        public SingleResult<TimeTempRegLines> GetTimeTempRegLines([FromODataUri] string Code, [FromODataUri] int LinesLineNum)
        {
            var bean = GetObjectInstance(Code);
            // Rows are matched by their U_LineNum value, not by list position. If more than one
            // row carries the same number, FirstOrDefault returns the first one.
            var result = Serializer.ToModel(bean).Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (result == null)
                throw new NotFoundException("Lines", "Lines");

            // Wrapping the single row in a one-element queryable lets EnableQuery still apply
            // $select and $expand to the returned entity.
            return SingleResult.Create(new List<TimeTempRegLines>() {result}.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/Lines")]
        public IHttpActionResult PostTimeTempRegLines([FromODataUri] string Code, TimeTempRegLines model)
        {
            ITimeTempRegEntry bean = GetObjectInstance(Code);
            var serializer = GetService<global::CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(ITimeTempRegLines)) as ProcessForceUdoChildBeanSerializer<TimeTempRegLines, ITimeTempRegLines>;
            // Add appends an empty row, and SetCurrentLine(Count - 1) moves the cursor onto it.
            // FillNew receives the whole collection rather than a row, so it writes into the
            // current line. For example, with 3 existing rows, Count becomes 4 and the cursor
            // moves to index 3, the new row.
            bean.Lines.Add();
            bean.Lines.SetCurrentLine(bean.Lines.Count - 1);
            serializer.FillNew(bean.Lines, model);

            // Child rows are saved only by updating the parent bean. Without this call, the
            // appended row exists only in memory for this request.
            Update(bean);

            // The collection's current line is still the appended row, so the response returns the
            // model of the new row.
            return Ok(serializer.ToModel(bean.Lines));
        }

        [HttpPut]
        [ODataRoute("({Code})/Lines({LinesLineNum})")]
        public IHttpActionResult PutTimeTempRegLines([FromODataUri] string Code, [FromODataUri] int LinesLineNum, TimeTempRegLines model)
        {
            ITimeTempRegEntry bean = GetObjectInstance(Code);
            var serializer = GetService<global::CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(ITimeTempRegLines)) as ProcessForceUdoChildBeanSerializer<TimeTempRegLines, ITimeTempRegLines>;
            // Unlike the GET actions, the search runs over the bean rows themselves, because those
            // rows are what the serializer changes.
            var bean_item = bean.Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (bean_item == null)
                throw new NotFoundException("Lines not found", "Lines not found");

            // PUT writes every field of the supplied model into the row. Any field the client left
            // out takes the model's value for it.
            serializer.Update(bean_item, model);

            Update(bean);

            return Ok(serializer.ToModel(bean_item ));
        }

        [HttpPatch]
        [ODataRoute("({Code})/Lines({LinesLineNum})")]
        public IHttpActionResult PatchTimeTempRegLines([FromODataUri] string Code, [FromODataUri] int LinesLineNum, DeepDelta<TimeTempRegLines> model)
        {
            ITimeTempRegEntry bean = GetObjectInstance(Code);
            var serializer = GetService<global::CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(ITimeTempRegLines)) as ProcessForceUdoChildBeanSerializer<TimeTempRegLines, ITimeTempRegLines>;
            var bean_item = bean.Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (bean_item == null)
                throw new NotFoundException("Lines", "Lines");

            // Turning the current row into a model first means the delta only overwrites the
            // properties the client sent. The full model is then written back, so fields that were
            // not sent keep their stored values.
            var m = serializer.ToModel(bean_item);
            model.Patch(m);
            serializer.Update(bean_item, m);
            Update(bean);

            return Ok(serializer.ToModel(bean_item));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Lines({LinesLineNum})")]
        public IHttpActionResult DeleteTimeTempRegLines([FromODataUri] string Code, [FromODataUri] int LinesLineNum)
        {
            ITimeTempRegEntry bean = GetObjectInstance(Code);
            // Searches every child bean of the master, not just the Lines collection, for a row
            // whose U_LineNum matches. IsRowFilled excludes empty rows, so only a filled row can
            // be deleted.
            var childBean = ((bean.Lines as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs as IEnumerable<global::CylaLia.ProcessForce.API.Core.IUDOChildBean>).FirstOrDefault(child => (child as global::CylaLia.ProcessForce.API.Documents.TimeTempRegEntry.ITimeTempRegLines).U_LineNum == LinesLineNum
            && (child as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());
            if (childBean != null)
            {
                // DelRowAtPos works by position, so the matched child's CurrentPosition turns the
                // line number into an index.
                int position = (childBean as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                bean.Lines.DelRowAtPos(position);
            }
            else
            {
                // Raised when no filled row carries the requested line number. In that case
                // nothing is deleted and the parent is not updated.
                throw new  NotFoundException("udo", "udo");
            }

            // Saves the parent so the removal is persisted.
            Update(bean);

            return Ok();
        }

        #endregion

        #region Materials

        /// <summary>
        /// Same flow as reading Lines: serialize the parent, then expose Materials for OData query
        /// options.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Materials")]
        public IQueryable<TimeTempMaterials> GetTimeTempMaterials([FromODataUri] string Code)
        {
            var bean = GetObjectInstance(Code);
            return Serializer.ToModel(bean).Materials.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Materials({MaterialsLineNum})")]
        public SingleResult<TimeTempMaterials> GetTimeTempMaterials([FromODataUri] string Code, [FromODataUri] int MaterialsLineNum)
        {
            var bean = GetObjectInstance(Code);
            // Matches by U_LineNum, not by position, and takes the first match.
            var result = Serializer.ToModel(bean).Materials.FirstOrDefault(item => MaterialsLineNum == item.U_LineNum);
            if (result == null)
                throw new NotFoundException("Materials", "Materials");

            return SingleResult.Create(new List<TimeTempMaterials>() {result}.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/Materials")]
        public IHttpActionResult PostTimeTempMaterials([FromODataUri] string Code, TimeTempMaterials model)
        {
            ITimeTempRegEntry bean = GetObjectInstance(Code);
            var serializer = GetService<global::CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(ITimeTempMaterials)) as ProcessForceUdoChildBeanSerializer<TimeTempMaterials, ITimeTempMaterials>;
            // Appends a row and makes it current, so FillNew fills the new Materials row and the
            // ToModel call below returns that row.
            bean.Materials.Add();
            bean.Materials.SetCurrentLine(bean.Materials.Count - 1);
            serializer.FillNew(bean.Materials, model);

            Update(bean);

            return Ok(serializer.ToModel(bean.Materials));
        }

        [HttpPut]
        [ODataRoute("({Code})/Materials({MaterialsLineNum})")]
        public IHttpActionResult PutTimeTempMaterials([FromODataUri] string Code, [FromODataUri] int MaterialsLineNum, TimeTempMaterials model)
        {
            ITimeTempRegEntry bean = GetObjectInstance(Code);
            var serializer = GetService<global::CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(ITimeTempMaterials)) as ProcessForceUdoChildBeanSerializer<TimeTempMaterials, ITimeTempMaterials>;
            // Searches the bean rows directly, so Update changes the stored row instead of a
            // serialized copy.
            var bean_item = bean.Materials.FirstOrDefault(item => MaterialsLineNum == item.U_LineNum);
            if (bean_item == null)
                throw new NotFoundException("Materials not found", "Materials not found");

            serializer.Update(bean_item, model);

            Update(bean);

            return Ok(serializer.ToModel(bean_item ));
        }

        [HttpPatch]
        [ODataRoute("({Code})/Materials({MaterialsLineNum})")]
        public IHttpActionResult PatchTimeTempMaterials([FromODataUri] string Code, [FromODataUri] int MaterialsLineNum, DeepDelta<TimeTempMaterials> model)
        {
            ITimeTempRegEntry bean = GetObjectInstance(Code);
            var serializer = GetService<global::CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(ITimeTempMaterials)) as ProcessForceUdoChildBeanSerializer<TimeTempMaterials, ITimeTempMaterials>;
            var bean_item = bean.Materials.FirstOrDefault(item => MaterialsLineNum == item.U_LineNum);
            if (bean_item == null)
                throw new NotFoundException("Materials", "Materials");
            // Starts from the stored row's current values, so the delta changes only the fields
            // the client sent before the full model is written back.
            var m = serializer.ToModel(bean_item);
            model.Patch(m);
            serializer.Update(bean_item, m);
            Update(bean);

            return Ok(serializer.ToModel(bean_item));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Materials({MaterialsLineNum})")]
        public IHttpActionResult DeleteTimeTempMaterials([FromODataUri] string Code, [FromODataUri] int MaterialsLineNum)
        {
            ITimeTempRegEntry bean = GetObjectInstance(Code);
            // Looks through all of the master's children for a filled row with this U_LineNum,
            // then uses that row's position for DelRowAtPos.
            var childBean = ((bean.Materials as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs as IEnumerable<global::CylaLia.ProcessForce.API.Core.IUDOChildBean>).FirstOrDefault(child => (child as global::CylaLia.ProcessForce.API.Documents.TimeTempRegEntry.ITimeTempMaterials).U_LineNum == MaterialsLineNum
            && (child as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());
            if (childBean != null)
            {
                int position = (childBean as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                bean.Materials.DelRowAtPos(position);
            }
            else
            {
                // No filled Materials row has this number, so the request ends here without
                // saving.
                throw new  NotFoundException("udo", "udo");
            }

            // Persists the deletion by updating the parent bean.
            Update(bean);

            return Ok();
        }

        #endregion
    }
}
