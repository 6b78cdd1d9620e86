/*
 * Builds a plain quality-control test model from a ProcessForce UDO bean (a user-defined object)
 * in one pass that copies but never writes back. ToModel first copies the header fields and
 * converts the status and yes/no values to the model's nullable enums. It then runs UDFsToModel
 * for the header. Next it walks each of the nine child collections in a fixed order, keeps only
 * rows whose IsRowFilled check succeeds, and turns each kept row into a new child model. Each
 * child model also gets its own UDFsToModel call. The UDO is only read, and the returned model
 * holds no reference back to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;




namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.QualityControlTest2
{
    public partial class QualityControlTest2Serializer : ProcessForceUdoBeanSerializer<Models.Models.QualityControlTest2.QualityControlTest2, IQualityControlTest2>
    {
        /// <summary>
        /// Maps one UDO instance to a newly allocated model. This override is the UDO-to-model
        /// direction of the generic ProcessForceUdoBeanSerializer contract.
        /// </summary>
        public override Models.Models.QualityControlTest2.QualityControlTest2 ToModel(IQualityControlTest2 udo)
        {
            // A new model is created on every call, so repeated calls with the same UDO give
            // separate objects that share no lists.
            var model = new Models.Models.QualityControlTest2.QualityControlTest2();
			
            model.U_ItemCode = udo.U_ItemCode;
            model.U_ItemName = udo.U_ItemName;
            model.U_ItemUoM = udo.U_ItemUoM;
            model.U_RevCode = udo.U_RevCode;
            model.U_WhsCode = udo.U_WhsCode;
            model.U_BinCode = udo.U_BinCode;
            model.U_ComplaintNo = udo.U_ComplaintNo;
            model.U_PrjCode = udo.U_PrjCode;
            model.U_InsCode = udo.U_InsCode;
            // These are the document's system columns (entry, number, series, instance, log
            // instance, user sign, status). They are copied as-is next to the U_-prefixed user
            // fields.
            model.DocEntry       = udo.DocEntry;
            model.DocNum         = udo.DocNum;
			model.Period         = udo.Period;
			model.Instance       = udo.Instance;
			model.Series         = udo.Series;
			model.Object         = udo.Object;
			model.LogInst        = udo.LogInst;
			model.UserSign       = udo.UserSign;
			model.Status         = udo.Status;
            model.U_PFVersion = udo.U_PFVersion;
            model.U_PFDBVersion = udo.U_PFDBVersion;
            model.U_QcTestNo = udo.U_QcTestNo;
            model.U_QcPoolNo = udo.U_QcPoolNo;
            model.U_TestProtocolNo = udo.U_TestProtocolNo;
            model.U_Description = udo.U_Description;
            model.U_ElectronicSign = udo.U_ElectronicSign;
            // The explicit cast maps the UDO value onto the model's enum by its underlying number.
            // The UDO and model enums must therefore keep the same numeric values, and a number
            // with no named member still casts without error.
            model.U_Status = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.QCDocumentStatus?)(udo.U_Status);
            model.U_OnHold = udo.U_OnHold;
            model.U_WaitingNcmr = udo.U_WaitingNcmr;
            model.U_Closed = udo.U_Closed;
            model.U_TestStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.QCTestStatus?)(udo.U_TestStatus);
            model.U_PassFailDate = udo.U_PassFailDate;
            model.U_TransType = udo.U_TransType;
            model.U_SampleSize = udo.U_SampleSize;
            model.U_SampleId = udo.U_SampleId;
            model.U_NumberOfSamples = udo.U_NumberOfSamples;
            model.U_AcceptanceNumber = udo.U_AcceptanceNumber;
            model.U_RejectionNumber = udo.U_RejectionNumber;
            model.U_RefersTo = udo.U_RefersTo;
            // This and the next four flags go through the same numeric cast into YesNoType?. Their
            // correctness depends on both sides giving Yes and No the same underlying values.
            model.U_AutoCreate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_AutoCreate);
            model.U_CreateQCTestPool = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_CreateQCTestPool);
            model.U_ParamsFromQPlan = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ParamsFromQPlan);
            model.U_AcReObligatory = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_AcReObligatory);
            model.U_LinkSNsBatchesAuto = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_LinkSNsBatchesAuto);
            model.U_UoM = udo.U_UoM;
            model.U_PassedQty = udo.U_PassedQty;
            model.U_DefectQty = udo.U_DefectQty;
            model.U_InvMove = udo.U_InvMove;
            model.U_Ncmr = udo.U_Ncmr;
            model.U_NcmrInsCode = udo.U_NcmrInsCode;
            model.U_NcmrNo = udo.U_NcmrNo;
            model.U_Remarks = udo.U_Remarks;
            model.U_Instructions = udo.U_Instructions;
            model.U_BpCode = udo.U_BpCode;
            model.U_MnfOrder = udo.U_MnfOrder;
            model.U_MnfOprCode = udo.U_MnfOprCode;
            model.U_Footer = udo.U_Footer;
            model.U_Header = udo.U_Header;
            model.U_Origin = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.QCTestOrigin?)(udo.U_Origin);
			
			// Runs after the fixed header fields are set. It copies user-defined fields from the
			// UDO header into the model using the base-class helper.
			UDFsToModel(udo, model);
			
            // Each child list is assigned a new empty list before filling. A UDO with no filled
            // rows therefore yields an empty list, never null.
            model.TestResults = new List<QualityControlTestTestResults>();
            // Rows are filtered through IAdvancedUDOChildBean.IsRowFilled so placeholder rows are
            // left out. ToList takes a snapshot of the kept rows before ForEach runs. Kept rows
            // stay in UDO order, so if three rows exist and only the middle one is empty, the
            // model gets two entries.
            udo.TestResults.Where(udoTestResults => (udoTestResults as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoTestResults =>
			{
				// The new child is added to the list first and filled afterwards. Because it is a
				// reference, the fields set below still appear in the list entry.
				var i = new QualityControlTestTestResults();
				model.TestResults.Add(i);
				
            // Pass/fail and the condition expression below use the same numeric enum cast as the
            // header statuses.
            i.U_PassFail = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.PassFailType?)(udoTestResults.U_PassFail);
            i.LogInst = udoTestResults.LogInst;
            i.U_PrpCode = udoTestResults.U_PrpCode;
            i.U_Expression = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoTestResults.U_Expression);
            i.U_RangeValueFrom = udoTestResults.U_RangeValueFrom;
            i.U_RangeValueTo = udoTestResults.U_RangeValueTo;
            i.U_UnitOfMeasure = udoTestResults.U_UnitOfMeasure;
            i.U_RefCode = udoTestResults.U_RefCode;
            i.U_TestedValue = udoTestResults.U_TestedValue;
            i.U_TestedRefCode = udoTestResults.U_TestedRefCode;
            i.U_RsnCode = udoTestResults.U_RsnCode;
            i.U_Remarks = udoTestResults.U_Remarks;
            i.U_Sequence = udoTestResults.U_Sequence;
            // The line number is read through the IUDOChildBean view of the row. Since empty rows
            // are dropped, the kept entries keep their original line numbers, and gaps in
            // numbering show where rows were skipped.
            i.U_LineNum = ((IUDOChildBean)udoTestResults).U_LineNum;
			 
			// User-defined fields for each row are copied after its fixed fields. This repeats for
			// every child collection below.
			UDFsToModel(udoTestResults, i);
			});
            // Item property rows mirror test results but also carry Object and a validity date
            // range (ValidFromDate and ValidToDate).
            model.ItemProperties = new List<QualityControlTestItemProperties>();
            udo.ItemProperties.Where(udoItemProperties => (udoItemProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoItemProperties =>
			{
				var i = new QualityControlTestItemProperties();
				model.ItemProperties.Add(i);
				
            // Same pass/fail and condition casts as for test results. Both collections depend on
            // the same enum numbering.
            i.U_PassFail = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.PassFailType?)(udoItemProperties.U_PassFail);
            i.Object = udoItemProperties.Object;
            i.LogInst = udoItemProperties.LogInst;
            i.U_PrpCode = udoItemProperties.U_PrpCode;
            i.U_Expression = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoItemProperties.U_Expression);
            i.U_RangeValueFrom = udoItemProperties.U_RangeValueFrom;
            i.U_RangeValueTo = udoItemProperties.U_RangeValueTo;
            i.U_ValidFromDate = udoItemProperties.U_ValidFromDate;
            i.U_ValidToDate = udoItemProperties.U_ValidToDate;
            i.U_RefCode = udoItemProperties.U_RefCode;
            i.U_TestedValue = udoItemProperties.U_TestedValue;
            i.U_TestedRefCode = udoItemProperties.U_TestedRefCode;
            i.U_RsnCode = udoItemProperties.U_RsnCode;
            i.U_Remarks = udoItemProperties.U_Remarks;
            i.U_Sequence = udoItemProperties.U_Sequence;
            i.U_LineNum = ((IUDOChildBean)udoItemProperties).U_LineNum;
			 
			UDFsToModel(udoItemProperties, i);
			});
            // Batch rows link the test number to a batch identifier. Only rows that pass
            // IsRowFilled are kept.
            model.Batches = new List<QualityControlTestBatches>();
            udo.Batches.Where(udoBatches => (udoBatches as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoBatches =>
			{
				var i = new QualityControlTestBatches();
				model.Batches.Add(i);
				
            i.Object = udoBatches.Object;
            i.LogInst = udoBatches.LogInst;
            i.U_QcTestNo = udoBatches.U_QcTestNo;
            i.U_Batch = udoBatches.U_Batch;
            i.U_LineNum = ((IUDOChildBean)udoBatches).U_LineNum;
			 
			UDFsToModel(udoBatches, i);
			});
            // Rows for repeated measurements of one test line. U_TestLineNo and U_TestType are
            // copied straight across and are not checked against the TestResults rows.
            model.MultipleTestResults = new List<QualityControlTestMultipleTestResults>();
            udo.MultipleTestResults.Where(udoMultipleTestResults => (udoMultipleTestResults as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoMultipleTestResults =>
			{
				var i = new QualityControlTestMultipleTestResults();
				model.MultipleTestResults.Add(i);
				
            i.Object = udoMultipleTestResults.Object;
            i.LogInst = udoMultipleTestResults.LogInst;
            i.U_TestLineNo = udoMultipleTestResults.U_TestLineNo;
            i.U_TestType = udoMultipleTestResults.U_TestType;
            i.U_TestedValue = udoMultipleTestResults.U_TestedValue;
            i.U_TestedRefCode = udoMultipleTestResults.U_TestedRefCode;
            i.U_Date = udoMultipleTestResults.U_Date;
            i.U_Time = udoMultipleTestResults.U_Time;
            i.U_InsCode = udoMultipleTestResults.U_InsCode;
            i.U_LineNum = ((IUDOChildBean)udoMultipleTestResults).U_LineNum;
			 
			UDFsToModel(udoMultipleTestResults, i);
			});
            // Serial number rows carry the system number, the batch id, the supplier and internal
            // serials, and the sample flag. They are copied without any conversion.
            model.SerialNumbers = new List<QualityControlTestSerialNumbers>();
            udo.SerialNumbers.Where(udoSerialNumbers => (udoSerialNumbers as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoSerialNumbers =>
			{
				var i = new QualityControlTestSerialNumbers();
				model.SerialNumbers.Add(i);
				
            i.Object = udoSerialNumbers.Object;
            i.LogInst = udoSerialNumbers.LogInst;
            i.U_QcTestNo = udoSerialNumbers.U_QcTestNo;
            i.U_SysNumber = udoSerialNumbers.U_SysNumber;
            i.U_BatchId = udoSerialNumbers.U_BatchId;
            i.U_SuppSerial = udoSerialNumbers.U_SuppSerial;
            i.U_IntrSerial = udoSerialNumbers.U_IntrSerial;
            i.U_IsSample = udoSerialNumbers.U_IsSample;
            i.U_LineNum = ((IUDOChildBean)udoSerialNumbers).U_LineNum;
			 
			UDFsToModel(udoSerialNumbers, i);
			});
            // Defect rows hold only the test number and the defect code, plus the shared Object,
            // LogInst and line number fields.
            model.Defects = new List<QualityControlTestDefects>();
            udo.Defects.Where(udoDefects => (udoDefects as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoDefects =>
			{
				var i = new QualityControlTestDefects();
				model.Defects.Add(i);
				
            i.Object = udoDefects.Object;
            i.LogInst = udoDefects.LogInst;
            i.U_QcTestNo = udoDefects.U_QcTestNo;
            i.U_DefCode = udoDefects.U_DefCode;
            i.U_LineNum = ((IUDOChildBean)udoDefects).U_LineNum;
			 
			UDFsToModel(udoDefects, i);
			});
            // Resource rows carry planned and actual quantities per warehouse, copied unchanged.
            model.Resources = new List<QualityControlTestResources>();
            udo.Resources.Where(udoResources => (udoResources as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoResources =>
			{
				var i = new QualityControlTestResources();
				model.Resources.Add(i);
				
            i.Object = udoResources.Object;
            i.LogInst = udoResources.LogInst;
            i.U_RscCode = udoResources.U_RscCode;
            i.U_WhsCode = udoResources.U_WhsCode;
            i.U_PlannedQty = udoResources.U_PlannedQty;
            i.U_ActualQty = udoResources.U_ActualQty;
            i.U_Remarks = udoResources.U_Remarks;
            i.U_LineNum = ((IUDOChildBean)udoResources).U_LineNum;
			 
			UDFsToModel(udoResources, i);
			});
            // Item rows follow the same shape as resources but are keyed by item code instead of
            // resource code.
            model.Items = new List<QualityControlTestItems>();
            udo.Items.Where(udoItems => (udoItems as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoItems =>
			{
				var i = new QualityControlTestItems();
				model.Items.Add(i);
				
            i.Object = udoItems.Object;
            i.LogInst = udoItems.LogInst;
            i.U_ItemCode = udoItems.U_ItemCode;
            i.U_WhsCode = udoItems.U_WhsCode;
            i.U_PlannedQty = udoItems.U_PlannedQty;
            i.U_ActualQty = udoItems.U_ActualQty;
            i.U_Remarks = udoItems.U_Remarks;
            i.U_LineNum = ((IUDOChildBean)udoItems).U_LineNum;
			 
			UDFsToModel(udoItems, i);
			});
            // Attachment rows are filtered and copied like the other children.
            model.Attachments = new List<QualityControlTestAttachments>();
            udo.Attachments.Where(udoAttachments => (udoAttachments as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoAttachments =>
			{
				var i = new QualityControlTestAttachments();
				model.Attachments.Add(i);
				
            // Attachments are the only child rows in this mapping that also copy DocEntry. The
            // other collections leave it at its default value.
            i.DocEntry = udoAttachments.DocEntry;
            i.Object = udoAttachments.Object;
            i.LogInst = udoAttachments.LogInst;
            i.U_Path = udoAttachments.U_Path;
            i.U_FullPath = udoAttachments.U_FullPath;
            i.U_FileName = udoAttachments.U_FileName;
            i.U_AttDate = udoAttachments.U_AttDate;
            i.U_LineNum = ((IUDOChildBean)udoAttachments).U_LineNum;
			 
			UDFsToModel(udoAttachments, i);
			});
            // The model is returned with all nine child lists filled in the order they were
            // processed, each holding only the filled rows.
            return model;
        }
    }
}
