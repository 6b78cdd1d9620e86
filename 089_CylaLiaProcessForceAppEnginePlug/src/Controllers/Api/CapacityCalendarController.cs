/*
 * Serves capacity calendar records through the generic ProcessForceController, keyed by a string
 * Code.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.CapacityCalendar;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CapacityCalendar;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class CapacityCalendarController : ProcessForceController<CapacityCalendar, ICapacityCalendar, string>
    {
        protected override string TableName => "@CT_PF_OCAL";

        protected override string KeyName => "Code";

        protected override string ObjectType => "CapacityCalendar";

        /// <summary>
        /// Uses the Lagacy UDO version rather than Classic for this record type.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion.Lagacy;
    }
}
