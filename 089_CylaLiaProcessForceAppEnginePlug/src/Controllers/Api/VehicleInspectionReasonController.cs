/*
 * Specializes ProcessForceController for vehicle inspection reasons, with overrides supplying the
 * table, key column, object type and UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspectionReasons;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.VehicleInspectionReasons;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class VehicleInspectionReasonController : ProcessForceController<VehicleInspectionReason, IVehicleInspectionReason, string>
    {
        protected override string TableName => "@CT_PF_OCVC";

        protected override string KeyName => "Code";

        /// <summary>
        /// The object type is the plural VehicleInspectionReasons, while the class and its generic
        /// argument use the singular VehicleInspectionReason.
        /// </summary>
        protected override string ObjectType => "VehicleInspectionReasons";

        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}
