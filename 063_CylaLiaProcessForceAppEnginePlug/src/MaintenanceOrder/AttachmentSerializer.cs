/*
 * Converts between the Attachment model and an IAttachment child object by copying the full path,
 * path, file name, attachment date and line number. ToModel reads all five fields. Update and
 * FillNew write only the model values that are not null and never touch the line number.
 * FillNewExtended is the only method that also writes the line number. Each method ends by passing
 * both objects to UDFsToModel or UDFsToUdo from the base class.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    public  class AttachmentSerializer : ProcessForceUdoChildBeanSerializer<Attachment, IAttachment>
    {
        /// <summary>
        /// Copies all five fields across unchanged, nulls included, and then calls UDFsToModel once
        /// the fixed fields are already on the model.
        /// </summary>
        public override Attachment ToModel(IAttachment udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            var model = new Attachment();
            {
                model.U_FullPath = udoChild.U_FullPath;
                model.U_Path = udoChild.U_Path;
                model.U_FileName = udoChild.U_FileName;
                model.U_AttDate = udoChild.U_AttDate;
                model.U_LineNum = udoChild.U_LineNum;
            }
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// This is a partial update: a null model property leaves the stored value as it was. A
        /// model with only U_FileName set changes just the file name, and no field can be cleared
        /// to null this way.
        /// </summary>
        public override IAttachment Update(IAttachment udoChild, Attachment model)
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
            if (model.U_AttDate != null)
            {
                // The null check guards the .Value read, so an absent date is skipped rather than
                // throwing.
                udoChild.U_AttDate = model.U_AttDate.Value;
            }

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Writes the same four fields under the same null rule as Update, and likewise leaves
        /// U_LineNum alone.
        /// </summary>
        public override IAttachment FillNew(IAttachment udoChild, Attachment model)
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
            if (model.U_AttDate != null)
            {
                udoChild.U_AttDate = model.U_AttDate.Value;
            }

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Like FillNew, but U_LineNum is written first, with no null check, through the indexer
        /// keyed by the field name rather than a typed property.
        /// </summary>
        protected override IAttachment FillNewExtended(IAttachment udoChild, Attachment model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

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
            if (model.U_AttDate != null)
            {
                udoChild.U_AttDate = model.U_AttDate.Value;
            }

            // The base-class call comes last in every write method, after the fixed fields are
            // set.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

    }
}
