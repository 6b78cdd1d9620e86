/*
 * Exposes ingredient classification types over OData by closing the generic ProcessForce
 * controller over their model, their interface and a string key.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("IngredientClassificationType")]
    public class IngredientClassificationTypeController : ProcessForceODataController<IngredientClassificationType, IIngredientClassificationType, string>
    {

        protected override string TableName
        {
            get { return "@CT_PF_OICT"; }
        }

        protected override string KeyName
        {
            get { return "Code"; }
        }

        protected override string ObjectType
        {
            get
            {
                return "IngredientClassificationType";
            }
        }

        /// <summary>
        /// Ver2 here, while IngredientClassification and IngredientCategory report Ver1; the base
        /// controller is handed this value along with the table and the Code key.
        /// </summary>
        protected override eUDOVersion UDOVersion
        {
            get { return eUDOVersion.Ver2; }
        }
    }
}
