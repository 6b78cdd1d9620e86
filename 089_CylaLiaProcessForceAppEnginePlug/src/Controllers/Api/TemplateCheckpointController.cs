/*
 * Binds the plant maintenance template checkpoint document and its interface to the generic
 * ProcessForceController base by way of four overrides.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class TemplateCheckpointController : ProcessForceController<TemplateCheckpoint, ITemplateCheckpoint, string>
    {
        protected override string TableName => "@CT_PF_OTCH";

        protected override string KeyName => "Code";

        protected override string ObjectType => "TemplateCheckpoint";

        /// <summary>
        /// Template checkpoints use the 2015 UDO version.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}
