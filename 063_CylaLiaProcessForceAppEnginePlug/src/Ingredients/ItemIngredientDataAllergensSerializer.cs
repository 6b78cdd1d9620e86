using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients
{
    /// <summary>
    /// Maps one ItemIngredientDataAllergens row between the stored child row and its web API model,
    /// field by field as the row and the model both name them.
    /// </summary>
    public class ItemIngredientDataAllergensSerializer : ProcessForceUdoChildBeanSerializer<ItemIngredientDataAllergens, IItemIngredientDataAllergens>
    {
        public override ItemIngredientDataAllergens ToModel(IItemIngredientDataAllergens udoChild)
        {
            var model = new ItemIngredientDataAllergens();
            model.U_AlgCode = udoChild.U_AlgCode;
            model.U_CrossCtmn = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_CrossCtmn);
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Writes only the fields the model sets, so a partial model leaves the row's other values
        /// as they are; the line number stays the row's own.
        /// </summary>
        public override IItemIngredientDataAllergens Update(IItemIngredientDataAllergens udoChild, ItemIngredientDataAllergens model)
        {
            if (model.U_AlgCode != null) udoChild.U_AlgCode = model.U_AlgCode;
            if (model.U_CrossCtmn != null) udoChild.U_CrossCtmn = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CrossCtmn.Value);
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        public override IItemIngredientDataAllergens FillNew(IItemIngredientDataAllergens udoChild, ItemIngredientDataAllergens model)
        {
            if (model.U_AlgCode != null) udoChild.U_AlgCode = model.U_AlgCode;
            if (model.U_CrossCtmn != null) udoChild.U_CrossCtmn = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CrossCtmn.Value);
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
