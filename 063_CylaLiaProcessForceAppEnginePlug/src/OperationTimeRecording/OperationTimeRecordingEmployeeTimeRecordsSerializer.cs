/*
 * Converts employee time records between a plain model and the child rows of an operation time
 * recording document. ToModel reads the child's fields into a new model, then copies user-defined
 * fields. Update, FillNew and FillNewExtended write into a child row instead. Each of them takes
 * the base line from the parent header's Lines row, copies only the model fields that are set, and
 * then calls UDFsToUdo.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.OperationTimeRecording
{
    public class OperationTimeRecordingEmployeeTimeRecordsSerializer : ProcessForceUdoChildBeanSerializer<OperationTimeRecordingEmployeeTimeRecords, IOperationTimeRecordingEmployeeTimeRecords>
    {
        /// <summary>
        /// Copies every standard field straight across, including U_LineNum, so null checks are not
        /// needed in this direction. U_BaseLine is not read back into the model.
        /// </summary>
        public override OperationTimeRecordingEmployeeTimeRecords ToModel(IOperationTimeRecordingEmployeeTimeRecords udoChild)
        {
            var advancedUDOChildBean = udoChild as IAdvancedUDOChildBean;
            var uDOHeaderBean = advancedUDOChildBean.Parent;
            var operationTimeRecording = new OperationTimeRecordingEmployeeTimeRecords();
            operationTimeRecording.U_EmplID = udoChild.U_EmplID;
            operationTimeRecording.U_DateFrom = udoChild.U_DateFrom;
            operationTimeRecording.U_TimeFrom = udoChild.U_TimeFrom;
            operationTimeRecording.U_DateTo = udoChild.U_DateTo;
            operationTimeRecording.U_TimeTo = udoChild.U_TimeTo;
            operationTimeRecording.U_TeamCode = udoChild.U_TeamCode;
            operationTimeRecording.U_LineNum = udoChild.U_LineNum;

            this.UDFsToModel(udoChild, operationTimeRecording);

            return operationTimeRecording;
        }

        /// <summary>
        /// Acts as a partial update: each model field left null keeps the child row's existing
        /// value. U_LineNum is never written here, so the row keeps its line number.
        /// </summary>
        public override IOperationTimeRecordingEmployeeTimeRecords Update(IOperationTimeRecordingEmployeeTimeRecords udoChild, OperationTimeRecordingEmployeeTimeRecords model)
        {
            var advancedUDOChildBean = udoChild as IAdvancedUDOChildBean;
            var operationTimeRecordingHeader = advancedUDOChildBean.Parent as IOperationTimeRecording;

            // The base line comes from whichever Lines row the header exposes when this runs. The
            // caller must therefore position the header's Lines on the owning operation line
            // before calling, or the record links to the wrong line.
            udoChild.U_BaseLine = operationTimeRecordingHeader.Lines.U_LineNum;
            // The nullable model fields are unwrapped with .Value only after the null check.
            // U_TeamCode is assigned directly because it is a reference value.
            if (model.U_EmplID != null) udoChild.U_EmplID = model.U_EmplID.Value;
            if (model.U_DateFrom != null) udoChild.U_DateFrom = model.U_DateFrom.Value;
            if (model.U_TimeFrom != null) udoChild.U_TimeFrom = model.U_TimeFrom.Value;
            if (model.U_DateTo != null) udoChild.U_DateTo = model.U_DateTo.Value;
            if (model.U_TimeTo != null) udoChild.U_TimeTo = model.U_TimeTo.Value;
            if (model.U_TeamCode != null) udoChild.U_TeamCode = model.U_TeamCode;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
        
        /// <summary>
        /// Has the same body as Update, so a new row gets only the fields the model supplies. Its
        /// U_LineNum is not set here.
        /// </summary>
        public override IOperationTimeRecordingEmployeeTimeRecords FillNew(IOperationTimeRecordingEmployeeTimeRecords udoChild, OperationTimeRecordingEmployeeTimeRecords model)
        {
            var advancedUDOChildBean = udoChild as IAdvancedUDOChildBean;
            var operationTimeRecordingHeader = advancedUDOChildBean.Parent as IOperationTimeRecording;

            udoChild.U_BaseLine = operationTimeRecordingHeader.Lines.U_LineNum;
            if (model.U_EmplID != null) udoChild.U_EmplID = model.U_EmplID.Value;
            if (model.U_DateFrom != null) udoChild.U_DateFrom = model.U_DateFrom.Value;
            if (model.U_TimeFrom != null) udoChild.U_TimeFrom = model.U_TimeFrom.Value;
            if (model.U_DateTo != null) udoChild.U_DateTo = model.U_DateTo.Value;
            if (model.U_TimeTo != null) udoChild.U_TimeTo = model.U_TimeTo.Value;
            if (model.U_TeamCode != null) udoChild.U_TeamCode = model.U_TeamCode;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
        /// <summary>
        /// Unlike FillNew, this sets U_LineNum from the model before filling the other fields.
        /// </summary>
        protected override IOperationTimeRecordingEmployeeTimeRecords FillNewExtended(IOperationTimeRecordingEmployeeTimeRecords udoChild, OperationTimeRecordingEmployeeTimeRecords model)
        {
            var advancedUDOChildBean = udoChild as IAdvancedUDOChildBean;
            var operationTimeRecordingHeader = advancedUDOChildBean.Parent as IOperationTimeRecording;

            // U_LineNum is written through the string indexer, not a typed property. The model's
            // value is passed as it is, even when it is null.
            udoChild["U_LineNum"] = model.U_LineNum;

            udoChild.U_BaseLine = operationTimeRecordingHeader.Lines.U_LineNum;
            if (model.U_EmplID != null) udoChild.U_EmplID = model.U_EmplID.Value;
            if (model.U_DateFrom != null) udoChild.U_DateFrom = model.U_DateFrom.Value;
            if (model.U_TimeFrom != null) udoChild.U_TimeFrom = model.U_TimeFrom.Value;
            if (model.U_DateTo != null) udoChild.U_DateTo = model.U_DateTo.Value;
            if (model.U_TimeTo != null) udoChild.U_TimeTo = model.U_TimeTo.Value;
            if (model.U_TeamCode != null) udoChild.U_TeamCode = model.U_TeamCode;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
