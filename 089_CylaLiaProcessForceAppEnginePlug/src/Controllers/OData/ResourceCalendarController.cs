/*
 * Exposes OData endpoints over three child collections of a resource calendar record addressed by
 * Code: WorkingHours, WorkingHoursExceptions and Holidays. Each collection gets a list read, a
 * single-row read, and POST, PUT, PATCH and DELETE. Every action first loads the parent object
 * with GetObjectInstance. Reads convert the whole parent through the controller's Serializer and
 * return one child list. Writes get a child-row serializer from ISerializerHandler, change rows on
 * the loaded parent, then save the whole parent with Update before building the response. Child
 * rows are addressed by their U_LineNum value, not by their position.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCalendar;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Extensions;
using Microsoft.AspNet.OData.Routing;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// All ODataRoute templates below are relative to this prefix, so "({Code})/Holidays" is
    /// reached as ResourceCalendar('x')/Holidays.
    /// </summary>
    [ODataRoutePrefix("ResourceCalendar")]
    public class ResourceCalendarController : ProcessForceODataController<ResourceCalendar, IResourceCalendar, string>
    {
        protected override string TableName => "@CT_PF_ORCL";
        /// <summary>
        /// Code is the key whose value arrives as the {Code} route segment in every action below.
        /// </summary>
        protected override string KeyName => "Code";
        protected override string ObjectType => "ResourceCalendar";
        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => eUDOVersion.Version1;

        /// <summary>
        /// Returns every WorkingHours row of one calendar; EnableQuery then applies $filter,
        /// $orderby and similar options to the in-memory list.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/WorkingHours")]
        public IQueryable<ResourceCalendarWorkingHours> GetResourceCalendarWorkingHours([FromODataUri] string Code)
        {
            var binObject = GetObjectInstance(Code);

            // The whole parent is converted to its model and only the WorkingHours list is kept.
            // The explicit cast throws InvalidCastException if Serializer is not an
            // EntitySerializer for this pair of types.
            return ((EntitySerializer<ResourceCalendar,IResourceCalendar>)Serializer).ToModel(binObject).WorkingHours.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/WorkingHours({WorkingHoursLineNum})")]
        public SingleResult<ResourceCalendarWorkingHours> GetResourceCalendarWorkingHours([FromODataUri] string Code, [FromODataUri] int WorkingHoursLineNum)
        {
            var binObject = GetObjectInstance(Code);

            // The match is on U_LineNum, not on list index. With line numbers 1, 2 and 5 after a
            // deletion, a request for (5) returns the third row and a request for (3) finds
            // nothing. If two rows share a number, FirstOrDefault takes the first.
            var entity = ((EntitySerializer<ResourceCalendar,IResourceCalendar>)Serializer).ToModel(binObject).WorkingHours.FirstOrDefault(item => WorkingHoursLineNum == (item.U_LineNum));

            if (entity == null)
            {
                throw new NotFoundException("WorkingHours", "WorkingHours");
            }

            // The found row is wrapped in a one-element SingleResult so EnableQuery can still
            // apply $select and $expand to it.
            return SingleResult.Create(new List<ResourceCalendarWorkingHours> { entity }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/WorkingHours")]
        public IHttpActionResult PostResourceCalendarWorkingHours([FromODataUri] string Code, ResourceCalendarWorkingHours model)
        {
            var binObject = GetObjectInstance(Code);
            // The as cast yields null if the registered serializer for this interface is of a
            // different type.
            var serializer = GetService<ISerializerHandler>().Get(typeof(IResourceCalendarWorkingHours)) as ProcessForceUdoChildBeanSerializer<ResourceCalendarWorkingHours, IResourceCalendarWorkingHours>;

            // Add appends an empty row and SetCurrentLine makes it current, so FillNew writes into
            // the new row. For example, with 3 rows Count becomes 4 and the current line becomes
            // index 3.
            binObject.WorkingHours.Add();
            binObject.WorkingHours.SetCurrentLine(binObject.WorkingHours.Count - 1);
            serializer.FillNew(binObject.WorkingHours, model);

            // Nothing on the parent is saved until this call. A failure here surfaces as an
            // exception, and no Ok response is built.
            Update(binObject);
            
            // Serializes the collection whose current line was set to the new row above, so the
            // response reflects the saved row.
            return Ok(serializer.ToModel(binObject.WorkingHours));
        }

        [HttpPut]
        [ODataRoute("({Code})/WorkingHours({WorkingHoursLineNum})")]
        public IHttpActionResult PutResourceCalendarWorkingHours([FromODataUri] string Code, [FromODataUri] int WorkingHoursLineNum, ResourceCalendarWorkingHours model)
        {
            var binObject = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IResourceCalendarWorkingHours)) as ProcessForceUdoChildBeanSerializer<ResourceCalendarWorkingHours, IResourceCalendarWorkingHours>;

            // Unlike the GET actions, PUT searches the live bean collection, so the row found is
            // the one that will be changed and saved.
            var childRow = binObject.WorkingHours.FirstOrDefault(item => WorkingHoursLineNum == item.U_LineNum);
            if(childRow == null)
            {
                throw new NotFoundException("WorkingHours not found", "WorkingHours not found");
            } 

            // PUT passes the full client model, so values the client leaves out are treated as
            // part of the replacement rather than kept.
            serializer.Update(childRow, model);

            Update(binObject);
            
            return Ok(serializer.ToModel(childRow));
        }

        [HttpPatch]
        [ODataRoute("({Code})/WorkingHours({WorkingHoursLineNum})")]
        public IHttpActionResult PatchResourceCalendarWorkingHours([FromODataUri] string Code, [FromODataUri] int WorkingHoursLineNum, DeepDelta<ResourceCalendarWorkingHours> model)
        {
            var binObject = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IResourceCalendarWorkingHours)) as ProcessForceUdoChildBeanSerializer<ResourceCalendarWorkingHours, IResourceCalendarWorkingHours>;

            var childRow = binObject.WorkingHours.FirstOrDefault(item => WorkingHoursLineNum == item.U_LineNum);
            if(childRow == null)
            {
                throw new NotFoundException("WorkingHours", "WorkingHours");
            } 
            // PATCH reads the row's current values into a model, applies only the properties
            // present in the delta, and writes the merged model back. If the delta sets just one
            // property, every other property keeps the value read here.
            var row = serializer.ToModel(childRow);

            model.Patch(row);

            serializer.Update(childRow, row);

            Update(binObject);
            
            return Ok(serializer.ToModel(childRow));
        }

        [HttpDelete]
        [ODataRoute("({Code})/WorkingHours({WorkingHoursLineNum})")]
        public IHttpActionResult DeleteResourceCalendarWorkingHours([FromODataUri] string Code, [FromODataUri] int WorkingHoursLineNum)
        {
            var binObject = GetObjectInstance(Code);

            // Scans the master bean's Childs for a row that has this line number and also passes
            // IsRowFilled. A row whose line number matches but is not filled is not deleted and
            // leads to NotFoundException.
            var childBean = (binObject.WorkingHours as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(bean => (bean as IResourceCalendarWorkingHours).U_LineNum == WorkingHoursLineNum && (bean as IAdvancedUDOChildBean).IsRowFilled());

            if (childBean != null)
            {
                // CurrentPosition of the matched bean gives the position DelRowAtPos needs,
                // because deletion works by position while the route gives a line number.
                var pos = (childBean as IAdvancedUDOChildBean).CurrentPosition;
                binObject.WorkingHours.DelRowAtPos(pos);
            }
            else
            {
                // When no row matches, the exception is thrown before Update, so the parent stays
                // unsaved and unchanged.
                throw new NotFoundException("udo", "udo");
            }

            // The deletion reaches storage only through this save of the whole parent. The
            // response carries no body.
            Update(binObject);
            return Ok();
        }

        /// <summary>
        /// WorkingHoursExceptions repeats the WorkingHours flow: convert the whole parent, then
        /// expose one child list to query options.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/WorkingHoursExceptions")]
        public IQueryable<ResourceCalendarWorkingHoursExceptions> GetResourceCalendarWorkingHoursExceptions([FromODataUri] string Code)
        {
            var binObject = GetObjectInstance(Code);

            return ((EntitySerializer<ResourceCalendar,IResourceCalendar>)Serializer).ToModel(binObject).WorkingHoursExceptions.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/WorkingHoursExceptions({WorkingHoursExceptionsLineNum})")]
        public SingleResult<ResourceCalendarWorkingHoursExceptions> GetResourceCalendarWorkingHoursExceptions([FromODataUri] string Code, [FromODataUri] int WorkingHoursExceptionsLineNum)
        {
            var binObject = GetObjectInstance(Code);

            // The lookup again matches on U_LineNum inside the converted model, so a missing
            // number throws NotFoundException instead of returning an empty result.
            var entity = ((EntitySerializer<ResourceCalendar,IResourceCalendar>)Serializer).ToModel(binObject).WorkingHoursExceptions.FirstOrDefault(item => WorkingHoursExceptionsLineNum == (item.U_LineNum));

            if (entity == null)
            {
                throw new NotFoundException("WorkingHoursExceptions", "WorkingHoursExceptions");
            }

            return SingleResult.Create(new List<ResourceCalendarWorkingHoursExceptions> { entity }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/WorkingHoursExceptions")]
        public IHttpActionResult PostResourceCalendarWorkingHoursExceptions([FromODataUri] string Code, ResourceCalendarWorkingHoursExceptions model)
        {
            var binObject = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IResourceCalendarWorkingHoursExceptions)) as ProcessForceUdoChildBeanSerializer<ResourceCalendarWorkingHoursExceptions, IResourceCalendarWorkingHoursExceptions>;

            binObject.WorkingHoursExceptions.Add();
            // The new row must be made current before FillNew. Otherwise the model values would go
            // to whatever line was current after Add.
            binObject.WorkingHoursExceptions.SetCurrentLine(binObject.WorkingHoursExceptions.Count - 1);
            serializer.FillNew(binObject.WorkingHoursExceptions, model);

            // The parent is saved only after the new exception row has been filled.
            Update(binObject);
            
            return Ok(serializer.ToModel(binObject.WorkingHoursExceptions));
        }

        [HttpPut]
        [ODataRoute("({Code})/WorkingHoursExceptions({WorkingHoursExceptionsLineNum})")]
        public IHttpActionResult PutResourceCalendarWorkingHoursExceptions([FromODataUri] string Code, [FromODataUri] int WorkingHoursExceptionsLineNum, ResourceCalendarWorkingHoursExceptions model)
        {
            var binObject = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IResourceCalendarWorkingHoursExceptions)) as ProcessForceUdoChildBeanSerializer<ResourceCalendarWorkingHoursExceptions, IResourceCalendarWorkingHoursExceptions>;

            // The bean row is found by U_LineNum before any change, so a wrong number fails
            // without touching other rows.
            var childRow = binObject.WorkingHoursExceptions.FirstOrDefault(item => WorkingHoursExceptionsLineNum == item.U_LineNum);
            if(childRow == null)
            {
                throw new NotFoundException("WorkingHoursExceptions not found", "WorkingHoursExceptions not found");
            } 

            // Full replacement of the exception row's values from the client model.
            serializer.Update(childRow, model);

            Update(binObject);
            
            return Ok(serializer.ToModel(childRow));
        }

        [HttpPatch]
        [ODataRoute("({Code})/WorkingHoursExceptions({WorkingHoursExceptionsLineNum})")]
        public IHttpActionResult PatchResourceCalendarWorkingHoursExceptions([FromODataUri] string Code, [FromODataUri] int WorkingHoursExceptionsLineNum, DeepDelta<ResourceCalendarWorkingHoursExceptions> model)
        {
            var binObject = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IResourceCalendarWorkingHoursExceptions)) as ProcessForceUdoChildBeanSerializer<ResourceCalendarWorkingHoursExceptions, IResourceCalendarWorkingHoursExceptions>;

            var childRow = binObject.WorkingHoursExceptions.FirstOrDefault(item => WorkingHoursExceptionsLineNum == item.U_LineNum);
            if(childRow == null)
            {
                throw new NotFoundException("WorkingHoursExceptions", "WorkingHoursExceptions");
            } 
            // The current row is turned into a model first, so the delta has a complete object to
            // patch.
            var row = serializer.ToModel(childRow);

            // Patch copies only the properties present in the delta; the others keep the values
            // from the previous step.
            model.Patch(row);

            // The merged row is written back to the same bean row found by line number.
            serializer.Update(childRow, row);

            Update(binObject);
            
            return Ok(serializer.ToModel(childRow));
        }

        [HttpDelete]
        [ODataRoute("({Code})/WorkingHoursExceptions({WorkingHoursExceptionsLineNum})")]
        public IHttpActionResult DeleteResourceCalendarWorkingHoursExceptions([FromODataUri] string Code, [FromODataUri] int WorkingHoursExceptionsLineNum)
        {
            var binObject = GetObjectInstance(Code);

            // Same test as the WorkingHours delete: the line number must match and the row must
            // report IsRowFilled.
            var childBean = (binObject.WorkingHoursExceptions as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(bean => (bean as IResourceCalendarWorkingHoursExceptions).U_LineNum == WorkingHoursExceptionsLineNum && (bean as IAdvancedUDOChildBean).IsRowFilled());

            if (childBean != null)
            {
                var pos = (childBean as IAdvancedUDOChildBean).CurrentPosition;
                binObject.WorkingHoursExceptions.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            // The save runs only after a successful DelRowAtPos, because the missing-row case
            // throws first.
            Update(binObject);
            return Ok();
        }

        /// <summary>
        /// The Holidays actions follow the same flow as the two collections above, using the
        /// Holidays list and the IResourceCalendarHolidays serializer.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Holidays")]
        public IQueryable<ResourceCalendarHolidays> GetResourceCalendarHolidays([FromODataUri] string Code)
        {
            var binObject = GetObjectInstance(Code);

            return ((EntitySerializer<ResourceCalendar,IResourceCalendar>)Serializer).ToModel(binObject).Holidays.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Holidays({HolidaysLineNum})")]
        public SingleResult<ResourceCalendarHolidays> GetResourceCalendarHolidays([FromODataUri] string Code, [FromODataUri] int HolidaysLineNum)
        {
            var binObject = GetObjectInstance(Code);

            // Reads from the converted model, so the returned row reflects stored values after
            // serialization rather than the raw bean.
            var entity = ((EntitySerializer<ResourceCalendar,IResourceCalendar>)Serializer).ToModel(binObject).Holidays.FirstOrDefault(item => HolidaysLineNum == (item.U_LineNum));

            if (entity == null)
            {
                throw new NotFoundException("Holidays", "Holidays");
            }

            return SingleResult.Create(new List<ResourceCalendarHolidays> { entity }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/Holidays")]
        public IHttpActionResult PostResourceCalendarHolidays([FromODataUri] string Code, ResourceCalendarHolidays model)
        {
            var binObject = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IResourceCalendarHolidays)) as ProcessForceUdoChildBeanSerializer<ResourceCalendarHolidays, IResourceCalendarHolidays>;

            binObject.Holidays.Add();
            // With an empty Holidays list, Add gives Count 1 and the current line becomes index 0,
            // the new row.
            binObject.Holidays.SetCurrentLine(binObject.Holidays.Count - 1);
            serializer.FillNew(binObject.Holidays, model);

            Update(binObject);
            
            // The response is built from the collection's current line after the save, that is,
            // the holiday just added.
            return Ok(serializer.ToModel(binObject.Holidays));
        }

        [HttpPut]
        [ODataRoute("({Code})/Holidays({HolidaysLineNum})")]
        public IHttpActionResult PutResourceCalendarHolidays([FromODataUri] string Code, [FromODataUri] int HolidaysLineNum, ResourceCalendarHolidays model)
        {
            var binObject = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IResourceCalendarHolidays)) as ProcessForceUdoChildBeanSerializer<ResourceCalendarHolidays, IResourceCalendarHolidays>;

            // A missing line number ends the request here, before the serializer or Update is
            // called.
            var childRow = binObject.Holidays.FirstOrDefault(item => HolidaysLineNum == item.U_LineNum);
            if(childRow == null)
            {
                throw new NotFoundException("Holidays not found", "Holidays not found");
            } 

            // All fields of the matched holiday row are set from the request body.
            serializer.Update(childRow, model);

            Update(binObject);
            
            // Serializes the same bean row that was updated and saved.
            return Ok(serializer.ToModel(childRow));
        }

        [HttpPatch]
        [ODataRoute("({Code})/Holidays({HolidaysLineNum})")]
        public IHttpActionResult PatchResourceCalendarHolidays([FromODataUri] string Code, [FromODataUri] int HolidaysLineNum, DeepDelta<ResourceCalendarHolidays> model)
        {
            var binObject = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IResourceCalendarHolidays)) as ProcessForceUdoChildBeanSerializer<ResourceCalendarHolidays, IResourceCalendarHolidays>;

            var childRow = binObject.Holidays.FirstOrDefault(item => HolidaysLineNum == item.U_LineNum);
            if(childRow == null)
            {
                throw new NotFoundException("Holidays", "Holidays");
            } 
            var row = serializer.ToModel(childRow);

            // Only the holiday properties the client sent are changed on the merged model.
            model.Patch(row);

            serializer.Update(childRow, row);

            // The merged values reach storage only through this save of the whole parent.
            Update(binObject);
            
            return Ok(serializer.ToModel(childRow));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Holidays({HolidaysLineNum})")]
        public IHttpActionResult DeleteResourceCalendarHolidays([FromODataUri] string Code, [FromODataUri] int HolidaysLineNum)
        {
            var binObject = GetObjectInstance(Code);

            // Finds the holiday bean by line number among the filled rows, then deletes it by its
            // own position.
            var childBean = (binObject.Holidays as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(bean => (bean as IResourceCalendarHolidays).U_LineNum == HolidaysLineNum && (bean as IAdvancedUDOChildBean).IsRowFilled());

            if (childBean != null)
            {
                var pos = (childBean as IAdvancedUDOChildBean).CurrentPosition;
                binObject.Holidays.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            // Persists the removal; an Ok with no body follows only if the save completes.
            Update(binObject);
            return Ok();
        }
    }
}
