/*
 * Converts NCMR transaction attachment child rows between the ProcessForce UDO child bean and the
 * NcmrTransactionAttachments model, by overriding ProcessForceUdoChildBeanSerializer. ToModel
 * reads every fixed field out of the bean. Update, FillNew and FillNewExtended write the model
 * back into the bean they were given and return that same bean. Every path ends with the base
 * class's UDF step, after the fixed fields are handled. The write paths differ only in that
 * FillNewExtended also sets LogInst and U_LineNum.
 */
using System.Diagnostics.CodeAnalysis;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.NcmrTransaction;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.NcmrTransaction
{
    public  class NcmrTransactionAttachmentsSerializer : ProcessForceUdoChildBeanSerializer<NcmrTransactionAttachments, INcmrTransactionAttachments>
    {
        public override NcmrTransactionAttachments ToModel(INcmrTransactionAttachments udoChild)
        {
            var udoChildParent = udoChild as IAdvancedUDOChildBean;
            var udoParent = udoChildParent.Parent;
            NcmrTransactionAttachments model = new NcmrTransactionAttachments();
            
                // LogInst and U_LineNum are copied here even though Update and FillNew never write
                // them back, so on those paths they only travel from bean to model.
                model.LogInst = udoChild.LogInst;
                model.U_Path = udoChild.U_Path;
                model.U_FullPath = udoChild.U_FullPath;
                model.U_FileName = udoChild.U_FileName;
                model.U_AttDate = udoChild.U_AttDate;
                model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);

            return model;
        }

        public override INcmrTransactionAttachments Update(INcmrTransactionAttachments udoChild, NcmrTransactionAttachments model)
        {
            var udoChildParent = udoChild as IAdvancedUDOChildBean;
            var udoParent = udoChildParent.Parent;
            
                // Each field is written only when the model carries a value. For example, a model
                // with U_FileName "a.pdf" and U_Path null changes the file name and keeps the
                // stored path.
                if (model.U_Path != null)
                {
                    udoChild.U_Path = model.U_Path;
                }
                if (model.U_FullPath != null)
                {
                    udoChild.U_FullPath = model.U_FullPath;
                }
                if (model.U_FileName != null)
                {
                    udoChild.U_FileName = model.U_FileName;
                }
                if (model.U_AttDate != null)
                {
                    // U_AttDate is nullable in the model, so after the null check its Value is
                    // unwrapped to fit the bean's property.
                    udoChild.U_AttDate = model.U_AttDate.Value;
                }
            UDFsToUdo(udoChild, model);

            return udoChild;
        }

        public override INcmrTransactionAttachments FillNew(INcmrTransactionAttachments udoChild, NcmrTransactionAttachments model)
        {
            var udoChildParent = udoChild as IAdvancedUDOChildBean;
            var udoParent = udoChildParent.Parent;
            
                if (model.U_Path != null)
                {
                    udoChild.U_Path = model.U_Path;
                }
                if (model.U_FullPath != null)
                {
                    udoChild.U_FullPath = model.U_FullPath;
                }
                if (model.U_FileName != null)
                {
                    udoChild.U_FileName = model.U_FileName;
                }
                if (model.U_AttDate != null)
                {
                    udoChild.U_AttDate = model.U_AttDate.Value;
                }
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
        protected override INcmrTransactionAttachments FillNewExtended(INcmrTransactionAttachments udoChild, NcmrTransactionAttachments model)
        {
            var udoChildParent = udoChild as IAdvancedUDOChildBean;
            var udoParent = udoChildParent.Parent;
            
                // The string indexer sets LogInst and U_LineNum without a null check, so the
                // model's values reach the bean as they are, unlike the guarded fields below.
                udoChild["LogInst"] = model.LogInst;
                udoChild["U_LineNum"] = model.U_LineNum;
                if (model.U_Path != null)
                {
                    udoChild.U_Path = model.U_Path;
                }
                if (model.U_FullPath != null)
                {
                    udoChild.U_FullPath = model.U_FullPath;
                }
                if (model.U_FileName != null)
                {
                    udoChild.U_FileName = model.U_FileName;
                }
                if (model.U_AttDate != null)
                {
                    udoChild.U_AttDate = model.U_AttDate.Value;
                }
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
    }
}
