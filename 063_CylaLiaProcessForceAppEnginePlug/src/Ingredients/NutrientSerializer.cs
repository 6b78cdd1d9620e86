/*
 * Maps between the Nutrient model and the INutrient record. ToModel copies every field, key and
 * system fields included, and then the user-defined fields. The writers differ only in which
 * fields they force. Update writes each U_ field only when it is non-null. FillNew does the same
 * but always writes U_Code. FillNewExtended adds the key and system fields by string key and then
 * follows FillNew's rules. Every writer ends with UDFsToUdo and returns the udo it was passed.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients
{
    public class NutrientSerializer : ProcessForceUdoBeanSerializer<Nutrient, INutrient>
    {
        /// <summary>
        /// Returns a new model whose fields are read straight from the udo with no null filtering,
        /// so nulls in the record stay null in the model.
        /// </summary>
        public override Nutrient ToModel(INutrient udo)
        {
            var model = new Nutrient();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_PFVersion = udo.U_PFVersion;
            model.U_PFDBVersion = udo.U_PFDBVersion;
            model.U_Code = udo.U_Code;
            model.U_Desc = udo.U_Desc;
            model.U_UoM = udo.U_UoM;
            model.U_CatCode = udo.U_CatCode;
            model.U_AltCode = udo.U_AltCode;
            model.U_Remarks = udo.U_Remarks;
            UDFsToModel(udo, model);

            return model;
        }

        /// <summary>
        /// Update leaves Code, Name, DocEntry and the other system fields untouched, and treats a
        /// null model value as "keep the current one", U_Code included.
        /// </summary>
        public override INutrient Update(INutrient udo, Nutrient model)
        {

            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            // For example, with model.U_Code null, Update keeps the existing code, while FillNew
            // would write null into it.
            if (model.U_Code != null)
                udo.U_Code = model.U_Code;
            if (model.U_Desc != null)
                udo.U_Desc = model.U_Desc;
            if (model.U_UoM != null)
                udo.U_UoM = model.U_UoM;
            if (model.U_CatCode != null)
                udo.U_CatCode = model.U_CatCode;
            if (model.U_AltCode != null)
                udo.U_AltCode = model.U_AltCode;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;


            UDFsToUdo(udo, model, true);
            return udo;
        }
        /// <summary>
        /// Same rules as Update, except that U_Code is always written. The key and system fields
        /// are not set here, so they stay as the new record has them.
        /// </summary>
        public override INutrient FillNew(INutrient udo, Nutrient model)
        {

            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            udo.U_Code = model.U_Code;
            if (model.U_Desc != null)
                udo.U_Desc = model.U_Desc;
            if (model.U_UoM != null)
                udo.U_UoM = model.U_UoM;
            if (model.U_CatCode != null)
                udo.U_CatCode = model.U_CatCode;
            if (model.U_AltCode != null)
                udo.U_AltCode = model.U_AltCode;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;

            UDFsToUdo(udo, model, true);
            return udo;
        }

        protected override INutrient FillNewExtended(INutrient udo, Nutrient model)
        {

            // The indexer writes these six fields as given, null included, so a model with no Code
            // passes null as the new record's Code.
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
            // This is the same unconditional U_Code write as in FillNew, so a record filled here
            // takes whatever code the model carries, even null.
            udo.U_Code = model.U_Code;
            if (model.U_Desc != null)
                udo.U_Desc = model.U_Desc;
            if (model.U_UoM != null)
                udo.U_UoM = model.U_UoM;
            if (model.U_CatCode != null)
                udo.U_CatCode = model.U_CatCode;
            if (model.U_AltCode != null)
                udo.U_AltCode = model.U_AltCode;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;

            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
