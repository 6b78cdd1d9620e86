/*
 * Converts the scrap rows of a manufacturing order between the API child row and the plugin model.
 * ToModel copies every column into the model, including results, lock flag and line number. Update
 * and FillNew run the same write path back into a row, copying a column only when the model
 * supplies it. Scrap type, origin and lock flag cross between the plugin and API enum types by
 * numeric value. User-defined fields travel with each conversion after the fixed columns.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    public class ManufacturingOrderScrapsSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderScraps, IManufacturingOrderScraps>
    {
        public ManufacturingOrderScrapsSerializer()
        {
        }

        /// <summary>
        /// Each value is taken from the row as is, so the model mirrors the row's current state,
        /// including U_Result, U_BatchResult and U_LineNum, which the write paths below never set.
        /// </summary>
        public override ManufacturingOrderScraps ToModel(IManufacturingOrderScraps udoChild)
        {
            var parentUDO = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;

            // U_Type and U_Origin are cast to nullable plugin enums, while U_Locked is cast to the
            // non-nullable YesNoType, so the model always carries a lock value.
            var model = new ManufacturingOrderScraps
            {
                U_Sequence = udoChild.U_Sequence,
                U_ItemCode = udoChild.U_ItemCode,
                U_Description = udoChild.U_Description,
                U_Revision = udoChild.U_Revision,
                U_Factor = udoChild.U_Factor,
                U_FactorDescription = udoChild.U_FactorDescription,
                U_Quantity = udoChild.U_Quantity,
                U_Result = udoChild.U_Result,
                U_BatchResult = udoChild.U_BatchResult,
                U_Formula = udoChild.U_Formula,
                U_InventoryUoM = udoChild.U_InventoryUoM,
                U_Type = (ScrapType?)udoChild.U_Type,
                U_IssueType = udoChild.U_IssueType,
                U_Remarks = udoChild.U_Remarks,
                U_BaseQty = udoChild.U_BaseQty,
                U_PlannedQty = udoChild.U_PlannedQty,
                U_ActualQty = udoChild.U_ActualQty,
                U_WhsCode = udoChild.U_WhsCode,
                U_Editable = udoChild.U_Editable,
                U_BaseLine = udoChild.U_BaseLine,
                U_OcrCode = udoChild.U_OcrCode,
                U_OcrCode2 = udoChild.U_OcrCode2,
                U_OcrCode3 = udoChild.U_OcrCode3,
                U_OcrCode4 = udoChild.U_OcrCode4,
                U_OcrCode5 = udoChild.U_OcrCode5,
                U_Project = udoChild.U_Project,
                U_Price = udoChild.U_Price,
                U_Locked = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoChild.U_Locked),
                U_Origin = (ItemOriginType?)udoChild.U_Origin,
                U_ItemCost = udoChild.U_ItemCost,
                U_FixedCost = udoChild.U_FixedCost,
                U_VariableCost = udoChild.U_VariableCost,
                U_ItemResources = udoChild.U_ItemResources,
                U_CostTotal = udoChild.U_CostTotal,
                U_Yield = udoChild.U_Yield,
                U_StartDate = udoChild.U_StartDate,
                U_EndDate = udoChild.U_EndDate,
                U_ActCost = udoChild.U_ActCost,
                U_BaseWIPLineNum = udoChild.U_BaseWIPLineNum,
                U_LineNum = udoChild.U_LineNum
            };

            // User-defined fields follow the fixed columns into the same model.
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Partial write: a column is set only when the model's value is non-null or has a value,
        /// so a model carrying just U_ActualQty changes only that column and leaves planned
        /// quantity, costs and dates as they are. U_Result, U_BatchResult, U_Locked and U_LineNum
        /// have no branch here, so the row keeps them whatever the model holds.
        /// </summary>
        public override IManufacturingOrderScraps Update(IManufacturingOrderScraps udoChild, ManufacturingOrderScraps model)
        {
            var parentUDO = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;

            // Numeric, date and enum fields are tested with HasValue; strings, U_Editable among
            // them, are tested against null, so an empty string is still written.
            if (model.U_Sequence.HasValue) udoChild.U_Sequence = model.U_Sequence.Value;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Description != null) udoChild.U_Description = model.U_Description;
            if (model.U_Revision != null) udoChild.U_Revision = model.U_Revision;
            if (model.U_Factor.HasValue) udoChild.U_Factor = model.U_Factor.Value;
            if (model.U_FactorDescription != null) udoChild.U_FactorDescription = model.U_FactorDescription;
            if (model.U_Quantity.HasValue) udoChild.U_Quantity = model.U_Quantity.Value;
            if (model.U_Formula != null) udoChild.U_Formula = model.U_Formula;
            if (model.U_InventoryUoM != null) udoChild.U_InventoryUoM = model.U_InventoryUoM;
            // The plugin ScrapType maps to the API ScrapType by numeric value, so the two enums
            // must keep matching members.
            if (model.U_Type.HasValue) udoChild.U_Type = (global::CylaLia.ProcessForce.API.Enumerators.ScrapType)(model.U_Type.Value);
            if (model.U_IssueType != null) udoChild.U_IssueType = model.U_IssueType;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_BaseQty.HasValue) udoChild.U_BaseQty = model.U_BaseQty.Value;
            if (model.U_PlannedQty.HasValue) udoChild.U_PlannedQty = model.U_PlannedQty.Value;
            if (model.U_ActualQty.HasValue) udoChild.U_ActualQty = model.U_ActualQty.Value;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_Editable != null) udoChild.U_Editable = model.U_Editable;
            if (model.U_BaseLine.HasValue) udoChild.U_BaseLine = model.U_BaseLine.Value;
            // The five U_OcrCode columns are copied independently, so a model can set U_OcrCode3
            // without touching the others.
            if (model.U_OcrCode != null) udoChild.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null) udoChild.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null) udoChild.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null) udoChild.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null) udoChild.U_OcrCode5 = model.U_OcrCode5;
            if (model.U_Project != null) udoChild.U_Project = model.U_Project;
            if (model.U_Price.HasValue) udoChild.U_Price = model.U_Price.Value;
            // U_Origin is cast to the plugin ItemOriginType and then to the API enum; the
            // conversion keeps the numeric value, not the name.
            if (model.U_Origin.HasValue) udoChild.U_Origin = (global::CylaLia.ProcessForce.API.Enumerators.ItemOriginType)((ItemOriginType)model.U_Origin.Value);
            // Cost columns are copied one by one; U_CostTotal is taken from the model as given,
            // not recomputed here from item, fixed and variable cost.
            if (model.U_ItemCost.HasValue) udoChild.U_ItemCost = model.U_ItemCost.Value;
            if (model.U_FixedCost.HasValue) udoChild.U_FixedCost = model.U_FixedCost.Value;
            if (model.U_VariableCost.HasValue) udoChild.U_VariableCost = model.U_VariableCost.Value;
            if (model.U_ItemResources.HasValue) udoChild.U_ItemResources = model.U_ItemResources.Value;
            if (model.U_CostTotal.HasValue) udoChild.U_CostTotal = model.U_CostTotal.Value;
            if (model.U_Yield.HasValue) udoChild.U_Yield = model.U_Yield.Value;
            // Start and end dates are written independently; nothing here checks their order.
            if (model.U_StartDate.HasValue) udoChild.U_StartDate = model.U_StartDate.Value;
            if (model.U_EndDate.HasValue) udoChild.U_EndDate = model.U_EndDate.Value;
            if (model.U_ActCost.HasValue) udoChild.U_ActCost = model.U_ActCost.Value;
            if (model.U_BaseWIPLineNum.HasValue) udoChild.U_BaseWIPLineNum = model.U_BaseWIPLineNum.Value;

            // User-defined fields are written last, after every fixed column.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Applies the same write rules as Update to a freshly added row, so any column the model
        /// leaves empty keeps the new row's initial value.
        /// </summary>
        public override IManufacturingOrderScraps FillNew(IManufacturingOrderScraps udoChild, ManufacturingOrderScraps model)
        {
            var parentUDO = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;

            // The guarded assignments match Update line for line, so both paths write the same set
            // of columns.
            if (model.U_Sequence.HasValue) udoChild.U_Sequence = model.U_Sequence.Value;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Description != null) udoChild.U_Description = model.U_Description;
            if (model.U_Revision != null) udoChild.U_Revision = model.U_Revision;
            if (model.U_Factor.HasValue) udoChild.U_Factor = model.U_Factor.Value;
            if (model.U_FactorDescription != null) udoChild.U_FactorDescription = model.U_FactorDescription;
            if (model.U_Quantity.HasValue) udoChild.U_Quantity = model.U_Quantity.Value;
            if (model.U_Formula != null) udoChild.U_Formula = model.U_Formula;
            if (model.U_InventoryUoM != null) udoChild.U_InventoryUoM = model.U_InventoryUoM;
            // Same numeric-value enum conversion as in Update.
            if (model.U_Type.HasValue) udoChild.U_Type = (global::CylaLia.ProcessForce.API.Enumerators.ScrapType)(model.U_Type.Value);
            if (model.U_IssueType != null) udoChild.U_IssueType = model.U_IssueType;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_BaseQty.HasValue) udoChild.U_BaseQty = model.U_BaseQty.Value;
            if (model.U_PlannedQty.HasValue) udoChild.U_PlannedQty = model.U_PlannedQty.Value;
            if (model.U_ActualQty.HasValue) udoChild.U_ActualQty = model.U_ActualQty.Value;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_Editable != null) udoChild.U_Editable = model.U_Editable;
            if (model.U_BaseLine.HasValue) udoChild.U_BaseLine = model.U_BaseLine.Value;
            if (model.U_OcrCode != null) udoChild.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null) udoChild.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null) udoChild.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null) udoChild.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null) udoChild.U_OcrCode5 = model.U_OcrCode5;
            if (model.U_Project != null) udoChild.U_Project = model.U_Project;
            if (model.U_Price.HasValue) udoChild.U_Price = model.U_Price.Value;
            // Origin goes through the same two casts as in Update, keeping its numeric value.
            if (model.U_Origin.HasValue) udoChild.U_Origin = (global::CylaLia.ProcessForce.API.Enumerators.ItemOriginType)((ItemOriginType)model.U_Origin.Value);
            if (model.U_ItemCost.HasValue) udoChild.U_ItemCost = model.U_ItemCost.Value;
            if (model.U_FixedCost.HasValue) udoChild.U_FixedCost = model.U_FixedCost.Value;
            if (model.U_VariableCost.HasValue) udoChild.U_VariableCost = model.U_VariableCost.Value;
            if (model.U_ItemResources.HasValue) udoChild.U_ItemResources = model.U_ItemResources.Value;
            if (model.U_CostTotal.HasValue) udoChild.U_CostTotal = model.U_CostTotal.Value;
            if (model.U_Yield.HasValue) udoChild.U_Yield = model.U_Yield.Value;
            if (model.U_StartDate.HasValue) udoChild.U_StartDate = model.U_StartDate.Value;
            if (model.U_EndDate.HasValue) udoChild.U_EndDate = model.U_EndDate.Value;
            if (model.U_ActCost.HasValue) udoChild.U_ActCost = model.U_ActCost.Value;
            if (model.U_BaseWIPLineNum.HasValue) udoChild.U_BaseWIPLineNum = model.U_BaseWIPLineNum.Value;

            // User-defined fields are copied after the fixed columns, as in Update.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
