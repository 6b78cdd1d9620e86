/*
 * Gives ProcessForceController the table, Code key, object type and UDO version for the vehicle
 * inspection group document and its interface.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspectionGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.VehicleInspectionGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class VehicleInspectionGroupController : ProcessForceController<VehicleInspectionGroup, IVehicleInspectionGroup, string>
    {
        protected override string TableName => "@CT_PF_OCVR";

        protected override string KeyName => "Code";

        /// <summary>
        /// The object type matches the class name VehicleInspectionGroup.
        /// </summary>
        protected override string ObjectType => "VehicleInspectionGroup";

        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}
