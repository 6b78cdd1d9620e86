/*
 * Maps between the IngredientTemplateNutrients model and its IIngredientTemplateNutrients API
 * child row, which carries a nutrient code, a value and a line number. ToModel copies all three
 * into a new model. The write-back methods always copy the code, copy the value only when the
 * model has one, and leave the line number to FillNewExtended. The base class's UDF helper runs
 * after the fixed fields in every method.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
    using CylaLia.ProcessForce.API.Documents.Ingredients;

    public class IngredientTemplateNutrientsSerializer : ProcessForceUdoChildBeanSerializer<IngredientTemplateNutrients, IIngredientTemplateNutrients>
    {
        public override IngredientTemplateNutrients ToModel(IIngredientTemplateNutrients udoChild)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            var model = new IngredientTemplateNutrients
            {
                U_NutCode = udoChild.U_NutCode,
                U_Value = udoChild.U_Value,
                U_LineNum = udoChild.U_LineNum,
            };

            this.UDFsToModel(udoChild, model);
            return model;
        }

        public override IIngredientTemplateNutrients Update(IIngredientTemplateNutrients udoChild, IngredientTemplateNutrients model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            // Assigned without a null check, so a model with a null U_NutCode clears the row's
            // code. U_Value, by contrast, survives an empty model value.
            udoChild.U_NutCode = model.U_NutCode;
            if (model.U_Value.HasValue)
            {
                udoChild.U_Value = model.U_Value.Value;
            }

            this.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        public override IIngredientTemplateNutrients FillNew(IIngredientTemplateNutrients udoChild, IngredientTemplateNutrients model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            // Follows the same rule as Update: the code is always overwritten, and the value only
            // when HasValue is true.
            udoChild.U_NutCode = model.U_NutCode;
            if (model.U_Value.HasValue)
            {
                udoChild.U_Value = model.U_Value.Value;
            }

            this.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override IIngredientTemplateNutrients FillNewExtended(IIngredientTemplateNutrients udoChild, IngredientTemplateNutrients model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            // The line number is set only here, unconditionally and through the string indexer,
            // ahead of the code and value.
            udoChild["U_LineNum"] = model.U_LineNum;
            udoChild.U_NutCode = model.U_NutCode;
            if (model.U_Value.HasValue)
            {
                udoChild.U_Value = model.U_Value.Value;
            }

            this.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

    }
}
