/*
 * Converts one rolled-cost precision line between the API bean behind
 * IItemCostingRolledCostPrecision and its plugin model. Besides U_Use, U_RtgCode and U_WhsCode,
 * the line holds twenty fields in four prefixed groups (ATL, LL, CA, TC), each with Material,
 * Resources, FixOH, VarOH and Total. ToModel copies all of them plus the line number into a new
 * model. Update, FillNew and FillNewExtended copy every model field that is not null onto a given
 * bean and return that bean. Of the writers, only FillNewExtended sets U_LineNum.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemCosting
{
    using Models = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemCosting;
    /// <summary>
    /// ToModel and the three writers each list the fields by hand, so adding a field means touching
    /// all four methods.
    /// </summary>
    public class ItemCostingRolledCostPrecisionSerializer
        : ProcessForceUdoChildBeanSerializer<Models.ItemCostingRolledCostPrecision,
            IItemCostingRolledCostPrecision>
    {
        #region implemented abstract members of ProcessForceUdoChildBeanSerializer

        /// <summary>
        /// Copies the three key fields and all twenty prefixed figures, the Total fields included,
        /// then U_LineNum. It then lets UDFsToModel fill the same model before returning it.
        /// </summary>
        public override Models.ItemCostingRolledCostPrecision ToModel(IItemCostingRolledCostPrecision udoChild)
        {
            // The as-cast needs udoChild to implement IAdvancedUDOChildBean. If it does not, the
            // cast yields null and reading Parent throws before the model is built.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new Models.ItemCostingRolledCostPrecision();

            model.U_Use = udoChild.U_Use;
            model.U_RtgCode = udoChild.U_RtgCode;
            model.U_WhsCode = udoChild.U_WhsCode;
            model.U_ATLMaterial = udoChild.U_ATLMaterial;
            model.U_ATLResources = udoChild.U_ATLResources;
            model.U_ATLFixOH = udoChild.U_ATLFixOH;
            model.U_ATLVarOH = udoChild.U_ATLVarOH;
            model.U_ATLTotal = udoChild.U_ATLTotal;
            model.U_LLMaterial = udoChild.U_LLMaterial;
            model.U_LLResources = udoChild.U_LLResources;
            model.U_LLFixOH = udoChild.U_LLFixOH;
            model.U_LLVarOH = udoChild.U_LLVarOH;
            model.U_LLTotal = udoChild.U_LLTotal;
            model.U_CAMaterial = udoChild.U_CAMaterial;
            model.U_CAResources = udoChild.U_CAResources;
            model.U_CAFixOH = udoChild.U_CAFixOH;
            model.U_CAVarOH = udoChild.U_CAVarOH;
            model.U_CATotal = udoChild.U_CATotal;
            model.U_TCMaterial = udoChild.U_TCMaterial;
            model.U_TCResources = udoChild.U_TCResources;
            model.U_TCFixOH = udoChild.U_TCFixOH;
            model.U_TCVarOH = udoChild.U_TCVarOH;
            model.U_TCTotal = udoChild.U_TCTotal;

            // The line number is read here but written back only by FillNewExtended. A model
            // passed back through Update therefore leaves the bean's existing line number as it
            // is.
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);

            return model;
        }

        /// <summary>
        /// All twenty-three fields follow one rule: each is written only when the model's value is
        /// not null. A partial model therefore patches just the fields it carries.
        /// </summary>
        public override IItemCostingRolledCostPrecision Update(IItemCostingRolledCostPrecision udoChild,
            Models.ItemCostingRolledCostPrecision model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;


            // The check is for null only, so any other value, zero or an empty string included,
            // overwrites the bean's field.
            if (model.U_Use is not null)
                udoChild.U_Use = model.U_Use;

            if (model.U_RtgCode is not null)
                udoChild.U_RtgCode = model.U_RtgCode;

            if (model.U_WhsCode is not null)
                udoChild.U_WhsCode = model.U_WhsCode;

            // For example, a model with only U_ATLMaterial = 4.5 and U_ATLTotal = 9 set updates
            // those two figures. The other three ATL fields and the LL, CA and TC groups keep
            // their current values, and nothing here recomputes U_ATLTotal from its parts.
            if (model.U_ATLMaterial is not null)
                udoChild.U_ATLMaterial = model.U_ATLMaterial;

            if (model.U_ATLResources is not null)
                udoChild.U_ATLResources = model.U_ATLResources;

            if (model.U_ATLFixOH is not null)
                udoChild.U_ATLFixOH = model.U_ATLFixOH;

            if (model.U_ATLVarOH is not null)
                udoChild.U_ATLVarOH = model.U_ATLVarOH;

            // In the costing details serializer, U_Total is written only through FillNewExtended.
            // Here each Total field is written by all three writers under the same null rule.
            if (model.U_ATLTotal is not null)
                udoChild.U_ATLTotal = model.U_ATLTotal;

            if (model.U_LLMaterial is not null)
                udoChild.U_LLMaterial = model.U_LLMaterial;

            if (model.U_LLResources is not null)
                udoChild.U_LLResources = model.U_LLResources;

            if (model.U_LLFixOH is not null)
                udoChild.U_LLFixOH = model.U_LLFixOH;

            if (model.U_LLVarOH is not null)
                udoChild.U_LLVarOH = model.U_LLVarOH;

            if (model.U_LLTotal is not null)
                udoChild.U_LLTotal = model.U_LLTotal;

            if (model.U_CAMaterial is not null)
                udoChild.U_CAMaterial = model.U_CAMaterial;

            if (model.U_CAResources is not null)
                udoChild.U_CAResources = model.U_CAResources;

            if (model.U_CAFixOH is not null)
                udoChild.U_CAFixOH = model.U_CAFixOH;

            if (model.U_CAVarOH is not null)
                udoChild.U_CAVarOH = model.U_CAVarOH;

            if (model.U_CATotal is not null)
                udoChild.U_CATotal = model.U_CATotal;

            if (model.U_TCMaterial is not null)
                udoChild.U_TCMaterial = model.U_TCMaterial;

            if (model.U_TCResources is not null)
                udoChild.U_TCResources = model.U_TCResources;

            if (model.U_TCFixOH is not null)
                udoChild.U_TCFixOH = model.U_TCFixOH;

            if (model.U_TCVarOH is not null)
                udoChild.U_TCVarOH = model.U_TCVarOH;

            if (model.U_TCTotal is not null)
                udoChild.U_TCTotal = model.U_TCTotal;

            // Runs after every named field is set, passing true as its third argument, in each of
            // the three writers.
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Writes the same twenty-three fields under the same null rule as Update; a bean filled
        /// here gets no line number.
        /// </summary>
        public override IItemCostingRolledCostPrecision FillNew(IItemCostingRolledCostPrecision udoChild,
            Models.ItemCostingRolledCostPrecision model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            if (model.U_Use is not null)
                udoChild.U_Use = model.U_Use;

            if (model.U_RtgCode is not null)
                udoChild.U_RtgCode = model.U_RtgCode;

            if (model.U_WhsCode is not null)
                udoChild.U_WhsCode = model.U_WhsCode;

            if (model.U_ATLMaterial is not null)
                udoChild.U_ATLMaterial = model.U_ATLMaterial;

            if (model.U_ATLResources is not null)
                udoChild.U_ATLResources = model.U_ATLResources;

            if (model.U_ATLFixOH is not null)
                udoChild.U_ATLFixOH = model.U_ATLFixOH;

            if (model.U_ATLVarOH is not null)
                udoChild.U_ATLVarOH = model.U_ATLVarOH;

            if (model.U_ATLTotal is not null)
                udoChild.U_ATLTotal = model.U_ATLTotal;

            if (model.U_LLMaterial is not null)
                udoChild.U_LLMaterial = model.U_LLMaterial;

            if (model.U_LLResources is not null)
                udoChild.U_LLResources = model.U_LLResources;

            if (model.U_LLFixOH is not null)
                udoChild.U_LLFixOH = model.U_LLFixOH;

            if (model.U_LLVarOH is not null)
                udoChild.U_LLVarOH = model.U_LLVarOH;

            if (model.U_LLTotal is not null)
                udoChild.U_LLTotal = model.U_LLTotal;

            if (model.U_CAMaterial is not null)
                udoChild.U_CAMaterial = model.U_CAMaterial;

            if (model.U_CAResources is not null)
                udoChild.U_CAResources = model.U_CAResources;

            if (model.U_CAFixOH is not null)
                udoChild.U_CAFixOH = model.U_CAFixOH;

            if (model.U_CAVarOH is not null)
                udoChild.U_CAVarOH = model.U_CAVarOH;

            if (model.U_CATotal is not null)
                udoChild.U_CATotal = model.U_CATotal;

            if (model.U_TCMaterial is not null)
                udoChild.U_TCMaterial = model.U_TCMaterial;

            if (model.U_TCResources is not null)
                udoChild.U_TCResources = model.U_TCResources;

            if (model.U_TCFixOH is not null)
                udoChild.U_TCFixOH = model.U_TCFixOH;

            if (model.U_TCVarOH is not null)
                udoChild.U_TCVarOH = model.U_TCVarOH;

            if (model.U_TCTotal is not null)
                udoChild.U_TCTotal = model.U_TCTotal;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Adds one step before FillNew's logic: U_LineNum is written through the string indexer,
        /// keyed by the property's own name.
        /// </summary>
        protected override IItemCostingRolledCostPrecision FillNewExtended(IItemCostingRolledCostPrecision udoChild,
            Models.ItemCostingRolledCostPrecision model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            // This write has no null check, so whatever the model holds for U_LineNum reaches the
            // bean. The twenty-three writes that follow are all conditional.
            udoChild["U_LineNum"] = model.U_LineNum;

            if (model.U_Use is not null)
                udoChild.U_Use = model.U_Use;

            if (model.U_RtgCode is not null)
                udoChild.U_RtgCode = model.U_RtgCode;

            if (model.U_WhsCode is not null)
                udoChild.U_WhsCode = model.U_WhsCode;

            if (model.U_ATLMaterial is not null)
                udoChild.U_ATLMaterial = model.U_ATLMaterial;

            if (model.U_ATLResources is not null)
                udoChild.U_ATLResources = model.U_ATLResources;

            if (model.U_ATLFixOH is not null)
                udoChild.U_ATLFixOH = model.U_ATLFixOH;

            if (model.U_ATLVarOH is not null)
                udoChild.U_ATLVarOH = model.U_ATLVarOH;

            if (model.U_ATLTotal is not null)
                udoChild.U_ATLTotal = model.U_ATLTotal;

            if (model.U_LLMaterial is not null)
                udoChild.U_LLMaterial = model.U_LLMaterial;

            if (model.U_LLResources is not null)
                udoChild.U_LLResources = model.U_LLResources;

            if (model.U_LLFixOH is not null)
                udoChild.U_LLFixOH = model.U_LLFixOH;

            if (model.U_LLVarOH is not null)
                udoChild.U_LLVarOH = model.U_LLVarOH;

            if (model.U_LLTotal is not null)
                udoChild.U_LLTotal = model.U_LLTotal;

            if (model.U_CAMaterial is not null)
                udoChild.U_CAMaterial = model.U_CAMaterial;

            if (model.U_CAResources is not null)
                udoChild.U_CAResources = model.U_CAResources;

            if (model.U_CAFixOH is not null)
                udoChild.U_CAFixOH = model.U_CAFixOH;

            if (model.U_CAVarOH is not null)
                udoChild.U_CAVarOH = model.U_CAVarOH;

            if (model.U_CATotal is not null)
                udoChild.U_CATotal = model.U_CATotal;

            if (model.U_TCMaterial is not null)
                udoChild.U_TCMaterial = model.U_TCMaterial;

            if (model.U_TCResources is not null)
                udoChild.U_TCResources = model.U_TCResources;

            if (model.U_TCFixOH is not null)
                udoChild.U_TCFixOH = model.U_TCFixOH;

            if (model.U_TCVarOH is not null)
                udoChild.U_TCVarOH = model.U_TCVarOH;

            if (model.U_TCTotal is not null)
                udoChild.U_TCTotal = model.U_TCTotal;

            // The UDF step comes last here, as in the other writers, after every named field has
            // been set.
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        #endregion
    }
}
