/*
 * Serves ingredient classifications as an OData entity set by fixing the generic ProcessForce
 * controller to the IngredientClassification model, its interface and string keys. Its overrides
 * give the base class the table, the Code key column, the object type and the UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("IngredientClassification")]
    public class IngredientClassificationController : ProcessForceODataController<IngredientClassification, IIngredientClassification, string>
    {

        protected override string TableName
        {
            get { return "@CT_PF_OICS"; }
        }

        protected override string KeyName
        {
            get { return "Code"; }
        }

        protected override string ObjectType
        {
            get
            {
                return "IngredientClassification";
            }
        }

        protected override eUDOVersion UDOVersion
        {
            get { return eUDOVersion.Ver1; }
        }
    }
}
