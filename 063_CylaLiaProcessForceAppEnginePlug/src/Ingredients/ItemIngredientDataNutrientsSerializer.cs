/*
 * Converts nutrient lines, each a nutrient code and a value, between the
 * ItemIngredientDataNutrients model and the IItemIngredientDataNutrients bean. ToModel reads the
 * code, the value and the line number. The three write methods share the same field rules and end
 * with UDFsToUdo, and only FillNewExtended also writes the line number.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients
{
    public class ItemIngredientDataNutrientsSerializer : ProcessForceUdoChildBeanSerializer<ItemIngredientDataNutrients, IItemIngredientDataNutrients>
    {
        public override ItemIngredientDataNutrients ToModel(IItemIngredientDataNutrients udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var m = new ItemIngredientDataNutrients();
            m.U_NutCode = udoChild.U_NutCode;
            m.U_Value = udoChild.U_Value;
            m.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, m);
            return m;
        }

        /// <summary>
        /// The nutrient code is copied even if it is null, but U_Value is copied only when the
        /// model has one. A model value of null leaves a bean value of 12.5 unchanged, while a
        /// model value of 0 overwrites it with 0.
        /// </summary>
        public override IItemIngredientDataNutrients Update(IItemIngredientDataNutrients udoChild, ItemIngredientDataNutrients model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            udoChild.U_NutCode = model.U_NutCode;
            if (model.U_Value != null)
                udoChild.U_Value = (double)model.U_Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        public override IItemIngredientDataNutrients FillNew(IItemIngredientDataNutrients udoChild, ItemIngredientDataNutrients model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            udoChild.U_NutCode = model.U_NutCode;
            if (model.U_Value != null)
                udoChild.U_Value = (double)model.U_Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }


        /// <summary>
        /// Sets U_LineNum through the string indexer first, then follows the same rules as FillNew
        /// for the code and the value.
        /// </summary>
        protected override IItemIngredientDataNutrients FillNewExtended(IItemIngredientDataNutrients udoChild, ItemIngredientDataNutrients model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            udoChild["U_LineNum"] = model.U_LineNum;
            udoChild.U_NutCode = model.U_NutCode;
            if (model.U_Value != null)
                udoChild.U_Value = (double)model.U_Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

    }
}
