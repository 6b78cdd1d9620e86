/*
 * Binds the plant maintenance schedule document and its interface to ProcessForceController by
 * overriding the table, key column, object type and UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ScheduleController : ProcessForceController<Schedule, ISchedule, string>
    {
        protected override string TableName => "@CT_PF_OPMS";

        protected override string KeyName => "Code";

        /// <summary>
        /// The object type is PMSchedule, which differs from the class name Schedule.
        /// </summary>
        protected override string ObjectType => "PMSchedule";

        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}
