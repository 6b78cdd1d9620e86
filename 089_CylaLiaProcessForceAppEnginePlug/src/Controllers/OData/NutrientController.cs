/*
 * Exposes nutrient records over OData under the "Nutrient" route prefix. It does this by deriving
 * from the generic ProcessForce OData controller with the Nutrient model, the INutrient interface
 * and string keys, and its overrides only hand the base class the table, key column, object type
 * and UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using System.Net.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("Nutrient")]
    public class NutrientController : ProcessForceODataController<Nutrient, INutrient, string>
    {
        #region Overrides of ODataController

        protected override string TableName => "@CT_PF_ONUT";

        /// <summary>
        /// The key column is Code, which fits the string key type argument given to the base class.
        /// </summary>
        protected override string KeyName => "Code";

        protected override string ObjectType => "Nutrient";

        protected override eUDOVersion UDOVersion => eUDOVersion.Version1;

        #endregion
    }
}
