/*
 * Maps reason child rows of an operation time recording adjustment between the document bean and
 * the plugin model. ToModel copies the reason type, code, remarks, quantity, line number and
 * user-defined fields into a new model. Update, FillNew and FillNewExtended write them back onto a
 * bean and link it to its parent through U_BaseLine. Writes skip model fields that are null, so a
 * partial model leaves the bean's existing values in place.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecordingAdjustment;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.OperationTimeRecordingAdjustment
{
    public class OperationTimeRecordingAdjustmentReasonsSerializer : ProcessForceUdoChildBeanSerializer<OperationTimeRecordingAdjustmentReasons, IOperationTimeRecordingAdjustmentReasons>
    {
        public override OperationTimeRecordingAdjustmentReasons ToModel(IOperationTimeRecordingAdjustmentReasons udoChild)
        {
            var parentObject = ((IAdvancedUDOChildBean)udoChild).Parent;
            var model = new OperationTimeRecordingAdjustmentReasons();
            model.U_ReasonType = udoChild.U_ReasonType;
            model.U_ReasonCode = udoChild.U_ReasonCode;
            model.U_Remarks = udoChild.U_Remarks;
            model.U_Qty = udoChild.U_Qty;
            // The line number is read through the generic IUDOChildBean interface, not the reasons
            // interface.
            model.U_LineNum = ((IUDOChildBean)udoChild).U_LineNum;
            // User-defined fields are copied last, onto the same model instance that is returned.
            UDFsToModel(udoChild, model);
            return model;
        }
        public override IOperationTimeRecordingAdjustmentReasons Update(IOperationTimeRecordingAdjustmentReasons udoChild, OperationTimeRecordingAdjustmentReasons model)
        {
            var parent = ((IAdvancedUDOChildBean)udoChild).Parent as IOperationTimeRecordingAdjustment;
            // U_BaseLine is always taken from the parent's Lines object, so the reason row follows
            // whatever line that object reports when this runs.
            udoChild.U_BaseLine = parent.Lines.U_LineNum;
            if (model.U_ReasonType != null)
                udoChild.U_ReasonType = model.U_ReasonType;
            if (model.U_ReasonCode != null)
                udoChild.U_ReasonCode = model.U_ReasonCode;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            // U_Qty is nullable on the model; null keeps the bean's quantity, otherwise the value
            // is unwrapped to double, so 2.5 is written as 2.5.
            if (model.U_Qty != null)
                udoChild.U_Qty = (double)model.U_Qty;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        public override IOperationTimeRecordingAdjustmentReasons FillNew(IOperationTimeRecordingAdjustmentReasons udoChild, OperationTimeRecordingAdjustmentReasons model)
        {
            var parent = ((IAdvancedUDOChildBean)udoChild).Parent as IOperationTimeRecordingAdjustment;
            // Same steps as Update: base line from the parent, non-null fields, then user-defined
            // fields.
            udoChild.U_BaseLine = parent.Lines.U_LineNum;
            if (model.U_ReasonType != null)
                udoChild.U_ReasonType = model.U_ReasonType;
            if (model.U_ReasonCode != null)
                udoChild.U_ReasonCode = model.U_ReasonCode;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            if (model.U_Qty != null)
                udoChild.U_Qty = (double)model.U_Qty;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        protected override IOperationTimeRecordingAdjustmentReasons FillNewExtended(IOperationTimeRecordingAdjustmentReasons udoChild, OperationTimeRecordingAdjustmentReasons model)
        {
            // Unlike FillNew, this variant also writes the model's U_LineNum through the bean's
            // indexer, before the other fields, so the new row takes the caller's line number.
            var parent = ((IAdvancedUDOChildBean)udoChild).Parent as IOperationTimeRecordingAdjustment;
            ((IUDOChildBean)udoChild)["U_LineNum"] = model.U_LineNum;
            udoChild.U_BaseLine = parent.Lines.U_LineNum;
            if (model.U_ReasonType != null)
                udoChild.U_ReasonType = model.U_ReasonType;
            if (model.U_ReasonCode != null)
                udoChild.U_ReasonCode = model.U_ReasonCode;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            if (model.U_Qty != null)
                udoChild.U_Qty = (double)model.U_Qty;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
