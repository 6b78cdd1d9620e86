/*
 * Converts item property check list objects to models and back. Unlike the item group and item
 * phrase mappings, Code and Name are typed properties here and are written by every writer under
 * the same null rule as the other fields, and no field is written unconditionally. Reference
 * fields are skipped when null and nullable value fields when they have no value. As a result,
 * FillNew and FillNewExtended behave identically, and Update differs from them only in how it
 * calls UDFsToUdo. Two fields are converted on the way: U_Value to double, and U_Checked between
 * two YesNoType enums.
 */
using CylaLia.ProcessForce.API.Documents.ItemPropertyCheckList;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPropertyCheckList;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Resource;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemPropertyCheckList
{
    public class ItemPropertyCheckListSerializer : ProcessForceUdoBeanSerializer<Models.Models.ItemPropertyCheckList.ItemPropertyCheckList, IItemPropertyCheckList>
    {
        public override Models.Models.ItemPropertyCheckList.ItemPropertyCheckList ToModel(IItemPropertyCheckList udo)
        {
             Models.Models.ItemPropertyCheckList.ItemPropertyCheckList fVal = new Models.Models.ItemPropertyCheckList.ItemPropertyCheckList();

            fVal.Code = udo.Code;
            fVal.Name = udo.Name;
            fVal.U_OprCode = udo.U_OprCode;
            fVal.U_RscCode = udo.U_RscCode;
            fVal.U_PrpCode = udo.U_PrpCode;
            fVal.U_MorEntry = udo.U_MorEntry;
            fVal.U_RscLine = udo.U_RscLine;
            fVal.U_WordCode = udo.U_WordCode;
            fVal.U_Remarks = udo.U_Remarks;
            fVal.U_CurrentWordCode = udo.U_CurrentWordCode;
            fVal.U_CurrentRemarks = udo.U_CurrentRemarks;
            fVal.U_Value = udo.U_Value;
            // Casting one enum type to another converts by underlying numeric value, not by member
            // name. This mapping and the reverse casts in the writers hold only while both
            // YesNoType enums give matching members the same numbers.
            fVal.U_Checked = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Checked);
            fVal.U_EmplID = udo.U_EmplID;

            this.UDFsToModel(udo, fVal);

            return fVal;
        }
        /// <summary>
        /// A value of zero is still a value. A model with U_MorEntry = 0 passes HasValue and writes
        /// 0, while a null U_MorEntry leaves the object's entry unchanged. Code and Name can be
        /// changed here too, which the Update methods of the other two serializers never do.
        /// </summary>
        public override IItemPropertyCheckList Update(IItemPropertyCheckList udo, Models.Models.ItemPropertyCheckList.ItemPropertyCheckList model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_OprCode != null)
                udo.U_OprCode = model.U_OprCode;
            if (model.U_RscCode != null)
                udo.U_RscCode = model.U_RscCode;
            if (model.U_PrpCode != null)
                udo.U_PrpCode = model.U_PrpCode;
            if (model.U_MorEntry.HasValue)
                udo.U_MorEntry = model.U_MorEntry.Value;
            if (model.U_RscLine.HasValue)
                udo.U_RscLine = model.U_RscLine.Value;
            if (model.U_WordCode != null)
                udo.U_WordCode = model.U_WordCode;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            if (model.U_CurrentWordCode != null)
                udo.U_CurrentWordCode = model.U_CurrentWordCode;
            if (model.U_CurrentRemarks != null)
                udo.U_CurrentRemarks = model.U_CurrentRemarks;
            // The model's U_Value is converted with an explicit double cast before being stored.
            if (model.U_Value.HasValue)
                udo.U_Value = (double)model.U_Value.Value;
            if (model.U_Checked.HasValue)
                udo.U_Checked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Checked.Value);
            if (model.U_EmplID.HasValue)
                udo.U_EmplID = model.U_EmplID.Value;

            // Unlike FillNew, FillNewExtended and every writer in the other two serializers, this
            // call omits the third argument, so the two-argument form of UDFsToUdo is what runs on
            // update.
            this.UDFsToUdo(udo, model);

            return udo;
        }
        /// <summary>
        /// No key field is forced here. If the model's Code is null, the new object keeps whatever
        /// Code it already had, as with every other field.
        /// </summary>
        public override IItemPropertyCheckList FillNew(IItemPropertyCheckList udo, Models.Models.ItemPropertyCheckList.ItemPropertyCheckList model)
        {
            
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_OprCode != null)
                udo.U_OprCode = model.U_OprCode;
            if (model.U_RscCode != null)
                udo.U_RscCode = model.U_RscCode;
            if (model.U_PrpCode != null)
                udo.U_PrpCode = model.U_PrpCode;
            if (model.U_MorEntry.HasValue)
                udo.U_MorEntry = model.U_MorEntry.Value;
            if (model.U_RscLine.HasValue)
                udo.U_RscLine = model.U_RscLine.Value;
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
            
            // Passes true, matching FillNewExtended and the writers of the other serializers.
            this.UDFsToUdo(udo, model, true);

            return udo;
        }
        /// <summary>
        /// The body matches FillNew line for line, with no indexer writes and no extra columns, so
        /// for this type the two methods give the same result.
        /// </summary>
        protected override IItemPropertyCheckList FillNewExtended(IItemPropertyCheckList udo, Models.Models.ItemPropertyCheckList.ItemPropertyCheckList model)
        {

        if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_OprCode != null)
                udo.U_OprCode = model.U_OprCode;
            if (model.U_RscCode != null)
                udo.U_RscCode = model.U_RscCode;
            if (model.U_PrpCode != null)
                udo.U_PrpCode = model.U_PrpCode;
            if (model.U_MorEntry.HasValue)
                udo.U_MorEntry = model.U_MorEntry.Value;
            if (model.U_RscLine.HasValue)
                udo.U_RscLine = model.U_RscLine.Value;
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
            
            this.UDFsToUdo(udo, model, true);

            return udo;
        }
    }
}
