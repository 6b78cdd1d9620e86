/*
 * Maps reason records in both directions between the API object IReason and the plugin model
 * Reason. ToModel copies the system fields Code, Name, DocEntry, Object, LogInst and UserSign plus
 * the four U_Rsn fields, then calls UDFsToModel. Only FillNewExtended writes the system fields
 * back, through the string indexer. FillNew and FillNewExtended always assign U_RsnCode, while
 * Update and the remaining U_Rsn fields skip null values.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Reason;
using CylaLia.ProcessForce.API.Documents.QualityControl.Reason;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Reason
{
    using Reason = global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Reason.Reason;

    /// <summary>
    /// Reason here is the model type picked by the alias above; without it the simple name would
    /// resolve to the enclosing Reason namespace.
    /// </summary>
    public class ReasonSerializer : ProcessForceUdoBeanSerializer<Reason, IReason>
    {
        /// <summary>
        /// Every field is copied with no null checks, so null values on the record reach the model
        /// unchanged.
        /// </summary>
        public override Reason ToModel(IReason udo)
        {
            var model = new Reason();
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
        public override IReason Update(IReason udo, Reason model)
        {
            // Code, name, remarks and group code are written only when supplied, so omitting them
            // keeps the current values.
            if (model.U_RsnCode != null)
                udo.U_RsnCode = model.U_RsnCode;
            if (model.U_RsnName != null)
                udo.U_RsnName = model.U_RsnName;
            if (model.U_RsnRemarks != null)
                udo.U_RsnRemarks = model.U_RsnRemarks;
            if (model.U_RsnGrpCode != null)
                udo.U_RsnGrpCode = model.U_RsnGrpCode;
            // UDFsToUdo runs after the named fields here and in both fill methods.
            UDFsToUdo(udo, model);
            return udo;
        }
        /// <summary>
        /// FillNew assigns U_RsnCode unconditionally, so a model with a null code writes null,
        /// unlike Update; name, remarks and group code still keep their current values when null.
        /// </summary>
        public override IReason FillNew(IReason udo, Reason model)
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
        /// FillNewExtended writes the six system fields through the indexer without null checks,
        /// then repeats the FillNew logic exactly.
        /// </summary>
        protected override IReason FillNewExtended(IReason udo, Reason model)
        {
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            // As in FillNew, the code is assigned even when null.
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
