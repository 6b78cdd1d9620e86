/*
 * Maps allergen records between the ProcessForce API interface IAllergen and the plugin's Allergen
 * model, in both directions. ToModel reads every mapped field onto a fresh model. The three write
 * methods copy model values onto a record that is passed in, and return that same record. On those
 * write paths a null U_ field means "keep what the record holds"; U_Code is the exception in both
 * new-record paths. Each method ends by handing user-defined fields to the base helpers
 * UDFsToModel or UDFsToUdo.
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
    public class AllergenSerializer : ProcessForceUdoBeanSerializer<Models.Models.Ingredients.Allergen, IAllergen>
    {
        /// <summary>
        /// Copies Code, Name, the system fields and all five U_ fields with no null test, so a null
        /// on the record stays null on the model.
        /// </summary>
        public override Models.Models.Ingredients.Allergen ToModel(IAllergen udo)
        {
             var model = new Models.Models.Ingredients.Allergen();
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
        /// Code, Name and the system fields are never written here; only the five U_ fields can
        /// change, and only when the model supplies them.
        /// </summary>
        public override IAllergen Update(IAllergen udo, Models.Models.Ingredients.Allergen model)
        {
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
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
        public override IAllergen FillNew(IAllergen udo, Models.Models.Ingredients.Allergen model)
        {


            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            // Assigned even when null, so a model without a code passes null to the new record
            // instead of leaving the field as it was.
            udo.U_Code = model.U_Code;
            if (model.U_Name != null)
                udo.U_Name = model.U_Name;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            
            UDFsToUdo(udo, model, true);
            return udo;
           
        }

        /// <summary>
        /// Unlike FillNew, this also carries Code, Name, DocEntry, Object, LogInst and UserSign
        /// over from the model. They are set by field name through the indexer, with no null
        /// checks, before the U_ fields are applied.
        /// </summary>
        protected override IAllergen FillNewExtended(IAllergen udo, Models.Models.Ingredients.Allergen model)
        {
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
