/*
 * Converts manufacturing order phantom lines between the ProcessForce API child-bean interface and
 * the plugin's model class. ToModel copies every typed field into a new model and then copies the
 * user-defined fields. Update and FillNew write only the model fields that hold a value, so absent
 * values leave the bean untouched. FillNewExtended follows the same rule but first forces
 * U_Result, U_BatchResult and U_LineNum onto the bean through its string indexer; the other two
 * writers skip these three fields.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    /// <summary>
    /// Uses the same base class and calling pattern as the items serializer, over a smaller field
    /// set and with an extra FillNewExtended override.
    /// </summary>
    public class ManufacturingOrderPhantomsSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderPhantoms, IManufacturingOrderPhantoms>
    {
        /// <summary>
        /// Builds a new model from the bean. U_Result, U_BatchResult and U_LineNum are read here,
        /// but only FillNewExtended writes them back.
        /// </summary>
        public override ManufacturingOrderPhantoms ToModel(IManufacturingOrderPhantoms udoChild)
        {
            // If udoChild does not implement IAdvancedUDOChildBean, the as yields null and reading
            // Parent throws NullReferenceException.
            var document = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder;
            var item = new ManufacturingOrderPhantoms();
            item.U_Sequence = udoChild.U_Sequence;
            item.U_ItemCode = udoChild.U_ItemCode;
            item.U_Description = udoChild.U_Description;
            item.U_Factor = udoChild.U_Factor;
            item.U_FactorDescription = udoChild.U_FactorDescription;
            item.U_Quantity = udoChild.U_Quantity;
            item.U_Result = udoChild.U_Result;
            item.U_BatchResult = udoChild.U_BatchResult;
            item.U_Formula = udoChild.U_Formula;
            item.U_InventoryUoM = udoChild.U_InventoryUoM;
            item.U_Type = udoChild.U_Type;
            item.U_IssueType = udoChild.U_IssueType;
            item.U_Remarks = udoChild.U_Remarks;
            item.U_ActualQty = udoChild.U_ActualQty;
            item.U_Editable = udoChild.U_Editable;
            item.U_Revision = udoChild.U_Revision;
            item.U_BaseLine = udoChild.U_BaseLine;
            // U_Origin is cast numerically from the API enum to the model's nullable enum, so the
            // mapping holds only while the two enums share underlying values.
            item.U_Origin = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ItemOriginType?)(udoChild.U_Origin);
            item.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, item);
            return item;
        }

        /// <summary>
        /// Performs a partial update in which only model fields that hold a value reach the bean.
        /// Unlike the items serializer, this one can write U_ActualQty.
        /// </summary>
        public override IManufacturingOrderPhantoms Update(IManufacturingOrderPhantoms udoChild, ManufacturingOrderPhantoms model)
        {
            var document = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder;
            if (model.U_Sequence.HasValue) { udoChild.U_Sequence = model.U_Sequence.Value; }
            if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
            if (model.U_Description != null) { udoChild.U_Description = model.U_Description; }
            if (model.U_Factor.HasValue) { udoChild.U_Factor = model.U_Factor.Value; }
            if (model.U_FactorDescription != null) { udoChild.U_FactorDescription = model.U_FactorDescription; }
            if (model.U_Quantity.HasValue) { udoChild.U_Quantity = model.U_Quantity.Value; }
            if (model.U_Formula != null) { udoChild.U_Formula = model.U_Formula; }
            if (model.U_InventoryUoM != null) { udoChild.U_InventoryUoM = model.U_InventoryUoM; }
            if (model.U_Type != null) { udoChild.U_Type = model.U_Type; }
            if (model.U_IssueType != null) { udoChild.U_IssueType = model.U_IssueType; }
            if (model.U_Remarks != null) { udoChild.U_Remarks = model.U_Remarks; }
            // For example, a model with U_ActualQty = 3 sets the bean's U_ActualQty to 3, while a
            // model with U_ActualQty left null leaves the bean's value unchanged.
            if (model.U_ActualQty.HasValue) { udoChild.U_ActualQty = model.U_ActualQty.Value; }
            if (model.U_Editable != null) { udoChild.U_Editable = model.U_Editable; }
            if (model.U_Revision != null) { udoChild.U_Revision = model.U_Revision; }
            if (model.U_BaseLine.HasValue) { udoChild.U_BaseLine = model.U_BaseLine.Value; }
            // The model enum is cast back to the API enum by its underlying number, and nothing
            // checks that a named member exists for it.
            if (model.U_Origin.HasValue) { udoChild.U_Origin = (global::CylaLia.ProcessForce.API.Enumerators.ItemOriginType)(model.U_Origin.Value); }
            // User-defined fields are written after all typed fields, with true as the third
            // argument, as in every writer here.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Has the same body as Update but is applied to a freshly created bean, so null model
        /// fields leave the bean's initial values in place.
        /// </summary>
        public override IManufacturingOrderPhantoms FillNew(IManufacturingOrderPhantoms udoChild, ManufacturingOrderPhantoms model)
        {
            var document = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder;
            if (model.U_Sequence.HasValue) { udoChild.U_Sequence = model.U_Sequence.Value; }
            if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
            if (model.U_Description != null) { udoChild.U_Description = model.U_Description; }
            if (model.U_Factor.HasValue) { udoChild.U_Factor = model.U_Factor.Value; }
            if (model.U_FactorDescription != null) { udoChild.U_FactorDescription = model.U_FactorDescription; }
            if (model.U_Quantity.HasValue) { udoChild.U_Quantity = model.U_Quantity.Value; }
            if (model.U_Formula != null) { udoChild.U_Formula = model.U_Formula; }
            if (model.U_InventoryUoM != null) { udoChild.U_InventoryUoM = model.U_InventoryUoM; }
            if (model.U_Type != null) { udoChild.U_Type = model.U_Type; }
            if (model.U_IssueType != null) { udoChild.U_IssueType = model.U_IssueType; }
            if (model.U_Remarks != null) { udoChild.U_Remarks = model.U_Remarks; }
            if (model.U_ActualQty.HasValue) { udoChild.U_ActualQty = model.U_ActualQty.Value; }
            if (model.U_Editable != null) { udoChild.U_Editable = model.U_Editable; }
            if (model.U_Revision != null) { udoChild.U_Revision = model.U_Revision; }
            if (model.U_BaseLine.HasValue) { udoChild.U_BaseLine = model.U_BaseLine.Value; }
            if (model.U_Origin.HasValue) { udoChild.U_Origin = (global::CylaLia.ProcessForce.API.Enumerators.ItemOriginType)(model.U_Origin.Value); }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// A variant of FillNew that also sets U_Result, U_BatchResult and U_LineNum, which FillNew
        /// and Update never write.
        /// </summary>
        protected override IManufacturingOrderPhantoms FillNewExtended(IManufacturingOrderPhantoms udoChild, ManufacturingOrderPhantoms model)
        {
            var document = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder;
            // These three fields go through the string-keyed indexer with no null check, so they
            // are written even when the model value is null, unlike every typed field below. They
            // are set first, before the typed fields and the user-defined fields.
            udoChild["U_Result"] = model.U_Result;
            udoChild["U_BatchResult"] = model.U_BatchResult;
            udoChild["U_LineNum"] = model.U_LineNum;
            // From here on, the body matches FillNew line for line, so a change to either field
            // list has to be repeated in the other to keep them aligned.
            if (model.U_Sequence.HasValue) { udoChild.U_Sequence = model.U_Sequence.Value; }
            if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
            if (model.U_Description != null) { udoChild.U_Description = model.U_Description; }
            if (model.U_Factor.HasValue) { udoChild.U_Factor = model.U_Factor.Value; }
            if (model.U_FactorDescription != null) { udoChild.U_FactorDescription = model.U_FactorDescription; }
            if (model.U_Quantity.HasValue) { udoChild.U_Quantity = model.U_Quantity.Value; }
            if (model.U_Formula != null) { udoChild.U_Formula = model.U_Formula; }
            if (model.U_InventoryUoM != null) { udoChild.U_InventoryUoM = model.U_InventoryUoM; }
            if (model.U_Type != null) { udoChild.U_Type = model.U_Type; }
            if (model.U_IssueType != null) { udoChild.U_IssueType = model.U_IssueType; }
            if (model.U_Remarks != null) { udoChild.U_Remarks = model.U_Remarks; }
            if (model.U_ActualQty.HasValue) { udoChild.U_ActualQty = model.U_ActualQty.Value; }
            if (model.U_Editable != null) { udoChild.U_Editable = model.U_Editable; }
            if (model.U_Revision != null) { udoChild.U_Revision = model.U_Revision; }
            if (model.U_BaseLine.HasValue) { udoChild.U_BaseLine = model.U_BaseLine.Value; }
            if (model.U_Origin.HasValue) { udoChild.U_Origin = (global::CylaLia.ProcessForce.API.Enumerators.ItemOriginType)(model.U_Origin.Value); }
            // User-defined fields come last, as in the other writers, so they are applied only
            // after every typed field and the three indexer writes.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
