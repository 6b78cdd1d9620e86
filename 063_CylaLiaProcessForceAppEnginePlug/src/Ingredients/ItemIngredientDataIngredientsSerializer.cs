using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients
{
    /// <summary>
    /// Maps one ItemIngredientDataIngredients row between the stored child row and its web API model,
    /// field by field as the row and the model both name them.
    /// </summary>
    public class ItemIngredientDataIngredientsSerializer : ProcessForceUdoChildBeanSerializer<ItemIngredientDataIngredients, IItemIngredientDataIngredients>
    {
        public override ItemIngredientDataIngredients ToModel(IItemIngredientDataIngredients udoChild)
        {
            var model = new ItemIngredientDataIngredients();
            model.U_IgdCode = udoChild.U_IgdCode;
            model.U_Condition = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.IngredientCondition?)(udoChild.U_Condition);
            model.U_Value = udoChild.U_Value;
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Writes only the fields the model sets, so a partial model leaves the row's other values
        /// as they are; the line number stays the row's own.
        /// </summary>
        public override IItemIngredientDataIngredients Update(IItemIngredientDataIngredients udoChild, ItemIngredientDataIngredients model)
        {
            if (model.U_IgdCode != null) udoChild.U_IgdCode = model.U_IgdCode;
            if (model.U_Condition != null) udoChild.U_Condition = (global::CylaLia.ProcessForce.API.Documents.Ingredients.IngredientCondition)(model.U_Condition.Value);
            if (model.U_Value != null) udoChild.U_Value = model.U_Value.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        public override IItemIngredientDataIngredients FillNew(IItemIngredientDataIngredients udoChild, ItemIngredientDataIngredients model)
        {
            if (model.U_IgdCode != null) udoChild.U_IgdCode = model.U_IgdCode;
            if (model.U_Condition != null) udoChild.U_Condition = (global::CylaLia.ProcessForce.API.Documents.Ingredients.IngredientCondition)(model.U_Condition.Value);
            if (model.U_Value != null) udoChild.U_Value = model.U_Value.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
