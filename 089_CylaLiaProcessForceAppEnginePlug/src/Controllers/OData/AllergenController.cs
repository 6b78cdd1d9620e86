/*
 * Exposes Allergen records under the OData route prefix "Allergen" through the generic
 * ProcessForce OData base controller, overriding only its table, key column, object type and UDO
 * version settings.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("Allergen")]
    public class AllergenController : ProcessForceODataController<Allergen, IAllergen, string>
    {
        protected override string TableName => "@CT_PF_OALG";

        /// <summary>
        /// The "Code" key column pairs with the string key type given as the third generic
        /// argument.
        /// </summary>
        protected override string KeyName => "Code";

        protected override string ObjectType => "Allergen";

        protected override eUDOVersion UDOVersion => eUDOVersion.New;
    }
}
