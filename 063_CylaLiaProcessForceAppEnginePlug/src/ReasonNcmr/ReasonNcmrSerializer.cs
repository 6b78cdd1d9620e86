/*
 * Maps nonconformance reason records in both directions between the API object IReasonNcmr and the
 * plugin model ReasonNcmr. ToModel copies the system fields Code, Name, DocEntry, Object, LogInst
 * and UserSign plus the four U_Rsn fields, then calls UDFsToModel. Only FillNewExtended writes the
 * system fields back, through the string indexer. U_RsnCode is always written by FillNew and
 * FillNewExtended; the other U_Rsn fields, and every field in Update, are skipped when null.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ReasonNcmr;
using CylaLia.ProcessForce.API.Documents.QualityControl.ReasonNcmr;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ReasonNcmr
{
    using ReasonNcmr = global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ReasonNcmr.ReasonNcmr;

    /// <summary>
    /// ReasonNcmr resolves to the model type through the alias above rather than to the enclosing
    /// namespace of the same name.
    /// </summary>
    public class ReasonNcmrSerializer : ProcessForceUdoBeanSerializer<ReasonNcmr, IReasonNcmr>
    {
        /// <summary>
        /// Values are copied with no null checks, so the model mirrors the record.
        /// </summary>
        public override ReasonNcmr ToModel(IReasonNcmr udo)
        {
            var model = new ReasonNcmr();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_RsnCode = udo.U_RsnCode;
            model.U_RsnName = udo.U_RsnName;
            model.U_RsnRemarks = udo.U_RsnRemarks;
            model.U_RsnGrpCode = udo.U_RsnGrpCode;
            UDFsToModel(udo, model);
            return model;
        }
        public override IReasonNcmr Update(IReasonNcmr udo, ReasonNcmr model)
        {
            // Each field keeps its stored value when the model leaves it null.
            if (model.U_RsnCode != null)
                udo.U_RsnCode = model.U_RsnCode;
            if (model.U_RsnName != null)
                udo.U_RsnName = model.U_RsnName;
            if (model.U_RsnRemarks != null)
                udo.U_RsnRemarks = model.U_RsnRemarks;
            if (model.U_RsnGrpCode != null)
                udo.U_RsnGrpCode = model.U_RsnGrpCode;
            // UDFsToUdo runs after the named fields in each writing method.
            UDFsToUdo(udo, model);
            return udo;
        }
        /// <summary>
        /// FillNew assigns U_RsnCode even when it is null, so the model's code always replaces the
        /// new record's code; name, remarks and group code are written only when non-null.
        /// </summary>
        public override IReasonNcmr FillNew(IReasonNcmr udo, ReasonNcmr model)
        {
            udo.U_RsnCode = model.U_RsnCode;
            if (model.U_RsnName != null)
                udo.U_RsnName = model.U_RsnName;
            if (model.U_RsnRemarks != null)
                udo.U_RsnRemarks = model.U_RsnRemarks;
            if (model.U_RsnGrpCode != null)
                udo.U_RsnGrpCode = model.U_RsnGrpCode;
            UDFsToUdo(udo, model);
            return udo;
        }
        /// <summary>
        /// FillNewExtended writes the six system fields through the indexer, with no null checks,
        /// before repeating the FillNew logic.
        /// </summary>
        protected override IReasonNcmr FillNewExtended(IReasonNcmr udo, ReasonNcmr model)
        {
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            // The code is assigned unconditionally here too.
            udo.U_RsnCode = model.U_RsnCode;
            if (model.U_RsnName != null)
                udo.U_RsnName = model.U_RsnName;
            if (model.U_RsnRemarks != null)
                udo.U_RsnRemarks = model.U_RsnRemarks;
            if (model.U_RsnGrpCode != null)
                udo.U_RsnGrpCode = model.U_RsnGrpCode;
            UDFsToUdo(udo, model);
            return udo;
        }
    }
}
