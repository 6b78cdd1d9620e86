/*
 * Serves ingredient classification records through the generic ProcessForceController, keyed by a
 * string Code. Like the other ingredient category and master data controllers, it uses the Lagacy
 * UDO version, and it adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class IngredientClassificationController : ProcessForceController<IngredientClassification, IIngredientClassification, string>
    {
        protected override string TableName => "@CT_PF_OICS";
        protected override string KeyName => "Code";

        protected override string ObjectType => "IngredientClassification";

        protected override eUDOVersion UDOVersion => eUDOVersion.Lagacy;
    }
}
