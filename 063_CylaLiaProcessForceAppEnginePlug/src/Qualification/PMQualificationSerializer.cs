/*
 * Maps plant maintenance qualifications between IPMQualification and the PMQualification model.
 * ToModel copies code, name, description and class, plus two yes/no flags converted from the API
 * enum to the model enum, then lets the inherited UDFsToModel fill user-defined fields. The three
 * write paths, Update, FillNew and FillNewExtended, are identical. Each copies a field only when
 * the model value is non-null, converts both flags back by numeric cast, and finishes with
 * UDFsToUdo.
 */
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Qualification;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Qualification;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Qualification
{
    public class PMQualificationSerializer : ProcessForceUdoBeanSerializer<PMQualification, IPMQualification>
    {
        public override PMQualification ToModel(IPMQualification udo)
        {
            // U_Active and U_TrainingRecord are converted by numeric enum casts, so an API value
            // numbered 0 becomes the model member numbered 0 whatever its name.
            var result = new PMQualification
            {
                Code = udo.Code,
                Name = udo.Name,
                U_Description = udo.U_Description,
                U_Class = udo.U_Class,
                U_Active = (YesNoType) udo.U_Active,
                U_TrainingRecord = (YesNoType) udo.U_TrainingRecord
            };
            UDFsToModel(udo, result);
            return result;
        }

        /// <summary>
        /// Update is a partial merge. A model carrying only U_Active sets that flag and leaves
        /// description, class and the other flag on udo unchanged.
        /// </summary>
        public override IPMQualification Update(IPMQualification udo, PMQualification model)
        {
            if (model.Code != null) udo.Code = (string) model.Code;
            if (model.Name != null) udo.Name = (string) model.Name;
            if (model.U_Description != null) udo.U_Description = (string) model.U_Description;
            if (model.U_Class != null) udo.U_Class = (string) model.U_Class;
            // Each flag is converted back through its underlying number. The model and API
            // YesNoType must agree member for member, or a stored flag flips meaning.
            if (model.U_Active != null) udo.U_Active = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType) model.U_Active);
            if (model.U_TrainingRecord != null) udo.U_TrainingRecord = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType) model.U_TrainingRecord);
            UDFsToUdo(udo, model, true);
            return udo;
        }

        public override IPMQualification FillNew(IPMQualification udo, PMQualification model)
        {
            if (model.Code != null) udo.Code = (string) model.Code;
            if (model.Name != null) udo.Name = (string) model.Name;
            if (model.U_Description != null) udo.U_Description = (string) model.U_Description;
            if (model.U_Class != null) udo.U_Class = (string) model.U_Class;
            if (model.U_Active != null) udo.U_Active = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType) model.U_Active);
            if (model.U_TrainingRecord != null) udo.U_TrainingRecord = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType) model.U_TrainingRecord);
            UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Identical to FillNew, including the null guards, so a new record built here may be left
        /// with an unset Code.
        /// </summary>
        protected override IPMQualification FillNewExtended(IPMQualification udo, PMQualification model)
        {
            if (model.Code != null) udo.Code = (string) model.Code;
            if (model.Name != null) udo.Name = (string) model.Name;
            if (model.U_Description != null) udo.U_Description = (string) model.U_Description;
            if (model.U_Class != null) udo.U_Class = (string) model.U_Class;
            if (model.U_Active != null) udo.U_Active = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType) model.U_Active);
            if (model.U_TrainingRecord != null) udo.U_TrainingRecord = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType) model.U_TrainingRecord);
            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
