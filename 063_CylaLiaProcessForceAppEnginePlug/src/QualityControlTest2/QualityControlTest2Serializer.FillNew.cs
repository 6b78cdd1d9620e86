/*
 * Copies a quality-control test model onto a business-object bean for a new document, first the
 * header fields and then nine child tables, and returns the same bean. The header copy runs first,
 * then the child tables in a fixed order: test results, item properties, batches, multiple test
 * results, serial numbers, defects, resources, items and attachments. Each table follows the same
 * pattern: default a null model list to an empty one, optionally clear the bean's existing rows,
 * then write each model row into the last bean row or a newly added one. The model's WithDefauls
 * flag decides whether rows already present on the bean are kept or removed.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.QualityControlTest2
{
    using QualityControlTest2 = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2.QualityControlTest2;

    public partial class QualityControlTest2Serializer : ProcessForceUdoBeanSerializer<QualityControlTest2, IQualityControlTest2>
    {
        /// <summary>
        /// Mutates the passed bean in place and hands the same instance back, so the caller's
        /// reference already holds the result. It also mutates the model: any null child list is
        /// replaced by an empty list. Model values that are null leave the matching bean field as
        /// it was, so only supplied fields overwrite what the bean already holds. A null
        /// model.WithDefauls makes each .Value read throw InvalidOperationException before that
        /// table's rows are touched.
        /// </summary>
        public override IQualityControlTest2 FillNew(IQualityControlTest2 udo, QualityControlTest2 model)
        {
            #region mapping all properties
            // Reference-typed fields are copied only when non-null, so sending null is the way to
            // leave a bean value untouched; an empty string is not null and does overwrite.
            if (model.U_ItemCode != null) udo.U_ItemCode = model.U_ItemCode;
            if (model.U_ItemName != null) udo.U_ItemName = model.U_ItemName;
            if (model.U_ItemUoM != null) udo.U_ItemUoM = model.U_ItemUoM;
            if (model.U_RevCode != null) udo.U_RevCode = model.U_RevCode;
            if (model.U_WhsCode != null) udo.U_WhsCode = model.U_WhsCode;
            if (model.U_BinCode != null) udo.U_BinCode = model.U_BinCode;
            // Nullable value fields use HasValue and unwrap with .Value, so a null keeps the
            // bean's current number, while a real zero is written like any other value.
            if (model.U_ComplaintNo.HasValue) udo.U_ComplaintNo = model.U_ComplaintNo.Value;
            if (model.U_PrjCode != null) udo.U_PrjCode = model.U_PrjCode;
            if (model.U_InsCode != null) udo.U_InsCode = model.U_InsCode;
            if (model.Series.HasValue) udo.Series = model.Series.Value;
            if (model.U_PFVersion != null) udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null) udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_QcTestNo.HasValue) udo.U_QcTestNo = model.U_QcTestNo.Value;
            if (model.U_QcPoolNo.HasValue) udo.U_QcPoolNo = model.U_QcPoolNo.Value;
            if (model.U_TestProtocolNo != null) udo.U_TestProtocolNo = model.U_TestProtocolNo;
            if (model.U_Description != null) udo.U_Description = model.U_Description;
            if (model.U_ElectronicSign != null) udo.U_ElectronicSign = model.U_ElectronicSign;
            // The integer is cast straight to the enum with no range check; C# allows an undefined
            // number here and stores it without an exception, so a bad status code reaches the
            // bean unchanged.
            if (model.U_Status.HasValue) udo.U_Status = (global::CylaLia.ProcessForce.API.Enumerators.QCDocumentStatus)(model.U_Status.Value);
            if (model.U_OnHold.HasValue) udo.U_OnHold = model.U_OnHold.Value;
            if (model.U_WaitingNcmr.HasValue) udo.U_WaitingNcmr = model.U_WaitingNcmr.Value;
            if (model.U_Closed.HasValue) udo.U_Closed = model.U_Closed.Value;
            if (model.U_TestStatus.HasValue) udo.U_TestStatus = (global::CylaLia.ProcessForce.API.Enumerators.QCTestStatus)(model.U_TestStatus.Value);
            if (model.U_PassFailDate.HasValue) udo.U_PassFailDate = model.U_PassFailDate.Value;
            if (model.U_TransType != null) udo.U_TransType = model.U_TransType;
            // The bean side holds a double, hence the explicit cast; the numeric type on the model
            // side decides whether this conversion can round.
            if (model.U_SampleSize.HasValue) udo.U_SampleSize = (double) model.U_SampleSize.Value;
            if (model.U_SampleId.HasValue) udo.U_SampleId = model.U_SampleId.Value;
            if (model.U_NumberOfSamples.HasValue) udo.U_NumberOfSamples = model.U_NumberOfSamples.Value;
            if (model.U_AcceptanceNumber.HasValue) udo.U_AcceptanceNumber = model.U_AcceptanceNumber.Value;
            if (model.U_RejectionNumber.HasValue) udo.U_RejectionNumber = model.U_RejectionNumber.Value;
            if (model.U_RefersTo != null) udo.U_RefersTo = model.U_RefersTo;
            // The four YesNoType flags that follow use the same unchecked integer-to-enum cast as
            // the status fields above.
            if (model.U_AutoCreate.HasValue) udo.U_AutoCreate = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_AutoCreate.Value);
            if (model.U_CreateQCTestPool.HasValue) udo.U_CreateQCTestPool = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CreateQCTestPool.Value);
            if (model.U_ParamsFromQPlan.HasValue) udo.U_ParamsFromQPlan = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ParamsFromQPlan.Value);
            if (model.U_AcReObligatory.HasValue) udo.U_AcReObligatory = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_AcReObligatory.Value);
            if (model.U_LinkSNsBatchesAuto.HasValue) udo.U_LinkSNsBatchesAuto = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_LinkSNsBatchesAuto.Value);
            if (model.U_UoM != null) udo.U_UoM = model.U_UoM;
            if (model.U_PassedQty.HasValue) udo.U_PassedQty = (double) model.U_PassedQty.Value;
            if (model.U_DefectQty.HasValue) udo.U_DefectQty = (double) model.U_DefectQty.Value;
            if (model.U_InvMove != null) udo.U_InvMove = model.U_InvMove;
            if (model.U_Ncmr != null) udo.U_Ncmr = model.U_Ncmr;
            if (model.U_NcmrInsCode != null) udo.U_NcmrInsCode = model.U_NcmrInsCode;
            if (model.U_NcmrNo.HasValue) udo.U_NcmrNo = model.U_NcmrNo.Value;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            if (model.U_Instructions != null) udo.U_Instructions = model.U_Instructions;
            if (model.U_BpCode != null) udo.U_BpCode = model.U_BpCode;
            if (model.U_MnfOrder.HasValue) udo.U_MnfOrder = model.U_MnfOrder.Value;
            if (model.U_MnfOprCode != null) udo.U_MnfOprCode = model.U_MnfOprCode;
            if (model.U_Footer != null) udo.U_Footer = model.U_Footer;
            if (model.U_Header != null) udo.U_Header = model.U_Header;
            if (model.U_Origin.HasValue) udo.U_Origin = (global::CylaLia.ProcessForce.API.Enumerators.QCTestOrigin)(model.U_Origin.Value);
            // The header and model are passed to UDFsToUdo with the flag true after all named
            // fields are set; each child row below is handed to the same helper in the same way,
            // after its own named fields.
            UDFsToUdo(udo, model, true);
            // Defaulting to an empty list lets ForEach below run zero times instead of throwing;
            // the clearing step before it still applies, so an empty or null list with WithDefauls
            // false leaves this table with no rows from before.
            if (model.TestResults == null) model.TestResults = new List<QualityControlTestTestResults>();
            // The child bean must implement IAdvancedUDOChildBean or this cast throws
            // InvalidCastException; the collection comes from the master bean reached through that
            // interface, and the variable is reassigned from the matching child bean before each
            // later table.
            var udoChilds = ((IAdvancedUDOChildBean)udo.TestResults).IMasterBean.Childs;
            // When WithDefauls is false every row found in that collection is removed before the
            // model rows are written; when true the existing rows stay and model rows are added
            // after them.
            if (!model.WithDefauls.Value)
            {
                // OrderByDescending reads the whole source before yielding its first position, so
                // deletions made inside the loop do not disturb the enumeration; rows go highest
                // position first, for example positions 0, 1 and 2 are deleted as 2, then 1, then
                // 0.
                foreach (int i in (from i in udoChilds
                                   select ((IAdvancedUDOChildBean)i).CurrentPosition)
                    .OrderByDescending(i => i))
                    udo.TestResults.DelRowAtPos(i);
            }
            // Model rows are written in list order, each into one bean row, so the bean ends with
            // the model's rows in the same sequence after any rows kept by WithDefauls.
            model.TestResults.ForEach(testResults =>
              {
                  // The cursor moves to the last bean row so a trailing row that is still empty
                  // can be reused instead of leaving a blank line behind.
                  udo.TestResults.SetCurrentLine(((IUDOChildBean) udo.TestResults).Count - 1);
                  if (((IAdvancedUDOChildBean) udo.TestResults).IsRowFilled())
                  {
                      // After Add the count has grown by one, so setting the line again to Count -
                      // 1 points at the new row; without this the fields below would overwrite the
                      // previous row.
                      udo.TestResults.Add();
                      udo.TestResults.SetCurrentLine(((IUDOChildBean) udo.TestResults).Count - 1);
                  }

                  // Row fields follow the header rules: null leaves the bean value, and integer
                  // codes become PassFailType and ConditionType through unchecked casts.
                  if (testResults.U_PassFail.HasValue) udo.TestResults.U_PassFail = (global::CylaLia.ProcessForce.API.Enumerators.PassFailType)(testResults.U_PassFail.Value);
                  if (testResults.U_PrpCode != null) udo.TestResults.U_PrpCode = testResults.U_PrpCode;
                  if (testResults.U_Expression.HasValue)
                      udo.TestResults.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(testResults.U_Expression.Value);
                  // The lower and upper range bounds are copied independently, and nothing here
                  // compares them, so a From above To is passed on as given.
                  if (testResults.U_RangeValueFrom.HasValue)
                      udo.TestResults.U_RangeValueFrom = (double) testResults.U_RangeValueFrom.Value;
                  if (testResults.U_RangeValueTo.HasValue)
                      udo.TestResults.U_RangeValueTo = (double) testResults.U_RangeValueTo.Value;
                  if (testResults.U_UnitOfMeasure != null) udo.TestResults.U_UnitOfMeasure = testResults.U_UnitOfMeasure;
                  if (testResults.U_RefCode != null) udo.TestResults.U_RefCode = testResults.U_RefCode;
                  if (testResults.U_TestedValue.HasValue)
                      udo.TestResults.U_TestedValue = (double) testResults.U_TestedValue.Value;
                  if (testResults.U_TestedRefCode != null) udo.TestResults.U_TestedRefCode = testResults.U_TestedRefCode;
                  if (testResults.U_RsnCode != null) udo.TestResults.U_RsnCode = testResults.U_RsnCode;
                  if (testResults.U_Remarks != null) udo.TestResults.U_Remarks = testResults.U_Remarks;
                  if (testResults.U_Sequence.HasValue) udo.TestResults.U_Sequence = testResults.U_Sequence.Value;
                  // Named columns are written first and then the row and its model item go to the
                  // same helper as the header, which keeps the row cursor on the line just filled.
                  UDFsToUdo(udo.TestResults, testResults, true);
              });

            // Item properties repeat the clear-then-fill pattern of test results, adding validity
            // dates that are copied only when present.
            if (model.ItemProperties == null) model.ItemProperties = new List<QualityControlTestItemProperties>();
            // udoChilds is reassigned to the collection reached through the ItemProperties bean,
            // so this clearing pass works on that collection, not the test results one.
            udoChilds = ((IAdvancedUDOChildBean)udo.ItemProperties).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                foreach (int i in (from i in udoChilds
                                   select ((IAdvancedUDOChildBean)i).CurrentPosition)
                    .OrderByDescending(i => i))
                    udo.ItemProperties.DelRowAtPos(i);
            }
            model.ItemProperties.ForEach(itemProperties =>
              {
                  udo.ItemProperties.SetCurrentLine(((IUDOChildBean) udo.ItemProperties).Count - 1);
                  if (((IAdvancedUDOChildBean) udo.ItemProperties).IsRowFilled())
                  {
                      udo.ItemProperties.Add();
                      udo.ItemProperties.SetCurrentLine(((IUDOChildBean) udo.ItemProperties).Count - 1);
                  }

                  // Same unchecked enum casts and null-skips as the test result rows; the two
                  // validity dates are not checked against each other.
                  if (itemProperties.U_PassFail.HasValue) udo.ItemProperties.U_PassFail = (global::CylaLia.ProcessForce.API.Enumerators.PassFailType)(itemProperties.U_PassFail.Value);
                  if (itemProperties.U_PrpCode != null) udo.ItemProperties.U_PrpCode = itemProperties.U_PrpCode;
                  if (itemProperties.U_Expression.HasValue)
                      udo.ItemProperties.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(itemProperties.U_Expression.Value);
                  if (itemProperties.U_RangeValueFrom.HasValue)
                      udo.ItemProperties.U_RangeValueFrom = (double) itemProperties.U_RangeValueFrom.Value;
                  if (itemProperties.U_RangeValueTo.HasValue)
                      udo.ItemProperties.U_RangeValueTo = (double) itemProperties.U_RangeValueTo.Value;
                  if (itemProperties.U_ValidFromDate.HasValue)
                      udo.ItemProperties.U_ValidFromDate = itemProperties.U_ValidFromDate.Value;
                  if (itemProperties.U_ValidToDate.HasValue)
                      udo.ItemProperties.U_ValidToDate = itemProperties.U_ValidToDate.Value;
                  if (itemProperties.U_RefCode != null) udo.ItemProperties.U_RefCode = itemProperties.U_RefCode;
                  if (itemProperties.U_TestedValue.HasValue)
                      udo.ItemProperties.U_TestedValue = (double) itemProperties.U_TestedValue.Value;
                  if (itemProperties.U_TestedRefCode != null)
                      udo.ItemProperties.U_TestedRefCode = itemProperties.U_TestedRefCode;
                  if (itemProperties.U_RsnCode != null) udo.ItemProperties.U_RsnCode = itemProperties.U_RsnCode;
                  if (itemProperties.U_Remarks != null) udo.ItemProperties.U_Remarks = itemProperties.U_Remarks;
                  if (itemProperties.U_Sequence.HasValue) udo.ItemProperties.U_Sequence = itemProperties.U_Sequence.Value;
                  UDFsToUdo(udo.ItemProperties, itemProperties, true);
              });

            // Batch rows carry just a test number and a batch string, but the row reuse and
            // clearing rules are the same as for the other tables.
            if (model.Batches == null) model.Batches = new List<QualityControlTestBatches>();
            udoChilds = ((IAdvancedUDOChildBean)udo.Batches).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                foreach (int i in (from i in udoChilds
                                   select ((IAdvancedUDOChildBean)i).CurrentPosition)
                    .OrderByDescending(i => i))
                    udo.Batches.DelRowAtPos(i);
            }
            // An empty Batches list adds nothing, and with WithDefauls true any rows already on
            // the bean stay.
            model.Batches.ForEach(batches =>
              {
                  udo.Batches.SetCurrentLine(((IUDOChildBean) udo.Batches).Count - 1);
                  if (((IAdvancedUDOChildBean) udo.Batches).IsRowFilled())
                  {
                      udo.Batches.Add();
                      udo.Batches.SetCurrentLine(((IUDOChildBean) udo.Batches).Count - 1);
                  }

                  if (batches.U_QcTestNo.HasValue) udo.Batches.U_QcTestNo = batches.U_QcTestNo.Value;
                  if (batches.U_Batch != null) udo.Batches.U_Batch = batches.U_Batch;
                  UDFsToUdo(udo.Batches, batches, true);
              });

            // Multiple test results are filled the same way; the line number and tested value are
            // set only when present, so a row can end up with just a reference code or date.
            if (model.MultipleTestResults == null) model.MultipleTestResults = new List<QualityControlTestMultipleTestResults>();
            udoChilds = ((IAdvancedUDOChildBean)udo.MultipleTestResults).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                foreach (int i in (from i in udoChilds
                                   select ((IAdvancedUDOChildBean)i).CurrentPosition)
                    .OrderByDescending(i => i))
                    udo.MultipleTestResults.DelRowAtPos(i);
            }
            model.MultipleTestResults.ForEach(multipleTestResults =>
              {
                  udo.MultipleTestResults.SetCurrentLine(((IUDOChildBean) udo.MultipleTestResults).Count - 1);
                  if (((IAdvancedUDOChildBean) udo.MultipleTestResults).IsRowFilled())
                  {
                      udo.MultipleTestResults.Add();
                      udo.MultipleTestResults.SetCurrentLine(((IUDOChildBean) udo.MultipleTestResults).Count - 1);
                  }

                  if (multipleTestResults.U_TestLineNo.HasValue)
                      udo.MultipleTestResults.U_TestLineNo = multipleTestResults.U_TestLineNo.Value;
                  if (multipleTestResults.U_TestType != null) udo.MultipleTestResults.U_TestType = multipleTestResults.U_TestType;
                  if (multipleTestResults.U_TestedValue.HasValue)
                      udo.MultipleTestResults.U_TestedValue = (double) multipleTestResults.U_TestedValue.Value;
                  if (multipleTestResults.U_TestedRefCode != null)
                      udo.MultipleTestResults.U_TestedRefCode = multipleTestResults.U_TestedRefCode;
                  // Date and time are separate nullable values, so one can be written without the
                  // other.
                  if (multipleTestResults.U_Date.HasValue) udo.MultipleTestResults.U_Date = multipleTestResults.U_Date.Value;
                  if (multipleTestResults.U_Time.HasValue) udo.MultipleTestResults.U_Time = multipleTestResults.U_Time.Value;
                  if (multipleTestResults.U_InsCode != null) udo.MultipleTestResults.U_InsCode = multipleTestResults.U_InsCode;
                  UDFsToUdo(udo.MultipleTestResults, multipleTestResults, true);
              });

            // Serial number rows follow the clear-then-fill pattern; the sample marker is a
            // reference-typed value and is copied only when non-null.
            if (model.SerialNumbers == null) model.SerialNumbers = new List<QualityControlTestSerialNumbers>();
            udoChilds = ((IAdvancedUDOChildBean)udo.SerialNumbers).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                foreach (int i in (from i in udoChilds
                                   select ((IAdvancedUDOChildBean)i).CurrentPosition)
                    .OrderByDescending(i => i))
                    udo.SerialNumbers.DelRowAtPos(i);
            }
            model.SerialNumbers.ForEach(serialNumbers =>
              {
                  udo.SerialNumbers.SetCurrentLine(((IUDOChildBean) udo.SerialNumbers).Count - 1);
                  if (((IAdvancedUDOChildBean) udo.SerialNumbers).IsRowFilled())
                  {
                      udo.SerialNumbers.Add();
                      udo.SerialNumbers.SetCurrentLine(((IUDOChildBean) udo.SerialNumbers).Count - 1);
                  }

                  if (serialNumbers.U_QcTestNo.HasValue) udo.SerialNumbers.U_QcTestNo = serialNumbers.U_QcTestNo.Value;
                  if (serialNumbers.U_SysNumber.HasValue) udo.SerialNumbers.U_SysNumber = serialNumbers.U_SysNumber.Value;
                  if (serialNumbers.U_BatchId != null) udo.SerialNumbers.U_BatchId = serialNumbers.U_BatchId;
                  if (serialNumbers.U_SuppSerial != null) udo.SerialNumbers.U_SuppSerial = serialNumbers.U_SuppSerial;
                  if (serialNumbers.U_IntrSerial != null) udo.SerialNumbers.U_IntrSerial = serialNumbers.U_IntrSerial;
                  if (serialNumbers.U_IsSample != null) udo.SerialNumbers.U_IsSample = serialNumbers.U_IsSample;
                  UDFsToUdo(udo.SerialNumbers, serialNumbers, true);
              });

            // Defect rows carry a test number and a defect code, each copied only when supplied.
            if (model.Defects == null) model.Defects = new List<QualityControlTestDefects>();
            udoChilds = ((IAdvancedUDOChildBean)udo.Defects).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                foreach (int i in (from i in udoChilds
                                   select ((IAdvancedUDOChildBean)i).CurrentPosition)
                    .OrderByDescending(i => i))
                    udo.Defects.DelRowAtPos(i);
            }
            model.Defects.ForEach(defects =>
              {
                  udo.Defects.SetCurrentLine(((IUDOChildBean) udo.Defects).Count - 1);
                  if (((IAdvancedUDOChildBean) udo.Defects).IsRowFilled())
                  {
                      udo.Defects.Add();
                      udo.Defects.SetCurrentLine(((IUDOChildBean) udo.Defects).Count - 1);
                  }

                  if (defects.U_QcTestNo.HasValue) udo.Defects.U_QcTestNo = defects.U_QcTestNo.Value;
                  if (defects.U_DefCode != null) udo.Defects.U_DefCode = defects.U_DefCode;
                  UDFsToUdo(udo.Defects, defects, true);
              });

            // Resource rows copy planned and actual quantities as doubles, again only when they
            // have values, so a missing quantity keeps whatever the reused or new row held.
            if (model.Resources == null) model.Resources = new List<QualityControlTestResources>();
            udoChilds = ((IAdvancedUDOChildBean)udo.Resources).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                foreach (int i in (from i in udoChilds
                                   select ((IAdvancedUDOChildBean)i).CurrentPosition)
                    .OrderByDescending(i => i))
                    udo.Resources.DelRowAtPos(i);
            }
            model.Resources.ForEach(resources =>
              {
                  udo.Resources.SetCurrentLine(((IUDOChildBean) udo.Resources).Count - 1);
                  if (((IAdvancedUDOChildBean) udo.Resources).IsRowFilled())
                  {
                      udo.Resources.Add();
                      udo.Resources.SetCurrentLine(((IUDOChildBean) udo.Resources).Count - 1);
                  }

                  if (resources.U_RscCode != null) udo.Resources.U_RscCode = resources.U_RscCode;
                  if (resources.U_WhsCode != null) udo.Resources.U_WhsCode = resources.U_WhsCode;
                  if (resources.U_PlannedQty.HasValue) udo.Resources.U_PlannedQty = (double) resources.U_PlannedQty.Value;
                  if (resources.U_ActualQty.HasValue) udo.Resources.U_ActualQty = (double) resources.U_ActualQty.Value;
                  if (resources.U_Remarks != null) udo.Resources.U_Remarks = resources.U_Remarks;
                  UDFsToUdo(udo.Resources, resources, true);
              });

            // Item rows mirror the resource rows field for field, written into the Items child
            // bean instead.
            if (model.Items == null) model.Items = new List<QualityControlTestItems>();
            udoChilds = ((IAdvancedUDOChildBean)udo.Items).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                foreach (int i in (from i in udoChilds
                                   select ((IAdvancedUDOChildBean)i).CurrentPosition)
                    .OrderByDescending(i => i))
                    udo.Items.DelRowAtPos(i);
            }
            model.Items.ForEach(items =>
              {
                  udo.Items.SetCurrentLine(((IUDOChildBean) udo.Items).Count - 1);
                  if (((IAdvancedUDOChildBean) udo.Items).IsRowFilled())
                  {
                      udo.Items.Add();
                      udo.Items.SetCurrentLine(((IUDOChildBean) udo.Items).Count - 1);
                  }

                  if (items.U_ItemCode != null) udo.Items.U_ItemCode = items.U_ItemCode;
                  if (items.U_WhsCode != null) udo.Items.U_WhsCode = items.U_WhsCode;
                  if (items.U_PlannedQty.HasValue) udo.Items.U_PlannedQty = (double) items.U_PlannedQty.Value;
                  if (items.U_ActualQty.HasValue) udo.Items.U_ActualQty = (double) items.U_ActualQty.Value;
                  if (items.U_Remarks != null) udo.Items.U_Remarks = items.U_Remarks;
                  UDFsToUdo(udo.Items, items, true);
              });

            // Attachment rows come last; path, full path and file name are each written only when
            // non-null and are not checked against each other.
            if (model.Attachments == null) model.Attachments = new List<QualityControlTestAttachments>();
            udoChilds = ((IAdvancedUDOChildBean)udo.Attachments).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                foreach (int i in (from i in udoChilds
                                   select ((IAdvancedUDOChildBean)i).CurrentPosition)
                    .OrderByDescending(i => i))
                    udo.Attachments.DelRowAtPos(i);
            }
            model.Attachments.ForEach(attachments =>
              {
                  udo.Attachments.SetCurrentLine(((IUDOChildBean) udo.Attachments).Count - 1);
                  if (((IAdvancedUDOChildBean) udo.Attachments).IsRowFilled())
                  {
                      udo.Attachments.Add();
                      udo.Attachments.SetCurrentLine(((IUDOChildBean) udo.Attachments).Count - 1);
                  }

                  if (attachments.U_Path != null) udo.Attachments.U_Path = attachments.U_Path;
                  if (attachments.U_FullPath != null) udo.Attachments.U_FullPath = attachments.U_FullPath;
                  if (attachments.U_FileName != null) udo.Attachments.U_FileName = attachments.U_FileName;
                  if (attachments.U_AttDate.HasValue) udo.Attachments.U_AttDate = attachments.U_AttDate.Value;
                  UDFsToUdo(udo.Attachments, attachments, true);
              });

            #endregion
            // The same bean instance that came in is returned, now carrying the header values and
            // every child table filled above.
            return udo;
        }
    }
}
