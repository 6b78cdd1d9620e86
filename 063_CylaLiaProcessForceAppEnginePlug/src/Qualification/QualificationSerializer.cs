/*
 * Maps quality control qualifications between IQualification and the plugin's Qualification model.
 * ToModel copies code, name, rating and remarks and then calls UDFsToModel. Update, FillNew and
 * FillNewExtended share one body that writes each field only when the model value is non-null and
 * then calls UDFsToUdo.
 */
using CylaLia.ProcessForce.API.Documents.QualityControl.Qualification;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Qualification;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Qualification
{
    public class QualificationSerializer : ProcessForceUdoBeanSerializer<Models.Models.Qualification.Qualification, IQualification>
    {
        public override Models.Models.Qualification.Qualification ToModel(IQualification udo)
        {
            var result = new Models.Models.Qualification.Qualification
            {
                Code = udo.Code,
                Name = udo.Name,
                U_Rating = udo.U_Rating,
                U_Remarks = udo.U_Remarks
            };
            UDFsToModel(udo, result);
            return result;
        }

        /// <summary>
        /// Null model fields are skipped, so sending only U_Remarks leaves the stored rating and
        /// name untouched.
        /// </summary>
        public override IQualification Update(IQualification udo, Models.Models.Qualification.Qualification model)
        {
            if (model.Code != null) udo.Code = (string) model.Code;
            if (model.Name != null) udo.Name = (string) model.Name;
            // The guard runs first, so the (int) cast is reached only for a present rating.
            if (model.U_Rating != null) udo.U_Rating = (int) model.U_Rating;
            if (model.U_Remarks != null) udo.U_Remarks = (string) model.U_Remarks;
            UDFsToUdo(udo, model, true);
            return udo;
        }

        public override IQualification FillNew(IQualification udo, Models.Models.Qualification.Qualification model)
        {
            if (model.Code != null) udo.Code = (string) model.Code;
            if (model.Name != null) udo.Name = (string) model.Name;
            if (model.U_Rating != null) udo.U_Rating = (int) model.U_Rating;
            if (model.U_Remarks != null) udo.U_Remarks = (string) model.U_Remarks;
            UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Same assignments as FillNew, with no extra keys written through the indexer.
        /// </summary>
        protected override IQualification FillNewExtended(IQualification udo, Models.Models.Qualification.Qualification model)
        {
            if (model.Code != null) udo.Code = (string) model.Code;
            if (model.Name != null) udo.Name = (string) model.Name;
            if (model.U_Rating != null) udo.U_Rating = (int) model.U_Rating;
            if (model.U_Remarks != null) udo.U_Remarks = (string) model.U_Remarks;
            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
