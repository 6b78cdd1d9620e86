/*
 * Maps between the IngredientTemplateIngredients model and its IIngredientTemplateIngredients API
 * child row, which carries an ingredient code, a value and a line number. ToModel copies all three
 * into a new model. The write-back methods copy the code unconditionally but copy the value only
 * when the model has one. Only FillNewExtended writes the line number. Each method passes the pair
 * to the base class's UDF helper last.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
    using CylaLia.ProcessForce.API.Documents.Ingredients;

    public class IngredientTemplateIngredientsSerializer : ProcessForceUdoChildBeanSerializer<IngredientTemplateIngredients, IIngredientTemplateIngredients>
    {
        public override IngredientTemplateIngredients ToModel(IIngredientTemplateIngredients udoChild)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            var model = new IngredientTemplateIngredients
            {
                U_IgdCode = udoChild.U_IgdCode,
                U_Value = udoChild.U_Value,
                U_LineNum = udoChild.U_LineNum,
            };

            this.UDFsToModel(udoChild, model);
            return model;
        }

        public override IIngredientTemplateIngredients Update(IIngredientTemplateIngredients udoChild, IngredientTemplateIngredients model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            // Copied without a null check, unlike U_Value. A model whose U_IgdCode is null
            // overwrites the row's code instead of keeping it.
            udoChild.U_IgdCode = model.U_IgdCode;
            // A model with no U_Value keeps the row's existing value, so an update that sends only
            // a new code leaves the quantity alone.
            if (model.U_Value.HasValue)
            {
                udoChild.U_Value = model.U_Value.Value;
            }

            this.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        public override IIngredientTemplateIngredients FillNew(IIngredientTemplateIngredients udoChild, IngredientTemplateIngredients model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            // FillNew has the same asymmetry as Update: the code is always written, and the value
            // only when present.
            udoChild.U_IgdCode = model.U_IgdCode;
            if (model.U_Value.HasValue)
            {
                udoChild.U_Value = model.U_Value.Value;
            }

            this.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override IIngredientTemplateIngredients FillNewExtended(IIngredientTemplateIngredients udoChild, IngredientTemplateIngredients model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            // Only this variant writes the line number, through the string indexer and before the
            // other fields; Update and FillNew never change it.
            udoChild["U_LineNum"] = model.U_LineNum;
            udoChild.U_IgdCode = model.U_IgdCode;
            if (model.U_Value.HasValue)
            {
                udoChild.U_Value = model.U_Value.Value;
            }

            this.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

    }
}
