/*
 * Maps quality-control inspection level records between the API's IInspectionLevel and the
 * InspectionLevel model. Only Code, Name, the system fields and three U_ fields are involved;
 * there are no version fields. ToModel copies them all. The write paths apply U_Name and U_Remarks
 * only when they are non-null. U_Code is optional in Update but always written for new records.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.QualityControl.InspectionLevel;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectionLevel;
using System;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.InspectionLevel
{
    public class InspectionLevelSerializer : ProcessForceUdoBeanSerializer<Models.Models.InspectionLevel.InspectionLevel, IInspectionLevel>
    {
        /// <summary>
        /// Every mapped field is copied as is, without null tests, before the user-defined fields
        /// are added by the base helper.
        /// </summary>
        public override Models.Models.InspectionLevel.InspectionLevel ToModel(IInspectionLevel udo)
        {
             var model = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectionLevel.InspectionLevel();
             model.Code = udo.Code;
model.Name = udo.Name;
model.DocEntry = udo.DocEntry;
model.Object = udo.Object;
model.LogInst = udo.LogInst;
model.UserSign = udo.UserSign;
model.U_Code = udo.U_Code;
model.U_Name = udo.U_Name;
model.U_Remarks = udo.U_Remarks;
UDFsToModel(udo, model);
            return model;
        }

        public override IInspectionLevel Update(IInspectionLevel udo, Models.Models.InspectionLevel.InspectionLevel model)
        {
            // Null in U_Code, U_Name or U_Remarks means "leave as stored", not "clear the field".
            if (model.U_Code != null)
                udo.U_Code = model.U_Code;
if (model.U_Name != null)
                udo.U_Name = model.U_Name;
if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
			
				UDFsToUdo(udo, model, true);
             return udo;
        }
        
         
        /// <summary>
        /// Same field rules as Update, except that U_Code is always written; a new record gets
        /// system fields from the platform, not from the model.
        /// </summary>
        public override IInspectionLevel FillNew(IInspectionLevel udo, Models.Models.InspectionLevel.InspectionLevel model)
        {


            // Written without a null check, so a model lacking a code passes null to the new
            // record.
            udo.U_Code = model.U_Code;
            if (model.U_Name != null)
                udo.U_Name = model.U_Name;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            
            UDFsToUdo(udo, model, true);
            return udo;
           
        }

        /// <summary>
        /// The new-record path that takes identity and system fields from the model: they are set
        /// by field name first, and then the same U_ rules as FillNew follow.
        /// </summary>
        protected override IInspectionLevel FillNewExtended(IInspectionLevel udo, Models.Models.InspectionLevel.InspectionLevel model)
        {
            // These assignments are unconditional; whatever Code, Name, DocEntry, Object, LogInst
            // and UserSign the model holds, null included, is passed to the record.
            udo["Code"] = model.Code;
udo["Name"] = model.Name;
udo["DocEntry"] = model.DocEntry;
udo["Object"] = model.Object;
udo["LogInst"] = model.LogInst;
udo["UserSign"] = model.UserSign;

            udo.U_Code = model.U_Code;
            if (model.U_Name != null)
                udo.U_Name = model.U_Name;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            UDFsToUdo(udo, model, true);
            return udo;
           
        }
    }
}
