/*
 * Writes a quality control test model into its UDO bean: header fields first through
 * MasterDataToUdo, then each child collection in turn. Every collection follows one pattern: take
 * a snapshot of its rows with CreateCopy, Clear the container, write one row per model line, then
 * scan a fresh copy of the container and Add back filled rows whose U_LineNum matches no model
 * line. Items and Attachments add a row when the model line's U_LineNum is 0 and otherwise edit
 * the snapshot row with that number, throwing NotFoundException if none has it; the other eight
 * collections append every model line as a row. Only non-null model values are written, so a null
 * leaves the bean's current value in place, and each written row then goes through UDFsToUdo with
 * true as its third argument.
 */
using System;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.QualityControlTest2
{
    public partial class QualityControlTest2Serializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2.QualityControlTest2, IQualityControlTest2>
    {
        /// <summary>
        /// Collections are handled strictly in the order shown, each finishing its own re-add pass
        /// before the next starts; a NotFoundException from Items stops the method before
        /// Attachments or any later collection is touched, leaving the header and the Items changes
        /// already made on udo.
        /// </summary>
        public override void ModelToUDO(CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2.QualityControlTest2 model, IQualityControlTest2 udo)
        {
            // master
            MasterDataToUdo(udo, model);

            // The snapshot must be taken before Clear, since the update branch looks rows up by
            // U_LineNum in this copy and not in the container, which Clear has just emptied.
            var itemsMasterBean = ((IChildBeanContainer) udo.Items).CreateCopy();
            ((IChildBeanContainer) udo.Items).Clear();
            // details
            foreach (var items in model.Items)
            {
                // Ends up pointing either at the container itself, whose property setters then act
                // on its current line, or at a row taken from the snapshot.
                IQualityControlTestItems _udoItems = null;
                // U_LineNum 0 marks a model line with no existing counterpart, so it gets a new
                // row; any other value must name a row in the snapshot.
                if (items.U_LineNum == 0)
                {
                    // add new row
                    udo.Items.SetCurrentLine(udo.Items.Count - 1);
                    // Selects the last row and reuses it while it is still blank; only a filled
                    // last row causes Add. Example: with one blank row (Count 1) the first new
                    // line lands on index 0; the next new line finds index 0 filled, so Add makes
                    // Count 2 and index 1 is selected.
                    if ((udo.Items as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        // After Add, SetCurrentLine selects the new last row explicitly so the
                        // setters below target it and not the previously selected row.
                        udo.Items.Add();
                        udo.Items.SetCurrentLine(udo.Items.Count - 1);
                    }

                    _udoItems = udo.Items;
                    
                }
                else
                {
                    // update row
                    _udoItems = itemsMasterBean.FirstOrDefault(childBean => ((IQualityControlTestItems) childBean).U_LineNum == items.U_LineNum) as IQualityControlTestItems;

                    // The lookup uses FirstOrDefault, so if several snapshot rows share the line
                    // number only the first is edited; a number matching none ends here.
                    if (_udoItems == null)
                    {
                        // The exception carries the full line number property path as its
                        // definition and the missing number as its parameter, e.g. "7" for a model
                        // line with U_LineNum 7.
                        throw new NotFoundException(definition: "CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2.IQualityControlTestItems.U_LineNum", parameters: $"{items.U_LineNum}");
                    }
                }

                // A null on the model means the field is not sent: the row keeps whatever it
                // already holds, which for a new row is whatever the blank row had.
                if (items.U_ItemCode != null)
                    _udoItems.U_ItemCode = items.U_ItemCode;
                if (items.U_WhsCode != null)
                    _udoItems.U_WhsCode = items.U_WhsCode;
                // The quantities are cast to double for the UDO; the null check just above
                // guarantees the nullable has a value, so the cast cannot throw.
                if (items.U_PlannedQty != null)
                    _udoItems.U_PlannedQty = (double) items.U_PlannedQty;
                if (items.U_ActualQty != null)
                    _udoItems.U_ActualQty = (double) items.U_ActualQty;
                if (items.U_Remarks != null)
                    _udoItems.U_Remarks = items.U_Remarks;
                // Runs after the typed fields for the same row, so user-defined fields land on the
                // row selected or found above; after the loop the re-add pass compares a fresh
                // copy of udo.Items with the model by U_LineNum and keeps only rows IsRowFilled
                // reports as filled.
                UDFsToUdo(_udoItems, items, true);
            }
            // Unused lines
            foreach (var childBean in ((IChildBeanContainer) udo.Items).CreateCopy().Where(childBean => !model.Items.Any(items => ((IQualityControlTestItems) childBean).U_LineNum == items.U_LineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled()))
            {
                ((IChildBeanContainer) udo.Items).Add(childBean);
            }

            // Attachments repeat the Items scheme: snapshot before Clear, U_LineNum 0 for new
            // rows, lookup by number for existing ones, then the same re-add pass.
            var attachmentsMasterBean = ((IChildBeanContainer) udo.Attachments).CreateCopy();
            ((IChildBeanContainer) udo.Attachments).Clear();
            // details
            foreach (var attachments in model.Attachments)
            {
                IQualityControlTestAttachments _udoAttachments = null;
                // Same split as for Items: 0 adds a row, any other number must already exist in
                // the attachments snapshot or the method throws.
                if (attachments.U_LineNum == 0)
                {
                    // add new row
                    udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                    // Reuses a blank last row and appends only when the last row is already
                    // filled.
                    if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Attachments.Add();
                        udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                    }

                    _udoAttachments = udo.Attachments;
                    
                }
                else
                {
                    // update row
                    _udoAttachments = attachmentsMasterBean.FirstOrDefault(childBean => ((IQualityControlTestAttachments) childBean).U_LineNum == attachments.U_LineNum) as IQualityControlTestAttachments;

                    if (_udoAttachments == null)
                    {
                        // The definition names the attachments line number property, so the error
                        // shows which collection the unmatched number came from.
                        throw new NotFoundException(definition: "CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2.IQualityControlTestAttachments.U_LineNum", parameters: $"{attachments.U_LineNum}");
                    }
                }

                if (attachments.U_Path != null)
                    _udoAttachments.U_Path = attachments.U_Path;
                if (attachments.U_FullPath != null)
                    _udoAttachments.U_FullPath = attachments.U_FullPath;
                if (attachments.U_FileName != null)
                    _udoAttachments.U_FileName = attachments.U_FileName;
                // U_AttDate is copied only when present; the DateTime cast unwraps the nullable
                // the check has just shown to hold a value.
                if (attachments.U_AttDate != null)
                    _udoAttachments.U_AttDate = (DateTime) attachments.U_AttDate;
                // User-defined fields follow the typed fields for the same attachments row.
                UDFsToUdo(_udoAttachments, attachments, true);
            }
            // Unused lines
            foreach (var childBean in ((IChildBeanContainer) udo.Attachments).CreateCopy().Where(childBean => !model.Attachments.Any(attachments => ((IQualityControlTestAttachments) childBean).U_LineNum == attachments.U_LineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled()))
            {
                ((IChildBeanContainer) udo.Attachments).Add(childBean);
            }

            // Unlike Items and Attachments, test results have no update branch: every model line,
            // whatever its U_LineNum, is written to a new or reused last row, and U_LineNum only
            // matters in the re-add pass after the loop.
            var testResultsMasterBean = ((IChildBeanContainer) udo.TestResults).CreateCopy();
            ((IChildBeanContainer) udo.TestResults).Clear();
            // details
            foreach (var testResults in model.TestResults)
            {
                {
                    // add new row
                    udo.TestResults.SetCurrentLine(udo.TestResults.Count - 1);
                    // A blank last row is written in place; a filled one causes Add and a move to
                    // the new last row.
                    if ((udo.TestResults as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.TestResults.Add();
                        udo.TestResults.SetCurrentLine(udo.TestResults.Count - 1);
                    }

                    
                }
                

                // The setters write through the container to its current line; U_PassFail,
                // U_Expression and U_Sequence are unwrapped with .Value, while the numeric values
                // are cast to double.
                if (testResults.U_PassFail != null)
                    udo.TestResults.U_PassFail = testResults.U_PassFail.Value;
                if (testResults.U_PrpCode != null)
                    udo.TestResults.U_PrpCode = testResults.U_PrpCode;
                if (testResults.U_Expression != null)
                    udo.TestResults.U_Expression = testResults.U_Expression.Value;
                if (testResults.U_RangeValueFrom != null)
                    udo.TestResults.U_RangeValueFrom = (double) testResults.U_RangeValueFrom;
                if (testResults.U_RangeValueTo != null)
                    udo.TestResults.U_RangeValueTo = (double) testResults.U_RangeValueTo;
                if (testResults.U_UnitOfMeasure != null)
                    udo.TestResults.U_UnitOfMeasure = testResults.U_UnitOfMeasure;
                if (testResults.U_RefCode != null)
                    udo.TestResults.U_RefCode = testResults.U_RefCode;
                if (testResults.U_TestedValue != null)
                    udo.TestResults.U_TestedValue = (double) testResults.U_TestedValue;
                if (testResults.U_TestedRefCode != null)
                    udo.TestResults.U_TestedRefCode = testResults.U_TestedRefCode;
                if (testResults.U_RsnCode != null)
                    udo.TestResults.U_RsnCode = testResults.U_RsnCode;
                if (testResults.U_Remarks != null)
                    udo.TestResults.U_Remarks = testResults.U_Remarks;
                if (testResults.U_Sequence != null)
                    udo.TestResults.U_Sequence = testResults.U_Sequence.Value;
                // UDFsToUdo receives the container itself, so user-defined fields land on the same
                // current line as the fields above.
                UDFsToUdo(udo.TestResults, testResults, true);
            }
            // Unused lines
            foreach (var childBean in ((IChildBeanContainer) udo.TestResults).CreateCopy().Where(childBean => !model.TestResults.Any(testResults => ((IQualityControlTestTestResults) childBean).U_LineNum == testResults.U_LineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled()))
            {
                ((IChildBeanContainer) udo.TestResults).Add(childBean);
            }

            // Item properties follow the test results scheme: no lookup by line number, every
            // model line appended or written into a blank last row, then the re-add pass by
            // U_LineNum.
            var itemPropertiesMasterBean = ((IChildBeanContainer) udo.ItemProperties).CreateCopy();
            ((IChildBeanContainer) udo.ItemProperties).Clear();
            // details
            foreach (var itemProperties in model.ItemProperties)
            {
                {
                    // add new row
                    udo.ItemProperties.SetCurrentLine(udo.ItemProperties.Count - 1);
                    // Same reuse rule: select the last row, append only when it is filled.
                    if ((udo.ItemProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.ItemProperties.Add();
                        udo.ItemProperties.SetCurrentLine(udo.ItemProperties.Count - 1);
                    }

                    
                }
                

                // Shares most fields with test results but has the validity dates U_ValidFromDate
                // and U_ValidToDate in place of U_UnitOfMeasure.
                if (itemProperties.U_PassFail != null)
                    udo.ItemProperties.U_PassFail = itemProperties.U_PassFail.Value;
                if (itemProperties.U_PrpCode != null)
                    udo.ItemProperties.U_PrpCode = itemProperties.U_PrpCode;
                if (itemProperties.U_Expression != null)
                    udo.ItemProperties.U_Expression = itemProperties.U_Expression.Value;
                if (itemProperties.U_RangeValueFrom != null)
                    udo.ItemProperties.U_RangeValueFrom = (double) itemProperties.U_RangeValueFrom;
                if (itemProperties.U_RangeValueTo != null)
                    udo.ItemProperties.U_RangeValueTo = (double) itemProperties.U_RangeValueTo;
                // Each date is cast from its nullable only after the null check, so a missing date
                // leaves the row's value unchanged.
                if (itemProperties.U_ValidFromDate != null)
                    udo.ItemProperties.U_ValidFromDate = (DateTime) itemProperties.U_ValidFromDate;
                if (itemProperties.U_ValidToDate != null)
                    udo.ItemProperties.U_ValidToDate = (DateTime) itemProperties.U_ValidToDate;
                if (itemProperties.U_RefCode != null)
                    udo.ItemProperties.U_RefCode = itemProperties.U_RefCode;
                if (itemProperties.U_TestedValue != null)
                    udo.ItemProperties.U_TestedValue = (double) itemProperties.U_TestedValue;
                if (itemProperties.U_TestedRefCode != null)
                    udo.ItemProperties.U_TestedRefCode = itemProperties.U_TestedRefCode;
                if (itemProperties.U_RsnCode != null)
                    udo.ItemProperties.U_RsnCode = itemProperties.U_RsnCode;
                if (itemProperties.U_Remarks != null)
                    udo.ItemProperties.U_Remarks = itemProperties.U_Remarks;
                if (itemProperties.U_Sequence != null)
                    udo.ItemProperties.U_Sequence = itemProperties.U_Sequence.Value;
                // As before, user-defined fields go to the container's current line after the
                // typed fields.
                UDFsToUdo(udo.ItemProperties, itemProperties, true);
            }
            // Unused lines
            foreach (var childBean in ((IChildBeanContainer) udo.ItemProperties).CreateCopy().Where(childBean => !model.ItemProperties.Any(itemProperties => ((IQualityControlTestItemProperties) childBean).U_LineNum == itemProperties.U_LineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled()))
            {
                ((IChildBeanContainer) udo.ItemProperties).Add(childBean);
            }

            // Batches use the append-only scheme too; a batch line carries only U_QcTestNo and
            // U_Batch besides its user-defined fields.
            var batchesMasterBean = ((IChildBeanContainer) udo.Batches).CreateCopy();
            ((IChildBeanContainer) udo.Batches).Clear();
            // details
            foreach (var batches in model.Batches)
            {
                {
                    // add new row
                    udo.Batches.SetCurrentLine(udo.Batches.Count - 1);
                    // Same reuse rule: a blank last row is written in place, a filled one is
                    // followed by Add.
                    if ((udo.Batches as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Batches.Add();
                        udo.Batches.SetCurrentLine(udo.Batches.Count - 1);
                    }

                    
                }
                

                // U_QcTestNo is unwrapped with .Value, while U_Batch is assigned without
                // conversion when not null.
                if (batches.U_QcTestNo != null)
                    udo.Batches.U_QcTestNo = batches.U_QcTestNo.Value;
                if (batches.U_Batch != null)
                    udo.Batches.U_Batch = batches.U_Batch;
                UDFsToUdo(udo.Batches, batches, true);
            }
            // Unused lines
            foreach (var childBean in ((IChildBeanContainer) udo.Batches).CreateCopy().Where(childBean => !model.Batches.Any(batches => ((IQualityControlTestBatches) childBean).U_LineNum == batches.U_LineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled()))
            {
                ((IChildBeanContainer) udo.Batches).Add(childBean);
            }

            // Multiple test results are appended the same way, one row per model line;
            // U_TestLineNo is copied as given from the model.
            var multipleTestResultsMasterBean = ((IChildBeanContainer) udo.MultipleTestResults).CreateCopy();
            ((IChildBeanContainer) udo.MultipleTestResults).Clear();
            // details
            foreach (var multipleTestResults in model.MultipleTestResults)
            {
                {
                    // add new row
                    udo.MultipleTestResults.SetCurrentLine(udo.MultipleTestResults.Count - 1);
                    // Same reuse rule as the other append-only collections.
                    if ((udo.MultipleTestResults as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.MultipleTestResults.Add();
                        udo.MultipleTestResults.SetCurrentLine(udo.MultipleTestResults.Count - 1);
                    }

                    
                }
                

                if (multipleTestResults.U_TestLineNo != null)
                    udo.MultipleTestResults.U_TestLineNo = multipleTestResults.U_TestLineNo.Value;
                if (multipleTestResults.U_TestType != null)
                    udo.MultipleTestResults.U_TestType = multipleTestResults.U_TestType;
                if (multipleTestResults.U_TestedValue != null)
                    udo.MultipleTestResults.U_TestedValue = (double) multipleTestResults.U_TestedValue;
                if (multipleTestResults.U_TestedRefCode != null)
                    udo.MultipleTestResults.U_TestedRefCode = multipleTestResults.U_TestedRefCode;
                // U_Date and U_Time are both set as DateTime and independently of each other, so
                // sending only one leaves the other as the row had it.
                if (multipleTestResults.U_Date != null)
                    udo.MultipleTestResults.U_Date = (DateTime) multipleTestResults.U_Date;
                if (multipleTestResults.U_Time != null)
                    udo.MultipleTestResults.U_Time = (DateTime) multipleTestResults.U_Time;
                if (multipleTestResults.U_InsCode != null)
                    udo.MultipleTestResults.U_InsCode = multipleTestResults.U_InsCode;
                // User-defined fields are applied last, to the same current line.
                UDFsToUdo(udo.MultipleTestResults, multipleTestResults, true);
            }
            // Unused lines
            foreach (var childBean in ((IChildBeanContainer) udo.MultipleTestResults).CreateCopy().Where(childBean => !model.MultipleTestResults.Any(multipleTestResults => ((IQualityControlTestMultipleTestResults) childBean).U_LineNum == multipleTestResults.U_LineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled()))
            {
                ((IChildBeanContainer) udo.MultipleTestResults).Add(childBean);
            }

            // Serial numbers are appended with the same reuse rule, one row per model line, then
            // filtered in the re-add pass by U_LineNum.
            var serialNumbersMasterBean = ((IChildBeanContainer) udo.SerialNumbers).CreateCopy();
            ((IChildBeanContainer) udo.SerialNumbers).Clear();
            // details
            foreach (var serialNumbers in model.SerialNumbers)
            {
                {
                    // add new row
                    udo.SerialNumbers.SetCurrentLine(udo.SerialNumbers.Count - 1);
                    if ((udo.SerialNumbers as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.SerialNumbers.Add();
                        udo.SerialNumbers.SetCurrentLine(udo.SerialNumbers.Count - 1);
                    }

                    
                }
                

                // U_QcTestNo and U_SysNumber are unwrapped with .Value; U_BatchId through
                // U_IsSample are assigned without conversion when not null.
                if (serialNumbers.U_QcTestNo != null)
                    udo.SerialNumbers.U_QcTestNo = serialNumbers.U_QcTestNo.Value;
                if (serialNumbers.U_SysNumber != null)
                    udo.SerialNumbers.U_SysNumber = serialNumbers.U_SysNumber.Value;
                if (serialNumbers.U_BatchId != null)
                    udo.SerialNumbers.U_BatchId = serialNumbers.U_BatchId;
                if (serialNumbers.U_SuppSerial != null)
                    udo.SerialNumbers.U_SuppSerial = serialNumbers.U_SuppSerial;
                if (serialNumbers.U_IntrSerial != null)
                    udo.SerialNumbers.U_IntrSerial = serialNumbers.U_IntrSerial;
                if (serialNumbers.U_IsSample != null)
                    udo.SerialNumbers.U_IsSample = serialNumbers.U_IsSample;
                // User-defined fields follow on the same serial number row.
                UDFsToUdo(udo.SerialNumbers, serialNumbers, true);
            }
            // Unused lines
            foreach (var childBean in ((IChildBeanContainer) udo.SerialNumbers).CreateCopy().Where(childBean => !model.SerialNumbers.Any(serialNumbers => ((IQualityControlTestSerialNumbers) childBean).U_LineNum == serialNumbers.U_LineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled()))
            {
                ((IChildBeanContainer) udo.SerialNumbers).Add(childBean);
            }

            // Defects carry only U_QcTestNo and U_DefCode besides user-defined fields, and use the
            // same append scheme.
            var defectsMasterBean = ((IChildBeanContainer) udo.Defects).CreateCopy();
            ((IChildBeanContainer) udo.Defects).Clear();
            // details
            foreach (var defects in model.Defects)
            {
                {
                    // add new row
                    udo.Defects.SetCurrentLine(udo.Defects.Count - 1);
                    // Same reuse rule: select the last row and append only when it is filled.
                    if ((udo.Defects as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Defects.Add();
                        udo.Defects.SetCurrentLine(udo.Defects.Count - 1);
                    }

                    
                }
                

                if (defects.U_QcTestNo != null)
                    udo.Defects.U_QcTestNo = defects.U_QcTestNo.Value;
                if (defects.U_DefCode != null)
                    udo.Defects.U_DefCode = defects.U_DefCode;
                UDFsToUdo(udo.Defects, defects, true);
            }
            // Unused lines
            foreach (var childBean in ((IChildBeanContainer) udo.Defects).CreateCopy().Where(childBean => !model.Defects.Any(defects => ((IQualityControlTestDefects) childBean).U_LineNum == defects.U_LineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled()))
            {
                ((IChildBeanContainer) udo.Defects).Add(childBean);
            }

            // Resources mirror the Items fields with U_RscCode in place of U_ItemCode, but every
            // model line is appended rather than matched by U_LineNum.
            var resourcesMasterBean = ((IChildBeanContainer) udo.Resources).CreateCopy();
            ((IChildBeanContainer) udo.Resources).Clear();
            // details
            foreach (var resources in model.Resources)
            {
                {
                    // add new row
                    udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                    // Same reuse rule: a blank last row is reused, a filled one is followed by Add
                    // and a move to the new last row.
                    if ((udo.Resources as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Resources.Add();
                        udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                    }

                    
                }
                

                if (resources.U_RscCode != null)
                    udo.Resources.U_RscCode = resources.U_RscCode;
                if (resources.U_WhsCode != null)
                    udo.Resources.U_WhsCode = resources.U_WhsCode;
                // Quantities are converted to double as for Items, only when the model supplies
                // them.
                if (resources.U_PlannedQty != null)
                    udo.Resources.U_PlannedQty = (double) resources.U_PlannedQty;
                if (resources.U_ActualQty != null)
                    udo.Resources.U_ActualQty = (double) resources.U_ActualQty;
                if (resources.U_Remarks != null)
                    udo.Resources.U_Remarks = resources.U_Remarks;
                // After this loop the last re-add pass runs and the method returns with udo
                // modified in place; nothing is returned and nothing is saved here.
                UDFsToUdo(udo.Resources, resources, true);
            }
            // Unused lines
            foreach (var childBean in ((IChildBeanContainer) udo.Resources).CreateCopy().Where(childBean => !model.Resources.Any(resources => ((IQualityControlTestResources) childBean).U_LineNum == resources.U_LineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled()))
            {
                ((IChildBeanContainer) udo.Resources).Add(childBean);
            }
        }
    }
}
