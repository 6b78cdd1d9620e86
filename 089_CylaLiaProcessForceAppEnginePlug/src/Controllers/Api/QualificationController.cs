/*
 * Binds the Qualification model and IQualification interface to the generic ProcessForceController
 * base with a string key and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance;
using CylaLia.ProcessForce.API.Documents.QualityControl.Qualification;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Qualification;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class QualificationController : ProcessForceController<Qualification, IQualification, string>
    {
        protected override string TableName => "@CT_PF_OQCQ";
        protected override string KeyName => "Code";
        /// <summary>
        /// The object type is QCQualification, which keeps it apart from PMQualification.
        /// </summary>
        protected override string ObjectType => "QCQualification";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}
