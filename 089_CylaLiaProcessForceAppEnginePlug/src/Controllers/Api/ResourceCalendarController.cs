/*
 * Ties the resource calendar document and its interface to the generic ProcessForceController base
 * by overriding its table, key column, object type and UDO version members.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCalendar;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ResourceCalendarController : ProcessForceController<ResourceCalendar, IResourceCalendar, string>
    {
        protected override string TableName => "@CT_PF_ORCL";

        protected override string KeyName => "Code";

        /// <summary>
        /// ObjectType here is the same text as the class name without the Controller suffix.
        /// </summary>
        protected override string ObjectType => "ResourceCalendar";

        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}
