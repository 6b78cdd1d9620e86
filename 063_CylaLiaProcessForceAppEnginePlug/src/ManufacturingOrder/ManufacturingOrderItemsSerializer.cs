/*
 * Converts manufacturing order item lines between the ProcessForce API child-bean interface and
 * the plugin's model class, in both directions. ToModel reads every typed field off the bean,
 * converts enum fields by numeric cast into the model's enum types, and then lets the base class
 * copy user-defined fields. Update and FillNew go the other way under one partial-write rule: a
 * model field is written only when it holds a value, so a null leaves the bean's field as it was.
 * Both then hand user-defined fields to the base class's UDFsToUdo and return the bean they were
 * given, not a copy.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    /// <summary>
    /// The type arguments pair the plugin model class with the ProcessForce child-bean interface.
    /// The base class supplies UDFsToModel and UDFsToUdo, and each method here calls one of them as
    /// its last step.
    /// </summary>
    public class ManufacturingOrderItemsSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderItems, IManufacturingOrderItems>
    {
        /// <summary>
        /// Builds a fresh model from the bean and copies every field unconditionally. This includes
        /// U_Result, U_BatchResult, U_BaseQty, U_ActualQty, U_Locked, U_ResidualQty and U_LineNum,
        /// which Update and FillNew in this class do not write back, so sending a model back
        /// through either method never changes them on the bean.
        /// </summary>
        public override ManufacturingOrderItems ToModel(IManufacturingOrderItems udoChild)
        {
            // The cast requires udoChild to also implement IAdvancedUDOChildBean. If it does not,
            // the as yields null and reading Parent throws NullReferenceException. If Parent is
            // not an IManufacturingOrder, document is simply null.
            var document = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder;
            var item = new ManufacturingOrderItems();
            item.U_Sequence = udoChild.U_Sequence;
            item.U_ItemCode = udoChild.U_ItemCode;
            item.U_Description = udoChild.U_Description;
            item.U_Revision = udoChild.U_Revision;
            item.U_Factor = udoChild.U_Factor;
            item.U_FactorDescription = udoChild.U_FactorDescription;
            item.U_Quantity = udoChild.U_Quantity;
            item.U_Result = udoChild.U_Result;
            item.U_BatchResult = udoChild.U_BatchResult;
            item.U_Formula = udoChild.U_Formula;
            item.U_InventoryUoM = udoChild.U_InventoryUoM;
            item.U_Type = udoChild.U_Type;
            item.U_ScrapPercentage = udoChild.U_ScrapPercentage;
            item.U_IssueType = udoChild.U_IssueType;
            item.U_Remarks = udoChild.U_Remarks;
            item.U_BaseQty = udoChild.U_BaseQty;
            item.U_PlannedQty = udoChild.U_PlannedQty;
            item.U_ActualQty = udoChild.U_ActualQty;
            item.U_WhsCode = udoChild.U_WhsCode;
            item.U_Editable = udoChild.U_Editable;
            item.U_BaseLine = udoChild.U_BaseLine;
            item.U_OcrCode = udoChild.U_OcrCode;
            item.U_OcrCode2 = udoChild.U_OcrCode2;
            item.U_OcrCode3 = udoChild.U_OcrCode3;
            item.U_OcrCode4 = udoChild.U_OcrCode4;
            item.U_OcrCode5 = udoChild.U_OcrCode5;
            item.U_Project = udoChild.U_Project;
            // Enum fields are converted by a numeric cast from the API enum to the model enum, so
            // the two enums must share underlying values. For example, an API member with
            // underlying value 1 becomes whichever model member has value 1, and a value with no
            // matching member is kept as a bare number rather than rejected.
            item.U_AcptLowerQty = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_AcptLowerQty);
            item.U_StartDate = udoChild.U_StartDate;
            item.U_EndDate = udoChild.U_EndDate;
            // U_Locked is cast to the non-nullable model enum, unlike U_AcptLowerQty and
            // U_SubRecepitItem, so the model always receives a concrete value for it.
            item.U_Locked = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoChild.U_Locked);
            item.U_ResidualQty = udoChild.U_ResidualQty;
            item.U_Origin = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ItemOriginType?)(udoChild.U_Origin);
            item.U_ItemCost = udoChild.U_ItemCost;
            item.U_FixedCost = udoChild.U_FixedCost;
            item.U_VariableCost = udoChild.U_VariableCost;
            item.U_ItemResources = udoChild.U_ItemResources;
            item.U_CostTotal = udoChild.U_CostTotal;
            item.U_SubRecepitItem = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_SubRecepitItem);
            item.U_BOMBaseCode = udoChild.U_BOMBaseCode;
            item.U_Yield = udoChild.U_Yield;
            item.U_ActCost = udoChild.U_ActCost;
            item.U_BinCode = udoChild.U_BinCode;
            item.U_BaseWIPLineNum = udoChild.U_BaseWIPLineNum;
            // U_LineNum is read here but has no matching write in Update or FillNew, so it only
            // flows from bean to model.
            item.U_LineNum = udoChild.U_LineNum;
            // User-defined fields are copied after the typed ones, into the same model instance
            // that is returned.
            UDFsToModel(udoChild, item);
            return item;
        }

        /// <summary>
        /// Writes the model onto an existing bean as a partial update. Each string field is written
        /// only when it is non-null, and each nullable value only when HasValue is true. For
        /// example, a model carrying just U_Quantity = 5 sets that one field and leaves every other
        /// typed field as it was. A field therefore cannot be cleared by sending null; a non-null
        /// value has to be sent.
        /// </summary>
        public override IManufacturingOrderItems Update(IManufacturingOrderItems udoChild, ManufacturingOrderItems model)
        {
            var document = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder;
            // Nullable values are unwrapped with .Value only after HasValue is checked, so no
            // InvalidOperationException can arise from these lines.
            if (model.U_Sequence.HasValue) { udoChild.U_Sequence = model.U_Sequence.Value; }
            if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
            if (model.U_Description != null) { udoChild.U_Description = model.U_Description; }
            if (model.U_Revision != null) { udoChild.U_Revision = model.U_Revision; }
            if (model.U_Factor.HasValue) { udoChild.U_Factor = model.U_Factor.Value; }
            if (model.U_FactorDescription != null) { udoChild.U_FactorDescription = model.U_FactorDescription; }
            if (model.U_Quantity.HasValue) { udoChild.U_Quantity = model.U_Quantity.Value; }
            if (model.U_Formula != null) { udoChild.U_Formula = model.U_Formula; }
            if (model.U_InventoryUoM != null) { udoChild.U_InventoryUoM = model.U_InventoryUoM; }
            if (model.U_Type != null) { udoChild.U_Type = model.U_Type; }
            if (model.U_ScrapPercentage.HasValue) { udoChild.U_ScrapPercentage = model.U_ScrapPercentage.Value; }
            if (model.U_IssueType != null) { udoChild.U_IssueType = model.U_IssueType; }
            if (model.U_Remarks != null) { udoChild.U_Remarks = model.U_Remarks; }
            if (model.U_PlannedQty.HasValue) { udoChild.U_PlannedQty = model.U_PlannedQty.Value; }
            if (model.U_WhsCode != null) { udoChild.U_WhsCode = model.U_WhsCode; }
            if (model.U_Editable != null) { udoChild.U_Editable = model.U_Editable; }
            if (model.U_BaseLine.HasValue) { udoChild.U_BaseLine = model.U_BaseLine.Value; }
            if (model.U_OcrCode != null) { udoChild.U_OcrCode = model.U_OcrCode; }
            if (model.U_OcrCode2 != null) { udoChild.U_OcrCode2 = model.U_OcrCode2; }
            if (model.U_OcrCode3 != null) { udoChild.U_OcrCode3 = model.U_OcrCode3; }
            if (model.U_OcrCode4 != null) { udoChild.U_OcrCode4 = model.U_OcrCode4; }
            if (model.U_OcrCode5 != null) { udoChild.U_OcrCode5 = model.U_OcrCode5; }
            if (model.U_Project != null) { udoChild.U_Project = model.U_Project; }
            // This is the reverse of the numeric enum cast in ToModel. The model enum value is
            // stored in the API enum with the same underlying number, and nothing checks that a
            // named member exists for it.
            if (model.U_AcptLowerQty.HasValue) { udoChild.U_AcptLowerQty = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_AcptLowerQty.Value); }
            if (model.U_StartDate.HasValue) { udoChild.U_StartDate = model.U_StartDate.Value; }
            if (model.U_EndDate.HasValue) { udoChild.U_EndDate = model.U_EndDate.Value; }
            if (model.U_Origin.HasValue) { udoChild.U_Origin = (global::CylaLia.ProcessForce.API.Enumerators.ItemOriginType)(model.U_Origin.Value); }
            if (model.U_ItemCost.HasValue) { udoChild.U_ItemCost = model.U_ItemCost.Value; }
            if (model.U_FixedCost.HasValue) { udoChild.U_FixedCost = model.U_FixedCost.Value; }
            if (model.U_VariableCost.HasValue) { udoChild.U_VariableCost = model.U_VariableCost.Value; }
            if (model.U_ItemResources.HasValue) { udoChild.U_ItemResources = model.U_ItemResources.Value; }
            if (model.U_CostTotal.HasValue) { udoChild.U_CostTotal = model.U_CostTotal.Value; }
            if (model.U_SubRecepitItem.HasValue) { udoChild.U_SubRecepitItem = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_SubRecepitItem.Value); }
            if (model.U_Yield.HasValue) { udoChild.U_Yield = model.U_Yield.Value; }
            if (model.U_ActCost.HasValue) { udoChild.U_ActCost = model.U_ActCost.Value; }
            if (model.U_BinCode != null) { udoChild.U_BinCode = model.U_BinCode; }
            // U_BaseWIPLineNum is written here, but U_LineNum is not, so the bean keeps whatever
            // U_LineNum it already has.
            if (model.U_BaseWIPLineNum.HasValue) { udoChild.U_BaseWIPLineNum = model.U_BaseWIPLineNum.Value; }
            // User-defined fields are applied last, after all typed fields; the third argument is
            // passed as true in every call in this class.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Fills a newly created bean with the same field set and the same null-skipping rules as
        /// Update. Fields the model leaves null keep whatever values the new bean starts with.
        /// </summary>
        public override IManufacturingOrderItems FillNew(IManufacturingOrderItems udoChild, ManufacturingOrderItems model)
        {
            var document = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder;
            // The field list mirrors Update line for line. Editing one list without the other
            // makes creation and update accept different fields.
            if (model.U_Sequence.HasValue) { udoChild.U_Sequence = model.U_Sequence.Value; }
            if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
            if (model.U_Description != null) { udoChild.U_Description = model.U_Description; }
            if (model.U_Revision != null) { udoChild.U_Revision = model.U_Revision; }
            if (model.U_Factor.HasValue) { udoChild.U_Factor = model.U_Factor.Value; }
            if (model.U_FactorDescription != null) { udoChild.U_FactorDescription = model.U_FactorDescription; }
            if (model.U_Quantity.HasValue) { udoChild.U_Quantity = model.U_Quantity.Value; }
            if (model.U_Formula != null) { udoChild.U_Formula = model.U_Formula; }
            if (model.U_InventoryUoM != null) { udoChild.U_InventoryUoM = model.U_InventoryUoM; }
            if (model.U_Type != null) { udoChild.U_Type = model.U_Type; }
            if (model.U_ScrapPercentage.HasValue) { udoChild.U_ScrapPercentage = model.U_ScrapPercentage.Value; }
            if (model.U_IssueType != null) { udoChild.U_IssueType = model.U_IssueType; }
            if (model.U_Remarks != null) { udoChild.U_Remarks = model.U_Remarks; }
            if (model.U_PlannedQty.HasValue) { udoChild.U_PlannedQty = model.U_PlannedQty.Value; }
            if (model.U_WhsCode != null) { udoChild.U_WhsCode = model.U_WhsCode; }
            if (model.U_Editable != null) { udoChild.U_Editable = model.U_Editable; }
            if (model.U_BaseLine.HasValue) { udoChild.U_BaseLine = model.U_BaseLine.Value; }
            if (model.U_OcrCode != null) { udoChild.U_OcrCode = model.U_OcrCode; }
            if (model.U_OcrCode2 != null) { udoChild.U_OcrCode2 = model.U_OcrCode2; }
            if (model.U_OcrCode3 != null) { udoChild.U_OcrCode3 = model.U_OcrCode3; }
            if (model.U_OcrCode4 != null) { udoChild.U_OcrCode4 = model.U_OcrCode4; }
            if (model.U_OcrCode5 != null) { udoChild.U_OcrCode5 = model.U_OcrCode5; }
            if (model.U_Project != null) { udoChild.U_Project = model.U_Project; }
            if (model.U_AcptLowerQty.HasValue) { udoChild.U_AcptLowerQty = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_AcptLowerQty.Value); }
            if (model.U_StartDate.HasValue) { udoChild.U_StartDate = model.U_StartDate.Value; }
            if (model.U_EndDate.HasValue) { udoChild.U_EndDate = model.U_EndDate.Value; }
            if (model.U_Origin.HasValue) { udoChild.U_Origin = (global::CylaLia.ProcessForce.API.Enumerators.ItemOriginType)(model.U_Origin.Value); }
            if (model.U_ItemCost.HasValue) { udoChild.U_ItemCost = model.U_ItemCost.Value; }
            if (model.U_FixedCost.HasValue) { udoChild.U_FixedCost = model.U_FixedCost.Value; }
            if (model.U_VariableCost.HasValue) { udoChild.U_VariableCost = model.U_VariableCost.Value; }
            if (model.U_ItemResources.HasValue) { udoChild.U_ItemResources = model.U_ItemResources.Value; }
            if (model.U_CostTotal.HasValue) { udoChild.U_CostTotal = model.U_CostTotal.Value; }
            if (model.U_SubRecepitItem.HasValue) { udoChild.U_SubRecepitItem = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_SubRecepitItem.Value); }
            if (model.U_Yield.HasValue) { udoChild.U_Yield = model.U_Yield.Value; }
            if (model.U_ActCost.HasValue) { udoChild.U_ActCost = model.U_ActCost.Value; }
            if (model.U_BinCode != null) { udoChild.U_BinCode = model.U_BinCode; }
            if (model.U_BaseWIPLineNum.HasValue) { udoChild.U_BaseWIPLineNum = model.U_BaseWIPLineNum.Value; }
            UDFsToUdo(udoChild, model, true);
            // Returns the same bean instance it was passed, now filled, rather than a new object.
            return udoChild;
        }
    }
}
