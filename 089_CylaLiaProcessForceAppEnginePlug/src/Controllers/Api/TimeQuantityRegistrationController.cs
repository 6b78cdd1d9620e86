/*
 * Specializes ProcessForceController for the manufacturing-order time and quantity registration
 * document and its interface, through overrides for table, key column, object type and UDO
 * version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Production_Planing.Manufacturing_Order.TimeQuantityRegistration;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeQuantityRegistration;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    /// <summary>
    /// The key type argument is int, even though KeyName below is Code.
    /// </summary>
    public class TimeQuantityRegistrationController : ProcessForceController<TimeQuantityRegistration, ITimeQuantityRegistration, int>
    {
        protected override string TableName => "@CT_PF_OTQY";

        protected override string KeyName => "Code";

        protected override string ObjectType => "TimeQuantityRegistration";

        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}
