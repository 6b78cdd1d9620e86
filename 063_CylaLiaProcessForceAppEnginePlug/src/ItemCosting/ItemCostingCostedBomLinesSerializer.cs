/*
 * Maps costed BOM line child rows of an item costing document between the API's child bean
 * interface and the plugin's model class, in both directions. ToModel reads every listed field
 * from a bean into a fresh model, adds the line number and then the user-defined fields. Update,
 * FillNew and FillNewExtended go the other way: they copy each non-null model value onto a bean
 * the caller supplies, then copy user-defined fields last, and return that same bean. The three
 * write methods share one field list and one null-skip rule. FillNewExtended alone also sets the
 * line number, through the bean's string indexer, before any other field.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemCosting
{
    /// <summary>
    /// Serializer for one child row type. The generic arguments tie the plugin model to the API
    /// bean interface, so the inherited UDFsToModel and UDFsToUdo helpers work on this pair.
    /// </summary>
    public class ItemCostingCostedBomLinesSerializer : ProcessForceUdoChildBeanSerializer<Models.Models.ItemCosting.ItemCostingCostedBomLines, IItemCostingCostedBomLines>
    {
        /// <summary>
        /// Builds a new model from a bean. Every named field is copied unconditionally, so the
        /// model shows whatever the bean holds, nulls and defaults included. Nothing is recomputed
        /// or validated here.
        /// </summary>
        public override Models.Models.ItemCosting.ItemCostingCostedBomLines ToModel(IItemCostingCostedBomLines udoChild)
        {
            // Parent is reached through the IAdvancedUDOChildBean view of the same object, typed
            // dynamic, so any member use on it is resolved only at run time.
            dynamic parent = ((IAdvancedUDOChildBean)udoChild).Parent;
            var model = new Models.Models.ItemCosting.ItemCostingCostedBomLines();
            {
                // Plain copies start here. The model keeps the bean's values as they are, with no
                // trimming, rounding or unit change.
                model.U_LineLevel = udoChild.U_LineLevel;
                // Converts between two distinct enum types by explicit cast. C# maps enums by
                // underlying numeric value, not by member name, so a bean value whose number is 3
                // becomes the model member numbered 3. If the numbering of the two enums drifts
                // apart, values map silently to the wrong member or to an unnamed number.
                model.U_LineType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CostedBomLineType?)(udoChild.U_LineType);
                // The identifier fields that follow (own, parent and parent BOM identifiers and
                // codes) are carried across unchanged. Any linking between rows that depends on
                // them is kept only as long as both sides hold matching values.
                model.U_Guid = udoChild.U_Guid;
                model.U_ParentGuid = udoChild.U_ParentGuid;
                model.U_ParentBomGuid = udoChild.U_ParentBomGuid;
                model.U_BomCode = udoChild.U_BomCode;
                model.U_ParentBomCode = udoChild.U_ParentBomCode;
                model.U_BomItemType = udoChild.U_BomItemType;
                // BOM, routing and operation line numbers and the sequence number are copied as
                // separate fields. This method does not check them against each other.
                model.U_BomLineNo = udoChild.U_BomLineNo;
                model.U_RtgLineNo = udoChild.U_RtgLineNo;
                model.U_OprLineNo = udoChild.U_OprLineNo;
                model.U_SequenceNo = udoChild.U_SequenceNo;
                model.U_ItemCode = udoChild.U_ItemCode;
                model.U_RtgCode = udoChild.U_RtgCode;
                model.U_OprCode = udoChild.U_OprCode;
                model.U_RscCode = udoChild.U_RscCode;
                model.U_RevCode = udoChild.U_RevCode;
                model.U_WhsCode = udoChild.U_WhsCode;
                // Quantity and resource time figures are copied as raw values. No unit conversion
                // takes place between U_RscTime, U_RscTimeInSec and U_InventoryUoM.
                model.U_QuantityEx = udoChild.U_QuantityEx;
                model.U_InventoryUoM = udoChild.U_InventoryUoM;
                model.U_RscTime = udoChild.U_RscTime;
                model.U_RscTimeInSec = udoChild.U_RscTimeInSec;
                model.U_RscTimeQty = udoChild.U_RscTimeQty;
                model.U_RscTimeRate = udoChild.U_RscTimeRate;
                model.U_CostingType = udoChild.U_CostingType;
                model.U_CostingPriceListId = udoChild.U_CostingPriceListId;
                // Cost figures come in four prefix groups of five fields each: material,
                // resources, fixed overhead, variable overhead and total. They are copied as
                // stored, so a total matches its parts only if the bean's row already does; for
                // example, parts of 10, 5, 2 and 1 are not summed into 18 here.
                model.U_ATLMaterialEx = udoChild.U_ATLMaterialEx;
                model.U_ATLResourcesEx = udoChild.U_ATLResourcesEx;
                model.U_ATLFixOHEx = udoChild.U_ATLFixOHEx;
                model.U_ATLVarOHEx = udoChild.U_ATLVarOHEx;
                model.U_ATLTotalEx = udoChild.U_ATLTotalEx;
                model.U_LLMaterialEx = udoChild.U_LLMaterialEx;
                model.U_LLResourcesEx = udoChild.U_LLResourcesEx;
                model.U_LLFixOHEx = udoChild.U_LLFixOHEx;
                model.U_LLVarOHEx = udoChild.U_LLVarOHEx;
                model.U_LLTotalEx = udoChild.U_LLTotalEx;
                model.U_CAMaterialEx = udoChild.U_CAMaterialEx;
                model.U_CAResourcesEx = udoChild.U_CAResourcesEx;
                model.U_CAFixOHEx = udoChild.U_CAFixOHEx;
                model.U_CAVarOHEx = udoChild.U_CAVarOHEx;
                model.U_CATotalEx = udoChild.U_CATotalEx;
                model.U_TCMaterialEx = udoChild.U_TCMaterialEx;
                model.U_TCResourcesEx = udoChild.U_TCResourcesEx;
                model.U_TCFixOHEx = udoChild.U_TCFixOHEx;
                model.U_TCVarOHEx = udoChild.U_TCVarOHEx;
                model.U_TCTotalEx = udoChild.U_TCTotalEx;
                // The line number is read through the IUDOChildBean view of the same object rather
                // than the typed interface used for the other fields.
                model.U_LineNum = ((IUDOChildBean) udoChild).U_LineNum;
                // User-defined fields are copied after all fixed fields, onto the same model
                // instance.
                UDFsToModel(udoChild, model);
            }
            return model;
        }

        /// <summary>
        /// Applies a model to an existing bean as a partial update. A null model property means
        /// "leave as is", so a model with only U_ItemCode set changes only the item code. It
        /// follows that no field can be cleared to null through this method. U_LineNum is never
        /// written here.
        /// </summary>
        public override IItemCostingCostedBomLines Update(IItemCostingCostedBomLines udoChild, Models.Models.ItemCosting.ItemCostingCostedBomLines model)
        {
            dynamic parent = ((IAdvancedUDOChildBean) udoChild).Parent;
            // For nullable value-type properties, the null check guards .Value, which would throw
            // InvalidOperationException on a null nullable.
            if (model.U_LineLevel != null)
            {
                udoChild.U_LineLevel = model.U_LineLevel.Value;
            }

            if (model.U_LineType != null)
            {
                // Reverse enum cast, again by underlying number. A model value with no matching
                // API member is still stored as that raw number.
                udoChild.U_LineType = (global::CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType)(model.U_LineType.Value);
            }

            // Fields assigned without .Value take the model's type directly. The null check is the
            // only guard, so an empty string would still be written over the existing value.
            if (model.U_Guid != null)
            {
                udoChild.U_Guid = model.U_Guid;
            }

            if (model.U_ParentGuid != null)
            {
                udoChild.U_ParentGuid = model.U_ParentGuid;
            }

            if (model.U_ParentBomGuid != null)
            {
                udoChild.U_ParentBomGuid = model.U_ParentBomGuid;
            }

            if (model.U_BomCode != null)
            {
                udoChild.U_BomCode = model.U_BomCode;
            }

            if (model.U_ParentBomCode != null)
            {
                udoChild.U_ParentBomCode = model.U_ParentBomCode;
            }

            if (model.U_BomItemType != null)
            {
                udoChild.U_BomItemType = model.U_BomItemType;
            }

            if (model.U_BomLineNo != null)
            {
                udoChild.U_BomLineNo = model.U_BomLineNo;
            }

            if (model.U_RtgLineNo != null)
            {
                udoChild.U_RtgLineNo = model.U_RtgLineNo;
            }

            if (model.U_OprLineNo != null)
            {
                udoChild.U_OprLineNo = model.U_OprLineNo;
            }

            if (model.U_SequenceNo != null)
            {
                udoChild.U_SequenceNo = model.U_SequenceNo;
            }

            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }

            if (model.U_RtgCode != null)
            {
                udoChild.U_RtgCode = model.U_RtgCode;
            }

            if (model.U_OprCode != null)
            {
                udoChild.U_OprCode = model.U_OprCode;
            }

            if (model.U_RscCode != null)
            {
                udoChild.U_RscCode = model.U_RscCode;
            }

            if (model.U_RevCode != null)
            {
                udoChild.U_RevCode = model.U_RevCode;
            }

            if (model.U_WhsCode != null)
            {
                udoChild.U_WhsCode = model.U_WhsCode;
            }

            // Quantity is unwrapped with .Value. A model value of 0 is not null, so it overwrites
            // the bean's quantity with zero.
            if (model.U_QuantityEx != null)
            {
                udoChild.U_QuantityEx = model.U_QuantityEx.Value;
            }

            if (model.U_InventoryUoM != null)
            {
                udoChild.U_InventoryUoM = model.U_InventoryUoM;
            }

            if (model.U_RscTime != null)
            {
                udoChild.U_RscTime = model.U_RscTime;
            }

            if (model.U_RscTimeInSec != null)
            {
                udoChild.U_RscTimeInSec = model.U_RscTimeInSec;
            }

            // U_RscTimeQty is unwrapped, while the neighbouring U_RscTime, U_RscTimeInSec and
            // U_RscTimeRate are assigned as they are. Keep these forms in step with the bean's
            // property types when changing them.
            if (model.U_RscTimeQty != null)
            {
                udoChild.U_RscTimeQty = model.U_RscTimeQty.Value;
            }

            if (model.U_RscTimeRate != null)
            {
                udoChild.U_RscTimeRate = model.U_RscTimeRate;
            }

            if (model.U_CostingType != null)
            {
                udoChild.U_CostingType = model.U_CostingType;
            }

            if (model.U_CostingPriceListId != null)
            {
                udoChild.U_CostingPriceListId = model.U_CostingPriceListId;
            }

            // Each cost field is checked on its own. Setting a total without its parts, or parts
            // without the total, leaves the other fields at their previous values.
            if (model.U_ATLMaterialEx != null)
            {
                udoChild.U_ATLMaterialEx = model.U_ATLMaterialEx.Value;
            }

            if (model.U_ATLResourcesEx != null)
            {
                udoChild.U_ATLResourcesEx = model.U_ATLResourcesEx.Value;
            }

            if (model.U_ATLFixOHEx != null)
            {
                udoChild.U_ATLFixOHEx = model.U_ATLFixOHEx.Value;
            }

            if (model.U_ATLVarOHEx != null)
            {
                udoChild.U_ATLVarOHEx = model.U_ATLVarOHEx.Value;
            }

            if (model.U_ATLTotalEx != null)
            {
                udoChild.U_ATLTotalEx = model.U_ATLTotalEx.Value;
            }

            if (model.U_LLMaterialEx != null)
            {
                udoChild.U_LLMaterialEx = model.U_LLMaterialEx.Value;
            }

            if (model.U_LLResourcesEx != null)
            {
                udoChild.U_LLResourcesEx = model.U_LLResourcesEx.Value;
            }

            if (model.U_LLFixOHEx != null)
            {
                udoChild.U_LLFixOHEx = model.U_LLFixOHEx.Value;
            }

            if (model.U_LLVarOHEx != null)
            {
                udoChild.U_LLVarOHEx = model.U_LLVarOHEx.Value;
            }

            if (model.U_LLTotalEx != null)
            {
                udoChild.U_LLTotalEx = model.U_LLTotalEx.Value;
            }

            if (model.U_CAMaterialEx != null)
            {
                udoChild.U_CAMaterialEx = model.U_CAMaterialEx.Value;
            }

            if (model.U_CAResourcesEx != null)
            {
                udoChild.U_CAResourcesEx = model.U_CAResourcesEx.Value;
            }

            if (model.U_CAFixOHEx != null)
            {
                udoChild.U_CAFixOHEx = model.U_CAFixOHEx.Value;
            }

            if (model.U_CAVarOHEx != null)
            {
                udoChild.U_CAVarOHEx = model.U_CAVarOHEx.Value;
            }

            if (model.U_CATotalEx != null)
            {
                udoChild.U_CATotalEx = model.U_CATotalEx.Value;
            }

            if (model.U_TCMaterialEx != null)
            {
                udoChild.U_TCMaterialEx = model.U_TCMaterialEx.Value;
            }

            if (model.U_TCResourcesEx != null)
            {
                udoChild.U_TCResourcesEx = model.U_TCResourcesEx.Value;
            }

            if (model.U_TCFixOHEx != null)
            {
                udoChild.U_TCFixOHEx = model.U_TCFixOHEx.Value;
            }

            if (model.U_TCVarOHEx != null)
            {
                udoChild.U_TCVarOHEx = model.U_TCVarOHEx.Value;
            }

            // The last fixed field. Any new model field must be added in each of the three write
            // methods as well as in ToModel, or it will round-trip only one way.
            if (model.U_TCTotalEx != null)
            {
                udoChild.U_TCTotalEx = model.U_TCTotalEx.Value;
            }

            // UDFsToUdo runs after all fixed fields. Whatever it writes to the bean is applied
            // last and wins over any earlier assignment to the same field.
            UDFsToUdo(udoChild, model, true);
            // The caller's bean is mutated in place and returned, so the result is the same
            // instance that was passed in.
            return udoChild;
        }
        /// <summary>
        /// Fills a freshly created bean from a model. The body matches Update field for field,
        /// including the null-skip rule, so fields left null keep whatever the new bean already
        /// holds. Like Update, it does not set U_LineNum.
        /// </summary>
        public override IItemCostingCostedBomLines FillNew(IItemCostingCostedBomLines udoChild, Models.Models.ItemCosting.ItemCostingCostedBomLines model)
        {
            dynamic parent = ((IAdvancedUDOChildBean) udoChild).Parent;
            if (model.U_LineLevel != null)
            {
                udoChild.U_LineLevel = model.U_LineLevel.Value;
            }

            // Same numeric enum cast as in Update; the null check keeps a missing line type from
            // being forced to the enum's zero member.
            if (model.U_LineType != null)
            {
                udoChild.U_LineType = (global::CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType)(model.U_LineType.Value);
            }

            if (model.U_Guid != null)
            {
                udoChild.U_Guid = model.U_Guid;
            }

            if (model.U_ParentGuid != null)
            {
                udoChild.U_ParentGuid = model.U_ParentGuid;
            }

            if (model.U_ParentBomGuid != null)
            {
                udoChild.U_ParentBomGuid = model.U_ParentBomGuid;
            }

            if (model.U_BomCode != null)
            {
                udoChild.U_BomCode = model.U_BomCode;
            }

            if (model.U_ParentBomCode != null)
            {
                udoChild.U_ParentBomCode = model.U_ParentBomCode;
            }

            if (model.U_BomItemType != null)
            {
                udoChild.U_BomItemType = model.U_BomItemType;
            }

            if (model.U_BomLineNo != null)
            {
                udoChild.U_BomLineNo = model.U_BomLineNo;
            }

            if (model.U_RtgLineNo != null)
            {
                udoChild.U_RtgLineNo = model.U_RtgLineNo;
            }

            if (model.U_OprLineNo != null)
            {
                udoChild.U_OprLineNo = model.U_OprLineNo;
            }

            if (model.U_SequenceNo != null)
            {
                udoChild.U_SequenceNo = model.U_SequenceNo;
            }

            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }

            if (model.U_RtgCode != null)
            {
                udoChild.U_RtgCode = model.U_RtgCode;
            }

            if (model.U_OprCode != null)
            {
                udoChild.U_OprCode = model.U_OprCode;
            }

            if (model.U_RscCode != null)
            {
                udoChild.U_RscCode = model.U_RscCode;
            }

            if (model.U_RevCode != null)
            {
                udoChild.U_RevCode = model.U_RevCode;
            }

            if (model.U_WhsCode != null)
            {
                udoChild.U_WhsCode = model.U_WhsCode;
            }

            // As in Update, zero quantities and zero costs are real values and get written; only
            // null is skipped.
            if (model.U_QuantityEx != null)
            {
                udoChild.U_QuantityEx = model.U_QuantityEx.Value;
            }

            if (model.U_InventoryUoM != null)
            {
                udoChild.U_InventoryUoM = model.U_InventoryUoM;
            }

            if (model.U_RscTime != null)
            {
                udoChild.U_RscTime = model.U_RscTime;
            }

            if (model.U_RscTimeInSec != null)
            {
                udoChild.U_RscTimeInSec = model.U_RscTimeInSec;
            }

            if (model.U_RscTimeQty != null)
            {
                udoChild.U_RscTimeQty = model.U_RscTimeQty.Value;
            }

            if (model.U_RscTimeRate != null)
            {
                udoChild.U_RscTimeRate = model.U_RscTimeRate;
            }

            if (model.U_CostingType != null)
            {
                udoChild.U_CostingType = model.U_CostingType;
            }

            if (model.U_CostingPriceListId != null)
            {
                udoChild.U_CostingPriceListId = model.U_CostingPriceListId;
            }

            // The twenty cost fields follow the same four-group, five-field layout, each guarded
            // and unwrapped separately.
            if (model.U_ATLMaterialEx != null)
            {
                udoChild.U_ATLMaterialEx = model.U_ATLMaterialEx.Value;
            }

            if (model.U_ATLResourcesEx != null)
            {
                udoChild.U_ATLResourcesEx = model.U_ATLResourcesEx.Value;
            }

            if (model.U_ATLFixOHEx != null)
            {
                udoChild.U_ATLFixOHEx = model.U_ATLFixOHEx.Value;
            }

            if (model.U_ATLVarOHEx != null)
            {
                udoChild.U_ATLVarOHEx = model.U_ATLVarOHEx.Value;
            }

            if (model.U_ATLTotalEx != null)
            {
                udoChild.U_ATLTotalEx = model.U_ATLTotalEx.Value;
            }

            if (model.U_LLMaterialEx != null)
            {
                udoChild.U_LLMaterialEx = model.U_LLMaterialEx.Value;
            }

            if (model.U_LLResourcesEx != null)
            {
                udoChild.U_LLResourcesEx = model.U_LLResourcesEx.Value;
            }

            if (model.U_LLFixOHEx != null)
            {
                udoChild.U_LLFixOHEx = model.U_LLFixOHEx.Value;
            }

            if (model.U_LLVarOHEx != null)
            {
                udoChild.U_LLVarOHEx = model.U_LLVarOHEx.Value;
            }

            if (model.U_LLTotalEx != null)
            {
                udoChild.U_LLTotalEx = model.U_LLTotalEx.Value;
            }

            if (model.U_CAMaterialEx != null)
            {
                udoChild.U_CAMaterialEx = model.U_CAMaterialEx.Value;
            }

            if (model.U_CAResourcesEx != null)
            {
                udoChild.U_CAResourcesEx = model.U_CAResourcesEx.Value;
            }

            if (model.U_CAFixOHEx != null)
            {
                udoChild.U_CAFixOHEx = model.U_CAFixOHEx.Value;
            }

            if (model.U_CAVarOHEx != null)
            {
                udoChild.U_CAVarOHEx = model.U_CAVarOHEx.Value;
            }

            if (model.U_CATotalEx != null)
            {
                udoChild.U_CATotalEx = model.U_CATotalEx.Value;
            }

            if (model.U_TCMaterialEx != null)
            {
                udoChild.U_TCMaterialEx = model.U_TCMaterialEx.Value;
            }

            if (model.U_TCResourcesEx != null)
            {
                udoChild.U_TCResourcesEx = model.U_TCResourcesEx.Value;
            }

            if (model.U_TCFixOHEx != null)
            {
                udoChild.U_TCFixOHEx = model.U_TCFixOHEx.Value;
            }

            if (model.U_TCVarOHEx != null)
            {
                udoChild.U_TCVarOHEx = model.U_TCVarOHEx.Value;
            }

            if (model.U_TCTotalEx != null)
            {
                udoChild.U_TCTotalEx = model.U_TCTotalEx.Value;
            }

            // User-defined fields again go last, so they are applied over anything the fixed-field
            // block set.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        /// <summary>
        /// Protected variant of FillNew. Before any typed field, it writes U_LineNum through the
        /// IUDOChildBean string indexer, without a null check, so the model's line number reaches
        /// the bean even when it is null. The rest of the body is the same null-skip copy as
        /// FillNew.
        /// </summary>
        protected override IItemCostingCostedBomLines FillNewExtended(IItemCostingCostedBomLines udoChild, Models.Models.ItemCosting.ItemCostingCostedBomLines model)
        {
            dynamic parent = ((IAdvancedUDOChildBean) udoChild).Parent;
            ((IUDOChildBean) udoChild)["U_LineNum"] = model.U_LineNum;
            // From here on, the field handling is identical to FillNew. Any change to the shared
            // field list must be repeated here.
            if (model.U_LineLevel != null)
            {
                udoChild.U_LineLevel = model.U_LineLevel.Value;
            }

            if (model.U_LineType != null)
            {
                udoChild.U_LineType = (global::CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType)(model.U_LineType.Value);
            }

            if (model.U_Guid != null)
            {
                udoChild.U_Guid = model.U_Guid;
            }

            if (model.U_ParentGuid != null)
            {
                udoChild.U_ParentGuid = model.U_ParentGuid;
            }

            if (model.U_ParentBomGuid != null)
            {
                udoChild.U_ParentBomGuid = model.U_ParentBomGuid;
            }

            if (model.U_BomCode != null)
            {
                udoChild.U_BomCode = model.U_BomCode;
            }

            if (model.U_ParentBomCode != null)
            {
                udoChild.U_ParentBomCode = model.U_ParentBomCode;
            }

            if (model.U_BomItemType != null)
            {
                udoChild.U_BomItemType = model.U_BomItemType;
            }

            if (model.U_BomLineNo != null)
            {
                udoChild.U_BomLineNo = model.U_BomLineNo;
            }

            if (model.U_RtgLineNo != null)
            {
                udoChild.U_RtgLineNo = model.U_RtgLineNo;
            }

            if (model.U_OprLineNo != null)
            {
                udoChild.U_OprLineNo = model.U_OprLineNo;
            }

            if (model.U_SequenceNo != null)
            {
                udoChild.U_SequenceNo = model.U_SequenceNo;
            }

            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }

            if (model.U_RtgCode != null)
            {
                udoChild.U_RtgCode = model.U_RtgCode;
            }

            if (model.U_OprCode != null)
            {
                udoChild.U_OprCode = model.U_OprCode;
            }

            if (model.U_RscCode != null)
            {
                udoChild.U_RscCode = model.U_RscCode;
            }

            if (model.U_RevCode != null)
            {
                udoChild.U_RevCode = model.U_RevCode;
            }

            if (model.U_WhsCode != null)
            {
                udoChild.U_WhsCode = model.U_WhsCode;
            }

            // Quantity is handled as in the other write methods: 0 is written, null leaves the
            // bean's value untouched.
            if (model.U_QuantityEx != null)
            {
                udoChild.U_QuantityEx = model.U_QuantityEx.Value;
            }

            if (model.U_InventoryUoM != null)
            {
                udoChild.U_InventoryUoM = model.U_InventoryUoM;
            }

            if (model.U_RscTime != null)
            {
                udoChild.U_RscTime = model.U_RscTime;
            }

            if (model.U_RscTimeInSec != null)
            {
                udoChild.U_RscTimeInSec = model.U_RscTimeInSec;
            }

            if (model.U_RscTimeQty != null)
            {
                udoChild.U_RscTimeQty = model.U_RscTimeQty.Value;
            }

            if (model.U_RscTimeRate != null)
            {
                udoChild.U_RscTimeRate = model.U_RscTimeRate;
            }

            if (model.U_CostingType != null)
            {
                udoChild.U_CostingType = model.U_CostingType;
            }

            if (model.U_CostingPriceListId != null)
            {
                udoChild.U_CostingPriceListId = model.U_CostingPriceListId;
            }

            if (model.U_ATLMaterialEx != null)
            {
                udoChild.U_ATLMaterialEx = model.U_ATLMaterialEx.Value;
            }

            if (model.U_ATLResourcesEx != null)
            {
                udoChild.U_ATLResourcesEx = model.U_ATLResourcesEx.Value;
            }

            if (model.U_ATLFixOHEx != null)
            {
                udoChild.U_ATLFixOHEx = model.U_ATLFixOHEx.Value;
            }

            if (model.U_ATLVarOHEx != null)
            {
                udoChild.U_ATLVarOHEx = model.U_ATLVarOHEx.Value;
            }

            if (model.U_ATLTotalEx != null)
            {
                udoChild.U_ATLTotalEx = model.U_ATLTotalEx.Value;
            }

            // The cost groups are copied group by group. Nothing checks that the four totals agree
            // with their own parts.
            if (model.U_LLMaterialEx != null)
            {
                udoChild.U_LLMaterialEx = model.U_LLMaterialEx.Value;
            }

            if (model.U_LLResourcesEx != null)
            {
                udoChild.U_LLResourcesEx = model.U_LLResourcesEx.Value;
            }

            if (model.U_LLFixOHEx != null)
            {
                udoChild.U_LLFixOHEx = model.U_LLFixOHEx.Value;
            }

            if (model.U_LLVarOHEx != null)
            {
                udoChild.U_LLVarOHEx = model.U_LLVarOHEx.Value;
            }

            if (model.U_LLTotalEx != null)
            {
                udoChild.U_LLTotalEx = model.U_LLTotalEx.Value;
            }

            if (model.U_CAMaterialEx != null)
            {
                udoChild.U_CAMaterialEx = model.U_CAMaterialEx.Value;
            }

            if (model.U_CAResourcesEx != null)
            {
                udoChild.U_CAResourcesEx = model.U_CAResourcesEx.Value;
            }

            if (model.U_CAFixOHEx != null)
            {
                udoChild.U_CAFixOHEx = model.U_CAFixOHEx.Value;
            }

            if (model.U_CAVarOHEx != null)
            {
                udoChild.U_CAVarOHEx = model.U_CAVarOHEx.Value;
            }

            if (model.U_CATotalEx != null)
            {
                udoChild.U_CATotalEx = model.U_CATotalEx.Value;
            }

            if (model.U_TCMaterialEx != null)
            {
                udoChild.U_TCMaterialEx = model.U_TCMaterialEx.Value;
            }

            if (model.U_TCResourcesEx != null)
            {
                udoChild.U_TCResourcesEx = model.U_TCResourcesEx.Value;
            }

            if (model.U_TCFixOHEx != null)
            {
                udoChild.U_TCFixOHEx = model.U_TCFixOHEx.Value;
            }

            if (model.U_TCVarOHEx != null)
            {
                udoChild.U_TCVarOHEx = model.U_TCVarOHEx.Value;
            }

            // The final fixed field, written before user-defined fields, as in the other two write
            // methods.
            if (model.U_TCTotalEx != null)
            {
                udoChild.U_TCTotalEx = model.U_TCTotalEx.Value;
            }

            // Runs last, so user-defined values are applied on top of the line number and the
            // typed fields set above.
            UDFsToUdo(udoChild, model, true);
            // Returns the same bean instance the caller passed in, now filled.
            return udoChild;
        }
    }
}
