/*
 * Exposes OData endpoints that read, add, replace, patch and delete the WorkingHours and Holidays
 * child rows of one calendar template record, which is addressed by its Code, while each row is
 * addressed by its U_LineNum. Every action first loads the parent with GetObjectInstance. Reads
 * convert the whole parent into a CalendarTemplate model through the base Serializer and pick rows
 * from that model. Writes fetch a child-row serializer from the ISerializerHandler service, change
 * the parent's child collection in place, and then call Update on the parent, so a child change is
 * saved only as part of its parent.
 */
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CalendarTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// Routes below are relative to this prefix, so GET CalendarTemplate('A1')/WorkingHours(3)
    /// reaches the single-row getter with Code "A1" and WorkingHoursLineNum 3.
    /// </summary>
    [ODataRoutePrefix("CalendarTemplate")]
    public class CalendarTemplateController : ProcessForceODataController<CalendarTemplate, ICalendarTemplate, string>
    {
        /// <summary>
        /// These overrides are the values the base controller receives for this entity; KeyName
        /// matches the Code parameter that every route below binds.
        /// </summary>
        protected override string TableName => "@CT_PF_OCTL";

        protected override string KeyName => "Code";

        protected override string ObjectType => "CalendarTemplate";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO;

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/WorkingHours")]
        public IQueryable<CalendarTemplateWorkingHours> GetCalendarTemplateWorkingHours([FromODataUri] string Code)
        {
            // The whole parent is serialized and only its WorkingHours list is returned, so
            // EnableQuery applies query options such as $filter to that in-memory list.
            var catalogInstance = this.GetObjectInstance(Code);
            return ((CalendarTemplate)base.Serializer.ToModel(catalogInstance)).WorkingHours.AsQueryable<CalendarTemplateWorkingHours>();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/WorkingHours({WorkingHoursLineNum})")]

        public SingleResult<CalendarTemplateWorkingHours> GetCalendarTemplateWorkingHours([FromODataUri] string Code, [FromODataUri] int WorkingHoursLineNum)
        {

            var catalogInstance = this.GetObjectInstance(Code);
            // Rows are matched on U_LineNum, not on their position in the list; if two rows share
            // a line number, the first one wins.
            var relatedModel = ((CalendarTemplate)base.Serializer.ToModel(catalogInstance)).WorkingHours.FirstOrDefault((CalendarTemplateWorkingHours item) => WorkingHoursLineNum == item.U_LineNum);

            // An unknown line number ends in NotFoundException instead of an empty result.
            if (relatedModel == null)
                throw new NotFoundException("WorkingHours", "WorkingHours");

            // Wrapping the single row in a one-element queryable lets SingleResult return it as
            // one entity while query options still apply.
            return SingleResult.Create(new System.Collections.Generic.List<CalendarTemplateWorkingHours>() { relatedModel }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/WorkingHours")]
        public IHttpActionResult PostCalendarTemplateWorkingHours([FromODataUri] string Code, CalendarTemplateWorkingHours model)
        {
            var catalogInstance = this.GetObjectInstance(Code);
            // The child-row serializer is looked up by the row interface type and cast to the
            // concrete serializer, which offers FillNew, Update and ToModel.
            var relatedSerializer = base.GetService<ISerializerHandler>().Get(typeof(ICalendarTemplateWorkingHours)) as ProcessForceUdoChildBeanSerializer<CalendarTemplateWorkingHours, ICalendarTemplateWorkingHours>;
            // Add appends an empty row. Count - 1 is that row's index: 3 rows become 4, and the
            // current line moves to index 3.
            catalogInstance.WorkingHours.Add();
            catalogInstance.WorkingHours.SetCurrentLine(catalogInstance.WorkingHours.Count - 1);

            // FillNew receives the collection rather than a row, so it writes into the current
            // line, which is why the line was set to the new row first.
            relatedSerializer.FillNew(catalogInstance.WorkingHours, model);
            // Saving the parent is what stores the new row; until then it exists only on the
            // loaded instance.
            Update(catalogInstance);

            // The response converts the collection at its current line, which is still the row
            // just added.
            return Ok(relatedSerializer.ToModel(catalogInstance.WorkingHours));
        }

        [HttpPut]
        [ODataRoute("({Code})/WorkingHours({WorkingHoursLineNum})")]
        public IHttpActionResult PutCalendarTemplateWorkingHours([FromODataUri] string Code, [FromODataUri] int WorkingHoursLineNum, CalendarTemplateWorkingHours model)
        {
            var catalogInstance = this.GetObjectInstance(Code);

            var relatedSerializer = base.GetService<ISerializerHandler>().Get(typeof(ICalendarTemplateWorkingHours)) as ProcessForceUdoChildBeanSerializer<CalendarTemplateWorkingHours, ICalendarTemplateWorkingHours>;
            // Unlike the getters, this searches the loaded row objects directly, so the match is
            // the object that will be written.
            var relatedInstance = catalogInstance.WorkingHours.FirstOrDefault((ICalendarTemplateWorkingHours item) => WorkingHoursLineNum == item.U_LineNum);

            if (relatedInstance == null)
                throw new NotFoundException("WorkingHours not found", "WorkingHours not found");

            // Every value of the request model is written into the row, replacing what was stored.
            relatedSerializer.Update(relatedInstance, model);
            Update(catalogInstance);

            return Ok(relatedSerializer.ToModel(relatedInstance));
        }

        [HttpPatch]
        [ODataRoute("({Code})/WorkingHours({WorkingHoursLineNum})")]
        public IHttpActionResult PatchCalendarTemplateWorkingHours([FromODataUri] string Code, [FromODataUri] int WorkingHoursLineNum, DeepDelta<CalendarTemplateWorkingHours> model)
        {
            var catalogInstance = this.GetObjectInstance(Code);
            var relatedSerializer = base.GetService<ISerializerHandler>().Get(typeof(ICalendarTemplateWorkingHours)) as ProcessForceUdoChildBeanSerializer<CalendarTemplateWorkingHours, ICalendarTemplateWorkingHours>;
            var relatedInstance = catalogInstance.WorkingHours.FirstOrDefault((ICalendarTemplateWorkingHours item) => WorkingHoursLineNum == item.U_LineNum);

            if (relatedInstance == null)
                throw new NotFoundException("WorkingHours", "WorkingHours");

            // The stored row becomes a model, the delta overwrites only the properties the client
            // sent, and the merged model is written back. A request that changes one field
            // therefore keeps every other field as stored.
            var relatedModel = relatedSerializer.ToModel(relatedInstance);
            model.Patch(relatedModel);
            relatedSerializer.Update(relatedInstance, relatedModel);
            Update(catalogInstance);

            // The result is read back from the row after saving, so it shows the merged values.
            return Ok(relatedSerializer.ToModel(relatedInstance));
        }

        [HttpDelete]
        [ODataRoute("({Code})/WorkingHours({WorkingHoursLineNum})")]
        public IHttpActionResult DeleteCalendarTemplateWorkingHours([FromODataUri] string Code, [FromODataUri] int WorkingHoursLineNum)
        {
            var instance = this.GetObjectInstance(Code);
            // Deletion searches the master bean's Childs rather than the WorkingHours collection.
            // It requires both a matching U_LineNum and IsRowFilled, so an empty row with the same
            // line number is not picked.
            var matchingChild = (instance.WorkingHours as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as ICalendarTemplateWorkingHours).U_LineNum == WorkingHoursLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (matchingChild != null)
            {
                // The matched child's CurrentPosition is the position passed to DelRowAtPos.
                var currentPosition = (matchingChild as IAdvancedUDOChildBean).CurrentPosition;
                instance.WorkingHours.DelRowAtPos(currentPosition);
            }
            else
            {
                // With no filled row carrying that line number, nothing is removed and the parent
                // is not saved.
                throw new NotFoundException("udo", "udo");
            }

            // The removal reaches storage only through this parent update; the reply carries no
            // body.
            Update(instance);
            return Ok();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Holidays")]
        public IQueryable<CalendarTemplateHolidays> GetCalendarTemplateHolidays([FromODataUri] string Code)
        {
            var catalogInstance = this.GetObjectInstance(Code);
            // Same as the WorkingHours list: the parent is serialized and its Holidays list is
            // exposed to OData query options.
            return ((CalendarTemplate)base.Serializer.ToModel(catalogInstance)).Holidays.AsQueryable<CalendarTemplateHolidays>();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Holidays({HolidaysLineNum})")]

        public SingleResult<CalendarTemplateHolidays> GetCalendarTemplateHolidays([FromODataUri] string Code, [FromODataUri] int HolidaysLineNum)
        {

            var catalogInstance = this.GetObjectInstance(Code);
            // Holidays rows are also matched by U_LineNum in the serialized model, and the first
            // match is used.
            var relatedModel = ((CalendarTemplate)base.Serializer.ToModel(catalogInstance)).Holidays.FirstOrDefault((CalendarTemplateHolidays item) => HolidaysLineNum == item.U_LineNum);

            if (relatedModel == null)
                throw new NotFoundException("Holidays", "Holidays");

            // The single match is wrapped in a one-element queryable so it is returned as one
            // entity.
            return SingleResult.Create(new System.Collections.Generic.List<CalendarTemplateHolidays>() { relatedModel }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/Holidays")]
        public IHttpActionResult PostCalendarTemplateHolidays([FromODataUri] string Code, CalendarTemplateHolidays model)
        {
            var catalogInstance = this.GetObjectInstance(Code);
            // This is the Holidays-specific child serializer, found through the
            // ICalendarTemplateHolidays type key.
            var relatedSerializer = base.GetService<ISerializerHandler>().Get(typeof(ICalendarTemplateHolidays)) as ProcessForceUdoChildBeanSerializer<CalendarTemplateHolidays, ICalendarTemplateHolidays>;
            // A new Holidays row is appended and made current, so FillNew, which receives the
            // collection, writes into it: 2 rows become 3, and the current line is 2.
            catalogInstance.Holidays.Add();
            catalogInstance.Holidays.SetCurrentLine(catalogInstance.Holidays.Count - 1);

            relatedSerializer.FillNew(catalogInstance.Holidays, model);
            // The parent is saved with the appended holiday, and the response converts the row at
            // the current line.
            Update(catalogInstance);

            return Ok(relatedSerializer.ToModel(catalogInstance.Holidays));
        }

        [HttpPut]
        [ODataRoute("({Code})/Holidays({HolidaysLineNum})")]
        public IHttpActionResult PutCalendarTemplateHolidays([FromODataUri] string Code, [FromODataUri] int HolidaysLineNum, CalendarTemplateHolidays model)
        {
            var catalogInstance = this.GetObjectInstance(Code);

            var relatedSerializer = base.GetService<ISerializerHandler>().Get(typeof(ICalendarTemplateHolidays)) as ProcessForceUdoChildBeanSerializer<CalendarTemplateHolidays, ICalendarTemplateHolidays>;
            // The row object to overwrite is found by line number; a missing row leads to
            // NotFoundException before anything changes.
            var relatedInstance = catalogInstance.Holidays.FirstOrDefault((ICalendarTemplateHolidays item) => HolidaysLineNum == item.U_LineNum);

            if (relatedInstance == null)
                throw new NotFoundException("Holidays not found", "Holidays not found");

            // The full request model replaces the row's values, and the parent update then saves
            // them.
            relatedSerializer.Update(relatedInstance, model);
            Update(catalogInstance);

            return Ok(relatedSerializer.ToModel(relatedInstance));
        }

        [HttpPatch]
        [ODataRoute("({Code})/Holidays({HolidaysLineNum})")]
        public IHttpActionResult PatchCalendarTemplateHolidays([FromODataUri] string Code, [FromODataUri] int HolidaysLineNum, DeepDelta<CalendarTemplateHolidays> model)
        {
            var catalogInstance = this.GetObjectInstance(Code);
            var relatedSerializer = base.GetService<ISerializerHandler>().Get(typeof(ICalendarTemplateHolidays)) as ProcessForceUdoChildBeanSerializer<CalendarTemplateHolidays, ICalendarTemplateHolidays>;
            var relatedInstance = catalogInstance.Holidays.FirstOrDefault((ICalendarTemplateHolidays item) => HolidaysLineNum == item.U_LineNum);

            if (relatedInstance == null)
                throw new NotFoundException("Holidays", "Holidays");

            // Same merge as for WorkingHours: only the properties in the delta change, the rest
            // keep their stored values, and the whole row is written back.
            var relatedModel = relatedSerializer.ToModel(relatedInstance);
            model.Patch(relatedModel);
            relatedSerializer.Update(relatedInstance, relatedModel);
            Update(catalogInstance);

            return Ok(relatedSerializer.ToModel(relatedInstance));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Holidays({HolidaysLineNum})")]
        public IHttpActionResult DeleteCalendarTemplateHolidays([FromODataUri] string Code, [FromODataUri] int HolidaysLineNum)
        {
            var instance = this.GetObjectInstance(Code);
            // Holidays are also removed through the master bean's Childs, matching the line number
            // and skipping rows that IsRowFilled reports as empty.
            var matchingChild = (instance.Holidays as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as ICalendarTemplateHolidays).U_LineNum == HolidaysLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (matchingChild != null)
            {
                var currentPosition = (matchingChild as IAdvancedUDOChildBean).CurrentPosition;
                // DelRowAtPos removes the row at the matched child's own CurrentPosition.
                instance.Holidays.DelRowAtPos(currentPosition);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            // The deletion is saved only by updating the parent; success returns Ok without
            // content.
            Update(instance);
            return Ok();
        }
    }
}
