/*
 * Converts quality control test attachment lines between the child bean and its model in both
 * directions. Reading copies every field, key fields included, with no checks. The plain update
 * and fill paths write only the path, full path, file name and attachment date, and skip missing
 * values. The extended fill also writes DocEntry, Object, LogInst and U_LineNum through the string
 * indexer.
 */
using System;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using M = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;	
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.QualityControlTest2
{
    public class QualityControlTestAttachmentsSerializer : ProcessForceUdoChildBeanSerializer<M.QualityControlTestAttachments, CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2.IQualityControlTestAttachments>
    {
        /// <summary>
        /// Values are copied as the bean returns them, with no guard. UDFsToModel then reads the
        /// user-defined fields into the same result object before it is returned.
        /// </summary>
        public override M.QualityControlTestAttachments ToModel(IQualityControlTestAttachments udoChild)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2.IQualityControlTest2;

            var result = new M.QualityControlTestAttachments();
            result.DocEntry = udoChild.DocEntry;
            result.Object = udoChild.Object;
            result.LogInst = udoChild.LogInst;
            result.U_Path = udoChild.U_Path;
            result.U_FullPath = udoChild.U_FullPath;
            result.U_FileName = udoChild.U_FileName;
            result.U_AttDate = udoChild.U_AttDate;
            result.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, result);
            return result;
        }

        /// <summary>
        /// Only the four optional fields are written, each one only when the model holds a value,
        /// so the line's DocEntry, Object, LogInst and U_LineNum stay as they are. The same bean
        /// instance it was given is returned.
        /// </summary>
        public override IQualityControlTestAttachments Update(IQualityControlTestAttachments udoChild, M.QualityControlTestAttachments model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2.IQualityControlTest2;
            if(model.U_Path != null)
                udoChild.U_Path = model.U_Path;
            if(model.U_FullPath != null)
                udoChild.U_FullPath = model.U_FullPath;
            if(model.U_FileName != null)
                udoChild.U_FileName = model.U_FileName;
            if (model.U_AttDate.HasValue)
                udoChild.U_AttDate = model.U_AttDate.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }


        /// <summary>
        /// Performs the same writes as Update, so the key fields keep whatever the new line already
        /// holds. Use FillNewExtended when the keys must come from the model.
        /// </summary>
        public override IQualityControlTestAttachments FillNew(IQualityControlTestAttachments udoChild, M.QualityControlTestAttachments model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2.IQualityControlTest2;
            if(model.U_Path != null)
                udoChild.U_Path = model.U_Path;
            if(model.U_FullPath != null)
                udoChild.U_FullPath = model.U_FullPath;
            if(model.U_FileName != null)
                udoChild.U_FileName = model.U_FileName;
            if (model.U_AttDate.HasValue)
                udoChild.U_AttDate = model.U_AttDate.Value;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override IQualityControlTestAttachments FillNewExtended(IQualityControlTestAttachments udoChild, M.QualityControlTestAttachments model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2.IQualityControlTest2;
            // Key fields go through the string indexer with no guard, so the model's values
            // replace the line's keys exactly as they are.
            udoChild["DocEntry"] = model.DocEntry;
            udoChild["Object"] = model.Object;
            udoChild["LogInst"] = model.LogInst;
            udoChild["U_LineNum"] = model.U_LineNum;
            if(model.U_Path != null)
                udoChild.U_Path = model.U_Path;
            if(model.U_FullPath != null)
                udoChild.U_FullPath = model.U_FullPath;
            if(model.U_FileName != null)
                udoChild.U_FileName = model.U_FileName;
            if (model.U_AttDate.HasValue)
                udoChild.U_AttDate = model.U_AttDate.Value;
            // User-defined fields are written after both the keys and the optional fields.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

    }

}
