/*
 * Translates input/output checklist records between the API's IInputOutputCheckList and the
 * plugin's InputOutputCheckList model. ToModel copies Code, Name and all U_ fields; DocEntry,
 * Object, LogInst and UserSign are not mapped. Update, FillNew and FillNewExtended apply one
 * identical rule set, and in it every field, Code and Name included, is guarded. Reference fields
 * are written when non-null, and nullable numbers, the checked flag and the employee ID when
 * HasValue is true. Two conversions occur: U_Value is cast to double on write, and U_Checked is
 * cast between the model's and the API's YesNoType by numeric value.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.InputOutputCheckList;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InputOutputCheckList;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.InputOutputCheckList
{
    public class InputOutputCheckListSerializer : ProcessForceUdoBeanSerializer<Models.Models.InputOutputCheckList.InputOutputCheckList, IInputOutputCheckList>
    {
        /// <summary>
        /// Straight copy with no guards; fields that are null or unset on the record arrive the
        /// same way on the model.
        /// </summary>
        public override Models.Models.InputOutputCheckList.InputOutputCheckList ToModel(IInputOutputCheckList udo)
        {
             var model = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InputOutputCheckList.InputOutputCheckList();
             model.Code = udo.Code;
model.Name = udo.Name;
model.U_RscCode = udo.U_RscCode;
model.U_OprCode = udo.U_OprCode;
model.U_RtgCode = udo.U_RtgCode;
model.U_PrpCode = udo.U_PrpCode;
model.U_MorEntry = udo.U_MorEntry;
model.U_RtgOprCode = udo.U_RtgOprCode;
model.U_RtopRscCode = udo.U_RtopRscCode;
model.U_WordCode = udo.U_WordCode;
model.U_Remarks = udo.U_Remarks;
model.U_CurrentWordCode = udo.U_CurrentWordCode;
model.U_CurrentRemarks = udo.U_CurrentRemarks;
model.U_Value = udo.U_Value;
// Maps the API check flag to the model's nullable YesNoType by underlying number, so the two enums
// must agree on the numbers they use.
model.U_Checked = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Checked);
model.U_EmplID = udo.U_EmplID;
model.U_ItemCode = udo.U_ItemCode;
model.U_Direction = udo.U_Direction;
UDFsToModel(udo, model);
            return model;
        }

        /// <summary>
        /// Because Code is guarded like everything else, Update changes the record's Code when, and
        /// only when, the model supplies one.
        /// </summary>
        public override IInputOutputCheckList Update(IInputOutputCheckList udo, Models.Models.InputOutputCheckList.InputOutputCheckList model)
        {
            // Unlike the other header serializers here, Code and Name go through typed properties
            // and are skipped when null.
            if (model.Code != null)
                udo.Code = model.Code;
if (model.Name != null)
                udo.Name = model.Name;
if (model.U_RscCode != null)
                udo.U_RscCode = model.U_RscCode;
if (model.U_OprCode != null)
                udo.U_OprCode = model.U_OprCode;
if (model.U_RtgCode != null)
                udo.U_RtgCode = model.U_RtgCode;
if (model.U_PrpCode != null)
                udo.U_PrpCode = model.U_PrpCode;
// The numeric references (MOR entry, routing operation, routing operation resource) are written
// only when the nullable model value has one.
if (model.U_MorEntry.HasValue)
                udo.U_MorEntry = model.U_MorEntry.Value;
if (model.U_RtgOprCode.HasValue)
                udo.U_RtgOprCode = model.U_RtgOprCode.Value;
if (model.U_RtopRscCode.HasValue)
                udo.U_RtopRscCode = model.U_RtopRscCode.Value;
if (model.U_WordCode != null)
                udo.U_WordCode = model.U_WordCode;
if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
if (model.U_CurrentWordCode != null)
                udo.U_CurrentWordCode = model.U_CurrentWordCode;
if (model.U_CurrentRemarks != null)
                udo.U_CurrentRemarks = model.U_CurrentRemarks;
// The model value is explicitly converted to double before being stored; for example, U_Value =
// 2.5 is written as 2.5, and an unset U_Value leaves the stored number unchanged.
if (model.U_Value.HasValue)
                udo.U_Value = (double)model.U_Value.Value;
// Converts the model flag back to the API's YesNoType from CylaLia.ProcessForce.API.Enumerators by
// numeric value, mirroring the cast in ToModel.
if (model.U_Checked.HasValue)
                udo.U_Checked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Checked.Value);
if (model.U_EmplID.HasValue)
                udo.U_EmplID = model.U_EmplID.Value;
if (model.U_ItemCode != null)
                udo.U_ItemCode = model.U_ItemCode;
if (model.U_Direction != null)
                udo.U_Direction = model.U_Direction;
			
				UDFsToUdo(udo, model, true);
             return udo;
        }
        
         
        /// <summary>
        /// Same guarded field rules as Update; nothing is forced onto a new record, so fields
        /// absent from the model keep whatever the new record starts with.
        /// </summary>
        public override IInputOutputCheckList FillNew(IInputOutputCheckList udo, Models.Models.InputOutputCheckList.InputOutputCheckList model)
        {


            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_RscCode != null)
                udo.U_RscCode = model.U_RscCode;
            if (model.U_OprCode != null)
                udo.U_OprCode = model.U_OprCode;
            if (model.U_RtgCode != null)
                udo.U_RtgCode = model.U_RtgCode;
            if (model.U_PrpCode != null)
                udo.U_PrpCode = model.U_PrpCode;
            if (model.U_MorEntry.HasValue)
                udo.U_MorEntry = model.U_MorEntry.Value;
            if (model.U_RtgOprCode.HasValue)
                udo.U_RtgOprCode = model.U_RtgOprCode.Value;
            if (model.U_RtopRscCode.HasValue)
                udo.U_RtopRscCode = model.U_RtopRscCode.Value;
            if (model.U_WordCode != null)
                udo.U_WordCode = model.U_WordCode;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            if (model.U_CurrentWordCode != null)
                udo.U_CurrentWordCode = model.U_CurrentWordCode;
            if (model.U_CurrentRemarks != null)
                udo.U_CurrentRemarks = model.U_CurrentRemarks;
            if (model.U_Value.HasValue)
                udo.U_Value = (double)model.U_Value.Value;
            if (model.U_Checked.HasValue)
                udo.U_Checked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Checked.Value);
            if (model.U_EmplID.HasValue)
                udo.U_EmplID = model.U_EmplID.Value;
            if (model.U_ItemCode != null)
                udo.U_ItemCode = model.U_ItemCode;
            if (model.U_Direction != null)
                udo.U_Direction = model.U_Direction;
            
            UDFsToUdo(udo, model, true);
            return udo;
           
        }

        /// <summary>
        /// Repeats FillNew field by field and adds nothing; in this serializer the extended path
        /// sets no system fields through the indexer.
        /// </summary>
        protected override IInputOutputCheckList FillNewExtended(IInputOutputCheckList udo, Models.Models.InputOutputCheckList.InputOutputCheckList model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_RscCode != null)
                udo.U_RscCode = model.U_RscCode;
            if (model.U_OprCode != null)
                udo.U_OprCode = model.U_OprCode;
            if (model.U_RtgCode != null)
                udo.U_RtgCode = model.U_RtgCode;
            if (model.U_PrpCode != null)
                udo.U_PrpCode = model.U_PrpCode;
            if (model.U_MorEntry.HasValue)
                udo.U_MorEntry = model.U_MorEntry.Value;
            if (model.U_RtgOprCode.HasValue)
                udo.U_RtgOprCode = model.U_RtgOprCode.Value;
            if (model.U_RtopRscCode.HasValue)
                udo.U_RtopRscCode = model.U_RtopRscCode.Value;
            if (model.U_WordCode != null)
                udo.U_WordCode = model.U_WordCode;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            if (model.U_CurrentWordCode != null)
                udo.U_CurrentWordCode = model.U_CurrentWordCode;
            if (model.U_CurrentRemarks != null)
                udo.U_CurrentRemarks = model.U_CurrentRemarks;
            if (model.U_Value.HasValue)
                udo.U_Value = (double)model.U_Value.Value;
            if (model.U_Checked.HasValue)
                udo.U_Checked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Checked.Value);
            if (model.U_EmplID.HasValue)
                udo.U_EmplID = model.U_EmplID.Value;
            if (model.U_ItemCode != null)
                udo.U_ItemCode = model.U_ItemCode;
            if (model.U_Direction != null)
                udo.U_Direction = model.U_Direction;
            UDFsToUdo(udo, model, true);
            return udo;
           
        }
    }
}
