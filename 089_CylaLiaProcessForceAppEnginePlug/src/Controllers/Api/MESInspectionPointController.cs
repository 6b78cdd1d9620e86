/*
 * Binds the MESInspectionPoint model and its IMESInspectionPoint interface to the generic
 * ProcessForceController base with a string key. The class adds no actions and only supplies the
 * table, the Code key field, the object type and UDO version v2.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.MESInspectionPoint;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MESInspectionPoint;
using System.Net.Http;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class MESInspectionPointController : ProcessForceController<MESInspectionPoint, IMESInspectionPoint, string>
    {
        protected override string TableName => "@CT_PF_OMIP";
        protected override string KeyName => "Code";
        protected override string ObjectType => "MESInspectionPoint";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}
