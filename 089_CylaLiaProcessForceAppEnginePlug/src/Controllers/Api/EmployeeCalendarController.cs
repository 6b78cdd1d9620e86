/*
 * Serves employee calendar records through the generic ProcessForceController, keyed by a string
 * Code.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EmployeeCalendar;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class EmployeeCalendarController : ProcessForceController<EmployeeCalendar, IEmployeeCalendar, string>
    {
        protected override string TableName => "@CT_PF_OECL";

        protected override string KeyName => "Code";

        protected override string ObjectType => "EmployeeCalendar";

        /// <summary>
        /// Uses the Lagacy UDO version, where most record controllers alongside it use Classic.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion.Lagacy;
    }
}
