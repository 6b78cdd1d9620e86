/*
 * Maps an attachment row of a bill of materials between the API child bean and the plugin model.
 * ToModel copies every mapped field, including LogInst and the line number. Update and FillNew
 * copy back only the path, file name and date fields, and each only when the model supplies it.
 * FillNewExtended also writes LogInst and U_LineNum through the child bean's string indexer. Every
 * method first casts the bean to IAdvancedUDOChildBean and reads Parent, discarding the result.
 */
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public class BillOfMaterialAttachmentsSerializer : ProcessForceUdoChildBeanSerializer<Models.Models.BillOfMaterials.BillOfMaterialAttachments, IBillOfMaterialAttachments>
    {
        public override Models.Models.BillOfMaterials.BillOfMaterialAttachments ToModel(IBillOfMaterialAttachments udoChild)
        {
            // The result is discarded. Because the cast uses as, a bean that does not implement
            // IAdvancedUDOChildBean yields null, and this read throws NullReferenceException
            // before any field is touched.
            _ = (udoChild as IAdvancedUDOChildBean).Parent;
            Models.Models.BillOfMaterials.BillOfMaterialAttachments model = new Models.Models.BillOfMaterials.BillOfMaterialAttachments();
            model.LogInst = udoChild.LogInst;
            model.U_FullPath = udoChild.U_FullPath;
            model.U_AttPath = udoChild.U_AttPath;
            model.U_AttFileName = udoChild.U_AttFileName;
            // U_AttDate is a non-nullable date on the bean, so the model always receives a value
            // here, even the bean's default.
            model.U_AttDate = new DateTime?(udoChild.U_AttDate);
            // The line number is read through the IUDOChildBean view of the bean rather than the
            // typed attachment interface.
            model.U_LineNum = ((IUDOChildBean)udoChild).U_LineNum;
            this.UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Leaves LogInst and U_LineNum as they are. A null string, or a date without a value,
        /// leaves the matching bean field unchanged.
        /// </summary>
        public override IBillOfMaterialAttachments Update(
          IBillOfMaterialAttachments udoChild,
          Models.Models.BillOfMaterials.BillOfMaterialAttachments model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_FullPath != null)
                udoChild.U_FullPath = model.U_FullPath;
            if (model.U_AttPath != null)
                udoChild.U_AttPath = model.U_AttPath;
            if (model.U_AttFileName != null)
                udoChild.U_AttFileName = model.U_AttFileName;
            if (model.U_AttDate.HasValue)
                udoChild.U_AttDate = model.U_AttDate.Value;
            this.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Identical to Update, field for field.
        /// </summary>
        public override IBillOfMaterialAttachments FillNew(
          IBillOfMaterialAttachments udoChild,
          Models.Models.BillOfMaterials.BillOfMaterialAttachments model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_FullPath != null)
                udoChild.U_FullPath = model.U_FullPath;
            if (model.U_AttPath != null)
                udoChild.U_AttPath = model.U_AttPath;
            if (model.U_AttFileName != null)
                udoChild.U_AttFileName = model.U_AttFileName;
            if (model.U_AttDate.HasValue)
                udoChild.U_AttDate = model.U_AttDate.Value;
            this.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Writes LogInst and U_LineNum without a guard, boxed as object, so a null model value
        /// reaches the indexer as it is. The remaining fields follow FillNew.
        /// </summary>
        protected override IBillOfMaterialAttachments FillNewExtended(
          IBillOfMaterialAttachments udoChild,
          Models.Models.BillOfMaterials.BillOfMaterialAttachments model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;
            ((IUDOChildBean)udoChild)["LogInst"] = (object)model.LogInst;
            ((IUDOChildBean)udoChild)["U_LineNum"] = (object)model.U_LineNum;
            if (model.U_FullPath != null)
                udoChild.U_FullPath = model.U_FullPath;
            if (model.U_AttPath != null)
                udoChild.U_AttPath = model.U_AttPath;
            if (model.U_AttFileName != null)
                udoChild.U_AttFileName = model.U_AttFileName;
            if (model.U_AttDate.HasValue)
                udoChild.U_AttDate = model.U_AttDate.Value;
            this.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
