using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Ingredients;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients
{
    /// <summary>
    /// Maps the ItemIngredientData object between the business object and its web API model, field by field
    /// as both name them; its child rows go through their own serializers and are matched by U_LineNum.
    /// </summary>
    public class ItemIngredientDataSerializer : ProcessForceUdoBeanSerializer<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.ItemIngredientData, IItemIngredientData>
    {
        public override global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.ItemIngredientData ToModel(IItemIngredientData udo)
        {
            var model = new global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.ItemIngredientData();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.U_PFVersion = udo.U_PFVersion;
            model.U_PFDBVersion = udo.U_PFDBVersion;
            model.U_ItemCode = udo.U_ItemCode;
            model.U_Revision = udo.U_Revision;
            model.U_Quantity = udo.U_Quantity;
            model.U_AltUoM = udo.U_AltUoM;
            model.U_IgdTmpl = udo.U_IgdTmpl;
            model.U_Category = udo.U_Category;
            model.U_AltCode = udo.U_AltCode;
            model.U_KCal = udo.U_KCal;
            model.U_Remarks = udo.U_Remarks;
            model.U_IntakeCode = udo.U_IntakeCode;
            UDFsToModel(udo, model);
            // Only filled rows are returned, so the empty row a new object carries never reaches the API.
            var allergensSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.ItemIngredientDataAllergensSerializer();
            model.Allergens = udo.Allergens.Where(row => (row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => allergensSerializer.ToModel(row)).ToList();
            // Only filled rows are returned, so the empty row a new object carries never reaches the API.
            var certificatesSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.ItemIngredientDataCertificatesSerializer();
            model.Certificates = udo.Certificates.Where(row => (row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => certificatesSerializer.ToModel(row)).ToList();
            // Only filled rows are returned, so the empty row a new object carries never reaches the API.
            var ingredientsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.ItemIngredientDataIngredientsSerializer();
            model.Ingredients = udo.Ingredients.Where(row => (row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => ingredientsSerializer.ToModel(row)).ToList();
            // Only filled rows are returned, so the empty row a new object carries never reaches the API.
            var nutrientsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.ItemIngredientDataNutrientsSerializer();
            model.Nutrients = udo.Nutrients.Where(row => (row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => nutrientsSerializer.ToModel(row)).ToList();
            // Only filled rows are returned, so the empty row a new object carries never reaches the API.
            var classificationsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.ItemIngredientDataClassificationsSerializer();
            model.Classifications = udo.Classifications.Where(row => (row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => classificationsSerializer.ToModel(row)).ToList();
            // Only filled rows are returned, so the empty row a new object carries never reaches the API.
            var specificationsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.ItemIngredientDataSpecificationsSerializer();
            model.Specifications = udo.Specifications.Where(row => (row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => specificationsSerializer.ToModel(row)).ToList();
            return model;
        }

        /// <summary>
        /// Writes only the fields the model sets. A stored row whose U_LineNum no model row carries is
        /// removed; a model row with U_LineNum 0 is added, any other updates the row with that number.
        /// </summary>
        public override IItemIngredientData Update(IItemIngredientData udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.ItemIngredientData model)
        {
            if (model.U_PFVersion != null) udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null) udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_ItemCode != null) udo.U_ItemCode = model.U_ItemCode;
            if (model.U_Revision != null) udo.U_Revision = model.U_Revision;
            if (model.U_Quantity != null) udo.U_Quantity = model.U_Quantity.Value;
            if (model.U_AltUoM != null) udo.U_AltUoM = model.U_AltUoM;
            if (model.U_IgdTmpl != null) udo.U_IgdTmpl = model.U_IgdTmpl;
            if (model.U_Category != null) udo.U_Category = model.U_Category;
            if (model.U_AltCode != null) udo.U_AltCode = model.U_AltCode;
            if (model.U_KCal != null) udo.U_KCal = model.U_KCal.Value;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            if (model.U_IntakeCode != null) udo.U_IntakeCode = model.U_IntakeCode;
            UDFsToUdo(udo, model, true);

            if (model.Allergens == null) model.Allergens = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.ItemIngredientDataAllergens>();
            var allergensSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.ItemIngredientDataAllergensSerializer();
            var allergensMasterBean = (udo.Allergens as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Positions are removed highest first, so a removal never shifts a row still to be removed.
            foreach (var position in allergensMasterBean.Where(row => !model.Allergens.Any(line => line.U_LineNum == row.U_LineNum) || !(row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => (row as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(position => position).ToList())
                udo.Allergens.DelRowAtPos(position);
            model.Allergens.ForEach(line =>
            {
                if (line.U_LineNum != 0)
                {
                    var row = allergensMasterBean.FirstOrDefault(child => child.U_LineNum == line.U_LineNum);
                    if (row == null)
                        throw new NotFoundException($"{typeof(global::CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataAllergens).FullName}.{nameof(line.U_LineNum)}", $"{line.U_LineNum}");
                    udo.Allergens.SetCurrentLine((row as IAdvancedUDOChildBean).CurrentPosition);
                    allergensSerializer.Update(udo.Allergens, line);
                    return;
                }
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Allergens.SetCurrentLine(udo.Allergens.Count - 1);
                if ((udo.Allergens as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Allergens.Add();
                    udo.Allergens.SetCurrentLine(udo.Allergens.Count - 1);
                }
                allergensSerializer.FillNew(udo.Allergens, line);
            });

            if (model.Certificates == null) model.Certificates = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.ItemIngredientDataCertificates>();
            var certificatesSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.ItemIngredientDataCertificatesSerializer();
            var certificatesMasterBean = (udo.Certificates as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Positions are removed highest first, so a removal never shifts a row still to be removed.
            foreach (var position in certificatesMasterBean.Where(row => !model.Certificates.Any(line => line.U_LineNum == row.U_LineNum) || !(row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => (row as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(position => position).ToList())
                udo.Certificates.DelRowAtPos(position);
            model.Certificates.ForEach(line =>
            {
                if (line.U_LineNum != 0)
                {
                    var row = certificatesMasterBean.FirstOrDefault(child => child.U_LineNum == line.U_LineNum);
                    if (row == null)
                        throw new NotFoundException($"{typeof(global::CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataCertificates).FullName}.{nameof(line.U_LineNum)}", $"{line.U_LineNum}");
                    udo.Certificates.SetCurrentLine((row as IAdvancedUDOChildBean).CurrentPosition);
                    certificatesSerializer.Update(udo.Certificates, line);
                    return;
                }
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Certificates.SetCurrentLine(udo.Certificates.Count - 1);
                if ((udo.Certificates as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Certificates.Add();
                    udo.Certificates.SetCurrentLine(udo.Certificates.Count - 1);
                }
                certificatesSerializer.FillNew(udo.Certificates, line);
            });

            if (model.Ingredients == null) model.Ingredients = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.ItemIngredientDataIngredients>();
            var ingredientsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.ItemIngredientDataIngredientsSerializer();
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
                        throw new NotFoundException($"{typeof(global::CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataIngredients).FullName}.{nameof(line.U_LineNum)}", $"{line.U_LineNum}");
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

            if (model.Nutrients == null) model.Nutrients = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.ItemIngredientDataNutrients>();
            var nutrientsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.ItemIngredientDataNutrientsSerializer();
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
                        throw new NotFoundException($"{typeof(global::CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataNutrients).FullName}.{nameof(line.U_LineNum)}", $"{line.U_LineNum}");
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

            if (model.Classifications == null) model.Classifications = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.ItemIngredientDataClassifications>();
            var classificationsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.ItemIngredientDataClassificationsSerializer();
            var classificationsMasterBean = (udo.Classifications as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Positions are removed highest first, so a removal never shifts a row still to be removed.
            foreach (var position in classificationsMasterBean.Where(row => !model.Classifications.Any(line => line.U_LineNum == row.U_LineNum) || !(row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => (row as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(position => position).ToList())
                udo.Classifications.DelRowAtPos(position);
            model.Classifications.ForEach(line =>
            {
                if (line.U_LineNum != 0)
                {
                    var row = classificationsMasterBean.FirstOrDefault(child => child.U_LineNum == line.U_LineNum);
                    if (row == null)
                        throw new NotFoundException($"{typeof(global::CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataClassifications).FullName}.{nameof(line.U_LineNum)}", $"{line.U_LineNum}");
                    udo.Classifications.SetCurrentLine((row as IAdvancedUDOChildBean).CurrentPosition);
                    classificationsSerializer.Update(udo.Classifications, line);
                    return;
                }
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Classifications.SetCurrentLine(udo.Classifications.Count - 1);
                if ((udo.Classifications as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Classifications.Add();
                    udo.Classifications.SetCurrentLine(udo.Classifications.Count - 1);
                }
                classificationsSerializer.FillNew(udo.Classifications, line);
            });

            if (model.Specifications == null) model.Specifications = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.ItemIngredientDataSpecifications>();
            var specificationsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.ItemIngredientDataSpecificationsSerializer();
            var specificationsMasterBean = (udo.Specifications as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Positions are removed highest first, so a removal never shifts a row still to be removed.
            foreach (var position in specificationsMasterBean.Where(row => !model.Specifications.Any(line => line.U_LineNum == row.U_LineNum) || !(row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => (row as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(position => position).ToList())
                udo.Specifications.DelRowAtPos(position);
            model.Specifications.ForEach(line =>
            {
                if (line.U_LineNum != 0)
                {
                    var row = specificationsMasterBean.FirstOrDefault(child => child.U_LineNum == line.U_LineNum);
                    if (row == null)
                        throw new NotFoundException($"{typeof(global::CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataSpecifications).FullName}.{nameof(line.U_LineNum)}", $"{line.U_LineNum}");
                    udo.Specifications.SetCurrentLine((row as IAdvancedUDOChildBean).CurrentPosition);
                    specificationsSerializer.Update(udo.Specifications, line);
                    return;
                }
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Specifications.SetCurrentLine(udo.Specifications.Count - 1);
                if ((udo.Specifications as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Specifications.Add();
                    udo.Specifications.SetCurrentLine(udo.Specifications.Count - 1);
                }
                specificationsSerializer.FillNew(udo.Specifications, line);
            });
            return udo;
        }

        /// <summary>
        /// Fills a new object; every model row is added as a new row.
        /// </summary>
        public override IItemIngredientData FillNew(IItemIngredientData udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.ItemIngredientData model)
        {
            if (model.U_PFVersion != null) udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null) udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_ItemCode != null) udo.U_ItemCode = model.U_ItemCode;
            if (model.U_Revision != null) udo.U_Revision = model.U_Revision;
            if (model.U_Quantity != null) udo.U_Quantity = model.U_Quantity.Value;
            if (model.U_AltUoM != null) udo.U_AltUoM = model.U_AltUoM;
            if (model.U_IgdTmpl != null) udo.U_IgdTmpl = model.U_IgdTmpl;
            if (model.U_Category != null) udo.U_Category = model.U_Category;
            if (model.U_AltCode != null) udo.U_AltCode = model.U_AltCode;
            if (model.U_KCal != null) udo.U_KCal = model.U_KCal.Value;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            if (model.U_IntakeCode != null) udo.U_IntakeCode = model.U_IntakeCode;
            UDFsToUdo(udo, model, true);

            if (model.Allergens == null) model.Allergens = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.ItemIngredientDataAllergens>();
            var allergensSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.ItemIngredientDataAllergensSerializer();
            var allergensMasterBean = (udo.Allergens as IAdvancedUDOChildBean).IMasterBean.Childs;
            model.Allergens.ForEach(line =>
            {
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Allergens.SetCurrentLine(udo.Allergens.Count - 1);
                if ((udo.Allergens as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Allergens.Add();
                    udo.Allergens.SetCurrentLine(udo.Allergens.Count - 1);
                }
                allergensSerializer.FillNew(udo.Allergens, line);
            });

            if (model.Certificates == null) model.Certificates = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.ItemIngredientDataCertificates>();
            var certificatesSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.ItemIngredientDataCertificatesSerializer();
            var certificatesMasterBean = (udo.Certificates as IAdvancedUDOChildBean).IMasterBean.Childs;
            model.Certificates.ForEach(line =>
            {
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Certificates.SetCurrentLine(udo.Certificates.Count - 1);
                if ((udo.Certificates as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Certificates.Add();
                    udo.Certificates.SetCurrentLine(udo.Certificates.Count - 1);
                }
                certificatesSerializer.FillNew(udo.Certificates, line);
            });

            if (model.Ingredients == null) model.Ingredients = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.ItemIngredientDataIngredients>();
            var ingredientsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.ItemIngredientDataIngredientsSerializer();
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

            if (model.Nutrients == null) model.Nutrients = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.ItemIngredientDataNutrients>();
            var nutrientsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.ItemIngredientDataNutrientsSerializer();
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

            if (model.Classifications == null) model.Classifications = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.ItemIngredientDataClassifications>();
            var classificationsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.ItemIngredientDataClassificationsSerializer();
            var classificationsMasterBean = (udo.Classifications as IAdvancedUDOChildBean).IMasterBean.Childs;
            model.Classifications.ForEach(line =>
            {
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Classifications.SetCurrentLine(udo.Classifications.Count - 1);
                if ((udo.Classifications as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Classifications.Add();
                    udo.Classifications.SetCurrentLine(udo.Classifications.Count - 1);
                }
                classificationsSerializer.FillNew(udo.Classifications, line);
            });

            if (model.Specifications == null) model.Specifications = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients.ItemIngredientDataSpecifications>();
            var specificationsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients.ItemIngredientDataSpecificationsSerializer();
            var specificationsMasterBean = (udo.Specifications as IAdvancedUDOChildBean).IMasterBean.Childs;
            model.Specifications.ForEach(line =>
            {
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Specifications.SetCurrentLine(udo.Specifications.Count - 1);
                if ((udo.Specifications as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Specifications.Add();
                    udo.Specifications.SetCurrentLine(udo.Specifications.Count - 1);
                }
                specificationsSerializer.FillNew(udo.Specifications, line);
            });
            return udo;
        }
    }
}
