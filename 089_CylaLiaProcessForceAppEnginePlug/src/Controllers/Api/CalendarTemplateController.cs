/*
 * Serves calendar template records through the generic ProcessForceController, keyed by a string
 * Code.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CalendarTemplate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class CalendarTemplateController : ProcessForceController<CalendarTemplate, ICalendarTemplate, string>
    {
        protected override string TableName => "@CT_PF_OCTL";

        protected override string KeyName => "Code";

        protected override string ObjectType => "CalendarTemplate";

        /// <summary>
        /// Selects the Lagacy UDO version rather than Classic for these records.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion.Lagacy;
    }
}
