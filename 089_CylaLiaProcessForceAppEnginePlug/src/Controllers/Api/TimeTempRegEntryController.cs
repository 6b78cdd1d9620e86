/*
 * Attaches the time temp registration entry document and its interface to ProcessForceController
 * through four overridden settings.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.TimeTempRegEntry;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class TimeTempRegEntryController : ProcessForceController<TimeTempRegEntry, ITimeTempRegEntry, string>
    {
        protected override string TableName => "@CT_PF_OTRT";

        protected override string KeyName => "Code";

        protected override string ObjectType => "TimeTempRegEntry";

        /// <summary>
        /// This entry document uses the 2015 UDO version.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}
