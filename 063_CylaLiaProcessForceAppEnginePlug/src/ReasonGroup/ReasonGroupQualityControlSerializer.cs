/*
 * Maps reason group records in both directions between the API object IReasonGroup and the plugin
 * model ReasonGroupQualityControl. ToModel copies the system fields Code, Name, DocEntry, Object,
 * LogInst and UserSign plus the three U_RsnGrp fields, then calls UDFsToModel. Only
 * FillNewExtended writes the system fields back, through the string indexer. FillNew and
 * FillNewExtended always assign U_RsnGrpCode; the name and remarks, and every field in Update, are
 * skipped when null.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ReasonGroup;
using CylaLia.ProcessForce.API.Documents.QualityControl.ReasonGroup;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ReasonGroup
{
    public class ReasonGroupQualityControlSerializer : ProcessForceUdoBeanSerializer<ReasonGroupQualityControl, IReasonGroup>
    {
        /// <summary>
        /// All fields are copied across with no null checks.
        /// </summary>
        public override ReasonGroupQualityControl ToModel(IReasonGroup udo)
        {
            var model = new ReasonGroupQualityControl();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_RsnGrpCode = udo.U_RsnGrpCode;
            model.U_RsnGrpName = udo.U_RsnGrpName;
            model.U_RsnGrpRemarks = udo.U_RsnGrpRemarks;
            UDFsToModel(udo, model);
            return model;
        }
        public override IReasonGroup Update(IReasonGroup udo, ReasonGroupQualityControl model)
        {
            // The group code, name and remarks change only when the model supplies them.
            if (model.U_RsnGrpCode != null)
                udo.U_RsnGrpCode = model.U_RsnGrpCode;
            if (model.U_RsnGrpName != null)
                udo.U_RsnGrpName = model.U_RsnGrpName;
            if (model.U_RsnGrpRemarks != null)
                udo.U_RsnGrpRemarks = model.U_RsnGrpRemarks;
            // UDFsToUdo is called last, after the named fields, in every writing method here.
            UDFsToUdo(udo, model);
            return udo;
        }
        /// <summary>
        /// Unlike Update, FillNew writes U_RsnGrpCode even when the model holds null, so a new
        /// record always takes its group code from the model.
        /// </summary>
        public override IReasonGroup FillNew(IReasonGroup udo, ReasonGroupQualityControl model)
        {
            udo.U_RsnGrpCode = model.U_RsnGrpCode;
            if (model.U_RsnGrpName != null)
                udo.U_RsnGrpName = model.U_RsnGrpName;
            if (model.U_RsnGrpRemarks != null)
                udo.U_RsnGrpRemarks = model.U_RsnGrpRemarks;
            UDFsToUdo(udo, model);
            return udo;
        }
        /// <summary>
        /// FillNewExtended first writes the six system fields through the indexer, unconditionally,
        /// so a null model value is passed to the indexer as is.
        /// </summary>
        protected override IReasonGroup FillNewExtended(IReasonGroup udo, ReasonGroupQualityControl model)
        {
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            // From here on the logic matches FillNew: unconditional group code, then name and
            // remarks only when non-null.
            udo.U_RsnGrpCode = model.U_RsnGrpCode;
            if (model.U_RsnGrpName != null)
                udo.U_RsnGrpName = model.U_RsnGrpName;
            if (model.U_RsnGrpRemarks != null)
                udo.U_RsnGrpRemarks = model.U_RsnGrpRemarks;
            UDFsToUdo(udo, model);
            return udo;
        }
    }
}
