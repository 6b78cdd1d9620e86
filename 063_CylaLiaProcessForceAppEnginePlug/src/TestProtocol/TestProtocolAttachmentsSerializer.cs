using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TestProtocol
{
    /// <summary>
    /// Maps one TestProtocolAttachments row between the stored child row and its web API model,
    /// field by field as the row and the model both name them.
    /// </summary>
    public class TestProtocolAttachmentsSerializer : ProcessForceUdoChildBeanSerializer<TestProtocolAttachments, ITestProtocolAttachments>
    {
        public override TestProtocolAttachments ToModel(ITestProtocolAttachments udoChild)
        {
            var model = new TestProtocolAttachments();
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
        public override ITestProtocolAttachments Update(ITestProtocolAttachments udoChild, TestProtocolAttachments model)
        {
            if (model.U_Path != null) udoChild.U_Path = model.U_Path;
            if (model.U_FullPath != null) udoChild.U_FullPath = model.U_FullPath;
            if (model.U_FileName != null) udoChild.U_FileName = model.U_FileName;
            if (model.U_AttDate != null) udoChild.U_AttDate = model.U_AttDate.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        public override ITestProtocolAttachments FillNew(ITestProtocolAttachments udoChild, TestProtocolAttachments model)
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
