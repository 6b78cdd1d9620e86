using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Ingredients;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients
{
    /// <summary>
    /// Maps the IngredientTemplate object between the business object and its web API model, field by field
    /// as both name them; its child rows go through their own serializers and are matched by U_LineNum.
    /// </summary>
    public class IngredientTemplateSerializer : ProcessForceUdoBeanSerializer<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.IngredientTemplate, IIngredientTemplate>
    {
        public override global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.IngredientTemplate ToModel(IIngredientTemplate udo)
        {
            var model = new global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.IngredientTemplate();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.U_PFVersion = udo.U_PFVersion;
            model.U_PFDBVersion = udo.U_PFDBVersion;
            model.U_Code = udo.U_Code;
            model.U_Name = udo.U_Name;
            model.U_Remarks = udo.U_Remarks;
            UDFsToModel(udo, model);
            // Only filled rows are returned, so the empty row a new object carries never reaches the API.
            var ingredientsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.IngredientTemplateIngredientsSerializer();
            model.Ingredients = udo.Ingredients.Where(row => (row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => ingredientsSerializer.ToModel(row)).ToList();
            // Only filled rows are returned, so the empty row a new object carries never reaches the API.
            var nutrientsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.IngredientTemplateNutrientsSerializer();
            model.Nutrients = udo.Nutrients.Where(row => (row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => nutrientsSerializer.ToModel(row)).ToList();
            return model;
        }

        /// <summary>
        /// Writes only the fields the model sets. A stored row whose U_LineNum no model row carries is
        /// removed; a model row with U_LineNum 0 is added, any other updates the row with that number.
        /// </summary>
        public override IIngredientTemplate Update(IIngredientTemplate udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.IngredientTemplate model)
        {
            if (model.U_PFVersion != null) udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null) udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_Code != null) udo.U_Code = model.U_Code;
            if (model.U_Name != null) udo.U_Name = model.U_Name;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            UDFsToUdo(udo, model, true);

            if (model.Ingredients == null) model.Ingredients = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.IngredientTemplateIngredients>();
            var ingredientsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.IngredientTemplateIngredientsSerializer();
            var ingredientsMasterBean = (udo.Ingredients as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Positions are removed highest first, so a removal never shifts a row still to be removed.
            foreach (var position in ingredientsMasterBean.Where(row => !model.Ingredients.Any(line => line.U_LineNum == row.U_LineNum) || !(row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => (row as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(position => position).ToList())
                udo.Ingredients.DelRowAtPos(position);
            model.Ingredients.ForEach(line =>
            {
                if (line.U_LineNum != 0)
                {
                    var row = ingredientsMasterBean.FirstOrDefault(child => child.U_LineNum == line.U_LineNum);
                    if (row == null)
                        throw new NotFoundException($"{typeof(global::CylaLia.ProcessForce.API.Documents.Ingredients.IIngredientTemplateIngredients).FullName}.{nameof(line.U_LineNum)}", $"{line.U_LineNum}");
                    udo.Ingredients.SetCurrentLine((row as IAdvancedUDOChildBean).CurrentPosition);
                    ingredientsSerializer.Update(udo.Ingredients, line);
                    return;
                }
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Ingredients.SetCurrentLine(udo.Ingredients.Count - 1);
                if ((udo.Ingredients as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Ingredients.Add();
                    udo.Ingredients.SetCurrentLine(udo.Ingredients.Count - 1);
                }
                ingredientsSerializer.FillNew(udo.Ingredients, line);
            });

            if (model.Nutrients == null) model.Nutrients = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.IngredientTemplateNutrients>();
            var nutrientsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.IngredientTemplateNutrientsSerializer();
            var nutrientsMasterBean = (udo.Nutrients as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Positions are removed highest first, so a removal never shifts a row still to be removed.
            foreach (var position in nutrientsMasterBean.Where(row => !model.Nutrients.Any(line => line.U_LineNum == row.U_LineNum) || !(row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => (row as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(position => position).ToList())
                udo.Nutrients.DelRowAtPos(position);
            model.Nutrients.ForEach(line =>
            {
                if (line.U_LineNum != 0)
                {
                    var row = nutrientsMasterBean.FirstOrDefault(child => child.U_LineNum == line.U_LineNum);
                    if (row == null)
                        throw new NotFoundException($"{typeof(global::CylaLia.ProcessForce.API.Documents.Ingredients.IIngredientTemplateNutrients).FullName}.{nameof(line.U_LineNum)}", $"{line.U_LineNum}");
                    udo.Nutrients.SetCurrentLine((row as IAdvancedUDOChildBean).CurrentPosition);
                    nutrientsSerializer.Update(udo.Nutrients, line);
                    return;
                }
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Nutrients.SetCurrentLine(udo.Nutrients.Count - 1);
                if ((udo.Nutrients as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Nutrients.Add();
                    udo.Nutrients.SetCurrentLine(udo.Nutrients.Count - 1);
                }
                nutrientsSerializer.FillNew(udo.Nutrients, line);
            });
            return udo;
        }

        /// <summary>
        /// Fills a new object; every model row is added as a new row.
        /// </summary>
        public override IIngredientTemplate FillNew(IIngredientTemplate udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.IngredientTemplate model)
        {
            if (model.U_PFVersion != null) udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null) udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_Code != null) udo.U_Code = model.U_Code;
            if (model.U_Name != null) udo.U_Name = model.U_Name;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            UDFsToUdo(udo, model, true);

            if (model.Ingredients == null) model.Ingredients = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.IngredientTemplateIngredients>();
            var ingredientsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.IngredientTemplateIngredientsSerializer();
            var ingredientsMasterBean = (udo.Ingredients as IAdvancedUDOChildBean).IMasterBean.Childs;
            model.Ingredients.ForEach(line =>
            {
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Ingredients.SetCurrentLine(udo.Ingredients.Count - 1);
                if ((udo.Ingredients as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Ingredients.Add();
                    udo.Ingredients.SetCurrentLine(udo.Ingredients.Count - 1);
                }
                ingredientsSerializer.FillNew(udo.Ingredients, line);
            });

            if (model.Nutrients == null) model.Nutrients = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.IngredientTemplateNutrients>();
            var nutrientsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.IngredientTemplateNutrientsSerializer();
            var nutrientsMasterBean = (udo.Nutrients as IAdvancedUDOChildBean).IMasterBean.Childs;
            model.Nutrients.ForEach(line =>
            {
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Nutrients.SetCurrentLine(udo.Nutrients.Count - 1);
                if ((udo.Nutrients as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Nutrients.Add();
                    udo.Nutrients.SetCurrentLine(udo.Nutrients.Count - 1);
                }
                nutrientsSerializer.FillNew(udo.Nutrients, line);
            });
            return udo;
        }
    }
}
