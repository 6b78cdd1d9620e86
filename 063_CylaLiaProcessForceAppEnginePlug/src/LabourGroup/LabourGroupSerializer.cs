/*
 * Maps a labour group document object to its model and back. ToModel reads every property and then
 * runs UDFsToModel. The three write methods copy model values onto the object they are given,
 * finish with UDFsToUdo and return that same object. Update and FillNew run the same null-guarded
 * copy of Code, U_PFVersion, U_PFDBVersion and U_GrpType, while FillNewExtended also writes Name,
 * DocEntry, Object, LogInst and UserSign through the string indexer.
 */
using CylaLia.ProcessForce.API.Documents.LabourGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.LabourGroup
{
    using Models = CylaLia.ProcessForce.AppEngine.Plugin.Models;
    public class LabourGroupSerializer : ProcessForceUdoBeanSerializer<Models.Models.LabourGroup.LabourGroup, ILabourGroup>
    {
        /// <summary>
        /// Builds a fresh model on each call. Name, DocEntry, Object, LogInst and UserSign are read
        /// here but written back only by FillNewExtended.
        /// </summary>
        public override Models.Models.LabourGroup.LabourGroup ToModel(ILabourGroup udo)
        {
            var model = new Models.Models.LabourGroup.LabourGroup();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_PFVersion = udo.U_PFVersion;
            model.U_PFDBVersion = udo.U_PFDBVersion;
            model.U_GrpType = udo.U_GrpType;
            UDFsToModel(udo, model);
            return model;
        }

        /// <summary>
        /// A null model property means the object's value is left as is, so a model carrying only
        /// U_GrpType changes just that field. An empty string is not null and is written.
        /// </summary>
        public override ILabourGroup Update(ILabourGroup udo, Models.Models.LabourGroup.LabourGroup model)
        {
            if (model.Code != null)
            {
                udo.Code = model.Code;
            }
            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }
            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }
            if (model.U_GrpType != null)
            {
                udo.U_GrpType = model.U_GrpType;
            }
            UDFsToUdo(udo, model);
            return udo;
        }
        public override ILabourGroup FillNew(ILabourGroup udo, Models.Models.LabourGroup.LabourGroup model)
        {
            if (model.Code != null)
            {
                udo.Code = model.Code;
            }
            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }
            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }
            if (model.U_GrpType != null)
            {
                udo.U_GrpType = model.U_GrpType;
            }
            UDFsToUdo(udo, model);
            return udo;
        }

        /// <summary>
        /// These five indexer writes have no null check, so a null in the model is passed to the
        /// object as it stands. The guarded fields below follow the same rule as FillNew.
        /// </summary>
        protected override ILabourGroup FillNewExtended(ILabourGroup udo, Models.Models.LabourGroup.LabourGroup model)
        {
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            if (model.Code != null)
            {
                udo.Code = model.Code;
            }
            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }
            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }
            if (model.U_GrpType != null)
            {
                udo.U_GrpType = model.U_GrpType;
            }
            UDFsToUdo(udo, model);
            return udo;
        }
    }
}
