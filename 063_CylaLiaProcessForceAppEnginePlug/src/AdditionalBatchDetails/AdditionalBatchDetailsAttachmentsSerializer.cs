/*
 * Maps attachment rows of additional batch details between the API child bean and the plugin
 * model. ToModel copies every listed field, including the key and line-number columns, into a new
 * model, then the user-defined fields. Update and FillNew write only the attachment fields that
 * the model supplies, so a null string or an empty nullable date leaves the bean's value
 * unchanged. FillNewExtended first writes the key and bookkeeping columns through the string
 * indexer and then does the same conditional copy. Every write path ends with the base-class UDF
 * copy.
 */
using CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.AdditionalBatchDetails;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.AdditionalBatchDetails
{
    public class AdditionalBatchDetailsAttachmentsSerializer : ProcessForceUdoChildBeanSerializer<AdditionalBatchDetailsAttachments, IAdditionalBatchDetailsAttachments>
    {
        /// <summary>
        /// Copies Code, Object, LogInst and U_LineNum straight across, along with the attachment
        /// fields, so the model mirrors the bean, including its identity columns.
        /// </summary>
        public override AdditionalBatchDetailsAttachments ToModel(IAdditionalBatchDetailsAttachments udoChild)
        {

            var udoParent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;
            AdditionalBatchDetailsAttachments result = new();
            result.Code = udoChild.Code;
            result.Object = udoChild.Object;
            result.LogInst = udoChild.LogInst;
            result.U_FullPath = udoChild.U_FullPath;
            result.U_AttPath = udoChild.U_AttPath;
            result.U_AttFileName = udoChild.U_AttFileName;
            result.U_AttDate = udoChild.U_AttDate;
            result.U_BPCode = udoChild.U_BPCode;
            result.U_BPName = udoChild.U_BPName;
            result.U_CertificateNo = udoChild.U_CertificateNo;
            result.U_CertificateDate = udoChild.U_CertificateDate;
            result.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, result);
            return result;
        }

        /// <summary>
        /// Partial update: a field is written only when the model carries a value, so a caller can
        /// send just the fields that changed. Code, Object, LogInst and U_LineNum are never written
        /// here, so the row keeps the identity and line number it already has.
        /// </summary>
        public override IAdditionalBatchDetailsAttachments Update(IAdditionalBatchDetailsAttachments udoChild, AdditionalBatchDetailsAttachments model)
        {
            var udoParent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;
            if (model.U_FullPath != null)
                udoChild.U_FullPath = model.U_FullPath;
            if (model.U_AttPath != null)
                udoChild.U_AttPath = model.U_AttPath;
            if (model.U_AttFileName != null)
                udoChild.U_AttFileName = model.U_AttFileName;
            // Dates are checked with HasValue because the model holds them as nullable values, and
            // .Value unwraps them before they are assigned to the bean.
            if (model.U_AttDate.HasValue)
                udoChild.U_AttDate = model.U_AttDate.Value;
            if (model.U_BPCode != null)
                udoChild.U_BPCode = model.U_BPCode;
            if (model.U_BPName != null)
                udoChild.U_BPName = model.U_BPName;
            if (model.U_CertificateNo != null)
                udoChild.U_CertificateNo = model.U_CertificateNo;
            if (model.U_CertificateDate.HasValue)
                udoChild.U_CertificateDate = model.U_CertificateDate.Value;
            // UDFs are copied last, after the typed attachment fields, with the same true flag
            // that every write method in this class passes.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Uses the same conditional copy as Update when filling a new row, so any field the model
        /// leaves null keeps the new bean's default.
        /// </summary>
        public override IAdditionalBatchDetailsAttachments FillNew(IAdditionalBatchDetailsAttachments udoChild, AdditionalBatchDetailsAttachments model)
        {
            var udoParent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;
            if (model.U_FullPath != null)
                udoChild.U_FullPath = model.U_FullPath;
            if (model.U_AttPath != null)
                udoChild.U_AttPath = model.U_AttPath;
            if (model.U_AttFileName != null)
                udoChild.U_AttFileName = model.U_AttFileName;
            if (model.U_AttDate.HasValue)
                udoChild.U_AttDate = model.U_AttDate.Value;
            if (model.U_BPCode != null)
                udoChild.U_BPCode = model.U_BPCode;
            if (model.U_BPName != null)
                udoChild.U_BPName = model.U_BPName;
            if (model.U_CertificateNo != null)
                udoChild.U_CertificateNo = model.U_CertificateNo;
            if (model.U_CertificateDate.HasValue)
                udoChild.U_CertificateDate = model.U_CertificateDate.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Unlike FillNew, this also sets Code, Object, LogInst and U_LineNum. They are written
        /// through the indexer by column name, even when the model value is null.
        /// </summary>
        protected override IAdditionalBatchDetailsAttachments FillNewExtended(IAdditionalBatchDetailsAttachments udoChild, AdditionalBatchDetailsAttachments model)
        {
            var udoParent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;
            udoChild["Code"] = model.Code;
            udoChild["Object"] = model.Object;
            udoChild["LogInst"] = model.LogInst;
            udoChild["U_LineNum"] = model.U_LineNum;
            // From here on the body matches FillNew field for field, so a change to the attachment
            // fields must be made in all three write methods.
            if (model.U_FullPath != null)
                udoChild.U_FullPath = model.U_FullPath;
            if (model.U_AttPath != null)
                udoChild.U_AttPath = model.U_AttPath;
            if (model.U_AttFileName != null)
                udoChild.U_AttFileName = model.U_AttFileName;
            if (model.U_AttDate.HasValue)
                udoChild.U_AttDate = model.U_AttDate.Value;
            if (model.U_BPCode != null)
                udoChild.U_BPCode = model.U_BPCode;
            if (model.U_BPName != null)
                udoChild.U_BPName = model.U_BPName;
            if (model.U_CertificateNo != null)
                udoChild.U_CertificateNo = model.U_CertificateNo;
            if (model.U_CertificateDate.HasValue)
                udoChild.U_CertificateDate = model.U_CertificateDate.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
