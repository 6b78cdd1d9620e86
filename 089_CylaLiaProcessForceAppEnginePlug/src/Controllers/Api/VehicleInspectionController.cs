/*
 * Ties the vehicle inspection document and its interface to ProcessForceController; unlike most
 * controllers here, it keys on DocEntry with an int key type.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspection;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.VehicleInspection;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class VehicleInspectionController : ProcessForceController<VehicleInspection, IVehicleInspection, int>
    {
        protected override string TableName => "@CT_PF_OCVI";

        /// <summary>
        /// DocEntry is used as the key column, in line with the int third type argument.
        /// </summary>
        protected override string KeyName => "DocEntry";

        protected override string ObjectType => "VehicleInspection";

        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}
