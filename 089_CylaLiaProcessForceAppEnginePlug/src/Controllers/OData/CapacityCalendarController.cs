/*
 * Serves OData routes for the Resources and Periods child rows of one capacity calendar, addressed
 * by the calendar's Code and each row's U_LineNum. Every action first loads the calendar through
 * GetObjectInstance. Reads turn the whole calendar into a model and filter that copy. Writes
 * change the loaded child collection through a child serializer taken from ISerializerHandler,
 * then pass the calendar to the base Update before answering. Post, put and patch return the
 * affected row as a model, and delete returns an empty Ok.
 */
#region

using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using System.Collections.Generic;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CapacityCalendar;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.API.Documents.CapacityCalendar;
using CylaLia.ProcessForce.API.Core;

#endregion

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// The four overrides below give the ProcessForceODataController base the table, key field,
    /// object type and UDO version it works with for this entity.
    /// </summary>
    [ODataRoutePrefix("CapacityCalendar")]
    public class CapacityCalendarController : ProcessForceODataController<CapacityCalendar, ICapacityCalendar, string>
    {
        protected override string TableName { get { return "@CT_PF_OCAL"; } }
        protected override string KeyName { get { return "Code"; } }
        protected override string ObjectType { get { return "CapacityCalendar"; } }
        protected override eUDOVersion UDOVersion { get { return eUDOVersion.UDO_F_CT_PF_OCAL_D; } }

        #region Resources
        /// <summary>
        /// Serializes the whole calendar and exposes its Resources list as IQueryable, so
        /// EnableQuery can apply the request's query options to it, with $expand nesting capped at
        /// 10 levels.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Resources")]
        public IQueryable<CapacityCalendarResources> GetCapacityCalendarResources([FromODataUri] string Code)
        {
            ICapacityCalendar key = GetObjectInstance(Code);
            return ((EntitySerializer<CapacityCalendar, ICapacityCalendar>)Serializer).ToModel(key).Resources.AsQueryable();
        }

        /// <summary>
        /// The key is the row's U_LineNum value, not its index in the list, and the first match
        /// wins if two rows share a number. Wrapping the one item in a list lets SingleResult keep
        /// EnableQuery working on a single row.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Resources({ResourcesLineNum})")]
        public SingleResult<CapacityCalendarResources> GetCapacityCalendarResources([FromODataUri] string Code, [FromODataUri] int ResourcesLineNum)
        {
            ICapacityCalendar key = GetObjectInstance(Code);
            CapacityCalendarResources item = ((EntitySerializer<CapacityCalendar, ICapacityCalendar>)Serializer).ToModel(key).Resources
                .FirstOrDefault(dction =>
                {
                    return ResourcesLineNum == dction.U_LineNum;
                });
            if (item == null)
            {
                // An unknown line number becomes a NotFoundException here, before any response is
                // built.
                throw new NotFoundException("Resources", "Resources");
            }
            return SingleResult.Create(new List<CapacityCalendarResources>()
            {
                item
            }.AsQueryable());
        }

        /// <summary>
        /// Appends a blank row and moves the current line to it (with three rows after Add, Count -
        /// 1 selects index 2). FillNew receives the collection, not the row, so the new row must
        /// already be current when the model is written into it.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Resources")]
        public IHttpActionResult PostCapacityCalendarResources([FromODataUri] string Code, CapacityCalendarResources model)
        {
            ICapacityCalendar instance = GetObjectInstance(Code);
            // The child serializer is looked up by the row interface type and cast to its concrete
            // generic type. The same lookup appears in put and patch.
            ProcessForceUdoChildBeanSerializer<CapacityCalendarResources, ICapacityCalendarResources> serializerByObject = GetService<ISerializerHandler>().Get(typeof(ICapacityCalendarResources)) as ProcessForceUdoChildBeanSerializer<CapacityCalendarResources, ICapacityCalendarResources>;
            instance.Resources.Add();
            instance.Resources.SetCurrentLine(instance.Resources.Count - 1);
            serializerByObject.FillNew(instance.Resources, model);
            Update(instance);
            // The reply is serialized from the collection after Update, not from the posted model.
            return Ok(serializerByObject.ToModel(instance.Resources));
        }

        /// <summary>
        /// Replaces the row's values with the full posted model. Unlike the GET, the search runs on
        /// the loaded bean rather than on a serialized copy, so the found item is the object that
        /// gets changed.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Resources({ResourcesLineNum})")]
        public IHttpActionResult PutCapacityCalendarResources([FromODataUri] string Code, [FromODataUri] int ResourcesLineNum, CapacityCalendarResources model)
        {
            ICapacityCalendar key = GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<CapacityCalendarResources, ICapacityCalendarResources> serializerByObject = GetService<ISerializerHandler>().Get(typeof(ICapacityCalendarResources)) as ProcessForceUdoChildBeanSerializer<CapacityCalendarResources, ICapacityCalendarResources>;
            ICapacityCalendarResources item = key.Resources.FirstOrDefault((ICapacityCalendarResources dction) =>
            {
                return ResourcesLineNum == dction.U_LineNum;
            });
            if (item == null)
            {
                throw new NotFoundException("Resources not found", "Resources not found");
            }
            serializerByObject.Update(item, model);
            Update(key);
            return Ok(serializerByObject.ToModel(item));
        }

        /// <summary>
        /// Reads the stored row into a model, lets the delta overwrite only the fields present in
        /// the request, then writes the merged model back. A request that sets one property
        /// therefore leaves every other field as it was.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Resources({ResourcesLineNum})")]
        public IHttpActionResult PatchCapacityCalendarResources([FromODataUri] string Code, [FromODataUri] int ResourcesLineNum, DeepDelta<CapacityCalendarResources> model)
        {
            ICapacityCalendar key = GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<CapacityCalendarResources, ICapacityCalendarResources> serializerByObject = GetService<ISerializerHandler>().Get(typeof(ICapacityCalendarResources)) as ProcessForceUdoChildBeanSerializer<CapacityCalendarResources, ICapacityCalendarResources>;
            ICapacityCalendarResources item = key.Resources.FirstOrDefault((ICapacityCalendarResources dction) =>
            {
                return ResourcesLineNum == dction.U_LineNum;
            });
            if (item == null)
            {
                throw new NotFoundException("Resources", "Resources");
            }
            CapacityCalendarResources model1 = serializerByObject.ToModel(item);
            model.Patch(model1);
            serializerByObject.Update(item, model1);
            Update(key);
            return Ok(serializerByObject.ToModel(item));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Resources({ResourcesLineNum})")]
        public IHttpActionResult DeleteCapacityCalendarResources([FromODataUri] string Code, [FromODataUri] int ResourcesLineNum)
        {
            ICapacityCalendar key = GetObjectInstance(Code);

            // Rows are searched through the master bean's Childs list. A row counts only if its
            // U_LineNum matches and IsRowFilled is true, so unfilled rows with the same number are
            // skipped.
            IUDOChildBean udoChildBean1 = (key.Resources as IAdvancedUDOChildBean)
                .IMasterBean.Childs.FirstOrDefault((IUDOChildBean childBean) =>
                {
                    return (childBean as ICapacityCalendarResources).U_LineNum == ResourcesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled();
                });
            if (udoChildBean1 != null)
            {
                // Deletion works by position, so the match's CurrentPosition is read here and used
                // instead of its U_LineNum.
                int currentPosition = (udoChildBean1 as IAdvancedUDOChildBean).CurrentPosition;
                key.Resources.DelRowAtPos(currentPosition);
            }
            else throw new NotFoundException("udo", "udo");

            // Update runs only after a row was found and removed, because the missing case throws
            // first.
            Update(key);
            return Ok();
        }

        #endregion
        #region Periods
        /// <summary>
        /// Same as the Resources list read, over the Periods collection of the serialized calendar.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Periods")]
        public IQueryable<CapacityCalendarPeriods> GetCapacityCalendarPeriods([FromODataUri] string Code)
        {
            ICapacityCalendar key = GetObjectInstance(Code);
            return ((EntitySerializer<CapacityCalendar, ICapacityCalendar>)Serializer).ToModel(key).Periods.AsQueryable();
        }

        /// <summary>
        /// Matches on U_LineNum in the serialized Periods list, and wraps the single hit for
        /// SingleResult.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Periods({PeriodsLineNum})")]
        public SingleResult<CapacityCalendarPeriods> GetCapacityCalendarPeriods([FromODataUri] string Code, [FromODataUri] int PeriodsLineNum)
        {
            ICapacityCalendar key = GetObjectInstance(Code);
            CapacityCalendarPeriods item = ((EntitySerializer<CapacityCalendar, ICapacityCalendar>)Serializer).ToModel(key).Periods
                .FirstOrDefault(dction =>
                {
                    return PeriodsLineNum == dction.U_LineNum;
                });
            if (item == null)
            {
                throw new NotFoundException("Periods", "Periods");
            }
            return SingleResult.Create(new List<CapacityCalendarPeriods>()
            {
                item
            }.AsQueryable());
        }

        /// <summary>
        /// As with Resources, the new Periods row must be made current before FillNew writes the
        /// model into the collection.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Periods")]
        public IHttpActionResult PostCapacityCalendarPeriods([FromODataUri] string Code, CapacityCalendarPeriods model)
        {
            ICapacityCalendar instance = GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<CapacityCalendarPeriods, ICapacityCalendarPeriods> serializerByObject = GetService<ISerializerHandler>().Get(typeof(ICapacityCalendarPeriods)) as ProcessForceUdoChildBeanSerializer<CapacityCalendarPeriods, ICapacityCalendarPeriods>;
            instance.Periods.Add();
            instance.Periods.SetCurrentLine(instance.Periods.Count - 1);
            serializerByObject.FillNew(instance.Periods, model);
            Update(instance);
            return Ok(serializerByObject.ToModel(instance.Periods));
        }

        /// <summary>
        /// Full replacement of the Periods row found on the loaded bean, followed by Update on the
        /// whole calendar.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Periods({PeriodsLineNum})")]
        public IHttpActionResult PutCapacityCalendarPeriods([FromODataUri] string Code, [FromODataUri] int PeriodsLineNum, CapacityCalendarPeriods model)
        {
            ICapacityCalendar key = GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<CapacityCalendarPeriods, ICapacityCalendarPeriods> serializerByObject = GetService<ISerializerHandler>().Get(typeof(ICapacityCalendarPeriods)) as ProcessForceUdoChildBeanSerializer<CapacityCalendarPeriods, ICapacityCalendarPeriods>;
            ICapacityCalendarPeriods item = key.Periods.FirstOrDefault((ICapacityCalendarPeriods dction) =>
            {
                return PeriodsLineNum == dction.U_LineNum;
            });
            if (item == null)
            {
                throw new NotFoundException("Periods not found", "Periods not found");
            }
            serializerByObject.Update(item, model);
            Update(key);
            return Ok(serializerByObject.ToModel(item));
        }

        /// <summary>
        /// Merges the delta into a model of the stored row, so only the sent fields change, then
        /// writes the merged model back.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Periods({PeriodsLineNum})")]
        public IHttpActionResult PatchCapacityCalendarPeriods([FromODataUri] string Code, [FromODataUri] int PeriodsLineNum, DeepDelta<CapacityCalendarPeriods> model)
        {
            ICapacityCalendar key = GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<CapacityCalendarPeriods, ICapacityCalendarPeriods> serializerByObject = GetService<ISerializerHandler>().Get(typeof(ICapacityCalendarPeriods)) as ProcessForceUdoChildBeanSerializer<CapacityCalendarPeriods, ICapacityCalendarPeriods>;
            ICapacityCalendarPeriods item = key.Periods.FirstOrDefault((ICapacityCalendarPeriods dction) =>
            {
                return PeriodsLineNum == dction.U_LineNum;
            });
            if (item == null)
            {
                throw new NotFoundException("Periods", "Periods");
            }
            CapacityCalendarPeriods model1 = serializerByObject.ToModel(item);
            model.Patch(model1);
            serializerByObject.Update(item, model1);
            Update(key);
            return Ok(serializerByObject.ToModel(item));
        }

        /// <summary>
        /// Same search as the Resources delete, over the same master Childs list: a matching number
        /// on a filled row, cast to the Periods interface.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Periods({PeriodsLineNum})")]
        public IHttpActionResult DeleteCapacityCalendarPeriods([FromODataUri] string Code, [FromODataUri] int PeriodsLineNum)
        {
            ICapacityCalendar key = GetObjectInstance(Code);

            IUDOChildBean udoChildBean1 = (key.Periods as IAdvancedUDOChildBean)
                .IMasterBean.Childs.FirstOrDefault((IUDOChildBean childBean) =>
                {
                    return (childBean as ICapacityCalendarPeriods).U_LineNum == PeriodsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled();
                });
            if (udoChildBean1 != null)
            {
                int currentPosition = (udoChildBean1 as IAdvancedUDOChildBean).CurrentPosition;
                // The row is removed at the found position, and the calendar is then handed to
                // Update.
                key.Periods.DelRowAtPos(currentPosition);
            }
            else throw new NotFoundException("udo", "udo");

            Update(key);
            return Ok();
        }

        #endregion
    }
}
