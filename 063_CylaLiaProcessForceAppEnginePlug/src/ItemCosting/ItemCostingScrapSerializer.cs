/*
 * Converts item costing scrap child rows between the IItemCostingScrap bean and the plugin's
 * ItemCostingScrap model, in both directions. ToModel reads every fixed field from the bean into a
 * new model, then hands both to the base class's UDF step. Update, FillNew and FillNewExtended go
 * the other way. Each writes only the model fields that carry a value, so a null field leaves the
 * bean's current value in place. Each ends with the base class's UDF step and returns the bean it
 * was given. FillNewExtended differs from FillNew only in also writing the line number, through
 * the bean's string indexer.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemCosting;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemCosting
{
    /// <summary>
    /// Binds the generic base serializer to this model and bean pair, so every override below takes
    /// and returns exactly these two types.
    /// </summary>
    public class ItemCostingScrapSerializer : ProcessForceUdoChildBeanSerializer<ItemCostingScrap, IItemCostingScrap>
    {
        /// <summary>
        /// Builds a new model on each call. Numeric bean values are converted to the model's
        /// nullable types, so a model can later mean "not set" when it goes back through Update or
        /// one of the fill methods.
        /// </summary>
        public override ItemCostingScrap ToModel(IItemCostingScrap udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new ItemCostingScrap();

            model.U_Use = udoChild.U_Use;
            model.U_WhsCode = udoChild.U_WhsCode;
            // U_SequenceNo is the only field converted to int?; every other numeric field here
            // becomes double?.
            model.U_SequenceNo = (int?)udoChild.U_SequenceNo;
            model.U_ItemCode = udoChild.U_ItemCode;
            model.U_Type = udoChild.U_Type;
            model.U_PriceList = udoChild.U_PriceList;
            model.U_WhenZero = (double?)udoChild.U_WhenZero;
            model.U_ItemCost = (double?)udoChild.U_ItemCost;
            model.U_ItemCostPrct = (double?)udoChild.U_ItemCostPrct;
            model.U_ItemCostPrctValue = (double?)udoChild.U_ItemCostPrctValue;
            model.U_RscCost = (double?)udoChild.U_RscCost;
            model.U_RscCostPrct = (double?)udoChild.U_RscCostPrct;
            model.U_RscCostPrctValue = (double?)udoChild.U_RscCostPrctValue;
            model.U_FixOH = (double?)udoChild.U_FixOH;
            model.U_FixOHPrct = (double?)udoChild.U_FixOHPrct;
            model.U_FixOHPrctValue = (double?)udoChild.U_FixOHPrctValue;
            model.U_VarOH = (double?)udoChild.U_VarOH;
            model.U_VarOHPrct = (double?)udoChild.U_VarOHPrct;
            model.U_VarOHPrctValue = (double?)udoChild.U_VarOHPrctValue;
            model.U_Remarks = udoChild.U_Remarks;
            // U_LineNum is read here, but among the writing methods only FillNewExtended sets it.
            // A model passed back through Update or FillNew therefore leaves the bean's line
            // number as it was.
            model.U_LineNum = udoChild.U_LineNum;
            // User-defined fields are copied after the fixed ones, onto the same model instance
            // that is returned.
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Applies a partial update in place. String fields are written only when not null, and
        /// nullable numbers only when HasValue. For example, a model with U_ItemCost = 12.5 and
        /// every other field null changes only U_ItemCost on the bean. An empty string is not null,
        /// so an empty U_Remarks does overwrite existing remarks.
        /// </summary>
        public override IItemCostingScrap Update(IItemCostingScrap udoChild, ItemCostingScrap model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_Use != null)
                udoChild.U_Use = model.U_Use;
            if (model.U_WhsCode != null)
                udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_SequenceNo.HasValue)
                udoChild.U_SequenceNo = model.U_SequenceNo.Value;
            if (model.U_ItemCode != null)
                udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Type != null)
                udoChild.U_Type = model.U_Type;
            if (model.U_PriceList != null)
                udoChild.U_PriceList = model.U_PriceList;
            if (model.U_WhenZero.HasValue)
                udoChild.U_WhenZero = (double)model.U_WhenZero.Value;
            if (model.U_ItemCost.HasValue)
                udoChild.U_ItemCost = (double)model.U_ItemCost.Value;
            if (model.U_ItemCostPrct.HasValue)
                udoChild.U_ItemCostPrct = (double)model.U_ItemCostPrct.Value;
            if (model.U_ItemCostPrctValue.HasValue)
                udoChild.U_ItemCostPrctValue = (double)model.U_ItemCostPrctValue.Value;
            if (model.U_RscCost.HasValue)
                udoChild.U_RscCost = (double)model.U_RscCost.Value;
            if (model.U_RscCostPrct.HasValue)
                udoChild.U_RscCostPrct = (double)model.U_RscCostPrct.Value;
            if (model.U_RscCostPrctValue.HasValue)
                udoChild.U_RscCostPrctValue = (double)model.U_RscCostPrctValue.Value;
            if (model.U_FixOH.HasValue)
                udoChild.U_FixOH = (double)model.U_FixOH.Value;
            if (model.U_FixOHPrct.HasValue)
                udoChild.U_FixOHPrct = (double)model.U_FixOHPrct.Value;
            if (model.U_FixOHPrctValue.HasValue)
                udoChild.U_FixOHPrctValue = (double)model.U_FixOHPrctValue.Value;
            if (model.U_VarOH.HasValue)
                udoChild.U_VarOH = (double)model.U_VarOH.Value;
            if (model.U_VarOHPrct.HasValue)
                udoChild.U_VarOHPrct = (double)model.U_VarOHPrct.Value;
            if (model.U_VarOHPrctValue.HasValue)
                udoChild.U_VarOHPrctValue = (double)model.U_VarOHPrctValue.Value;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            // User-defined fields are written after all fixed fields, with the same true argument
            // used by both fill methods.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Fills a new bean by the same rules as Update: fields left null on the model keep
        /// whatever values the bean starts with. U_LineNum is not written here; FillNewExtended is
        /// the variant that sets it.
        /// </summary>
        public override IItemCostingScrap FillNew(IItemCostingScrap udoChild, ItemCostingScrap model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_Use != null) udoChild.U_Use = model.U_Use;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_SequenceNo.HasValue) udoChild.U_SequenceNo = model.U_SequenceNo.Value;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Type != null) udoChild.U_Type = model.U_Type;
            if (model.U_PriceList != null) udoChild.U_PriceList = model.U_PriceList;
            if (model.U_WhenZero.HasValue) udoChild.U_WhenZero = (double)model.U_WhenZero.Value;
            if (model.U_ItemCost.HasValue) udoChild.U_ItemCost = (double)model.U_ItemCost.Value;
            if (model.U_ItemCostPrct.HasValue) udoChild.U_ItemCostPrct = (double)model.U_ItemCostPrct.Value;
            if (model.U_ItemCostPrctValue.HasValue) udoChild.U_ItemCostPrctValue = (double)model.U_ItemCostPrctValue.Value;
            if (model.U_RscCost.HasValue) udoChild.U_RscCost = (double)model.U_RscCost.Value;
            if (model.U_RscCostPrct.HasValue) udoChild.U_RscCostPrct = (double)model.U_RscCostPrct.Value;
            if (model.U_RscCostPrctValue.HasValue) udoChild.U_RscCostPrctValue = (double)model.U_RscCostPrctValue.Value;
            if (model.U_FixOH.HasValue) udoChild.U_FixOH = (double)model.U_FixOH.Value;
            if (model.U_FixOHPrct.HasValue) udoChild.U_FixOHPrct = (double)model.U_FixOHPrct.Value;
            if (model.U_FixOHPrctValue.HasValue) udoChild.U_FixOHPrctValue = (double)model.U_FixOHPrctValue.Value;
            if (model.U_VarOH.HasValue) udoChild.U_VarOH = (double)model.U_VarOH.Value;
            if (model.U_VarOHPrct.HasValue) udoChild.U_VarOHPrct = (double)model.U_VarOHPrct.Value;
            if (model.U_VarOHPrctValue.HasValue) udoChild.U_VarOHPrctValue = (double)model.U_VarOHPrctValue.Value;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Same field rules as FillNew, plus the line number. The null and HasValue checks and the
        /// UDF step must stay in line with FillNew and Update if fields are added.
        /// </summary>
        protected override IItemCostingScrap FillNewExtended(IItemCostingScrap udoChild, ItemCostingScrap model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // This is written unconditionally and before any other field, so the model's U_LineNum
            // always reaches the bean, even when it holds its type's default. It goes through the
            // string-keyed indexer rather than a typed property.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_Use != null) udoChild.U_Use = model.U_Use;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_SequenceNo.HasValue) udoChild.U_SequenceNo = model.U_SequenceNo.Value;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Type != null) udoChild.U_Type = model.U_Type;
            if (model.U_PriceList != null) udoChild.U_PriceList = model.U_PriceList;
            if (model.U_WhenZero.HasValue) udoChild.U_WhenZero = (double)model.U_WhenZero.Value;
            if (model.U_ItemCost.HasValue) udoChild.U_ItemCost = (double)model.U_ItemCost.Value;
            if (model.U_ItemCostPrct.HasValue) udoChild.U_ItemCostPrct = (double)model.U_ItemCostPrct.Value;
            if (model.U_ItemCostPrctValue.HasValue) udoChild.U_ItemCostPrctValue = (double)model.U_ItemCostPrctValue.Value;
            if (model.U_RscCost.HasValue) udoChild.U_RscCost = (double)model.U_RscCost.Value;
            if (model.U_RscCostPrct.HasValue) udoChild.U_RscCostPrct = (double)model.U_RscCostPrct.Value;
            if (model.U_RscCostPrctValue.HasValue) udoChild.U_RscCostPrctValue = (double)model.U_RscCostPrctValue.Value;
            if (model.U_FixOH.HasValue) udoChild.U_FixOH = (double)model.U_FixOH.Value;
            if (model.U_FixOHPrct.HasValue) udoChild.U_FixOHPrct = (double)model.U_FixOHPrct.Value;
            if (model.U_FixOHPrctValue.HasValue) udoChild.U_FixOHPrctValue = (double)model.U_FixOHPrctValue.Value;
            if (model.U_VarOH.HasValue) udoChild.U_VarOH = (double)model.U_VarOH.Value;
            if (model.U_VarOHPrct.HasValue) udoChild.U_VarOHPrct = (double)model.U_VarOHPrct.Value;
            if (model.U_VarOHPrctValue.HasValue) udoChild.U_VarOHPrctValue = (double)model.U_VarOHPrctValue.Value;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            // As in the other writing methods, user-defined fields are applied last and the same
            // bean instance is returned.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
