using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients
{
    /// <summary>
    /// Maps the allergen lines of an ingredient; each line belongs to a parent record.
    /// </summary>
    public class IngredientAllergensSerializer : ProcessForceUdoChildBeanSerializer<Models.Models.Ingredients.IngredientAllergens, IIngredientAllergens>
    {
        /// <summary>
        /// The parent is looked up but not used; the cast returns null if the child is not an
        /// IAdvancedUDOChildBean, and then .Parent throws.
        /// </summary>
        public override Models.Models.Ingredients.IngredientAllergens ToModel(IIngredientAllergens udoChild)
        {
             var parent = (udoChild as IAdvancedUDOChildBean).Parent;

             var model = new Models.Models.Ingredients.IngredientAllergens();
             model.U_AlgCode = udoChild.U_AlgCode;
// U_LineNum is read so the model can identify the line within its parent.
model.U_LineNum = udoChild.U_LineNum;
UDFsToModel(udoChild, model);
            return model;
        }    
         
        /// <summary>
        /// Only U_AlgCode is written, without a null check, so a null code clears the allergen on
        /// the line. U_LineNum is never changed here.
        /// </summary>
        public override IIngredientAllergens Update(IIngredientAllergens udoChild, Models.Models.Ingredients.IngredientAllergens model)
        {
             var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            udoChild.U_AlgCode = model.U_AlgCode;
			
			UDFsToUdo(udoChild, model, true);
             return udoChild;
        }
        
         
        /// <summary>
        /// A new line gets its U_LineNum from the parent collection, not from the model.
        /// </summary>
        public override IIngredientAllergens FillNew(IIngredientAllergens udoChild, Models.Models.Ingredients.IngredientAllergens model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            udoChild.U_AlgCode = model.U_AlgCode;
            
            UDFsToUdo(udoChild, model, true);
            return udoChild;
           
        }

        /// <summary>
        /// Sets U_LineNum from the model before the other fields, so the caller controls line
        /// numbering here.
        /// </summary>
        protected override IIngredientAllergens FillNewExtended(IIngredientAllergens udoChild, Models.Models.Ingredients.IngredientAllergens model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
    udoChild["U_LineNum"] = model.U_LineNum;

            udoChild.U_AlgCode = model.U_AlgCode;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
           
        }
    }
}
