/*
 * Copies the rows of the model's nine child collections into the matching child beans of the UDO
 * document, one collection after another. Every loop follows the same pattern. It points the bean
 * at its last line and appends a new line only when that line already holds data. It then writes
 * the fixed fields into the current line and passes the bean and the model row to UDFsToUdo. Typed
 * fields are written only when the model holds a value (HasValue, or non-null for reference
 * types), so a missing value leaves the bean line's field as it was.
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
    public partial class QualityControlTest2Serializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2.QualityControlTest2, CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2.IQualityControlTest2>
    {
        /// <summary>
        /// Every field write goes to the child bean's current line, so each assignment depends on
        /// the SetCurrentLine call made earlier in the same loop iteration. Collections are handled
        /// in the fixed order of the loops, and an empty model collection leaves its bean
        /// unchanged.
        /// </summary>
        protected override void FillChildBeans(CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2.IQualityControlTest2 udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2.QualityControlTest2 model)
        {
            foreach (var testResults in model.TestResults)
            {
                // The last existing line is selected first so that the IsRowFilled check below
                // looks at the line that would be reused.
                udo.TestResults.SetCurrentLine(udo.TestResults.Count - 1);
                // IsRowFilled is reached through the IAdvancedUDOChildBean cast. Only a true
                // result appends a line, so an unused trailing line is filled instead of leaving a
                // blank line behind.
                if ((udo.TestResults as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.TestResults.Add();
                    // The last index is selected again after Add so that the writes below target
                    // the appended line and not the filled one before it.
                    udo.TestResults.SetCurrentLine(udo.TestResults.Count - 1);
                }
                // LogInst and U_LineNum go through the string indexer with no HasValue or null
                // check, unlike the typed fields below. Test result lines do not copy Object,
                // while every later collection does.
                udo.TestResults["LogInst"] = testResults.LogInst;
                udo.TestResults["U_LineNum"] = testResults.U_LineNum;
                // With the HasValue guard, a model row without a pass/fail value keeps whatever
                // the bean line already holds instead of overwriting it with a default.
                if (testResults.U_PassFail.HasValue)
                    udo.TestResults.U_PassFail = testResults.U_PassFail.Value;
                if(testResults.U_PrpCode != null)
                    udo.TestResults.U_PrpCode = testResults.U_PrpCode;
                if (testResults.U_Expression.HasValue)
                    udo.TestResults.U_Expression = testResults.U_Expression.Value;
                if (testResults.U_RangeValueFrom.HasValue)
                    udo.TestResults.U_RangeValueFrom = (double)testResults.U_RangeValueFrom.Value;
                if (testResults.U_RangeValueTo.HasValue)
                    udo.TestResults.U_RangeValueTo = (double)testResults.U_RangeValueTo.Value;
                if(testResults.U_UnitOfMeasure != null)
                    udo.TestResults.U_UnitOfMeasure = testResults.U_UnitOfMeasure;
                if(testResults.U_RefCode != null)
                    udo.TestResults.U_RefCode = testResults.U_RefCode;
                if (testResults.U_TestedValue.HasValue)
                    udo.TestResults.U_TestedValue = (double)testResults.U_TestedValue.Value;
                if(testResults.U_TestedRefCode != null)
                    udo.TestResults.U_TestedRefCode = testResults.U_TestedRefCode;
                if(testResults.U_RsnCode != null)
                    udo.TestResults.U_RsnCode = testResults.U_RsnCode;
                if(testResults.U_Remarks != null)
                    udo.TestResults.U_Remarks = testResults.U_Remarks;
                if (testResults.U_Sequence.HasValue)
                    udo.TestResults.U_Sequence = testResults.U_Sequence.Value;
                // User-defined fields are copied last, while the current line still points at this
                // row. The call has to stay inside the loop, before the next SetCurrentLine.
                this.UDFsToUdo(udo.TestResults, testResults, true);
            }
            foreach (var itemProperties in model.ItemProperties)
            {
                udo.ItemProperties.SetCurrentLine(udo.ItemProperties.Count - 1);
                if ((udo.ItemProperties as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.ItemProperties.Add();
                    udo.ItemProperties.SetCurrentLine(udo.ItemProperties.Count - 1);
                }
                // From here on, each collection also copies Object through the indexer, unguarded
                // like LogInst and U_LineNum.
                udo.ItemProperties["Object"] = itemProperties.Object;
                udo.ItemProperties["LogInst"] = itemProperties.LogInst;
                udo.ItemProperties["U_LineNum"] = itemProperties.U_LineNum;
                if (itemProperties.U_PassFail.HasValue)
                    udo.ItemProperties.U_PassFail = itemProperties.U_PassFail.Value;
                if(itemProperties.U_PrpCode != null)
                    udo.ItemProperties.U_PrpCode = itemProperties.U_PrpCode;
                if (itemProperties.U_Expression.HasValue)
                    udo.ItemProperties.U_Expression = itemProperties.U_Expression.Value;
                if (itemProperties.U_RangeValueFrom.HasValue)
                    udo.ItemProperties.U_RangeValueFrom = (double)itemProperties.U_RangeValueFrom.Value;
                if (itemProperties.U_RangeValueTo.HasValue)
                    udo.ItemProperties.U_RangeValueTo = (double)itemProperties.U_RangeValueTo.Value;
                // The validity dates are checked separately, so a row with only a start date keeps
                // the bean line's existing end date.
                if (itemProperties.U_ValidFromDate.HasValue)
                    udo.ItemProperties.U_ValidFromDate = itemProperties.U_ValidFromDate.Value;
                if (itemProperties.U_ValidToDate.HasValue)
                    udo.ItemProperties.U_ValidToDate = itemProperties.U_ValidToDate.Value;
                if(itemProperties.U_RefCode != null)
                    udo.ItemProperties.U_RefCode = itemProperties.U_RefCode;
                if (itemProperties.U_TestedValue.HasValue)
                    udo.ItemProperties.U_TestedValue = (double)itemProperties.U_TestedValue.Value;
                if(itemProperties.U_TestedRefCode != null)
                    udo.ItemProperties.U_TestedRefCode = itemProperties.U_TestedRefCode;
                if(itemProperties.U_RsnCode != null)
                    udo.ItemProperties.U_RsnCode = itemProperties.U_RsnCode;
                if(itemProperties.U_Remarks != null)
                    udo.ItemProperties.U_Remarks = itemProperties.U_Remarks;
                if (itemProperties.U_Sequence.HasValue)
                    udo.ItemProperties.U_Sequence = itemProperties.U_Sequence.Value;
                // User-defined fields for item properties are written while this row is still
                // current, the same way as for test results.
                this.UDFsToUdo(udo.ItemProperties, itemProperties, true);
            }
            foreach (var batches in model.Batches)
            {
                udo.Batches.SetCurrentLine(udo.Batches.Count - 1);
                if ((udo.Batches as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Batches.Add();
                    udo.Batches.SetCurrentLine(udo.Batches.Count - 1);
                }
                // Batch lines carry only a test number and a batch code besides the key fields. A
                // null batch code leaves the line's batch code as it was.
                udo.Batches["Object"] = batches.Object;
                udo.Batches["LogInst"] = batches.LogInst;
                udo.Batches["U_LineNum"] = batches.U_LineNum;
                if (batches.U_QcTestNo.HasValue)
                    udo.Batches.U_QcTestNo = batches.U_QcTestNo.Value;
                if(batches.U_Batch != null)
                    udo.Batches.U_Batch = batches.U_Batch;
                this.UDFsToUdo(udo.Batches, batches, true);
            }
            foreach (var multipleTestResults in model.MultipleTestResults)
            {
                udo.MultipleTestResults.SetCurrentLine(udo.MultipleTestResults.Count - 1);
                if ((udo.MultipleTestResults as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.MultipleTestResults.Add();
                    udo.MultipleTestResults.SetCurrentLine(udo.MultipleTestResults.Count - 1);
                }
                udo.MultipleTestResults["Object"] = multipleTestResults.Object;
                udo.MultipleTestResults["LogInst"] = multipleTestResults.LogInst;
                udo.MultipleTestResults["U_LineNum"] = multipleTestResults.U_LineNum;
                // U_TestLineNo is written whenever it has a value, and zero counts as a value, so
                // a test line number of 0 is passed on.
                if (multipleTestResults.U_TestLineNo.HasValue)
                    udo.MultipleTestResults.U_TestLineNo = multipleTestResults.U_TestLineNo.Value;
                if(multipleTestResults.U_TestType != null)
                    udo.MultipleTestResults.U_TestType = multipleTestResults.U_TestType;
                if (multipleTestResults.U_TestedValue.HasValue)
                    udo.MultipleTestResults.U_TestedValue = (double)multipleTestResults.U_TestedValue.Value;
                if(multipleTestResults.U_TestedRefCode != null)
                    udo.MultipleTestResults.U_TestedRefCode = multipleTestResults.U_TestedRefCode;
                // Date and time are guarded separately, so a row with a date but no time updates
                // only the date field.
                if (multipleTestResults.U_Date.HasValue)
                    udo.MultipleTestResults.U_Date = multipleTestResults.U_Date.Value;
                if (multipleTestResults.U_Time.HasValue)
                    udo.MultipleTestResults.U_Time = multipleTestResults.U_Time.Value;
                if(multipleTestResults.U_InsCode != null)
                    udo.MultipleTestResults.U_InsCode = multipleTestResults.U_InsCode;
                this.UDFsToUdo(udo.MultipleTestResults, multipleTestResults, true);
            }
            foreach (var serialNumbers in model.SerialNumbers)
            {
                udo.SerialNumbers.SetCurrentLine(udo.SerialNumbers.Count - 1);
                if ((udo.SerialNumbers as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.SerialNumbers.Add();
                    udo.SerialNumbers.SetCurrentLine(udo.SerialNumbers.Count - 1);
                }
                udo.SerialNumbers["Object"] = serialNumbers.Object;
                udo.SerialNumbers["LogInst"] = serialNumbers.LogInst;
                udo.SerialNumbers["U_LineNum"] = serialNumbers.U_LineNum;
                // U_QcTestNo and U_SysNumber are checked with HasValue. U_IsSample is compared
                // with null instead, so the model holds it as a reference type and any non-null
                // value is passed on.
                if (serialNumbers.U_QcTestNo.HasValue)
                    udo.SerialNumbers.U_QcTestNo = serialNumbers.U_QcTestNo.Value;
                if (serialNumbers.U_SysNumber.HasValue)
                    udo.SerialNumbers.U_SysNumber = serialNumbers.U_SysNumber.Value;
                if(serialNumbers.U_BatchId != null)
                    udo.SerialNumbers.U_BatchId = serialNumbers.U_BatchId;
                if(serialNumbers.U_SuppSerial != null)
                    udo.SerialNumbers.U_SuppSerial = serialNumbers.U_SuppSerial;
                if(serialNumbers.U_IntrSerial != null)
                    udo.SerialNumbers.U_IntrSerial = serialNumbers.U_IntrSerial;
                if(serialNumbers.U_IsSample != null)
                    udo.SerialNumbers.U_IsSample = serialNumbers.U_IsSample;
                this.UDFsToUdo(udo.SerialNumbers, serialNumbers, true);
            }
            foreach (var defects in model.Defects)
            {
                udo.Defects.SetCurrentLine(udo.Defects.Count - 1);
                if ((udo.Defects as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Defects.Add();
                    udo.Defects.SetCurrentLine(udo.Defects.Count - 1);
                }
                udo.Defects["Object"] = defects.Object;
                udo.Defects["LogInst"] = defects.LogInst;
                udo.Defects["U_LineNum"] = defects.U_LineNum;
                // Defect lines copy only the test number and the defect code beyond the key
                // fields.
                if (defects.U_QcTestNo.HasValue)
                    udo.Defects.U_QcTestNo = defects.U_QcTestNo.Value;
                if(defects.U_DefCode != null)
                    udo.Defects.U_DefCode = defects.U_DefCode;
                this.UDFsToUdo(udo.Defects, defects, true);
            }
            foreach (var resources in model.Resources)
            {
                udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                if ((udo.Resources as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Resources.Add();
                    udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                }
                udo.Resources["Object"] = resources.Object;
                udo.Resources["LogInst"] = resources.LogInst;
                udo.Resources["U_LineNum"] = resources.U_LineNum;
                if(resources.U_RscCode != null)
                    udo.Resources.U_RscCode = resources.U_RscCode;
                if(resources.U_WhsCode != null)
                    udo.Resources.U_WhsCode = resources.U_WhsCode;
                // Quantities are cast to double like the range values. A missing planned quantity
                // leaves the line's planned quantity unchanged even when the actual quantity is
                // set.
                if (resources.U_PlannedQty.HasValue)
                    udo.Resources.U_PlannedQty = (double)resources.U_PlannedQty.Value;
                if (resources.U_ActualQty.HasValue)
                    udo.Resources.U_ActualQty = (double)resources.U_ActualQty.Value;
                if(resources.U_Remarks != null)
                    udo.Resources.U_Remarks = resources.U_Remarks;
                this.UDFsToUdo(udo.Resources, resources, true);
            }
            foreach (var items in model.Items)
            {
                udo.Items.SetCurrentLine(udo.Items.Count - 1);
                if ((udo.Items as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Items.Add();
                    udo.Items.SetCurrentLine(udo.Items.Count - 1);
                }
                // Item lines match resource lines field for field, with an item code in place of a
                // resource code.
                udo.Items["Object"] = items.Object;
                udo.Items["LogInst"] = items.LogInst;
                udo.Items["U_LineNum"] = items.U_LineNum;
                if(items.U_ItemCode != null)
                    udo.Items.U_ItemCode = items.U_ItemCode;
                if(items.U_WhsCode != null)
                    udo.Items.U_WhsCode = items.U_WhsCode;
                if (items.U_PlannedQty.HasValue)
                    udo.Items.U_PlannedQty = (double)items.U_PlannedQty.Value;
                if (items.U_ActualQty.HasValue)
                    udo.Items.U_ActualQty = (double)items.U_ActualQty.Value;
                if(items.U_Remarks != null)
                    udo.Items.U_Remarks = items.U_Remarks;
                this.UDFsToUdo(udo.Items, items, true);
            }
            foreach (var attachments in model.Attachments)
            {
                udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Attachments.Add();
                    udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                }
                // Attachment lines are the only ones that also write DocEntry through the indexer,
                // copied unguarded like the other key fields.
                udo.Attachments["DocEntry"] = attachments.DocEntry;
                udo.Attachments["Object"] = attachments.Object;
                udo.Attachments["LogInst"] = attachments.LogInst;
                udo.Attachments["U_LineNum"] = attachments.U_LineNum;
                if(attachments.U_Path != null)
                    udo.Attachments.U_Path = attachments.U_Path;
                if(attachments.U_FullPath != null)
                    udo.Attachments.U_FullPath = attachments.U_FullPath;
                if(attachments.U_FileName != null)
                    udo.Attachments.U_FileName = attachments.U_FileName;
                if (attachments.U_AttDate.HasValue)
                    udo.Attachments.U_AttDate = attachments.U_AttDate.Value;
                // User-defined fields for the attachment row are written last, after the path,
                // file name and date.
                this.UDFsToUdo(udo.Attachments, attachments, true);
            }
        }
    }

}
