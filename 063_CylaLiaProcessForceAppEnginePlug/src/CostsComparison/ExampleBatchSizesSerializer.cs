using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Costing.CostsComparison;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CostsComparison;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.CostsComparison
{
    /// <summary>
    /// Maps one ExampleBatchSizes row between the stored child row and its web API model,
    /// field by field as the row and the model both name them.
    /// </summary>
    public class ExampleBatchSizesSerializer : ProcessForceUdoChildBeanSerializer<ExampleBatchSizes, IExampleBatchSizes>
    {
        /// <summary>
        /// Copies every field as it stands, with nulls passed through rather than skipped.
        /// User-defined fields are copied last, onto the same model.
        /// </summary>
        public override ExampleBatchSizes ToModel(IExampleBatchSizes udoChild)
        {
            var model = new ExampleBatchSizes();
            model.U_IsDefault = udoChild.U_IsDefault;
            model.U_BatchSize = udoChild.U_BatchSize;
            model.U_Description = udoChild.U_Description;
            model.U_TCMaterial = udoChild.U_TCMaterial;
            model.U_TCResources = udoChild.U_TCResources;
            model.U_TCFixOH = udoChild.U_TCFixOH;
            model.U_TCVarOH = udoChild.U_TCVarOH;
            model.U_TCTotal = udoChild.U_TCTotal;
            // U_LineNum only flows outward. ToModel reads it, but neither Update nor FillNew ever
            // sets it.
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Writes only the fields the model sets, so a partial model leaves the row's other values
        /// as they are; the line number stays the row's own.
        /// </summary>
        public override IExampleBatchSizes Update(IExampleBatchSizes udoChild, ExampleBatchSizes model)
        {
            if (model.U_IsDefault != null) udoChild.U_IsDefault = model.U_IsDefault;
            // Value-typed fields are unwrapped with .Value only after the null check passes.
            // U_IsDefault and U_Description are assigned directly as references.
            if (model.U_BatchSize != null) udoChild.U_BatchSize = model.U_BatchSize.Value;
            if (model.U_Description != null) udoChild.U_Description = model.U_Description;
            if (model.U_TCMaterial != null) udoChild.U_TCMaterial = model.U_TCMaterial.Value;
            if (model.U_TCResources != null) udoChild.U_TCResources = model.U_TCResources.Value;
            if (model.U_TCFixOH != null) udoChild.U_TCFixOH = model.U_TCFixOH.Value;
            if (model.U_TCVarOH != null) udoChild.U_TCVarOH = model.U_TCVarOH.Value;
            if (model.U_TCTotal != null) udoChild.U_TCTotal = model.U_TCTotal.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Follows the same rule as Update: a field the model leaves null keeps the new row's
        /// default value. U_LineNum is never written here.
        /// </summary>
        public override IExampleBatchSizes FillNew(IExampleBatchSizes udoChild, ExampleBatchSizes model)
        {
            if (model.U_IsDefault != null) udoChild.U_IsDefault = model.U_IsDefault;
            if (model.U_BatchSize != null) udoChild.U_BatchSize = model.U_BatchSize.Value;
            if (model.U_Description != null) udoChild.U_Description = model.U_Description;
            if (model.U_TCMaterial != null) udoChild.U_TCMaterial = model.U_TCMaterial.Value;
            if (model.U_TCResources != null) udoChild.U_TCResources = model.U_TCResources.Value;
            if (model.U_TCFixOH != null) udoChild.U_TCFixOH = model.U_TCFixOH.Value;
            if (model.U_TCVarOH != null) udoChild.U_TCVarOH = model.U_TCVarOH.Value;
            if (model.U_TCTotal != null) udoChild.U_TCTotal = model.U_TCTotal.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
