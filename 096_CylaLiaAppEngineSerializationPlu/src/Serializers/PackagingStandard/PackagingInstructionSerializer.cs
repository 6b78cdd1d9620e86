/*
 * Converts a packaging instruction header and its detail rows between the UDO and the model.
 * ToModel copies the header and every filled child row into a new list. Update matches the UDO's
 * rows to the model's list by U_LineNum: it deletes rows missing from the model, appends lines
 * whose U_LineNum is 0, and overwrites the rest. udo.InstructionDetails is both the row collection
 * and a cursor on the current row; field writes go to whichever row is current.
 */
namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.PackagingStandard
{
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    using CylaLia.AppEngine.SerializationPlugin.Models.Models.PackagingStandard;
    using CylaLia.Core2.Beans;
    using CylaLia.Serialization.Objects.SerializationDocument.PackagingStandard;
    using System.Collections.Generic;
    using System.Linq;

    public class PackagingInstructionSerializer : UdoBeanSerializer<Models.PackagingStandard.PackagingInstruction, IPackagingInstruction>
    {
        public override Models.PackagingStandard.PackagingInstruction ToModel(IPackagingInstruction udo)
        {
            Models.PackagingStandard.PackagingInstruction model = new Models.PackagingStandard.PackagingInstruction();
            model.Code = udo.Code;
            model.DocEntry = udo.DocEntry;
            model.U_IsSU = udo.U_IsSU;
            model.U_ContainerId = udo.U_ContainerId;
            model.U_MaxPackSize = udo.U_MaxPackSize;
            model.U_PackRule = udo.U_PackRule;
            model.U_Description = udo.U_Description;
            UDFsToModel(udo, model);
            model.InstructionDetails = new List<Models.PackagingStandard.PackagingInstructionDetails>();
            // Rows for which IsRowFilled returns false are skipped, so an empty row never becomes
            // a model line. Each detail is added to the list before its fields are set; the list
            // holds the same reference, so this order makes no difference.
            udo.InstructionDetails.Where(udoInstructionDetails => (udoInstructionDetails as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoInstructionDetails =>
            {
                Models.PackagingStandard.PackagingInstructionDetails packagingInstructionDetails = new Models.PackagingStandard.PackagingInstructionDetails();
                model.InstructionDetails.Add(packagingInstructionDetails);
                packagingInstructionDetails.Code = udoInstructionDetails.Code;
                packagingInstructionDetails.LineId = udoInstructionDetails.LineId;
                packagingInstructionDetails.U_Layer = udoInstructionDetails.U_Layer;
                packagingInstructionDetails.U_Count = udoInstructionDetails.U_Count;
                packagingInstructionDetails.U_IsSU = udoInstructionDetails.U_IsSU;
                packagingInstructionDetails.U_ContainerId = udoInstructionDetails.U_ContainerId;
                packagingInstructionDetails.U_OnDocument = udoInstructionDetails.U_OnDocument;
                packagingInstructionDetails.U_PackRule = udoInstructionDetails.U_PackRule;
                packagingInstructionDetails.U_Description = udoInstructionDetails.U_Description;
                packagingInstructionDetails.U_LineNum = udoInstructionDetails.U_LineNum;
                UDFsToModel(udoInstructionDetails, packagingInstructionDetails);
            });
            return model;
        }

        public override IPackagingInstruction Update(IPackagingInstruction udo, Models.PackagingStandard.PackagingInstruction model)
        {
            udo.U_IsSU = model.U_IsSU;
            udo.U_ContainerId = model.U_ContainerId;
            // A null U_MaxPackSize is written as 0 rather than left unchanged.
            if (model.U_MaxPackSize != null) { udo.U_MaxPackSize = model.U_MaxPackSize.Value; } else { udo.U_MaxPackSize = 0; }
            udo.U_PackRule = model.U_PackRule;
            udo.U_Description = model.U_Description;
            UDFsToUdo(udo, model);
            // A null detail list is replaced by an empty one. The deletion step below then removes
            // every existing row, because no model line can match any of them.
            if (model.InstructionDetails == null)
            {
                model.InstructionDetails = new List<Models.PackagingStandard.PackagingInstructionDetails>();
            }
            // Childs of the master bean is the full list of child rows. It is read once here and
            // used both by the deletion query and by the later lookup by U_LineNum.
            List<IUDOChildBean> instructionDetailsMasterBean = (udo.InstructionDetails as IAdvancedUDOChildBean).IMasterBean.Childs;
            IOrderedEnumerable<int> ComrPosesToBeDeleted = (from childBean in instructionDetailsMasterBean
                                                            where ((from instructionDetails in model.InstructionDetails
                                                                    where (childBean as IPackagingInstructionDetails).U_LineNum == instructionDetails.U_LineNum
                                                                    select instructionDetails).Any() == false)
                                                            select (childBean as IAdvancedUDOChildBean).CurrentPosition into i
                                                            orderby i descending
                                                            select i);

            // Positions are deleted from highest to lowest. If removing a row shifts the rows
            // after it, the positions still queued are all lower and so stay valid.
            foreach (var cp in ComrPosesToBeDeleted)
            {
                udo.InstructionDetails.DelRowAtPos(cp);
            }
            model.InstructionDetails.ForEach(instructionDetails =>
            {
                IPackagingInstructionDetails packagingInstructionDetails = null;
                // A U_LineNum of 0 marks a line the UDO does not have yet. A row is appended and
                // made current, and the collection's current row becomes the target of the writes
                // below.
                if (instructionDetails.U_LineNum == 0)
                {
                    udo.InstructionDetails.Add();
                    udo.InstructionDetails.SetCurrentLine(udo.InstructionDetails.Count - 1);
                    packagingInstructionDetails = udo.InstructionDetails;
                }
                else
                {
                    // Existing lines are matched by U_LineNum against the child list captured
                    // above, and the first match is used. If nothing matches, a NotFoundException
                    // is thrown that names the U_LineNum field and the missing value.
                    packagingInstructionDetails = instructionDetailsMasterBean.Where(childBean => (childBean as IPackagingInstructionDetails).U_LineNum == instructionDetails.U_LineNum).FirstOrDefault() as IPackagingInstructionDetails;
                    if (packagingInstructionDetails == null) throw new NotFoundException("CylaLia.Serialization.Objects.SerializationDocument.PackagingStandard.IPackagingInstructionDetails.U_LineNum", $"{instructionDetails.U_LineNum}");
                }
                // As on the header, a null U_Layer or U_Count becomes 0.
                if (instructionDetails.U_Layer != null) { packagingInstructionDetails.U_Layer = instructionDetails.U_Layer.Value; } else { packagingInstructionDetails.U_Layer = 0; }
                if (instructionDetails.U_Count != null) { packagingInstructionDetails.U_Count = instructionDetails.U_Count.Value; } else { packagingInstructionDetails.U_Count = 0; }
                packagingInstructionDetails.U_IsSU = instructionDetails.U_IsSU;
                packagingInstructionDetails.U_ContainerId = instructionDetails.U_ContainerId;
                packagingInstructionDetails.U_OnDocument = instructionDetails.U_OnDocument;
                packagingInstructionDetails.U_PackRule = instructionDetails.U_PackRule;
                packagingInstructionDetails.U_Description = instructionDetails.U_Description;
                UDFsToUdo(packagingInstructionDetails, instructionDetails);
            });
            return udo;
        }

        public override IPackagingInstruction FillNew(IPackagingInstruction udo, Models.PackagingStandard.PackagingInstruction model)
        {
            udo.U_IsSU = model.U_IsSU;
            udo.U_ContainerId = model.U_ContainerId;
            if (model.U_MaxPackSize != null) udo.U_MaxPackSize = model.U_MaxPackSize.Value;
            udo.U_PackRule = model.U_PackRule;
            udo.U_Description = model.U_Description;
            UDFsToUdo(udo, model);
            if (model.InstructionDetails == null)
            {
                model.InstructionDetails = new List<Models.PackagingStandard.PackagingInstructionDetails>();
            }
            // Each model line is written into the current row, then a new row is appended and made
            // current for the next line. After the last line, the current row is that last
            // appended row, with no model values written to it. A null or empty list appends
            // nothing.
            model.InstructionDetails.ForEach(instructionDetails =>
            {
                // Null counts are skipped here, so the row keeps its initial value.
                if (instructionDetails.U_Layer != null) udo.InstructionDetails.U_Layer = instructionDetails.U_Layer.Value;
                if (instructionDetails.U_Count != null) udo.InstructionDetails.U_Count = instructionDetails.U_Count.Value;
                udo.InstructionDetails.U_IsSU = instructionDetails.U_IsSU;
                udo.InstructionDetails.U_ContainerId = instructionDetails.U_ContainerId;
                udo.InstructionDetails.U_OnDocument = instructionDetails.U_OnDocument;
                udo.InstructionDetails.U_PackRule = instructionDetails.U_PackRule;
                udo.InstructionDetails.U_Description = instructionDetails.U_Description;
                UDFsToUdo(udo.InstructionDetails, instructionDetails);
                udo.InstructionDetails.Add();
                udo.InstructionDetails.SetCurrentLine(udo.InstructionDetails.Count - 1);
            });
            return udo;
        }
    }
}
