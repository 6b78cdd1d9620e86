/*
 * Converts a vehicle inspection group header between its stored object and the plugin's
 * VehicleInspectionGroup model. ToModel copies the system fields and both U_ fields, then calls
 * UDFsToModel. The write paths set only U_VGrpCode and U_VGrpName before calling UDFsToUdo.
 * FillNewExtended also sets Code, Name, DocEntry, Object, LogInst and UserSign through the string
 * indexer.
 */
using System;
using CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspectionGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.VehicleInspectionGroup
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.VehicleInspectionGroup;
    /// <summary>
    /// Maps a vehicle inspection group; the group code is written unconditionally on creation and
    /// only when non-default on update, and the name only when non-default.
    /// </summary>
    public class VehicleInspectionGroupSerializer : ProcessForceUdoBeanSerializer<VehicleInspectionGroup, IVehicleInspectionGroup>
    {
        
        public override VehicleInspectionGroup ToModel(IVehicleInspectionGroup udo)
        {
            var result = new VehicleInspectionGroup();

            result.Code = udo.Code;
			
			result.Name = udo.Name;
			
			result.DocEntry = udo.DocEntry;
			
			result.Object = udo.Object;
			
			result.LogInst = udo.LogInst;
			
			result.UserSign = udo.UserSign;
			
			result.U_VGrpCode = udo.U_VGrpCode;
			
			result.U_VGrpName = udo.U_VGrpName;
			

            UDFsToModel(udo, result);
            return result;
        }
        public override IVehicleInspectionGroup Update(IVehicleInspectionGroup udo, VehicleInspectionGroup model)
        {
            
			// If U_VGrpCode is a string, for example, a null code keeps the stored one while an
			// empty string replaces it.
			if (model.U_VGrpCode != default)
			{
				udo.U_VGrpCode = model.U_VGrpCode;
			}

			if (model.U_VGrpName != default)
			{
				udo.U_VGrpName = model.U_VGrpName;
			}


            // Runs last on each write path, always with true as its flag.
            UDFsToUdo(udo, model, true);
			
            return udo;
        }
        public override IVehicleInspectionGroup FillNew(IVehicleInspectionGroup udo, VehicleInspectionGroup model)
        {
            
            udo.U_VGrpCode = model.U_VGrpCode;

			if (model.U_VGrpName != default)
			{
				udo.U_VGrpName = model.U_VGrpName;
			}


            UDFsToUdo(udo, model, true);
			
            return udo;
        }
        protected override IVehicleInspectionGroup FillNewExtended(IVehicleInspectionGroup udo, VehicleInspectionGroup model)
        {
            // These indexer writes are unguarded, so a model value at its default is stored as
            // given; FillNew, by contrast, writes none of these columns.
            udo["Code"] = model.Code;;
			
			udo["Name"] = model.Name;;
			
			udo["DocEntry"] = model.DocEntry;;
			
			udo["Object"] = model.Object;;
			
			udo["LogInst"] = model.LogInst;;
			
			udo["UserSign"] = model.UserSign;;
			
			udo.U_VGrpCode = model.U_VGrpCode;

			if (model.U_VGrpName != default)
			{
				udo.U_VGrpName = model.U_VGrpName;
			}


            UDFsToUdo(udo, model, true);
			
            return udo;
        }
    }
}
