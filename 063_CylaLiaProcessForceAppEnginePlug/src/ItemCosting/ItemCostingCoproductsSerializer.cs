/*
 * Maps co-product lines of an item costing document between the API child-bean interface and a
 * plain model class, in both directions. ToModel copies every listed field from the bean, line
 * number included, then lets the base class's UDFsToModel add user-defined fields. Update, FillNew
 * and FillNewExtended go the other way. They write a bean field only when the matching model
 * property is non-null, so a partial model leaves the rest of the bean as it was, and each ends
 * with UDFsToUdo. Only FillNewExtended writes the line number, through the string indexer, before
 * the other fields.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemCosting;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemCosting
{
    /// <summary>
    /// The two type arguments bind the base class to this model type and this bean interface, and
    /// the overrides below supply the per-field copying for co-product lines.
    /// </summary>
    public class ItemCostingCoproductsSerializer : ProcessForceUdoChildBeanSerializer<ItemCostingCoproducts, IItemCostingCoproducts>
    {
        public override ItemCostingCoproducts ToModel(IItemCostingCoproducts udoChild)
        {
            // The bean is viewed through the advanced child-bean interface, using an as cast, so
            // that its Parent can be read.
            var udoItemCosting = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
            var parent = udoItemCosting.Parent;

            var model = new ItemCostingCoproducts();
 
                // Every field is copied as is, with no null test, so the model mirrors the bean's
                // current values, including U_LineNum, which Update and FillNew never write back.
                model.U_Use = udoChild.U_Use;
            model.U_WhsCode = udoChild.U_WhsCode;
            model.U_SequenceNo = udoChild.U_SequenceNo;
            model.U_ItemCode = udoChild.U_ItemCode;
            model.U_Type = udoChild.U_Type;
            model.U_PriceList = udoChild.U_PriceList;
            model.U_WhenZero = udoChild.U_WhenZero;
            model.U_ItemCost = udoChild.U_ItemCost;
            model.U_ItemCostPrct = udoChild.U_ItemCostPrct;
            model.U_ItemCostPrctValue = udoChild.U_ItemCostPrctValue;
            model.U_RscCost = udoChild.U_RscCost;
            model.U_RscCostPrct = udoChild.U_RscCostPrct;
            model.U_RscCostPrctValue = udoChild.U_RscCostPrctValue;
            model.U_FixOH = udoChild.U_FixOH;
            model.U_FixOHPrct = udoChild.U_FixOHPrct;
            model.U_FixOHPrctValue = udoChild.U_FixOHPrctValue;
            model.U_VarOH = udoChild.U_VarOH;
            model.U_VarOHPrct = udoChild.U_VarOHPrct;
            model.U_VarOHPrctValue = udoChild.U_VarOHPrctValue;
            model.U_Remarks = udoChild.U_Remarks;model.U_LineNum = udoChild.U_LineNum;
            
                // User-defined fields are added by the base-class helper after the fixed fields,
                // onto the same model instance that is returned.
                UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Writes a model onto an existing bean, where a null property means keep the current
        /// value. For example, a model with U_ItemCost 12.5 and everything else null changes only
        /// U_ItemCost, to 12.5 as a double, before user-defined fields are applied. U_LineNum is
        /// never written here, so an update cannot renumber a line.
        /// </summary>
        public override IItemCostingCoproducts Update(IItemCostingCoproducts udoChild, ItemCostingCoproducts model)
        {
            var udoItemCosting = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
            var parent = udoItemCosting.Parent;

            // String fields are tested only for null, so an empty string from the model still
            // overwrites the bean value.
            if (model.U_Use != null) { udoChild.U_Use = model.U_Use; }
            if (model.U_WhsCode != null) { udoChild.U_WhsCode = model.U_WhsCode; }
            // Nullable numeric properties are unwrapped with Value only after the null test, so a
            // missing value never reaches the bean. U_SequenceNo is assigned without conversion.
            if (model.U_SequenceNo != null) { udoChild.U_SequenceNo = model.U_SequenceNo.Value;}
            if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
            if (model.U_Type != null) { udoChild.U_Type = model.U_Type; }
            if (model.U_PriceList != null) { udoChild.U_PriceList = model.U_PriceList; }
            // The cost, percentage and overhead values from here on are cast explicitly to double
            // before being assigned to the bean.
            if (model.U_WhenZero != null) { udoChild.U_WhenZero = (double)model.U_WhenZero.Value;}
            if (model.U_ItemCost != null) { udoChild.U_ItemCost = (double)model.U_ItemCost.Value;}
            if (model.U_ItemCostPrct != null) { udoChild.U_ItemCostPrct = (double)model.U_ItemCostPrct.Value;}
            if (model.U_ItemCostPrctValue != null) { udoChild.U_ItemCostPrctValue = (double)model.U_ItemCostPrctValue.Value;}
            if (model.U_RscCost != null) { udoChild.U_RscCost = (double)model.U_RscCost.Value;}
            if (model.U_RscCostPrct != null) { udoChild.U_RscCostPrct = (double)model.U_RscCostPrct.Value;}
            if (model.U_RscCostPrctValue != null) { udoChild.U_RscCostPrctValue = (double)model.U_RscCostPrctValue.Value;}
            if (model.U_FixOH != null) { udoChild.U_FixOH = (double)model.U_FixOH.Value;}
            if (model.U_FixOHPrct != null) { udoChild.U_FixOHPrct = (double)model.U_FixOHPrct.Value;}
            if (model.U_FixOHPrctValue != null) { udoChild.U_FixOHPrctValue = (double)model.U_FixOHPrctValue.Value;}
            if (model.U_VarOH != null) { udoChild.U_VarOH = (double)model.U_VarOH.Value;}
            if (model.U_VarOHPrct != null) { udoChild.U_VarOHPrct = (double)model.U_VarOHPrct.Value;}
            if (model.U_VarOHPrctValue != null) { udoChild.U_VarOHPrctValue = (double)model.U_VarOHPrctValue.Value;}
            if (model.U_Remarks != null) { udoChild.U_Remarks = model.U_Remarks; }
            // User-defined fields go last, through the base-class helper with the flag set to
            // true, the same call the other write methods make.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Fills a freshly created bean with the same null-skipping rules as Update. The two bodies
        /// match field for field, so a change to one field's mapping has to be repeated here, in
        /// Update and in FillNewExtended.
        /// </summary>
        public override IItemCostingCoproducts FillNew(IItemCostingCoproducts udoChild, ItemCostingCoproducts model)
        {
            var udoItemCosting = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
            var parent = udoItemCosting.Parent;

            if (model.U_Use != null) { udoChild.U_Use = model.U_Use; }
            if (model.U_WhsCode != null) { udoChild.U_WhsCode = model.U_WhsCode; }
            if (model.U_SequenceNo != null) { udoChild.U_SequenceNo = model.U_SequenceNo.Value;}
            if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
            if (model.U_Type != null) { udoChild.U_Type = model.U_Type; }
            if (model.U_PriceList != null) { udoChild.U_PriceList = model.U_PriceList; }
            if (model.U_WhenZero != null) { udoChild.U_WhenZero = (double)model.U_WhenZero.Value;}
            if (model.U_ItemCost != null) { udoChild.U_ItemCost = (double)model.U_ItemCost.Value;}
            if (model.U_ItemCostPrct != null) { udoChild.U_ItemCostPrct = (double)model.U_ItemCostPrct.Value;}
            if (model.U_ItemCostPrctValue != null) { udoChild.U_ItemCostPrctValue = (double)model.U_ItemCostPrctValue.Value;}
            if (model.U_RscCost != null) { udoChild.U_RscCost = (double)model.U_RscCost.Value;}
            if (model.U_RscCostPrct != null) { udoChild.U_RscCostPrct = (double)model.U_RscCostPrct.Value;}
            if (model.U_RscCostPrctValue != null) { udoChild.U_RscCostPrctValue = (double)model.U_RscCostPrctValue.Value;}
            if (model.U_FixOH != null) { udoChild.U_FixOH = (double)model.U_FixOH.Value;}
            if (model.U_FixOHPrct != null) { udoChild.U_FixOHPrct = (double)model.U_FixOHPrct.Value;}
            if (model.U_FixOHPrctValue != null) { udoChild.U_FixOHPrctValue = (double)model.U_FixOHPrctValue.Value;}
            if (model.U_VarOH != null) { udoChild.U_VarOH = (double)model.U_VarOH.Value;}
            if (model.U_VarOHPrct != null) { udoChild.U_VarOHPrct = (double)model.U_VarOHPrct.Value;}
            if (model.U_VarOHPrctValue != null) { udoChild.U_VarOHPrctValue = (double)model.U_VarOHPrctValue.Value;}
            if (model.U_Remarks != null) { udoChild.U_Remarks = model.U_Remarks; }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Protected override of a base-class member that does what FillNew does and also sets the
        /// line number.
        /// </summary>
        protected override IItemCostingCoproducts FillNewExtended(IItemCostingCoproducts udoChild, ItemCostingCoproducts model)
        {
            var udoItemCosting = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
            var parent = udoItemCosting.Parent;

            // U_LineNum is set through the string-keyed indexer rather than a typed property, with
            // no null test. Whatever line number the model carries, a default value included, is
            // therefore written before any other field.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_Use != null) { udoChild.U_Use = model.U_Use; }
            if (model.U_WhsCode != null) { udoChild.U_WhsCode = model.U_WhsCode; }
            if (model.U_SequenceNo != null) { udoChild.U_SequenceNo = model.U_SequenceNo.Value;}
            if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
            if (model.U_Type != null) { udoChild.U_Type = model.U_Type; }
            if (model.U_PriceList != null) { udoChild.U_PriceList = model.U_PriceList; }
            if (model.U_WhenZero != null) { udoChild.U_WhenZero = (double)model.U_WhenZero.Value;}
            if (model.U_ItemCost != null) { udoChild.U_ItemCost = (double)model.U_ItemCost.Value;}
            if (model.U_ItemCostPrct != null) { udoChild.U_ItemCostPrct = (double)model.U_ItemCostPrct.Value;}
            if (model.U_ItemCostPrctValue != null) { udoChild.U_ItemCostPrctValue = (double)model.U_ItemCostPrctValue.Value;}
            if (model.U_RscCost != null) { udoChild.U_RscCost = (double)model.U_RscCost.Value;}
            if (model.U_RscCostPrct != null) { udoChild.U_RscCostPrct = (double)model.U_RscCostPrct.Value;}
            if (model.U_RscCostPrctValue != null) { udoChild.U_RscCostPrctValue = (double)model.U_RscCostPrctValue.Value;}
            if (model.U_FixOH != null) { udoChild.U_FixOH = (double)model.U_FixOH.Value;}
            if (model.U_FixOHPrct != null) { udoChild.U_FixOHPrct = (double)model.U_FixOHPrct.Value;}
            if (model.U_FixOHPrctValue != null) { udoChild.U_FixOHPrctValue = (double)model.U_FixOHPrctValue.Value;}
            if (model.U_VarOH != null) { udoChild.U_VarOH = (double)model.U_VarOH.Value;}
            if (model.U_VarOHPrct != null) { udoChild.U_VarOHPrct = (double)model.U_VarOHPrct.Value;}
            if (model.U_VarOHPrctValue != null) { udoChild.U_VarOHPrctValue = (double)model.U_VarOHPrctValue.Value;}
            if (model.U_Remarks != null) { udoChild.U_Remarks = model.U_Remarks; }
            // As in FillNew, user-defined fields are applied only after every fixed field has been
            // set.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
