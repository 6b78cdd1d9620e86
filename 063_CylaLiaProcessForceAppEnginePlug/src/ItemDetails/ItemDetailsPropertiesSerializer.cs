/*
 * Copies data both ways between the API child object IItemDetailsProperties and the plugin model
 * ItemDetailsProperties. ToModel copies every column, including U_LineNum, and converts
 * U_Expression between the model's ConditionType and the API's ConditionType by numeric value.
 * Update, FillNew and FillNewExtended set a child column only when the model's value is non-null,
 * convert the range bounds to double and end with UDFsToUdo. Only FillNewExtended also writes
 * U_LineNum, first and unconditionally.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.API.Documents.ItemDetails;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemDetails
{
    
    /// <summary>
    /// Serializer class for UDO child bean ItemDetailsProperties.
    /// </summary>
    public class ItemDetailsPropertiesSerializer : ProcessForceUdoChildBeanSerializer<ItemDetailsProperties, IItemDetailsProperties>
    {
        
        /// <summary>
        /// Each call creates a new model. UDFsToModel runs after the fixed columns, so it receives
        /// a filled model.
        /// </summary>
        public override ItemDetailsProperties ToModel(IItemDetailsProperties udoChild)
        {
            var parentBean = (udoChild as IAdvancedUDOChildBean).Parent;
            
            // An enum cast keeps the underlying number. A child value of 2 becomes whichever model
            // ConditionType member has the value 2, or an unnamed value if none does, since C#
            // enum casts do not check range.
            var model = new ItemDetailsProperties
            {
                U_PrpCode =  udoChild.U_PrpCode,
                U_Expression =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoChild.U_Expression),
                U_RangeValueFrom =  udoChild.U_RangeValueFrom,
                U_RangeValueTo =  udoChild.U_RangeValueTo,
                U_WordCode =  udoChild.U_WordCode,
                U_Remarks =  udoChild.U_Remarks,
                U_LineNum = udoChild.U_LineNum,
            };
            UDFsToModel(udoChild, model);
            return model;
        }
        
        /// <summary>
        /// Only non-null model values overwrite the child. A null range bound, for example, leaves
        /// the stored bound unchanged rather than clearing it.
        /// </summary>
        public override IItemDetailsProperties Update(IItemDetailsProperties udoChild, ItemDetailsProperties model )
        {
            var parentBean = (udoChild as IAdvancedUDOChildBean).Parent;
            if(model.U_PrpCode != null) {
                udoChild.U_PrpCode = model.U_PrpCode;
            }
            if(model.U_Expression != null) {
                // This is the reverse cast, again by numeric value, so the two ConditionType enums
                // must keep matching numbers for a round trip through ToModel and back to return
                // the same member.
                udoChild.U_Expression =  (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_Expression.Value);
            }
            if(model.U_RangeValueFrom != null) {
                // The bound is unwrapped inside its null check and converted to the double the
                // child property takes. The two bounds are handled independently, so a model may
                // set only U_RangeValueTo.
                udoChild.U_RangeValueFrom =    (double) model.U_RangeValueFrom.Value;
            }
            if(model.U_RangeValueTo != null) {
                udoChild.U_RangeValueTo =    (double) model.U_RangeValueTo.Value;
            }
            if(model.U_WordCode != null) {
                udoChild.U_WordCode = model.U_WordCode;
            }
            if(model.U_Remarks != null) {
                udoChild.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Makes the same null-guarded writes as Update, for a child being filled for the first
        /// time. U_LineNum is not touched here.
        /// </summary>
        public override IItemDetailsProperties FillNew(IItemDetailsProperties udoChild, ItemDetailsProperties model) {
                        var parentBean = (udoChild as IAdvancedUDOChildBean).Parent;
if(model.U_PrpCode != null) {
                udoChild.U_PrpCode = model.U_PrpCode;
            }
            if(model.U_Expression != null) {
                udoChild.U_Expression =  (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_Expression.Value);
            }
            if(model.U_RangeValueFrom != null) {
                udoChild.U_RangeValueFrom =    (double) model.U_RangeValueFrom.Value;
            }
            if(model.U_RangeValueTo != null) {
                udoChild.U_RangeValueTo =    (double) model.U_RangeValueTo.Value;
            }
            if(model.U_WordCode != null) {
                udoChild.U_WordCode = model.U_WordCode;
            }
            if(model.U_Remarks != null) {
                udoChild.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override IItemDetailsProperties FillNewExtended(IItemDetailsProperties udoChild, ItemDetailsProperties model) {
                        var parentBean = (udoChild as IAdvancedUDOChildBean).Parent;
                                    // U_LineNum goes through the string indexer with no null check
                                    // and before the other columns, so it always reaches the
                                    // child.
                                    udoChild["U_LineNum"] = model.U_LineNum;            		if(model.U_PrpCode != null) {
                udoChild.U_PrpCode = model.U_PrpCode;
            }
            if(model.U_Expression != null) {
                udoChild.U_Expression =  (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_Expression.Value);
            }
            if(model.U_RangeValueFrom != null) {
                udoChild.U_RangeValueFrom =    (double) model.U_RangeValueFrom.Value;
            }
            if(model.U_RangeValueTo != null) {
                udoChild.U_RangeValueTo =    (double) model.U_RangeValueTo.Value;
            }
            if(model.U_WordCode != null) {
                udoChild.U_WordCode = model.U_WordCode;
            }
            if(model.U_Remarks != null) {
                udoChild.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
