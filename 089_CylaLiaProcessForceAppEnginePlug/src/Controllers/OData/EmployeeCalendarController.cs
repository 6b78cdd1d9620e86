/*
 * Exposes OData routes for employee calendars and, under each calendar's Code, create, read,
 * update and delete actions for three child row collections: WorkingHours, WorkingHoursExceptions
 * and Holidays. Every action first calls GetObjectInstance with the Code and then works on one
 * child collection of the returned IEmployeeCalendar. Each write action ends by passing the whole
 * calendar bean to Update. Reads go through the inherited Serializer, which turns the whole
 * calendar into a model before the child list is taken, while writes get a per-row serializer from
 * ISerializerHandler. Rows are found by their U_LineNum value, not by their position, and a
 * missing row raises NotFoundException.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.Http;
    using Microsoft.AspNet.OData;
    using Microsoft.AspNet.OData.Query;
    using Microsoft.AspNet.OData.Routing;

    using CylaLia.AppEngine.Base.Infrastructure;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;

    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar;
    
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EmployeeCalendar;
    using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

    /// <summary>
    /// Each ODataRoute below is appended to this prefix, so a child row is addressed as
    /// EmployeeCalendar('X')/WorkingHours(2), where 'X' is the calendar Code and 2 is the row's
    /// U_LineNum.
    /// </summary>
    [ODataRoutePrefix("EmployeeCalendar")]
    public class EmployeeCalendarController: ProcessForceODataController<EmployeeCalendar, IEmployeeCalendar, string>
    {
        protected override string TableName => "@CT_PF_OECL";

        /// <summary>
        /// The key column is Code, which matches the {Code} segment that every route in this
        /// controller takes as a string.
        /// </summary>
        protected override string KeyName => "Code";

        protected override string ObjectType => "EmployeeCalendar";

        protected override eUDOVersion UDOVersion => eUDOVersion.Version1;
        #region WorkingHours

        /// <summary>
        /// Returns every WorkingHours row of one calendar. EnableQuery applies $filter, $orderby,
        /// $select and similar options to the returned in-memory list, with expansion limited to
        /// ten levels.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/WorkingHours")]
        public IQueryable<EmployeeCalendarWorkingHours> GetEmployeeCalendarWorkingHours([FromODataUri] string Code)
        {
            // The whole calendar is converted to a model here, and only its WorkingHours list is
            // kept for the response.
            IEmployeeCalendar bean = GetObjectInstance(Code);
            List<EmployeeCalendarWorkingHours> result = Serializer.ToModel(bean).WorkingHours;
            return result.AsQueryable();
        }
        /// <summary>
        /// Returns one WorkingHours row, found by U_LineNum and not by list index. If the numbers
        /// are 1, 2 and 5, a request for WorkingHours(5) matches the third entry. If two rows share
        /// a number, the first one is returned.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/WorkingHours({WorkingHoursLineNum})")]
        public SingleResult<EmployeeCalendarWorkingHours> GetEmployeeCalendarWorkingHours([FromODataUri] string Code, [FromODataUri] int WorkingHoursLineNum)
        {
            IEmployeeCalendar bean = GetObjectInstance(Code);

            List<EmployeeCalendarWorkingHours> result = Serializer.ToModel(bean).WorkingHours;
            var obj = result.FirstOrDefault(item => WorkingHoursLineNum == item.U_LineNum);

            if (obj == null)
                throw new NotFoundException("WorkingHours", "WorkingHours");

            // The row is wrapped in a one-item queryable so that EnableQuery can still apply
            // $select and $expand to a single entity.
            return SingleResult.Create(new List<EmployeeCalendarWorkingHours> { obj }.AsQueryable());
        }

        /// <summary>
        /// Appends a new WorkingHours row built from the posted model and returns that row as it
        /// reads after Update.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/WorkingHours")]
        public IHttpActionResult PostEmployeeCalendarWorkingHours([FromODataUri] string Code, EmployeeCalendarWorkingHours model)
        {
            IEmployeeCalendar bean = GetObjectInstance(Code);
            // The row serializer comes from the handler by interface type. The as cast gives null
            // if the registered serializer is not the ProcessForceUdoChildBeanSerializer for this
            // row type.
            var childSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IEmployeeCalendarWorkingHours)) as ProcessForceUdoChildBeanSerializer<EmployeeCalendarWorkingHours, IEmployeeCalendarWorkingHours>;
            bean.WorkingHours.Add();
            // After Add, the last index is Count - 1. For example, three existing rows plus the
            // new one give Count 4 and index 3. The current line is set before FillNew, which
            // receives the whole collection and not a single row, so that it writes to the new
            // row.
            bean.WorkingHours.SetCurrentLine(bean.WorkingHours.Count - 1);
            childSerializer.FillNew(bean.WorkingHours, model);

            Update(bean);
            // The collection is passed again, so ToModel reads the row at the current line, which
            // is the one just filled.
            return Ok(childSerializer.ToModel(bean.WorkingHours));
        }

        /// <summary>
        /// Replaces the values of the row with the given U_LineNum with the posted model, and then
        /// returns the row as it reads afterwards.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/WorkingHours({WorkingHoursLineNum})")]
        public IHttpActionResult PutEmployeeCalendarWorkingHours([FromODataUri] string Code, [FromODataUri] int WorkingHoursLineNum, EmployeeCalendarWorkingHours model)
        {
            IEmployeeCalendar bean = GetObjectInstance(Code);
            var childSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IEmployeeCalendarWorkingHours)) as ProcessForceUdoChildBeanSerializer<EmployeeCalendarWorkingHours, IEmployeeCalendarWorkingHours>;
            // The search runs over the live bean collection, not a serialized copy, so the fields
            // changed by Update belong to the calendar that is then saved.
            var child = bean.WorkingHours.FirstOrDefault(item => WorkingHoursLineNum == item.U_LineNum);
            if (child == null)
                throw new NotFoundException("WorkingHours not found", "WorkingHours not found");

            childSerializer.Update(child, model);
            Update(bean);
            return Ok(childSerializer.ToModel(child));
        }

        /// <summary>
        /// Partial update: only the properties sent in the DeepDelta change, and all other fields
        /// keep their current values.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/WorkingHours({WorkingHoursLineNum})")]
        public IHttpActionResult PatchEmployeeCalendarWorkingHours([FromODataUri] string Code, [FromODataUri] int WorkingHoursLineNum, DeepDelta<EmployeeCalendarWorkingHours> model)
        {
            IEmployeeCalendar bean = GetObjectInstance(Code);
            var childSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IEmployeeCalendarWorkingHours)) as ProcessForceUdoChildBeanSerializer<EmployeeCalendarWorkingHours, IEmployeeCalendarWorkingHours>;
            var child = bean.WorkingHours.FirstOrDefault(item => WorkingHoursLineNum == item.U_LineNum);
            if (child == null)
                throw new NotFoundException("WorkingHours", "WorkingHours");
            // The current values of the row are read into a model first. Patch then overwrites
            // only the properties that were sent, so the model written back is complete. For
            // example, a delta that sets one field leaves every other field as it was read here.
            EmployeeCalendarWorkingHours serialized = childSerializer.ToModel(child);
            model.Patch(serialized);
            // The merged model is written back through the same Update path that the PUT action
            // uses.
            childSerializer.Update(child, serialized);
            Update(bean);
            return Ok(childSerializer.ToModel(child));
        }

        /// <summary>
        /// Removes the row with the given U_LineNum, and replies with Ok and no body.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/WorkingHours({WorkingHoursLineNum})")]
        public IHttpActionResult DeleteEmployeeCalendarWorkingHours([FromODataUri] string Code, [FromODataUri] int WorkingHoursLineNum)
        {
            IEmployeeCalendar bean = GetObjectInstance(Code);

            // The search runs over the master bean's Childs and not over the WorkingHours
            // collection itself. A child matches only if it casts to the working-hours row
            // interface, has the requested U_LineNum, and reports IsRowFilled, so rows that are
            // not filled are skipped.
            var child = ((bean.WorkingHours as IAdvancedUDOChildBean).IMasterBean.Childs).FirstOrDefault(childBean => (childBean as IEmployeeCalendarWorkingHours).U_LineNum == WorkingHoursLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (child != null)
            {
                // The matched child's CurrentPosition gives the row position that DelRowAtPos
                // needs, because the route carries a line number and not a position.
                var currentPosition = (child as IAdvancedUDOChildBean).CurrentPosition;
                bean.WorkingHours.DelRowAtPos(currentPosition);
            }
            else
            {
                // This message differs from the one the read actions use when a row is not found.
                throw new NotFoundException("udo", "udo");
            }

            // Update is called only after a row was deleted, because the else branch throws before
            // this point.
            Update(bean);
            return Ok();
        }
        #endregion
        #region WorkingHoursExceptions

        /// <summary>
        /// Lists the WorkingHoursExceptions rows of one calendar, with OData query options applied
        /// by EnableQuery.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/WorkingHoursExceptions")]
        public IQueryable<EmployeeCalendarWorkingHoursExceptions> GetEmployeeCalendarWorkingHoursExceptions([FromODataUri] string Code)
        {
            IEmployeeCalendar bean = GetObjectInstance(Code);
            // The whole calendar is serialized, and only the WorkingHoursExceptions list is
            // returned.
            List<EmployeeCalendarWorkingHoursExceptions> result = Serializer.ToModel(bean).WorkingHoursExceptions;
            return result.AsQueryable();
        }
        /// <summary>
        /// Looks up one exception row by U_LineNum. The first match wins, and NotFoundException is
        /// thrown when there is none.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/WorkingHoursExceptions({WorkingHoursExceptionsLineNum})")]
        public SingleResult<EmployeeCalendarWorkingHoursExceptions> GetEmployeeCalendarWorkingHoursExceptions([FromODataUri] string Code, [FromODataUri] int WorkingHoursExceptionsLineNum)
        {
            IEmployeeCalendar bean = GetObjectInstance(Code);

            List<EmployeeCalendarWorkingHoursExceptions> result = Serializer.ToModel(bean).WorkingHoursExceptions;
            var obj = result.FirstOrDefault(item => WorkingHoursExceptionsLineNum == item.U_LineNum);

            if (obj == null)
                throw new NotFoundException("WorkingHoursExceptions", "WorkingHoursExceptions");

            // A one-item list is wrapped so that EnableQuery can shape the single result.
            return SingleResult.Create(new List<EmployeeCalendarWorkingHoursExceptions> { obj }.AsQueryable());
        }

        /// <summary>
        /// Appends a WorkingHoursExceptions row by using the same Add, SetCurrentLine and FillNew
        /// order as the WorkingHours post.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/WorkingHoursExceptions")]
        public IHttpActionResult PostEmployeeCalendarWorkingHoursExceptions([FromODataUri] string Code, EmployeeCalendarWorkingHoursExceptions model)
        {
            IEmployeeCalendar bean = GetObjectInstance(Code);
            var childSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IEmployeeCalendarWorkingHoursExceptions)) as ProcessForceUdoChildBeanSerializer<EmployeeCalendarWorkingHoursExceptions, IEmployeeCalendarWorkingHoursExceptions>;
            bean.WorkingHoursExceptions.Add();
            // The new row at index Count - 1 becomes the current line, so that FillNew and the
            // ToModel call after it both act on it.
            bean.WorkingHoursExceptions.SetCurrentLine(bean.WorkingHoursExceptions.Count - 1);
            childSerializer.FillNew(bean.WorkingHoursExceptions, model);

            Update(bean);
            return Ok(childSerializer.ToModel(bean.WorkingHoursExceptions));
        }

        /// <summary>
        /// Overwrites the exception row that has the given U_LineNum with the posted model.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/WorkingHoursExceptions({WorkingHoursExceptionsLineNum})")]
        public IHttpActionResult PutEmployeeCalendarWorkingHoursExceptions([FromODataUri] string Code, [FromODataUri] int WorkingHoursExceptionsLineNum, EmployeeCalendarWorkingHoursExceptions model)
        {
            IEmployeeCalendar bean = GetObjectInstance(Code);
            var childSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IEmployeeCalendarWorkingHoursExceptions)) as ProcessForceUdoChildBeanSerializer<EmployeeCalendarWorkingHoursExceptions, IEmployeeCalendarWorkingHoursExceptions>;
            // The row is taken from the live bean collection, so the changes go into the calendar
            // that is passed to Update.
            var child = bean.WorkingHoursExceptions.FirstOrDefault(item => WorkingHoursExceptionsLineNum == item.U_LineNum);
            if (child == null)
                throw new NotFoundException("WorkingHoursExceptions not found", "WorkingHoursExceptions not found");

            childSerializer.Update(child, model);
            Update(bean);
            return Ok(childSerializer.ToModel(child));
        }

        /// <summary>
        /// Merges a DeepDelta into the current values of the exception row before writing it back.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/WorkingHoursExceptions({WorkingHoursExceptionsLineNum})")]
        public IHttpActionResult PatchEmployeeCalendarWorkingHoursExceptions([FromODataUri] string Code, [FromODataUri] int WorkingHoursExceptionsLineNum, DeepDelta<EmployeeCalendarWorkingHoursExceptions> model)
        {
            IEmployeeCalendar bean = GetObjectInstance(Code);
            var childSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IEmployeeCalendarWorkingHoursExceptions)) as ProcessForceUdoChildBeanSerializer<EmployeeCalendarWorkingHoursExceptions, IEmployeeCalendarWorkingHoursExceptions>;
            var child = bean.WorkingHoursExceptions.FirstOrDefault(item => WorkingHoursExceptionsLineNum == item.U_LineNum);
            if (child == null)
                throw new NotFoundException("WorkingHoursExceptions", "WorkingHoursExceptions");
            // Reading the row first lets properties left out of the delta keep their stored values
            // after Patch and Update.
            EmployeeCalendarWorkingHoursExceptions serialized = childSerializer.ToModel(child);
            model.Patch(serialized);
            childSerializer.Update(child, serialized);
            Update(bean);
            return Ok(childSerializer.ToModel(child));
        }

        /// <summary>
        /// Deletes an exception row by U_LineNum through the master bean's child list.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/WorkingHoursExceptions({WorkingHoursExceptionsLineNum})")]
        public IHttpActionResult DeleteEmployeeCalendarWorkingHoursExceptions([FromODataUri] string Code, [FromODataUri] int WorkingHoursExceptionsLineNum)
        {
            IEmployeeCalendar bean = GetObjectInstance(Code);

            // A candidate must cast to the exception row interface, have the requested U_LineNum,
            // and report IsRowFilled.
            var child = ((bean.WorkingHoursExceptions as IAdvancedUDOChildBean).IMasterBean.Childs).FirstOrDefault(childBean => (childBean as IEmployeeCalendarWorkingHoursExceptions).U_LineNum == WorkingHoursExceptionsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (child != null)
            {
                // DelRowAtPos takes the position that the matched child reports, not the line
                // number from the route.
                var currentPosition = (child as IAdvancedUDOChildBean).CurrentPosition;
                bean.WorkingHoursExceptions.DelRowAtPos(currentPosition);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            // This line is reached only when a row was removed, because a missing row throws
            // before it.
            Update(bean);
            return Ok();
        }
        #endregion
        #region Holidays

        /// <summary>
        /// Lists the Holidays rows of one calendar, with OData query options applied by
        /// EnableQuery.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Holidays")]
        public IQueryable<EmployeeCalendarHolidays> GetEmployeeCalendarHolidays([FromODataUri] string Code)
        {
            IEmployeeCalendar bean = GetObjectInstance(Code);
            // The calendar is fully serialized, and only its Holidays list is exposed.
            List<EmployeeCalendarHolidays> result = Serializer.ToModel(bean).Holidays;
            return result.AsQueryable();
        }
        /// <summary>
        /// Returns the Holidays row whose U_LineNum matches, or raises NotFoundException when none
        /// does.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Holidays({HolidaysLineNum})")]
        public SingleResult<EmployeeCalendarHolidays> GetEmployeeCalendarHolidays([FromODataUri] string Code, [FromODataUri] int HolidaysLineNum)
        {
            IEmployeeCalendar bean = GetObjectInstance(Code);

            List<EmployeeCalendarHolidays> result = Serializer.ToModel(bean).Holidays;
            var obj = result.FirstOrDefault(item => HolidaysLineNum == item.U_LineNum);

            if (obj == null)
                throw new NotFoundException("Holidays", "Holidays");

            // A single match is wrapped as a one-item queryable so that query options still apply.
            return SingleResult.Create(new List<EmployeeCalendarHolidays> { obj }.AsQueryable());
        }

        /// <summary>
        /// Adds a Holidays row from the posted model and returns the stored result.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Holidays")]
        public IHttpActionResult PostEmployeeCalendarHolidays([FromODataUri] string Code, EmployeeCalendarHolidays model)
        {
            IEmployeeCalendar bean = GetObjectInstance(Code);
            var childSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IEmployeeCalendarHolidays)) as ProcessForceUdoChildBeanSerializer<EmployeeCalendarHolidays, IEmployeeCalendarHolidays>;
            bean.Holidays.Add();
            // The current line must point at the new last row, index Count - 1, before FillNew
            // runs, because FillNew is given the collection and not the row.
            bean.Holidays.SetCurrentLine(bean.Holidays.Count - 1);
            childSerializer.FillNew(bean.Holidays, model);

            Update(bean);
            // ToModel on the collection reads the current line, which is the newly added holiday.
            return Ok(childSerializer.ToModel(bean.Holidays));
        }

        /// <summary>
        /// Replaces the holiday row that has the given U_LineNum with the posted values.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Holidays({HolidaysLineNum})")]
        public IHttpActionResult PutEmployeeCalendarHolidays([FromODataUri] string Code, [FromODataUri] int HolidaysLineNum, EmployeeCalendarHolidays model)
        {
            IEmployeeCalendar bean = GetObjectInstance(Code);
            var childSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IEmployeeCalendarHolidays)) as ProcessForceUdoChildBeanSerializer<EmployeeCalendarHolidays, IEmployeeCalendarHolidays>;
            // The match is taken from the bean collection itself, so Update(child, model) changes
            // the row that the calendar holds.
            var child = bean.Holidays.FirstOrDefault(item => HolidaysLineNum == item.U_LineNum);
            if (child == null)
                throw new NotFoundException("Holidays not found", "Holidays not found");

            childSerializer.Update(child, model);
            Update(bean);
            return Ok(childSerializer.ToModel(child));
        }

        /// <summary>
        /// Applies a partial DeepDelta to one holiday row and keeps the fields that were not sent.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Holidays({HolidaysLineNum})")]
        public IHttpActionResult PatchEmployeeCalendarHolidays([FromODataUri] string Code, [FromODataUri] int HolidaysLineNum, DeepDelta<EmployeeCalendarHolidays> model)
        {
            IEmployeeCalendar bean = GetObjectInstance(Code);
            var childSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IEmployeeCalendarHolidays)) as ProcessForceUdoChildBeanSerializer<EmployeeCalendarHolidays, IEmployeeCalendarHolidays>;
            var child = bean.Holidays.FirstOrDefault(item => HolidaysLineNum == item.U_LineNum);
            if (child == null)
                throw new NotFoundException("Holidays", "Holidays");
            // The current state is serialized first, so that Patch layers only the changed
            // properties onto a complete model.
            EmployeeCalendarHolidays serialized = childSerializer.ToModel(child);
            model.Patch(serialized);
            childSerializer.Update(child, serialized);
            Update(bean);
            return Ok(childSerializer.ToModel(child));
        }

        /// <summary>
        /// Deletes the holiday row by U_LineNum and returns Ok with no content.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Holidays({HolidaysLineNum})")]
        public IHttpActionResult DeleteEmployeeCalendarHolidays([FromODataUri] string Code, [FromODataUri] int HolidaysLineNum)
        {
            IEmployeeCalendar bean = GetObjectInstance(Code);

            // The master bean's Childs are searched. Only entries that cast to the holiday row
            // interface, carry the requested U_LineNum, and report IsRowFilled can match.
            var child = ((bean.Holidays as IAdvancedUDOChildBean).IMasterBean.Childs).FirstOrDefault(childBean => (childBean as IEmployeeCalendarHolidays).U_LineNum == HolidaysLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (child != null)
            {
                // The position taken from the matched child is what DelRowAtPos on the Holidays
                // collection expects.
                var currentPosition = (child as IAdvancedUDOChildBean).CurrentPosition;
                bean.Holidays.DelRowAtPos(currentPosition);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            // The calendar is handed to Update only after the row is removed, because a missing
            // row throws NotFoundException first.
            Update(bean);
            return Ok();
        }
        #endregion
    }
}
