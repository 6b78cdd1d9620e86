/*
 * Serves Defect documents over OData through the generic ProcessForceODataController, typed by the
 * Defect model, the IDefect interface and a string key.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Documents.QualityControl.Defect;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [Microsoft.AspNet.OData.Routing.ODataRoutePrefix("Defect")]
    public class DefectController : ProcessForceODataController<Models.Models.Defect.Defect, IDefect, string>
    {
        /// <summary>
        /// These four overrides are all the configuration this controller adds to the base class.
        /// </summary>
        protected override string TableName => "@CT_PF_ODEF";

        protected override string KeyName => "Code";

        protected override string ObjectType => "Defect";

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.Standard;
    }
}
