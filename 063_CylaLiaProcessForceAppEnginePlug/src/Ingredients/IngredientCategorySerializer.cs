/*
 * Converts ingredient category records between the API's IIngredientCategory and the plugin's
 * IngredientCategory model. The field set and the rules match AllergenSerializer. Reading is a
 * full copy. Writing is partial: a U_ field is applied only when the model holds a non-null value,
 * so callers can send just the fields they want changed. The only field written unconditionally is
 * U_Code, in FillNew and FillNewExtended. User-defined fields go through the base helpers after
 * the fixed fields on every path.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using System;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients
{
    public class IngredientCategorySerializer : ProcessForceUdoBeanSerializer<Models.Models.Ingredients.IngredientCategory, IIngredientCategory>
    {
        /// <summary>
        /// A complete snapshot: every mapped field, system fields included, is read without guards,
        /// and the user-defined fields are added last.
        /// </summary>
        public override Models.Models.Ingredients.IngredientCategory ToModel(IIngredientCategory udo)
        {
             var model = new Models.Models.Ingredients.IngredientCategory();
             model.Code = udo.Code;
model.Name = udo.Name;
model.DocEntry = udo.DocEntry;
model.Object = udo.Object;
model.LogInst = udo.LogInst;
model.UserSign = udo.UserSign;
model.U_PFVersion = udo.U_PFVersion;
model.U_PFDBVersion = udo.U_PFDBVersion;
model.U_Code = udo.U_Code;
model.U_Name = udo.U_Name;
model.U_Remarks = udo.U_Remarks;
UDFsToModel(udo, model);
            return model;
        }    
         
        /// <summary>
        /// Partial update; for example, a model with only U_Name = "Dairy" changes U_Name and
        /// leaves U_Code, U_Remarks and both version fields as they were.
        /// </summary>
        public override IIngredientCategory Update(IIngredientCategory udo, Models.Models.Ingredients.IngredientCategory model)
        {
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
// Guarded here, so Update cannot blank an existing code by sending null.
if (model.U_Code != null)
                udo.U_Code = model.U_Code;
if (model.U_Name != null)
                udo.U_Name = model.U_Name;
if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
			
			UDFsToUdo(udo, model, true);
             return udo;
        }
        
         
        /// <summary>
        /// Same rules as Update for a new record, except that U_Code is always written.
        /// </summary>
        public override IIngredientCategory FillNew(IIngredientCategory udo, Models.Models.Ingredients.IngredientCategory model)
        {


            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            // Not guarded, unlike in Update: the model's code is applied to the new record
            // whatever it is.
            udo.U_Code = model.U_Code;
            if (model.U_Name != null)
                udo.U_Name = model.U_Name;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            
            UDFsToUdo(udo, model, true);
            return udo;
           
        }

        /// <summary>
        /// Extended new-record path: it first copies identity and system fields from the model by
        /// field name, then applies the same U_ rules as FillNew.
        /// </summary>
        protected override IIngredientCategory FillNewExtended(IIngredientCategory udo, Models.Models.Ingredients.IngredientCategory model)
        {
            // These six assignments run unconditionally, so null or default model values are
            // passed straight to the record.
            udo["Code"] = model.Code;
udo["Name"] = model.Name;
udo["DocEntry"] = model.DocEntry;
udo["Object"] = model.Object;
udo["LogInst"] = model.LogInst;
udo["UserSign"] = model.UserSign;

            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            udo.U_Code = model.U_Code;
            if (model.U_Name != null)
                udo.U_Name = model.U_Name;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            UDFsToUdo(udo, model, true);
            return udo;
           
        }
    }
}
