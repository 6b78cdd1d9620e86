/*
 * Connects the shift document and its interface to the generic ProcessForceController base through
 * overrides for its table, key, object type and UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Shift;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Shift;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ShiftController : ProcessForceController<Shift, IShift, string>
    {
        protected override string TableName => "@CT_PF_OSHF";

        protected override string KeyName => "Code";

        protected override string ObjectType => "Shift";

        /// <summary>
        /// Shifts use the 2015 UDO version.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}
