/*
 * Publishes ingredient categories over OData through the shared ProcessForce OData controller,
 * typed by the IngredientCategory model, its interface and a string key.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// The route prefix and ObjectType both read IngredientCategory, while TableName names the
    /// storage table and KeyName names its key column, Code.
    /// </summary>
    [ODataRoutePrefix("IngredientCategory")]
    public class IngredientCategoryController : ProcessForceODataController<IngredientCategory, IIngredientCategory, string>
    {

        protected override string TableName
        {
            get { return "@CT_PF_OIGC"; }
        }

        protected override string KeyName
        {
            get { return "Code"; }
        }

        protected override string ObjectType
        {
            get
            {
                return "IngredientCategory";
            }
        }

        protected override eUDOVersion UDOVersion
        {
            get { return eUDOVersion.Ver1; }
        }
    }
}
