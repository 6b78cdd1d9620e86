/*
 * Copies defect-group records between the IDefectGroup API object and the plugin's DefectGroup
 * model. ToModel fills a new model with Code, Name, DocEntry, Object, LogInst, UserSign and the
 * three U_DefGrp fields, then calls UDFsToModel. Update writes only the U_DefGrp fields that are
 * non-null. FillNew always writes the group code. FillNewExtended also sets Code, Name and the
 * system fields through the udo's string indexer. All three write paths finish with UDFsToUdo(udo,
 * model, true) and return the same udo.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.DefectGroup;
using CylaLia.ProcessForce.API.Documents.QualityControl.DefectGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.DefectGroup
{
    public class DefectGroupSerializer : ProcessForceUdoBeanSerializer<Models.Models.DefectGroup.DefectGroup, IDefectGroup>
    {
        public override Models.Models.DefectGroup.DefectGroup ToModel(IDefectGroup udo)
        {
            var defectGroup = new Models.Models.DefectGroup.DefectGroup();

            defectGroup.Code = udo.Code;
            defectGroup.Name = udo.Name;

            defectGroup.DocEntry = udo.DocEntry;
            defectGroup.Object = udo.Object;
            defectGroup.LogInst = udo.LogInst;
            defectGroup.UserSign = udo.UserSign;

            defectGroup.U_DefGrpCode = udo.U_DefGrpCode;
            defectGroup.U_DefGrpName = udo.U_DefGrpName;
            defectGroup.U_DefGrpRemarks = udo.U_DefGrpRemarks;
            UDFsToModel(udo, defectGroup);
            return defectGroup;
        }

        /// <summary>
        /// Code, Name and the system fields are never written here. The group code, name and
        /// remarks keep their stored value when the model leaves them null.
        /// </summary>
        public override IDefectGroup Update(IDefectGroup udo, Models.Models.DefectGroup.DefectGroup model)
        {
            if (model.U_DefGrpCode != null)
                udo.U_DefGrpCode = model.U_DefGrpCode;
            if (model.U_DefGrpName != null)
                udo.U_DefGrpName = model.U_DefGrpName;
            if (model.U_DefGrpRemarks != null)
                udo.U_DefGrpRemarks = model.U_DefGrpRemarks;

            UDFsToUdo(udo, model, true);

            return udo;
        }

        /// <summary>
        /// Differs from Update in one field only: the group code is written even when it is null.
        /// </summary>
        public override IDefectGroup FillNew(IDefectGroup udo, Models.Models.DefectGroup.DefectGroup model)
        {
            // Has no null guard, so a model with no group code clears the udo's group code.
            udo.U_DefGrpCode = model.U_DefGrpCode;
            if (model.U_DefGrpName != null)
                udo.U_DefGrpName = model.U_DefGrpName;
            if (model.U_DefGrpRemarks != null)
                udo.U_DefGrpRemarks = model.U_DefGrpRemarks;

            UDFsToUdo(udo, model, true);

            return udo;
        }

        protected override IDefectGroup FillNewExtended(IDefectGroup udo, Models.Models.DefectGroup.DefectGroup model)
        {
            // These fields are written by name through the indexer and are never null-checked, so
            // the model's values, null included, are always applied.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;

            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;

            // From here on the body is the same as FillNew, with the same unconditional group code
            // assignment.
            udo.U_DefGrpCode = model.U_DefGrpCode;
            if (model.U_DefGrpName != null)
                udo.U_DefGrpName = model.U_DefGrpName;
            if (model.U_DefGrpRemarks != null)
                udo.U_DefGrpRemarks = model.U_DefGrpRemarks;

            UDFsToUdo(udo, model, true);

            return udo;
        }
    }
}
