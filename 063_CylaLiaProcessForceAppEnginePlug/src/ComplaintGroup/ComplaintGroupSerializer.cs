using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ComplaintGroup;
using CylaLia.ProcessForce.API.Documents.QualityControl.ComplaintGroup;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ComplaintGroup
{
    /// <summary>
    /// Serializer for complaint group records; ToModel reads every field, and the write paths copy
    /// only supplied values, except the group code when a new record is filled.
    /// </summary>
    public class ComplaintGroupSerializer : ProcessForceUdoBeanSerializer<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ComplaintGroup.ComplaintGroup, IComplaintGroup>
    {
        public override global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ComplaintGroup.ComplaintGroup ToModel(IComplaintGroup udo)
        {
            var model = new global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ComplaintGroup.ComplaintGroup()
            {
                Code = udo.Code,
                Name = udo.Name,
                DocEntry = udo.DocEntry,
                Object = udo.Object,
                LogInst = udo.LogInst,
                UserSign = udo.UserSign,
                U_PFVersion = udo.U_PFVersion,
                U_PFDBVersion = udo.U_PFDBVersion,
                U_GrpCode = udo.U_GrpCode,
                U_GrpName = udo.U_GrpName,
                U_Customer = udo.U_Customer,
                U_Supplier = udo.U_Supplier,
                U_Internal = udo.U_Internal,
                U_Remarks = udo.U_Remarks
            };

            this.UDFsToModel(udo, model);

            
            return model;
        }
        /// <summary>
        /// Like the other fields, U_GrpCode is copied only when supplied, so a model without a
        /// group code keeps the stored one.
        /// </summary>
        public override IComplaintGroup Update(IComplaintGroup udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ComplaintGroup.ComplaintGroup model)
        {
			if (model.U_PFVersion != null)
				udo.U_PFVersion = model.U_PFVersion;

			if (model.U_PFDBVersion != null)
				udo.U_PFDBVersion = model.U_PFDBVersion;

            // Copied only when the model supplies it, like the other fields.
            if (model.U_GrpCode != null)
                udo.U_GrpCode = model.U_GrpCode;

			if (model.U_GrpName != null)
				udo.U_GrpName = model.U_GrpName;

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

        public override IComplaintGroup FillNew(IComplaintGroup udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ComplaintGroup.ComplaintGroup model)
        {
            
			if (model.U_PFVersion != null)
				udo.U_PFVersion = model.U_PFVersion;

			if (model.U_PFDBVersion != null)
				udo.U_PFDBVersion = model.U_PFDBVersion;

            // Unconditional group-code copy, so FillNew writes a null group
            // code when none is given.
            udo.U_GrpCode = model.U_GrpCode;

			if (model.U_GrpName != null)
				udo.U_GrpName = model.U_GrpName;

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
        /// System fields go through the indexer first; the typed fields then follow the same rules
        /// as FillNew, the group code included.
        /// </summary>
        protected override IComplaintGroup FillNewExtended(IComplaintGroup udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ComplaintGroup.ComplaintGroup model)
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

            udo.U_GrpCode = model.U_GrpCode;

			if (model.U_GrpName != null)
				udo.U_GrpName = model.U_GrpName;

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
    }
}
