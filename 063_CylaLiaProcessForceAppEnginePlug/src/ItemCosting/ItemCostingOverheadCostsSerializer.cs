/*
 * Converts one item-costing overhead cost line between the API bean behind
 * IItemCostingOverheadCosts and its plugin model. ToModel copies the warehouse, overhead code,
 * name, type, subtype, value and line number into a new model. Update, FillNew and FillNewExtended
 * patch a given bean with each model field that is not null and return that bean. The two overhead
 * enums are cast between the API and model enum types on both paths. Only FillNewExtended writes
 * the line number.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemCosting
{
    using Models = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemCosting;
    public class ItemCostingOverheadCostsSerializer
        : ProcessForceUdoChildBeanSerializer<Models.ItemCostingOverheadCosts,
            IItemCostingOverheadCosts>
    {
        #region implemented abstract members of ProcessForceUdoChildBeanSerializer

        /// <summary>
        /// Creates a new model, fills it from the bean, and then lets UDFsToModel add to that same
        /// model before it is returned.
        /// </summary>
        public override Models.ItemCostingOverheadCosts ToModel(IItemCostingOverheadCosts udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new Models.ItemCostingOverheadCosts();

            model.U_WhsCode = udoChild.U_WhsCode;
            model.U_OverheadTypeCode = udoChild.U_OverheadTypeCode;
            model.U_OverheadTypeName = udoChild.U_OverheadTypeName;
            // A cast between two different enum types converts by underlying number, not by member
            // name, so the API and model enums must keep matching numbers. A number with no member
            // in the target type is not rejected.
            model.U_OverheadType = (Enums.OverheadTypeItemCosting)udoChild.U_OverheadType;
            model.U_OverheadSubtype = (Enums.OverheadSubtype)udoChild.U_OverheadSubtype;
            model.U_Value = udoChild.U_Value;

            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);

            return model;
        }

        /// <summary>
        /// A model field left null keeps the bean's current value. For example, a model with only
        /// U_Value = 12.5 set changes just the value and leaves warehouse, codes and types as they
        /// were.
        /// </summary>
        public override IItemCostingOverheadCosts Update(IItemCostingOverheadCosts udoChild,
            Models.ItemCostingOverheadCosts model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;


            if (model.U_WhsCode is not null)
                udoChild.U_WhsCode = model.U_WhsCode;

            if (model.U_OverheadTypeCode is not null)
                udoChild.U_OverheadTypeCode = model.U_OverheadTypeCode;

            if (model.U_OverheadTypeName is not null)
                udoChild.U_OverheadTypeName = model.U_OverheadTypeName;

            // The nullable model enum is unwrapped and cast back to the API enum by number,
            // mirroring the casts in ToModel.
            if (model.U_OverheadType.HasValue)
                udoChild.U_OverheadType = (global::CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.OverheadType)(model.U_OverheadType.Value);

            if (model.U_OverheadSubtype.HasValue)
                udoChild.U_OverheadSubtype = (global::CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.OverheadSubtype)(model.U_OverheadSubtype.Value);

            if (model.U_Value.HasValue)
                udoChild.U_Value = model.U_Value.Value;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Uses the same fields and null rule as Update; U_LineNum is not written here.
        /// </summary>
        public override IItemCostingOverheadCosts FillNew(IItemCostingOverheadCosts udoChild,
            Models.ItemCostingOverheadCosts model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            if (model.U_WhsCode is not null)
                udoChild.U_WhsCode = model.U_WhsCode;

            if (model.U_OverheadTypeCode is not null)
                udoChild.U_OverheadTypeCode = model.U_OverheadTypeCode;

            if (model.U_OverheadTypeName is not null)
                udoChild.U_OverheadTypeName = model.U_OverheadTypeName;

            if (model.U_OverheadType.HasValue)
                udoChild.U_OverheadType = (global::CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.OverheadType)(model.U_OverheadType.Value);

            if (model.U_OverheadSubtype.HasValue)
                udoChild.U_OverheadSubtype = (global::CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.OverheadSubtype)(model.U_OverheadSubtype.Value);

            if (model.U_Value.HasValue)
                udoChild.U_Value = model.U_Value.Value;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Unlike FillNew, first writes U_LineNum through the string indexer without a null check.
        /// It then applies the same conditional writes and UDF step.
        /// </summary>
        protected override IItemCostingOverheadCosts FillNewExtended(IItemCostingOverheadCosts udoChild,
            Models.ItemCostingOverheadCosts model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            udoChild["U_LineNum"] = model.U_LineNum;

            if (model.U_WhsCode is not null)
                udoChild.U_WhsCode = model.U_WhsCode;

            if (model.U_OverheadTypeCode is not null)
                udoChild.U_OverheadTypeCode = model.U_OverheadTypeCode;

            if (model.U_OverheadTypeName is not null)
                udoChild.U_OverheadTypeName = model.U_OverheadTypeName;

            if (model.U_OverheadType.HasValue)
                udoChild.U_OverheadType = (global::CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.OverheadType)(model.U_OverheadType.Value);

            if (model.U_OverheadSubtype.HasValue)
                udoChild.U_OverheadSubtype = (global::CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.OverheadSubtype)(model.U_OverheadSubtype.Value);

            if (model.U_Value.HasValue)
                udoChild.U_Value = model.U_Value.Value;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        #endregion
    }
}
