/*
 * Converts resource attachment rows between the API child-bean interface and the plugin's
 * ResourceAttachments model, in both directions. ToModel reads every typed column into a fresh
 * model and then adds the user-defined fields. Update, FillNew and FillNewExtended write back only
 * model values that are non-null, so a null in the model leaves the row's current value in place.
 * Only FillNewExtended sets Code, Object, LogInst and U_LineNum.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Resource;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Resource;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Resource
{
    public class ResourceAttachmentsSerializer : ProcessForceUdoChildBeanSerializer<ResourceAttachments, IResourceAttachments>
    {
        /// <summary>
        /// Copies U_LineNum and the identifying columns too, so the model carries the row's
        /// position even though Update never writes it back.
        /// </summary>
        public override ResourceAttachments ToModel(IResourceAttachments udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var result = new ResourceAttachments();
            result.Code = udoChild.Code;
            result.Object = udoChild.Object;
            result.LogInst = udoChild.LogInst;
            result.U_FullPath = udoChild.U_FullPath;
            result.U_Path = udoChild.U_Path;
            result.U_FileName = udoChild.U_FileName;
            result.U_AttDate = udoChild.U_AttDate;
            result.U_LineNum = udoChild.U_LineNum;
            // User-defined fields are copied after the fixed columns, through the base class.
            UDFsToModel(udoChild, result);
            return result;
        }
        public override IResourceAttachments Update(IResourceAttachments udoChild, ResourceAttachments model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // Each guard skips nulls. For a model with U_Path "docs" and U_FileName null, only
            // U_Path changes and the row keeps its stored file name.
            if (model.U_FullPath != null)
            {
                udoChild.U_FullPath = model.U_FullPath;
            }
            if (model.U_Path != null)
            {
                udoChild.U_Path = model.U_Path;
            }
            if (model.U_FileName != null)
            {
                udoChild.U_FileName = model.U_FileName;
            }
            // When the model's nullable U_AttDate has no value, the stored date is kept.
            if (model.U_AttDate.HasValue)
            {
                udoChild.U_AttDate = model.U_AttDate.Value;
            }

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
        /// <summary>
        /// Same null-skipping writes as Update. Code, Object, LogInst and U_LineNum keep whatever
        /// the new row already holds.
        /// </summary>
        public override IResourceAttachments FillNew(IResourceAttachments udoChild, ResourceAttachments model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_FullPath != null)
            {
                udoChild.U_FullPath = model.U_FullPath;
            }
            if (model.U_Path != null)
            {
                udoChild.U_Path = model.U_Path;
            }
            if (model.U_FileName != null)
            {
                udoChild.U_FileName = model.U_FileName;
            }
            if (model.U_AttDate.HasValue)
            {
                udoChild.U_AttDate = model.U_AttDate.Value;
            }

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
        protected override IResourceAttachments FillNewExtended(IResourceAttachments udoChild, ResourceAttachments model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // These four columns are set by name through the string indexer. They are not guarded,
            // so model values are written as they are.
            udoChild["Code"] = model.Code;
            udoChild["Object"] = model.Object;
            udoChild["LogInst"] = model.LogInst;
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_FullPath != null)
            {
                udoChild.U_FullPath = model.U_FullPath;
            }
            if (model.U_Path != null)
            {
                udoChild.U_Path = model.U_Path;
            }
            if (model.U_FileName != null)
            {
                udoChild.U_FileName = model.U_FileName;
            }
            if (model.U_AttDate.HasValue)
            {
                udoChild.U_AttDate = model.U_AttDate.Value;
            }

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
