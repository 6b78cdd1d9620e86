/*
 * Serves a Forecast entity set over OData, backed by @CT_PF_OMFC and keyed by Code, and adds
 * routes for the Rows child lines of one forecast, addressed as Forecast(Code)/Rows(LineNum).
 * Every action first loads the parent through GetObjectInstance and picks the line whose U_LineNum
 * equals the number in the URL. Reads return parts of the model built by the base Serializer.
 * POST, PUT, PATCH and DELETE change the child beans, through a Rows serializer from
 * ISerializerHandler or through direct row calls. They then pass the whole parent to Update.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Forecast;

using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Forecast;
using CylaLia.ProcessForce.API.Documents.MRP.Forecast;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
	[ODataRoutePrefix("Forecast")]
    public class ForecastController : ProcessForceODataController<
   Models.Models.Forecast.Forecast,
   IForecast, string>
    {
        protected override string TableName
        {
            get { return "@CT_PF_OMFC"; }
        }

        protected override string KeyName
        {
            get { return "Code"; }
        } 

        protected override string ObjectType
        {
            get { return "Forecast"; }
        }

        protected override eUDOVersion UDOVersion
        {
            get { return eUDOVersion.UDOVersion2; }
        }

    
        /// <summary>
        /// The forecast's lines are returned as a queryable so that EnableQuery can apply $filter,
        /// $orderby and $expand (up to ten levels) to them.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Rows")]
        public IQueryable<Rows> GetRows([FromODataUri] string Code)
        {
                var instance = GetObjectInstance(Code);
                var model = Serializer.ToModel(instance);
                return model.Rows.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Rows({RowsLineNum})")]
        public SingleResult<Rows> GetRows([FromODataUri] string Code, [FromODataUri] int RowsLineNum)
        {
                var instance = GetObjectInstance(Code);
                var model = Serializer.ToModel(instance);

                // The URL number is compared with U_LineNum. Rows(5) finds the line whose
                // U_LineNum is 5, even if it is first in the list. No match throws
                // NotFoundException.
                var modelPart = model.Rows.FirstOrDefault(item =>
                {
                    return RowsLineNum == item.U_LineNum;
                });

                if (modelPart == null)
                    throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("Rows", "Rows");

                return SingleResult.Create(new List<Rows> { modelPart }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/Rows")]
        public IHttpActionResult PostRows([FromODataUri] string Code, Rows model)
        {
                var instance = GetObjectInstance(Code);
                // This serializer handles a single IRows line. It is obtained on each request from
                // the ISerializerHandler service, using the IRows type as the key.
                ProcessForceUdoChildBeanSerializer<Rows, API.Documents.MRP.Forecast.IRows> serializer =
                    GetService<ISerializerHandler>().Get(typeof(API.Documents.MRP.Forecast.IRows)) as ProcessForceUdoChildBeanSerializer<Rows, API.Documents.MRP.Forecast.IRows>;
                instance.Rows.Add();
                // Selecting index Count - 1 after Add makes the newest line current. FillNew
                // receives the whole Rows collection and fills the current line, and the response
                // is built from the same collection.
                instance.Rows.SetCurrentLine(instance.Rows.Count - 1);
                serializer.FillNew(instance.Rows, model);
                Update(instance);

                return Ok(serializer.ToModel(instance.Rows));
        }

        [HttpPut]
        [ODataRoute("({Code})/Rows({RowsLineNum})")]
        public IHttpActionResult PutRows([FromODataUri] string Code, [FromODataUri] int RowsLineNum, Rows model)
        {
                var instance = GetObjectInstance(Code);
                ProcessForceUdoChildBeanSerializer<Rows, API.Documents.MRP.Forecast.IRows> serializer =
                    GetService<ISerializerHandler>().Get(typeof(API.Documents.MRP.Forecast.IRows)) as ProcessForceUdoChildBeanSerializer<Rows, API.Documents.MRP.Forecast.IRows>;

                // The lookup runs on the beans themselves, so serializer.Update can change the
                // matched line in place from the posted model.
                var modelPart = instance.Rows.FirstOrDefault(item =>
                {
                    return RowsLineNum == item.U_LineNum;   
                });

                if(modelPart == null)
                    throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("Rows not found", "Rows not found");

                serializer.Update(modelPart, model);
                Update(instance);

                return Ok(serializer.ToModel(modelPart));
        }
        
        [HttpPatch]
        [ODataRoute("({Code})/Rows({RowsLineNum})")]
        public IHttpActionResult PatchRows([FromODataUri] string Code, [FromODataUri] int RowsLineNum, DeepDelta<Rows> model)
        {
            var instance = GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<Rows, API.Documents.MRP.Forecast.IRows> serializer =
                GetService<ISerializerHandler>().Get(typeof(API.Documents.MRP.Forecast.IRows)) as ProcessForceUdoChildBeanSerializer<Rows, API.Documents.MRP.Forecast.IRows>;

                var instancePart = instance.Rows.FirstOrDefault(item =>
                {
                    return RowsLineNum == item.U_LineNum;
                });

                if(instancePart == null)
                    throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("Rows", "Rows");

                // The delta is applied to a model built from the line's current values. Only then
                // is that merged model written back to the bean.
                var modelPart = serializer.ToModel(instancePart);
                model.Patch(modelPart);

                serializer.Update(instancePart, modelPart);
                Update(instance);

                return Ok(serializer.ToModel(instancePart));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Rows({RowsLineNum})")]
        public IHttpActionResult DeleteRows([FromODataUri] string Code, [FromODataUri] int RowsLineNum)
        {
                var instance = GetObjectInstance(Code);
                // Rows are located through the master bean's Childs list. A row must satisfy
                // IsRowFilled as well as match U_LineNum. DelRowAtPos then removes the row at the
                // match's CurrentPosition.
                var model = ((IEnumerable<API.Core.IUDOChildBean>)(instance.Rows as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs).FirstOrDefault(childBean => (childBean as API.Documents.MRP.Forecast.IRows).U_LineNum == RowsLineNum && (childBean as API.Core.IAdvancedUDOChildBean).IsRowFilled());
                if (model != null)
                {
                    var pos = (model as API.Core.IAdvancedUDOChildBean).CurrentPosition;
                    instance.Rows.DelRowAtPos(pos);
                }
                else
                    throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("udo", "udo");

                // Update runs only after the row is removed. A missing row throws before the
                // parent is touched.
                Update(instance);

                return Ok();
        }

    }

}
