/*
 * Binds the PMQualification model and IPMQualification interface to the generic
 * ProcessForceController base with a string key. It supplies the Code key field and UDO version v2
 * and adds no actions. The table differs from the one used by QualificationController.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Qualification;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Qualification;
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using Controller = CylaLia.AppEngine.Base.Infrastructure.Controllers.API.AppEngineSecureController;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class PMQualificationController : ProcessForceController<PMQualification, IPMQualification, string>
    {
        protected override string TableName => "@CT_PF_OQLF";
        protected override string KeyName => "Code";
        protected override string ObjectType => "PMQualification";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}
