/*
 * Maps serial number lines of a quality control test between the child object
 * IQualityControlTestSerialNumbers and the plugin's QualityControlTestSerialNumbers model, using
 * ProcessForceUdoChildBeanSerializer. Every method first reads the parent bean through
 * IAdvancedUDOChildBean. ToModel copies the system and serial fields and then calls UDFsToModel.
 * Update and FillNew write back only the non-null serial fields. FillNewExtended additionally sets
 * Object, LogInst and U_LineNum by key before doing the same.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.QualityControlTest2
{
    public class QualityControlTestSerialNumbersSerializer : ProcessForceUdoChildBeanSerializer<QualityControlTestSerialNumbers, IQualityControlTestSerialNumbers>
    {
        public override QualityControlTestSerialNumbers ToModel(IQualityControlTestSerialNumbers udoChild)
        {
            // The as-cast yields null when udoChild does not implement IAdvancedUDOChildBean.
            // Reading .Parent then throws NullReferenceException before any field is touched, so
            // every child passed in must implement that interface.
            var parentBean = (udoChild as IAdvancedUDOChildBean).Parent;
            // Object, LogInst and U_LineNum are read here, but among the write paths only
            // FillNewExtended sets them.
            var result = new QualityControlTestSerialNumbers
            {
                Object = udoChild.Object,
                LogInst = udoChild.LogInst,
                U_QcTestNo = udoChild.U_QcTestNo,
                U_SysNumber = udoChild.U_SysNumber,
                U_BatchId = udoChild.U_BatchId,
                U_SuppSerial = udoChild.U_SuppSerial,
                U_IntrSerial = udoChild.U_IntrSerial,
                U_IsSample = udoChild.U_IsSample,
                U_LineNum = udoChild.U_LineNum
            };
            UDFsToModel(udoChild, result);
            return result;
        }

        /// <summary>
        /// Partial merge: only non-null model fields overwrite udoChild. Object, LogInst and
        /// U_LineNum keep whatever value the child already has.
        /// </summary>
        public override IQualityControlTestSerialNumbers Update(IQualityControlTestSerialNumbers udoChild, QualityControlTestSerialNumbers model)
        {
            var parentBean = (udoChild as IAdvancedUDOChildBean).Parent;
            // The null check precedes the (int) cast, so an absent test number leaves U_QcTestNo
            // unchanged.
            if (model.U_QcTestNo != null) udoChild.U_QcTestNo = (int) model.U_QcTestNo;
            if (model.U_SysNumber != null) udoChild.U_SysNumber = (int) model.U_SysNumber;
            if (model.U_BatchId != null) udoChild.U_BatchId = (string) model.U_BatchId;
            if (model.U_SuppSerial != null) udoChild.U_SuppSerial = (string) model.U_SuppSerial;
            if (model.U_IntrSerial != null) udoChild.U_IntrSerial = (string) model.U_IntrSerial;
            // U_IsSample is carried as a string in both directions, with no enum conversion.
            if (model.U_IsSample != null) udoChild.U_IsSample = (string) model.U_IsSample;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        public override IQualityControlTestSerialNumbers FillNew(IQualityControlTestSerialNumbers udoChild, QualityControlTestSerialNumbers model)
        {
            var parentBean = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_QcTestNo != null) udoChild.U_QcTestNo = (int) model.U_QcTestNo;
            if (model.U_SysNumber != null) udoChild.U_SysNumber = (int) model.U_SysNumber;
            if (model.U_BatchId != null) udoChild.U_BatchId = (string) model.U_BatchId;
            if (model.U_SuppSerial != null) udoChild.U_SuppSerial = (string) model.U_SuppSerial;
            if (model.U_IntrSerial != null) udoChild.U_IntrSerial = (string) model.U_IntrSerial;
            if (model.U_IsSample != null) udoChild.U_IsSample = (string) model.U_IsSample;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override IQualityControlTestSerialNumbers FillNewExtended(IQualityControlTestSerialNumbers udoChild, QualityControlTestSerialNumbers model)
        {
            var parentBean = (udoChild as IAdvancedUDOChildBean).Parent;
            // These three keys are set without a null check, so a model with U_LineNum null passes
            // null to the child's U_LineNum slot.
            udoChild["Object"] = (object) model.Object;
            udoChild["LogInst"] = (object) model.LogInst;
            udoChild["U_LineNum"] = (object) model.U_LineNum;
            if (model.U_QcTestNo != null) udoChild.U_QcTestNo = (int) model.U_QcTestNo;
            if (model.U_SysNumber != null) udoChild.U_SysNumber = (int) model.U_SysNumber;
            if (model.U_BatchId != null) udoChild.U_BatchId = (string) model.U_BatchId;
            if (model.U_SuppSerial != null) udoChild.U_SuppSerial = (string) model.U_SuppSerial;
            if (model.U_IntrSerial != null) udoChild.U_IntrSerial = (string) model.U_IntrSerial;
            if (model.U_IsSample != null) udoChild.U_IsSample = (string) model.U_IsSample;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
