/*
 * Binds the PointType model and IPointType interface to the generic ProcessForceController base
 * with a string key and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.PointType;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PointType;
using Controller = CylaLia.AppEngine.Base.Infrastructure.Controllers.API.AppEngineSecureController;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class PointTypeController : ProcessForceController<PointType, IPointType, string>
    {

        protected override string TableName => "@CT_PF_OIPT";
        protected override string KeyName => "Code";
        /// <summary>
        /// The object type is InspectionPointType, not the class name.
        /// </summary>
        protected override string ObjectType => "InspectionPointType";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}
