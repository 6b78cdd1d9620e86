using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.OperationTimeRecording
{
    /// <summary>
    /// Maps one OperationTimeRecordingReasons row between the stored child row and its web API model,
    /// field by field as the row and the model both name them.
    /// </summary>
    public class OperationTimeRecordingReasonsSerializer : ProcessForceUdoChildBeanSerializer<OperationTimeRecordingReasons, IOperationTimeRecordingReasons>
    {
        public override OperationTimeRecordingReasons ToModel(IOperationTimeRecordingReasons udoChild)
        {
            var model = new OperationTimeRecordingReasons();
            model.U_ReasonType = udoChild.U_ReasonType;
            model.U_ReasonCode = udoChild.U_ReasonCode;
            model.U_Remarks = udoChild.U_Remarks;
            model.U_Qty = udoChild.U_Qty;
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Writes only the fields the model sets, so a partial model leaves the row's other values
        /// as they are; the line number stays the row's own.
        /// </summary>
        public override IOperationTimeRecordingReasons Update(IOperationTimeRecordingReasons udoChild, OperationTimeRecordingReasons model)
        {
            if (model.U_ReasonType != null) udoChild.U_ReasonType = model.U_ReasonType;
            if (model.U_ReasonCode != null) udoChild.U_ReasonCode = model.U_ReasonCode;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_Qty != null) udoChild.U_Qty = model.U_Qty.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        public override IOperationTimeRecordingReasons FillNew(IOperationTimeRecordingReasons udoChild, OperationTimeRecordingReasons model)
        {
            if (model.U_ReasonType != null) udoChild.U_ReasonType = model.U_ReasonType;
            if (model.U_ReasonCode != null) udoChild.U_ReasonCode = model.U_ReasonCode;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_Qty != null) udoChild.U_Qty = model.U_Qty.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
