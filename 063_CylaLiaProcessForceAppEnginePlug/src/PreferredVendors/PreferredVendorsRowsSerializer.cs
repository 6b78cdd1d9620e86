/*
 * Maps single preferred-vendor rows between the API's child row object and the plugin's row model.
 * ToModel reads a row out, converting the yes/no flag between the API and model enum types and
 * taking the percentage and dates as plain values. Update, FillNew and FillNewExtended write a
 * model onto an existing child row. The write methods skip any null or valueless model property,
 * so only supplied values change. FillNewExtended alone also sets the line number, writing it
 * through the string indexer.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PreferredVendors;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PreferredVendors
{
    public class PreferredVendorsRowsSerializer : ProcessForceUdoChildBeanSerializer<PreferredVendorsRows, IPreferredVendorsRows>
    {
        public override PreferredVendorsRows ToModel(IPreferredVendorsRows udoChild)
        {
            // The child is cast with as to IAdvancedUDOChildBean to reach its parent bean, so a
            // row object that does not implement that interface yields null and the Parent access
            // throws.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            var model = new PreferredVendorsRows()
            {
                U_ItemCode = udoChild.U_ItemCode,
                U_VendorCode = udoChild.U_VendorCode,
                U_IsDefault = (Enums.YesNoType)(udoChild.U_IsDefault),
                U_Percentage = (double)(udoChild.U_Percentage),
                U_StartDate = (DateTime)(udoChild.U_StartDate),
                U_EndDate = (DateTime)(udoChild.U_EndDate),
                U_LineNum = udoChild.U_LineNum 
            };
            UDFsToModel(udoChild, model);
            return model;
        }

        public override IPreferredVendorsRows Update(IPreferredVendorsRows udoChild, PreferredVendorsRows model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            if (model.U_ItemCode != null)
              udoChild.U_ItemCode = model.U_ItemCode;            
            if (model.U_VendorCode != null)
              udoChild.U_VendorCode = model.U_VendorCode;            
            // Nullable model fields use HasValue rather than a null check; the flag is cast back
            // to the API enum by number, the reverse of ToModel.
            if (model.U_IsDefault.HasValue)
              udoChild.U_IsDefault = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsDefault.Value);            
            if (model.U_Percentage.HasValue)
              udoChild.U_Percentage = (double)model.U_Percentage.Value;            
            if (model.U_StartDate.HasValue)
              udoChild.U_StartDate = (DateTime)model.U_StartDate.Value;            
            if (model.U_EndDate.HasValue)
              udoChild.U_EndDate = (DateTime)model.U_EndDate.Value;            
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        public override IPreferredVendorsRows FillNew(IPreferredVendorsRows udoChild, PreferredVendorsRows model)
        {
            // Same field rules as Update; unlike FillNewExtended, the line number is not set here.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            if (model.U_ItemCode != null)
              udoChild.U_ItemCode = model.U_ItemCode;            
            if (model.U_VendorCode != null)
              udoChild.U_VendorCode = model.U_VendorCode;            
            if (model.U_IsDefault.HasValue)
              udoChild.U_IsDefault = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsDefault.Value);            
            if (model.U_Percentage.HasValue)
              udoChild.U_Percentage = (double)model.U_Percentage.Value;            
            if (model.U_StartDate.HasValue)
              udoChild.U_StartDate = (DateTime)model.U_StartDate.Value;            
            if (model.U_EndDate.HasValue)
              udoChild.U_EndDate = (DateTime)model.U_EndDate.Value;            
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override IPreferredVendorsRows FillNewExtended(IPreferredVendorsRows udoChild, PreferredVendorsRows model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            // The line number is written unconditionally through the indexer, so the model's value
            // always replaces the row's; Update and FillNew leave the line number alone.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_ItemCode != null)
              udoChild.U_ItemCode = model.U_ItemCode;            
            if (model.U_VendorCode != null)
              udoChild.U_VendorCode = model.U_VendorCode;            
            if (model.U_IsDefault.HasValue)
              udoChild.U_IsDefault = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsDefault.Value);            
            if (model.U_Percentage.HasValue)
              udoChild.U_Percentage = (double)model.U_Percentage.Value;            
            if (model.U_StartDate.HasValue)
              udoChild.U_StartDate = (DateTime)model.U_StartDate.Value;            
            if (model.U_EndDate.HasValue)
              udoChild.U_EndDate = (DateTime)model.U_EndDate.Value;            
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
