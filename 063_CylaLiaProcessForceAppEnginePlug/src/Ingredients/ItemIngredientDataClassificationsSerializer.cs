/*
 * Converts ingredient classification lines between the ItemIngredientDataClassifications model and
 * the IItemIngredientDataClassifications bean. The only typed fields involved are the class code
 * and the line number, and the inherited UDFsToModel and UDFsToUdo run after them.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients
{
    public class ItemIngredientDataClassificationsSerializer : ProcessForceUdoChildBeanSerializer<ItemIngredientDataClassifications, IItemIngredientDataClassifications>
    {
        /// <summary>
        /// Reads both typed fields, including the line number, and then lets UDFsToModel work on
        /// the new model.
        /// </summary>
        public override ItemIngredientDataClassifications ToModel(IItemIngredientDataClassifications udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var m = new ItemIngredientDataClassifications();
            m.U_ClassCode = udoChild.U_ClassCode;
            m.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, m);
            return m;
        }

        /// <summary>
        /// U_ClassCode is copied without a null check, so a null code in the model is written onto
        /// the bean. The line number is not touched here or in FillNew.
        /// </summary>
        public override IItemIngredientDataClassifications Update(IItemIngredientDataClassifications udoChild, ItemIngredientDataClassifications model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            udoChild.U_ClassCode = model.U_ClassCode;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        public override IItemIngredientDataClassifications FillNew(IItemIngredientDataClassifications udoChild, ItemIngredientDataClassifications model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            udoChild.U_ClassCode = model.U_ClassCode;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }


        /// <summary>
        /// This is the only write path that sets U_LineNum, which it does through the string
        /// indexer before writing the class code and calling UDFsToUdo.
        /// </summary>
        protected override IItemIngredientDataClassifications FillNewExtended(IItemIngredientDataClassifications udoChild, ItemIngredientDataClassifications model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            udoChild["U_LineNum"] = model.U_LineNum;
            udoChild.U_ClassCode = model.U_ClassCode;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

    }
}
