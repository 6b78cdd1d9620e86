/*
 * Maps a single packaging instruction detail row, a child of a packaging instruction UDO, to and
 * from its model type. ToModel copies every field, including Code, LineId and U_LineNum. Update
 * and FillNew write back only the editable fields and never touch those three. Each method first
 * reads the row's parent through IAdvancedUDOChildBean, so the child object must implement that
 * interface. Update turns a null U_Layer or U_Count into 0, while FillNew leaves the field unset.
 */
namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.PackagingStandard
{
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.AppEngine.SerializationPlugin.Models.Models.PackagingStandard;
    using CylaLia.Core2.Beans;
    using CylaLia.Serialization.Objects.SerializationDocument.PackagingStandard;

    public class PackagingInstructionDetailsSerializer : UdoChildBeanSerializer<Models.PackagingStandard.PackagingInstructionDetails, IPackagingInstructionDetails>
    {
        public override Models.PackagingStandard.PackagingInstructionDetails ToModel(IPackagingInstructionDetails udoChild)
        {
            // If udoChild does not implement IAdvancedUDOChildBean, the as-cast yields null and
            // reading Parent throws a NullReferenceException.
            IPackagingInstruction packagingInstruction = (udoChild as IAdvancedUDOChildBean).Parent as IPackagingInstruction;

            Models.PackagingStandard.PackagingInstructionDetails model = new Models.PackagingStandard.PackagingInstructionDetails();
            model.Code = udoChild.Code;
            model.LineId = udoChild.LineId;
            model.U_Layer = udoChild.U_Layer;
            model.U_Count = udoChild.U_Count;
            model.U_IsSU = udoChild.U_IsSU;
            model.U_ContainerId = udoChild.U_ContainerId;
            model.U_OnDocument = udoChild.U_OnDocument;
            model.U_PackRule = udoChild.U_PackRule;
            model.U_Description = udoChild.U_Description;
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);

            return model;
        }

        public override IPackagingInstructionDetails Update(IPackagingInstructionDetails udoChild, Models.PackagingStandard.PackagingInstructionDetails model)
        {
            IPackagingInstruction packagingInstruction = (udoChild as IAdvancedUDOChildBean).Parent as IPackagingInstruction;

            // Null model counts are written as 0, so an update always overwrites the stored layer
            // and count, even when the model carries no value.
            if (model.U_Layer != null) { udoChild.U_Layer = model.U_Layer.Value; } else { udoChild.U_Layer = 0; }
            if (model.U_Count != null) { udoChild.U_Count = model.U_Count.Value; } else { udoChild.U_Count = 0; }
            udoChild.U_IsSU = model.U_IsSU;
            udoChild.U_ContainerId = model.U_ContainerId;
            udoChild.U_OnDocument = model.U_OnDocument;
            udoChild.U_PackRule = model.U_PackRule;
            udoChild.U_Description = model.U_Description;
            UDFsToUdo(udoChild, model);

            return udoChild;
        }

        public override IPackagingInstructionDetails FillNew(IPackagingInstructionDetails udoChild, Models.PackagingStandard.PackagingInstructionDetails model)
        {
            IPackagingInstruction packagingInstruction = (udoChild as IAdvancedUDOChildBean).Parent as IPackagingInstruction;

            // A null value here leaves the new row's field at its initial value instead of setting
            // it to 0.
            if (model.U_Layer != null) udoChild.U_Layer = model.U_Layer.Value;
            if (model.U_Count != null) udoChild.U_Count = model.U_Count.Value;
            udoChild.U_IsSU = model.U_IsSU;
            udoChild.U_ContainerId = model.U_ContainerId;
            udoChild.U_OnDocument = model.U_OnDocument;
            udoChild.U_PackRule = model.U_PackRule;
            udoChild.U_Description = model.U_Description;
            UDFsToUdo(udoChild, model);

            return udoChild;
        }
    }
}
