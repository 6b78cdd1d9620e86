/*
 * Binds the Nutrient model and INutrient interface to the generic ProcessForceController base with
 * a string key and the Code key field. This controller uses UDO version v1.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class NutrientController : ProcessForceController<Nutrient, INutrient, string>
    {
        protected override string TableName => "@CT_PF_ONUT";
        protected override string KeyName => "Code";
        protected override string ObjectType => "Nutrient";
        protected override eUDOVersion UDOVersion => eUDOVersion.v1;
    }
}
