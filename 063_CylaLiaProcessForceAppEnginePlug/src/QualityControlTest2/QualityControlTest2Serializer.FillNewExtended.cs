/*
 * Copies a QualityControlTest2 model onto an IQualityControlTest2 bean: header fields first, then
 * user-defined fields, then nine child collections in a fixed order. Each collection follows the
 * same pattern. It defaults a null model list to empty. Unless WithDefauls is true, it deletes
 * every existing bean row. It then writes each model row into the bean's last row, appending a new
 * row when that last row is already filled. Nullable model values are copied only when set, so an
 * unset value leaves whatever the bean already holds. The model is changed as well, because null
 * child lists are replaced with empty ones.
 */
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.QualityControlTest2
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;
	public partial class QualityControlTest2Serializer : ProcessForceUdoBeanSerializer<QualityControlTest2, IQualityControlTest2>
	{
		/// <summary>
		/// Mutates and returns the same bean it was given. The caller's model is also modified when
		/// any of its child lists is null.
		/// </summary>
		protected override IQualityControlTest2 FillNewExtended(IQualityControlTest2 udo, QualityControlTest2 model)
		{
			// System columns are written through the string indexer with no null check, so a null
			// model value is passed to the bean as is. This differs from the guarded typed
			// properties below.
			udo["DocEntry"] = model.DocEntry;
			udo["DocNum"] = model.DocNum;
			udo["Period"] = model.Period;
			udo["Instance"] = model.Instance;
			udo["Object"] = model.Object;
			udo["LogInst"] = model.LogInst;
			udo["UserSign"] = model.UserSign;
			udo["Status"] = model.Status;
			// A null model value skips the assignment rather than clearing the field. For example,
			// a null U_ItemName keeps the bean's current item name.
			if (model.U_ItemCode != null) udo.U_ItemCode = model.U_ItemCode;
			if (model.U_ItemName != null) udo.U_ItemName = model.U_ItemName;
			if (model.U_ItemUoM != null) udo.U_ItemUoM = model.U_ItemUoM;
			if (model.U_RevCode != null) udo.U_RevCode = model.U_RevCode;
			if (model.U_WhsCode != null) udo.U_WhsCode = model.U_WhsCode;
			if (model.U_BinCode != null) udo.U_BinCode = model.U_BinCode;
			// The null guard is what makes .Value safe here, because reading .Value on an empty
			// nullable throws InvalidOperationException.
			if (model.U_ComplaintNo != null) udo.U_ComplaintNo = model.U_ComplaintNo.Value;
			if (model.U_PrjCode != null) udo.U_PrjCode = model.U_PrjCode;
			if (model.U_InsCode != null) udo.U_InsCode = model.U_InsCode;
			if (model.Series != null) udo.Series = model.Series.Value;
			if (model.U_PFVersion != null) udo.U_PFVersion = model.U_PFVersion;
			if (model.U_PFDBVersion != null) udo.U_PFDBVersion = model.U_PFDBVersion;
			if (model.U_QcTestNo != null) udo.U_QcTestNo = model.U_QcTestNo.Value;
			if (model.U_QcPoolNo != null) udo.U_QcPoolNo = model.U_QcPoolNo.Value;
			if (model.U_TestProtocolNo != null) udo.U_TestProtocolNo = model.U_TestProtocolNo;
			if (model.U_Description != null) udo.U_Description = model.U_Description;
			if (model.U_ElectronicSign != null) udo.U_ElectronicSign = model.U_ElectronicSign;
			// The stored number is cast straight to the enum with no range check. A number with no
			// matching member still produces an enum value, just not a named one.
			if (model.U_Status != null) udo.U_Status = (global::CylaLia.ProcessForce.API.Enumerators.QCDocumentStatus)(model.U_Status.Value);
			if (model.U_OnHold != null) udo.U_OnHold = model.U_OnHold.Value;
			if (model.U_WaitingNcmr != null) udo.U_WaitingNcmr = model.U_WaitingNcmr.Value;
			if (model.U_Closed != null) udo.U_Closed = model.U_Closed.Value;
			if (model.U_TestStatus != null) udo.U_TestStatus = (global::CylaLia.ProcessForce.API.Enumerators.QCTestStatus)(model.U_TestStatus.Value);
			if (model.U_PassFailDate != null) udo.U_PassFailDate = model.U_PassFailDate.Value;
			if (model.U_TransType != null) udo.U_TransType = model.U_TransType;
			// The bean's quantity properties take double, so the model value is converted. Any
			// precision the source type holds beyond a double's is lost.
			if (model.U_SampleSize != null) udo.U_SampleSize = (double)model.U_SampleSize.Value;
			if (model.U_SampleId != null) udo.U_SampleId = model.U_SampleId.Value;
			if (model.U_NumberOfSamples != null) udo.U_NumberOfSamples = model.U_NumberOfSamples.Value;
			if (model.U_AcceptanceNumber != null) udo.U_AcceptanceNumber = model.U_AcceptanceNumber.Value;
			if (model.U_RejectionNumber != null) udo.U_RejectionNumber = model.U_RejectionNumber.Value;
			if (model.U_RefersTo != null) udo.U_RefersTo = model.U_RefersTo;
			// All five Yes/No flags below use the same unchecked numeric cast to YesNoType.
			if (model.U_AutoCreate != null) udo.U_AutoCreate = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_AutoCreate.Value);
			if (model.U_CreateQCTestPool != null) udo.U_CreateQCTestPool = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CreateQCTestPool.Value);
			if (model.U_ParamsFromQPlan != null) udo.U_ParamsFromQPlan = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ParamsFromQPlan.Value);
			if (model.U_AcReObligatory != null) udo.U_AcReObligatory = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_AcReObligatory.Value);
			if (model.U_LinkSNsBatchesAuto != null) udo.U_LinkSNsBatchesAuto = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_LinkSNsBatchesAuto.Value);
			if (model.U_UoM != null) udo.U_UoM = model.U_UoM;
			if (model.U_PassedQty != null) udo.U_PassedQty = (double)model.U_PassedQty.Value;
			if (model.U_DefectQty != null) udo.U_DefectQty = (double)model.U_DefectQty.Value;
			if (model.U_InvMove != null) udo.U_InvMove = model.U_InvMove;
			if (model.U_Ncmr != null) udo.U_Ncmr = model.U_Ncmr;
			if (model.U_NcmrInsCode != null) udo.U_NcmrInsCode = model.U_NcmrInsCode;
			if (model.U_NcmrNo != null) udo.U_NcmrNo = model.U_NcmrNo.Value;
			if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
			if (model.U_Instructions != null) udo.U_Instructions = model.U_Instructions;
			if (model.U_BpCode != null) udo.U_BpCode = model.U_BpCode;
			if (model.U_MnfOrder != null) udo.U_MnfOrder = model.U_MnfOrder.Value;
			if (model.U_MnfOprCode != null) udo.U_MnfOprCode = model.U_MnfOprCode;
			if (model.U_Footer != null) udo.U_Footer = model.U_Footer;
			if (model.U_Header != null) udo.U_Header = model.U_Header;
			if (model.U_Origin != null) udo.U_Origin = (global::CylaLia.ProcessForce.API.Enumerators.QCTestOrigin)(model.U_Origin.Value);


			// Runs after the fixed header fields. If it writes a field that was also set above,
			// the later value is the one left on the bean.
			UDFsToUdo(udo, model, true);

			// Defaulting to an empty list lets the loop below run with nothing to add. When
			// WithDefauls is false, the existing rows are still cleared, so an empty model list
			// empties this collection.
			if (model.TestResults == null) model.TestResults = new List<QualityControlTestTestResults>();

			// Existing rows are captured before any deletion, so the positions used below reflect
			// the bean as it was on entry.
			var Childs = udo.TestResults.IMasterBean.Childs;

			// WithDefauls must hold a value, because .Value on a null nullable throws. True keeps
			// the bean's current rows and appends the model rows after them.
			if (!model.WithDefauls.Value)
			{
				// Positions are deleted highest first so that removing one row cannot move a lower
				// row that has not been deleted yet. For rows at 0, 1 and 2, the order is 2, 1, 0.
				// In ascending order, deleting 0 first would shift old row 2 to position 1, and
				// position 2 would then be gone.
				var positions = Childs.Select(i => i.CurrentPosition).OrderByDescending(i => i);
				foreach (var position in positions)
				{
					udo.TestResults.DelRowAtPos(position);
				}
			}
			// Each model row is written into the bean's current line, which the two steps below
			// choose.
			model.TestResults.ForEach(testResults =>
			{

				// Count - 1 selects the last row, which is the only row this loop ever writes to.
				udo.TestResults.SetCurrentLine(udo.TestResults.Count - 1);
				// A last row that is still unfilled is reused instead of adding another. For
				// example, with one blank row and two model rows, the first model row fills the
				// blank row, and the second finds it filled and appends a new row.
				if (udo.TestResults.IsRowFilled())
				{
					udo.TestResults.Add();
					// After Add, the current line is moved again so that the writes below go to
					// the new row and not the one just filled.
					udo.TestResults.SetCurrentLine(udo.TestResults.Count - 1);
				}
				// Line keys go through the indexer unconditionally, like the header system
				// columns.
				udo.TestResults["LogInst"] = testResults.LogInst;
				udo.TestResults["U_LineNum"] = testResults.U_LineNum;
				// PassFail and Expression are cast from their stored numbers without range checks,
				// as in the header.
				if (testResults.U_PassFail != null) udo.TestResults.U_PassFail = (global::CylaLia.ProcessForce.API.Enumerators.PassFailType)(testResults.U_PassFail.Value);
				if (testResults.U_PrpCode != null) udo.TestResults.U_PrpCode = testResults.U_PrpCode;
				if (testResults.U_Expression != null) udo.TestResults.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(testResults.U_Expression.Value);
				if (testResults.U_RangeValueFrom != null) udo.TestResults.U_RangeValueFrom = (double)testResults.U_RangeValueFrom.Value;
				if (testResults.U_RangeValueTo != null) udo.TestResults.U_RangeValueTo = (double)testResults.U_RangeValueTo.Value;
				if (testResults.U_UnitOfMeasure != null) udo.TestResults.U_UnitOfMeasure = testResults.U_UnitOfMeasure;
				if (testResults.U_RefCode != null) udo.TestResults.U_RefCode = testResults.U_RefCode;
				if (testResults.U_TestedValue != null) udo.TestResults.U_TestedValue = (double)testResults.U_TestedValue.Value;
				if (testResults.U_TestedRefCode != null) udo.TestResults.U_TestedRefCode = testResults.U_TestedRefCode;
				if (testResults.U_RsnCode != null) udo.TestResults.U_RsnCode = testResults.U_RsnCode;
				if (testResults.U_Remarks != null) udo.TestResults.U_Remarks = testResults.U_Remarks;
				if (testResults.U_Sequence != null) udo.TestResults.U_Sequence = testResults.U_Sequence.Value;
				// Copies row-level user-defined fields for the row just written. It must run while
				// that row is still the current line.
				UDFsToUdo(udo.TestResults, testResults, true);
			});
			// Same clear-then-append pattern as TestResults. Unlike TestResults, these rows also
			// get Object written through the indexer.
			if (model.ItemProperties == null) model.ItemProperties = new List<QualityControlTestItemProperties>();

			var Childs_ItemProperties = udo.ItemProperties.IMasterBean.Childs;

			// Uses the same WithDefauls flag, so all collections are either cleared together or
			// kept together.
			if (!model.WithDefauls.Value)
			{
				var positions = Childs_ItemProperties.Select(i => i.CurrentPosition).OrderByDescending(i => i);
				foreach (var position in positions)
				{
					udo.ItemProperties.DelRowAtPos(position);
				}
			}
			model.ItemProperties.ForEach(itemProperties =>
			{

				udo.ItemProperties.SetCurrentLine(udo.ItemProperties.Count - 1);
				if (udo.ItemProperties.IsRowFilled())
				{
					udo.ItemProperties.Add();
					udo.ItemProperties.SetCurrentLine(udo.ItemProperties.Count - 1);
				}
				udo.ItemProperties["Object"] = itemProperties.Object;
				udo.ItemProperties["LogInst"] = itemProperties.LogInst;
				udo.ItemProperties["U_LineNum"] = itemProperties.U_LineNum;
				if (itemProperties.U_PassFail != null) udo.ItemProperties.U_PassFail = (global::CylaLia.ProcessForce.API.Enumerators.PassFailType)(itemProperties.U_PassFail.Value);
				if (itemProperties.U_PrpCode != null) udo.ItemProperties.U_PrpCode = itemProperties.U_PrpCode;
				if (itemProperties.U_Expression != null) udo.ItemProperties.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(itemProperties.U_Expression.Value);
				if (itemProperties.U_RangeValueFrom != null) udo.ItemProperties.U_RangeValueFrom = (double)itemProperties.U_RangeValueFrom.Value;
				if (itemProperties.U_RangeValueTo != null) udo.ItemProperties.U_RangeValueTo = (double)itemProperties.U_RangeValueTo.Value;
				// The validity dates are copied only when present. An unset date leaves the row's
				// existing date in place.
				if (itemProperties.U_ValidFromDate != null) udo.ItemProperties.U_ValidFromDate = itemProperties.U_ValidFromDate.Value;
				if (itemProperties.U_ValidToDate != null) udo.ItemProperties.U_ValidToDate = itemProperties.U_ValidToDate.Value;
				if (itemProperties.U_RefCode != null) udo.ItemProperties.U_RefCode = itemProperties.U_RefCode;
				if (itemProperties.U_TestedValue != null) udo.ItemProperties.U_TestedValue = (double)itemProperties.U_TestedValue.Value;
				if (itemProperties.U_TestedRefCode != null) udo.ItemProperties.U_TestedRefCode = itemProperties.U_TestedRefCode;
				if (itemProperties.U_RsnCode != null) udo.ItemProperties.U_RsnCode = itemProperties.U_RsnCode;
				if (itemProperties.U_Remarks != null) udo.ItemProperties.U_Remarks = itemProperties.U_Remarks;
				if (itemProperties.U_Sequence != null) udo.ItemProperties.U_Sequence = itemProperties.U_Sequence.Value;
				// Must run before the next iteration moves the current line.
				UDFsToUdo(udo.ItemProperties, itemProperties, true);
			});
			// Batches rows carry only a test number and a batch value beyond the keys, each copied
			// only when set.
			if (model.Batches == null) model.Batches = new List<QualityControlTestBatches>();

			var Childs_Batches = udo.Batches.IMasterBean.Childs;

			if (!model.WithDefauls.Value)
			{
				// Deleted highest position first for the same reason as in TestResults.
				var positions = Childs_Batches.Select(i => i.CurrentPosition).OrderByDescending(i => i);
				foreach (var position in positions)
				{
					udo.Batches.DelRowAtPos(position);
				}
			}
			model.Batches.ForEach(batches =>
			{

				udo.Batches.SetCurrentLine(udo.Batches.Count - 1);
				if (udo.Batches.IsRowFilled())
				{
					udo.Batches.Add();
					udo.Batches.SetCurrentLine(udo.Batches.Count - 1);
				}
				udo.Batches["Object"] = batches.Object;
				udo.Batches["LogInst"] = batches.LogInst;
				udo.Batches["U_LineNum"] = batches.U_LineNum;
				if (batches.U_QcTestNo != null) udo.Batches.U_QcTestNo = batches.U_QcTestNo.Value;
				if (batches.U_Batch != null) udo.Batches.U_Batch = batches.U_Batch;
				UDFsToUdo(udo.Batches, batches, true);
			});
			// Same pattern for MultipleTestResults. U_TestLineNo is copied as a plain number, and
			// nothing here checks it against the TestResults rows.
			if (model.MultipleTestResults == null) model.MultipleTestResults = new List<QualityControlTestMultipleTestResults>();

			var Childs_MultipleTestResults = udo.MultipleTestResults.IMasterBean.Childs;

			if (!model.WithDefauls.Value)
			{
				var positions = Childs_MultipleTestResults.Select(i => i.CurrentPosition).OrderByDescending(i => i);
				foreach (var position in positions)
				{
					udo.MultipleTestResults.DelRowAtPos(position);
				}
			}
			model.MultipleTestResults.ForEach(multipleTestResults =>
			{

				udo.MultipleTestResults.SetCurrentLine(udo.MultipleTestResults.Count - 1);
				if (udo.MultipleTestResults.IsRowFilled())
				{
					udo.MultipleTestResults.Add();
					udo.MultipleTestResults.SetCurrentLine(udo.MultipleTestResults.Count - 1);
				}
				udo.MultipleTestResults["Object"] = multipleTestResults.Object;
				udo.MultipleTestResults["LogInst"] = multipleTestResults.LogInst;
				udo.MultipleTestResults["U_LineNum"] = multipleTestResults.U_LineNum;
				if (multipleTestResults.U_TestLineNo != null) udo.MultipleTestResults.U_TestLineNo = multipleTestResults.U_TestLineNo.Value;
				if (multipleTestResults.U_TestType != null) udo.MultipleTestResults.U_TestType = multipleTestResults.U_TestType;
				if (multipleTestResults.U_TestedValue != null) udo.MultipleTestResults.U_TestedValue = (double)multipleTestResults.U_TestedValue.Value;
				if (multipleTestResults.U_TestedRefCode != null) udo.MultipleTestResults.U_TestedRefCode = multipleTestResults.U_TestedRefCode;
				// The date and time are separate nullable fields, so one can be set without the
				// other.
				if (multipleTestResults.U_Date != null) udo.MultipleTestResults.U_Date = multipleTestResults.U_Date.Value;
				if (multipleTestResults.U_Time != null) udo.MultipleTestResults.U_Time = multipleTestResults.U_Time.Value;
				if (multipleTestResults.U_InsCode != null) udo.MultipleTestResults.U_InsCode = multipleTestResults.U_InsCode;
				UDFsToUdo(udo.MultipleTestResults, multipleTestResults, true);
			});
			// SerialNumbers follows the same sequence: default the list, optionally clear the
			// rows, then append.
			if (model.SerialNumbers == null) model.SerialNumbers = new List<QualityControlTestSerialNumbers>();

			var Childs_SerialNumbers = udo.SerialNumbers.IMasterBean.Childs;

			if (!model.WithDefauls.Value)
			{
				var positions = Childs_SerialNumbers.Select(i => i.CurrentPosition).OrderByDescending(i => i);
				foreach (var position in positions)
				{
					udo.SerialNumbers.DelRowAtPos(position);
				}
			}
			model.SerialNumbers.ForEach(serialNumbers =>
			{

				udo.SerialNumbers.SetCurrentLine(udo.SerialNumbers.Count - 1);
				if (udo.SerialNumbers.IsRowFilled())
				{
					udo.SerialNumbers.Add();
					udo.SerialNumbers.SetCurrentLine(udo.SerialNumbers.Count - 1);
				}
				udo.SerialNumbers["Object"] = serialNumbers.Object;
				udo.SerialNumbers["LogInst"] = serialNumbers.LogInst;
				udo.SerialNumbers["U_LineNum"] = serialNumbers.U_LineNum;
				if (serialNumbers.U_QcTestNo != null) udo.SerialNumbers.U_QcTestNo = serialNumbers.U_QcTestNo.Value;
				if (serialNumbers.U_SysNumber != null) udo.SerialNumbers.U_SysNumber = serialNumbers.U_SysNumber.Value;
				if (serialNumbers.U_BatchId != null) udo.SerialNumbers.U_BatchId = serialNumbers.U_BatchId;
				if (serialNumbers.U_SuppSerial != null) udo.SerialNumbers.U_SuppSerial = serialNumbers.U_SuppSerial;
				if (serialNumbers.U_IntrSerial != null) udo.SerialNumbers.U_IntrSerial = serialNumbers.U_IntrSerial;
				// U_IsSample is assigned without .Value, so the model type is passed through
				// unchanged, and only null skips it.
				if (serialNumbers.U_IsSample != null) udo.SerialNumbers.U_IsSample = serialNumbers.U_IsSample;
				UDFsToUdo(udo.SerialNumbers, serialNumbers, true);
			});
			// Defects rows hold only a test number and a defect code beyond the keys.
			if (model.Defects == null) model.Defects = new List<QualityControlTestDefects>();

			var Childs_Defects = udo.Defects.IMasterBean.Childs;

			if (!model.WithDefauls.Value)
			{
				var positions = Childs_Defects.Select(i => i.CurrentPosition).OrderByDescending(i => i);
				foreach (var position in positions)
				{
					udo.Defects.DelRowAtPos(position);
				}
			}
			model.Defects.ForEach(defects =>
			{

				udo.Defects.SetCurrentLine(udo.Defects.Count - 1);
				if (udo.Defects.IsRowFilled())
				{
					udo.Defects.Add();
					udo.Defects.SetCurrentLine(udo.Defects.Count - 1);
				}
				udo.Defects["Object"] = defects.Object;
				udo.Defects["LogInst"] = defects.LogInst;
				udo.Defects["U_LineNum"] = defects.U_LineNum;
				if (defects.U_QcTestNo != null) udo.Defects.U_QcTestNo = defects.U_QcTestNo.Value;
				if (defects.U_DefCode != null) udo.Defects.U_DefCode = defects.U_DefCode;
				UDFsToUdo(udo.Defects, defects, true);
			});
			// Resources rows: planned and actual quantities go through the same double conversion
			// as the header quantities.
			if (model.Resources == null) model.Resources = new List<QualityControlTestResources>();

			var Childs_Resources = udo.Resources.IMasterBean.Childs;

			if (!model.WithDefauls.Value)
			{
				var positions = Childs_Resources.Select(i => i.CurrentPosition).OrderByDescending(i => i);
				foreach (var position in positions)
				{
					udo.Resources.DelRowAtPos(position);
				}
			}
			model.Resources.ForEach(resources =>
			{

				udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
				if (udo.Resources.IsRowFilled())
				{
					udo.Resources.Add();
					udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
				}
				udo.Resources["Object"] = resources.Object;
				udo.Resources["LogInst"] = resources.LogInst;
				udo.Resources["U_LineNum"] = resources.U_LineNum;
				if (resources.U_RscCode != null) udo.Resources.U_RscCode = resources.U_RscCode;
				if (resources.U_WhsCode != null) udo.Resources.U_WhsCode = resources.U_WhsCode;
				if (resources.U_PlannedQty != null) udo.Resources.U_PlannedQty = (double)resources.U_PlannedQty.Value;
				if (resources.U_ActualQty != null) udo.Resources.U_ActualQty = (double)resources.U_ActualQty.Value;
				if (resources.U_Remarks != null) udo.Resources.U_Remarks = resources.U_Remarks;
				UDFsToUdo(udo.Resources, resources, true);
			});
			// Items mirrors Resources, with an item code in place of a resource code.
			if (model.Items == null) model.Items = new List<QualityControlTestItems>();

			var Childs_Items = udo.Items.IMasterBean.Childs;

			if (!model.WithDefauls.Value)
			{
				var positions = Childs_Items.Select(i => i.CurrentPosition).OrderByDescending(i => i);
				foreach (var position in positions)
				{
					udo.Items.DelRowAtPos(position);
				}
			}
			model.Items.ForEach(items =>
			{

				udo.Items.SetCurrentLine(udo.Items.Count - 1);
				if (udo.Items.IsRowFilled())
				{
					udo.Items.Add();
					udo.Items.SetCurrentLine(udo.Items.Count - 1);
				}
				udo.Items["Object"] = items.Object;
				udo.Items["LogInst"] = items.LogInst;
				udo.Items["U_LineNum"] = items.U_LineNum;
				if (items.U_ItemCode != null) udo.Items.U_ItemCode = items.U_ItemCode;
				if (items.U_WhsCode != null) udo.Items.U_WhsCode = items.U_WhsCode;
				if (items.U_PlannedQty != null) udo.Items.U_PlannedQty = (double)items.U_PlannedQty.Value;
				if (items.U_ActualQty != null) udo.Items.U_ActualQty = (double)items.U_ActualQty.Value;
				if (items.U_Remarks != null) udo.Items.U_Remarks = items.U_Remarks;
				UDFsToUdo(udo.Items, items, true);
			});
			// Attachments is the last collection handled, and the only one whose rows get DocEntry
			// written.
			if (model.Attachments == null) model.Attachments = new List<QualityControlTestAttachments>();

			var Childs_Attachments = udo.Attachments.IMasterBean.Childs;

			if (!model.WithDefauls.Value)
			{
				var positions = Childs_Attachments.Select(i => i.CurrentPosition).OrderByDescending(i => i);
				foreach (var position in positions)
				{
					udo.Attachments.DelRowAtPos(position);
				}
			}
			model.Attachments.ForEach(attachments =>
			{

				udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
				if (udo.Attachments.IsRowFilled())
				{
					udo.Attachments.Add();
					udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
				}
				// DocEntry is written from the attachment row, not from the header, so the two
				// values may differ if the model holds different numbers.
				udo.Attachments["DocEntry"] = attachments.DocEntry;
				udo.Attachments["Object"] = attachments.Object;
				udo.Attachments["LogInst"] = attachments.LogInst;
				udo.Attachments["U_LineNum"] = attachments.U_LineNum;
				if (attachments.U_Path != null) udo.Attachments.U_Path = attachments.U_Path;
				if (attachments.U_FullPath != null) udo.Attachments.U_FullPath = attachments.U_FullPath;
				if (attachments.U_FileName != null) udo.Attachments.U_FileName = attachments.U_FileName;
				// The attachment date is copied only when set.
				if (attachments.U_AttDate != null) udo.Attachments.U_AttDate = attachments.U_AttDate.Value;
				UDFsToUdo(udo.Attachments, attachments, true);
			});
			// Returns the same bean instance that came in, now holding the header, the
			// user-defined fields and all nine collections.
			return udo;
		}
	}
}
