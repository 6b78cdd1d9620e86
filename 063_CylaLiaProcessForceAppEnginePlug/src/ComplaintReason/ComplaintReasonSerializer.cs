/*
 * Maps complaint reason records between the API object and the plugin model. ToModel copies
 * fifteen fields, from Code and Name through the remarks. Update and FillNew are identical: they
 * write only the version fields and the reason-specific fields, each only when the model value is
 * not null, then call UDFsToUdo. FillNewExtended first writes Code, Name, DocEntry, Object,
 * LogInst and UserSign through the indexer, then makes the same guarded copies.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ComplaintReason;
using CylaLia.ProcessForce.API.Documents.QualityControl.ComplaintReason;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ComplaintReason
{
    public class ComplaintReasonSerializer : ProcessForceUdoBeanSerializer<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ComplaintReason.ComplaintReason, IComplaintReason>
    {
        /// <summary>
        /// No null checks on the read path, so null values from the record land in the model
        /// unchanged.
        /// </summary>
        public override global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ComplaintReason.ComplaintReason ToModel(IComplaintReason udo)
        {
            var model = new global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ComplaintReason.ComplaintReason()
            {
                Code = udo.Code,
                Name = udo.Name,
                DocEntry = udo.DocEntry,
                Object = udo.Object,
                LogInst = udo.LogInst,
                UserSign = udo.UserSign,
                U_PFVersion = udo.U_PFVersion,
                U_PFDBVersion = udo.U_PFDBVersion,
                U_RsnCode = udo.U_RsnCode,
                U_RsnName = udo.U_RsnName,
                U_GrpCode = udo.U_GrpCode,
                U_Customer = udo.U_Customer,
                U_Supplier = udo.U_Supplier,
                U_Internal = udo.U_Internal,
                U_Remarks = udo.U_Remarks
            };

            this.UDFsToModel(udo, model);

            
            return model;
        }
        /// <summary>
        /// Code, Name and the other system fields are read by ToModel but never written here, so an
        /// update cannot change them.
        /// </summary>
        public override IComplaintReason Update(IComplaintReason udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ComplaintReason.ComplaintReason model)
        {
			if (model.U_PFVersion != null)
				udo.U_PFVersion = model.U_PFVersion;

			if (model.U_PFDBVersion != null)
				udo.U_PFDBVersion = model.U_PFDBVersion;

			// A null reason code leaves the stored one in place; this method can only overwrite a
			// field, never clear it.
			if (model.U_RsnCode != null)
				udo.U_RsnCode = model.U_RsnCode;

			if (model.U_RsnName != null)
				udo.U_RsnName = model.U_RsnName;

			// The group code follows the same guarded rule as every other field on all three write
			// paths.
			if (model.U_GrpCode != null)
				udo.U_GrpCode = model.U_GrpCode;

			if (model.U_Customer != null)
				udo.U_Customer = model.U_Customer;

			if (model.U_Supplier != null)
				udo.U_Supplier = model.U_Supplier;

			if (model.U_Internal != null)
				udo.U_Internal = model.U_Internal;

			if (model.U_Remarks != null)
				udo.U_Remarks = model.U_Remarks;
            this.UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Same steps as Update, so a new record gets only the fields the model supplies and keeps
        /// whatever it already holds for the rest.
        /// </summary>
        public override IComplaintReason FillNew(IComplaintReason udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ComplaintReason.ComplaintReason model)
        {
            
			if (model.U_PFVersion != null)
				udo.U_PFVersion = model.U_PFVersion;

			if (model.U_PFDBVersion != null)
				udo.U_PFDBVersion = model.U_PFDBVersion;

			if (model.U_RsnCode != null)
				udo.U_RsnCode = model.U_RsnCode;

			if (model.U_RsnName != null)
				udo.U_RsnName = model.U_RsnName;

			if (model.U_GrpCode != null)
				udo.U_GrpCode = model.U_GrpCode;

			if (model.U_Customer != null)
				udo.U_Customer = model.U_Customer;

			if (model.U_Supplier != null)
				udo.U_Supplier = model.U_Supplier;

			if (model.U_Internal != null)
				udo.U_Internal = model.U_Internal;

			if (model.U_Remarks != null)
				udo.U_Remarks = model.U_Remarks;
            this.UDFsToUdo(udo, model, true);

            return udo;
        }

        protected override IComplaintReason FillNewExtended(IComplaintReason udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ComplaintReason.ComplaintReason model)
        {
            // The six system fields are written by column name without checks, so a null Code or a
            // zero DocEntry from the model is passed on as is.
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

			if (model.U_RsnCode != null)
				udo.U_RsnCode = model.U_RsnCode;

			if (model.U_RsnName != null)
				udo.U_RsnName = model.U_RsnName;

			if (model.U_GrpCode != null)
				udo.U_GrpCode = model.U_GrpCode;

			if (model.U_Customer != null)
				udo.U_Customer = model.U_Customer;

			if (model.U_Supplier != null)
				udo.U_Supplier = model.U_Supplier;

			if (model.U_Internal != null)
				udo.U_Internal = model.U_Internal;

			if (model.U_Remarks != null)
				udo.U_Remarks = model.U_Remarks;
            // Runs after all typed fields on every path, so it is called with those fields already
            // set on the record.
            this.UDFsToUdo(udo, model, true);

            return udo;
        }
    }
}
