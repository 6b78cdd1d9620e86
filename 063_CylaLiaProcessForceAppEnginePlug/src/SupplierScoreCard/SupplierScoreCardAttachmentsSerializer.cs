using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Other.SupplierScoreCard;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SupplierScoreCard;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.SupplierScoreCard
{
    /// <summary>
    /// Maps one SupplierScoreCardAttachments row between the stored child row and its web API model,
    /// field by field as the row and the model both name them.
    /// </summary>
    public class SupplierScoreCardAttachmentsSerializer : ProcessForceUdoChildBeanSerializer<SupplierScoreCardAttachments, ISupplierScoreCardAttachments>
    {
        public override SupplierScoreCardAttachments ToModel(ISupplierScoreCardAttachments udoChild)
        {
            var model = new SupplierScoreCardAttachments();
            model.U_Path = udoChild.U_Path;
            model.U_FullPath = udoChild.U_FullPath;
            model.U_FileName = udoChild.U_FileName;
            model.U_AttDate = udoChild.U_AttDate;
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Writes only the fields the model sets, so a partial model leaves the row's other values
        /// as they are; the line number stays the row's own.
        /// </summary>
        public override ISupplierScoreCardAttachments Update(ISupplierScoreCardAttachments udoChild, SupplierScoreCardAttachments model)
        {
            if (model.U_Path != null) udoChild.U_Path = model.U_Path;
            if (model.U_FullPath != null) udoChild.U_FullPath = model.U_FullPath;
            if (model.U_FileName != null) udoChild.U_FileName = model.U_FileName;
            if (model.U_AttDate != null) udoChild.U_AttDate = model.U_AttDate.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        public override ISupplierScoreCardAttachments FillNew(ISupplierScoreCardAttachments udoChild, SupplierScoreCardAttachments model)
        {
            if (model.U_Path != null) udoChild.U_Path = model.U_Path;
            if (model.U_FullPath != null) udoChild.U_FullPath = model.U_FullPath;
            if (model.U_FileName != null) udoChild.U_FileName = model.U_FileName;
            if (model.U_AttDate != null) udoChild.U_AttDate = model.U_AttDate.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
