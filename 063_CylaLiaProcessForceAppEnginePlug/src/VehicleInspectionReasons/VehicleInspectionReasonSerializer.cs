/*
 * Converts a vehicle inspection reason between its stored object and the plugin's
 * VehicleInspectionReason model. ToModel copies six system fields and thirteen U_ fields, then
 * calls UDFsToModel. The write paths set only the U_ fields, most of them guarded by a comparison
 * with their type default, and finish with UDFsToUdo. FillNewExtended first writes the six system
 * fields by column name, with no guard.
 */
using System;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.VehicleInspectionReasons;
using CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspectionReasons;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.VehicleInspectionReasons
{
    /// <summary>
    /// Maps a vehicle inspection reason between the stored object and its plugin model; the three
    /// write paths share the same field rules, except that only Update skips a default reason code.
    /// </summary>
    public class VehicleInspectionReasonSerializer : ProcessForceUdoBeanSerializer<VehicleInspectionReason, IVehicleInspectionReason>
    {
        
        public override VehicleInspectionReason ToModel(IVehicleInspectionReason udo)
        {
            var result = new VehicleInspectionReason();

            // The system fields copied here are written back only by FillNewExtended; Update and
            // FillNew leave them unchanged on the stored object.
            result.Code = udo.Code;
			
			result.Name = udo.Name;
			
			result.DocEntry = udo.DocEntry;
			
			result.Object = udo.Object;
			
			result.LogInst = udo.LogInst;
			
			result.UserSign = udo.UserSign;
			
			result.U_PFVersion = udo.U_PFVersion;
			
			result.U_PFDBVersion = udo.U_PFDBVersion;
			
			result.U_RsnCode = udo.U_RsnCode;
			
			result.U_RsnName = udo.U_RsnName;
			
			result.U_VGrpCode = udo.U_VGrpCode;
			
			result.U_ChSpills = udo.U_ChSpills;
			
			result.U_Rubbish = udo.U_Rubbish;
			
			result.U_SpProd = udo.U_SpProd;
			
			result.U_OdorInsp = udo.U_OdorInsp;
			
			result.U_PestInsp = udo.U_PestInsp;
			
			result.U_PgInsp = udo.U_PgInsp;
			
			result.U_Temp = udo.U_Temp;
			
			result.U_Remarks = udo.U_Remarks;
			

            UDFsToModel(udo, result);
            return result;
        }
        public override IVehicleInspectionReason Update(IVehicleInspectionReason udo, VehicleInspectionReason model)
        {
            
            // Skipping default values makes Update a partial patch: a model that sets only
            // U_Remarks changes only the remarks among the guarded fields, but none of them can be
            // reset to its default through this method.
            if (model.U_PFVersion != default)
			{
				udo.U_PFVersion = model.U_PFVersion;
			}

			if (model.U_PFDBVersion != default)
			{
				udo.U_PFDBVersion = model.U_PFDBVersion;
			}

			if (model.U_RsnCode != default)
			{
				udo.U_RsnCode = model.U_RsnCode;
			}

			if (model.U_RsnName != default)
			{
				udo.U_RsnName = model.U_RsnName;
			}

			if (model.U_VGrpCode != default)
			{
				udo.U_VGrpCode = model.U_VGrpCode;
			}

			// The inspection flags follow the same rule; if they are value types, a flag at its
			// zero or false default is never written, so Update cannot switch one back to that
			// value.
			if (model.U_ChSpills != default)
			{
				udo.U_ChSpills = model.U_ChSpills;
			}

			if (model.U_Rubbish != default)
			{
				udo.U_Rubbish = model.U_Rubbish;
			}

			if (model.U_SpProd != default)
			{
				udo.U_SpProd = model.U_SpProd;
			}

			if (model.U_OdorInsp != default)
			{
				udo.U_OdorInsp = model.U_OdorInsp;
			}

			if (model.U_PestInsp != default)
			{
				udo.U_PestInsp = model.U_PestInsp;
			}

			if (model.U_PgInsp != default)
			{
				udo.U_PgInsp = model.U_PgInsp;
			}

			if (model.U_Temp != default)
			{
				// If U_Temp is numeric, a reading of exactly 0 equals the default and is skipped
				// like an absent value.
				udo.U_Temp = model.U_Temp;
			}

			if (model.U_Remarks != default)
			{
				udo.U_Remarks = model.U_Remarks;
			}


            // Runs after all explicit fields, with the same true flag on all three write paths.
            UDFsToUdo(udo, model, true);
			
            return udo;
        }
        /// <summary>
        /// Same field rules as Update, except that U_RsnCode is always written, applied to a fresh
        /// object; system fields are left to the caller or the store.
        /// </summary>
        public override IVehicleInspectionReason FillNew(IVehicleInspectionReason udo, VehicleInspectionReason model)
        {
            
            // The version fields are copied only when non-default; otherwise the fresh object
            // keeps whatever it already holds for them.
            if (model.U_PFVersion != default)
			{
				udo.U_PFVersion = model.U_PFVersion;
			}

			if (model.U_PFDBVersion != default)
			{
				udo.U_PFDBVersion = model.U_PFDBVersion;
			}

			udo.U_RsnCode = model.U_RsnCode;

			if (model.U_RsnName != default)
			{
				udo.U_RsnName = model.U_RsnName;
			}

			if (model.U_VGrpCode != default)
			{
				udo.U_VGrpCode = model.U_VGrpCode;
			}

			if (model.U_ChSpills != default)
			{
				udo.U_ChSpills = model.U_ChSpills;
			}

			if (model.U_Rubbish != default)
			{
				udo.U_Rubbish = model.U_Rubbish;
			}

			if (model.U_SpProd != default)
			{
				udo.U_SpProd = model.U_SpProd;
			}

			if (model.U_OdorInsp != default)
			{
				udo.U_OdorInsp = model.U_OdorInsp;
			}

			if (model.U_PestInsp != default)
			{
				udo.U_PestInsp = model.U_PestInsp;
			}

			if (model.U_PgInsp != default)
			{
				udo.U_PgInsp = model.U_PgInsp;
			}

			if (model.U_Temp != default)
			{
				udo.U_Temp = model.U_Temp;
			}

			if (model.U_Remarks != default)
			{
				udo.U_Remarks = model.U_Remarks;
			}


            UDFsToUdo(udo, model, true);
			
            return udo;
        }
        protected override IVehicleInspectionReason FillNewExtended(IVehicleInspectionReason udo, VehicleInspectionReason model)
        {
            // Column-name writes have no default check, so model values at their default are
            // passed to the object as they are, unlike the guarded U_ fields.
            udo["Code"] = model.Code;;
			
			udo["Name"] = model.Name;;
			
			udo["DocEntry"] = model.DocEntry;;
			
			udo["Object"] = model.Object;;
			
			udo["LogInst"] = model.LogInst;;
			
			udo["UserSign"] = model.UserSign;;
			
			// From here the body matches FillNew field for field.
			if (model.U_PFVersion != default)
			{
				udo.U_PFVersion = model.U_PFVersion;
			}

			if (model.U_PFDBVersion != default)
			{
				udo.U_PFDBVersion = model.U_PFDBVersion;
			}

			// Unconditional, so a new record takes the model's reason code even when it is empty.
			udo.U_RsnCode = model.U_RsnCode;

			if (model.U_RsnName != default)
			{
				udo.U_RsnName = model.U_RsnName;
			}

			if (model.U_VGrpCode != default)
			{
				udo.U_VGrpCode = model.U_VGrpCode;
			}

			if (model.U_ChSpills != default)
			{
				udo.U_ChSpills = model.U_ChSpills;
			}

			if (model.U_Rubbish != default)
			{
				udo.U_Rubbish = model.U_Rubbish;
			}

			if (model.U_SpProd != default)
			{
				udo.U_SpProd = model.U_SpProd;
			}

			if (model.U_OdorInsp != default)
			{
				udo.U_OdorInsp = model.U_OdorInsp;
			}

			if (model.U_PestInsp != default)
			{
				udo.U_PestInsp = model.U_PestInsp;
			}

			if (model.U_PgInsp != default)
			{
				udo.U_PgInsp = model.U_PgInsp;
			}

			if (model.U_Temp != default)
			{
				udo.U_Temp = model.U_Temp;
			}

			if (model.U_Remarks != default)
			{
				udo.U_Remarks = model.U_Remarks;
			}


            UDFsToUdo(udo, model, true);
			
            return udo;
        }
    }
}
