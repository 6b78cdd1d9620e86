/*
 * Copies a flat quality control test model onto an existing UDO bean in place and returns that
 * same bean. Header fields come first, and each is written only when the model holds a non-null
 * value, so a null in the model means the bean keeps its current value. UDFsToUdo then runs on the
 * same pair. After that, each of the nine child collections goes through the same two phases.
 * First, bean rows whose Index matches no UDOBeanIndex in the model list are deleted, highest
 * first. Then each model row either appends a new bean row (null UDOBeanIndex) or updates the
 * existing child that carries that Index.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.QualityControlTest2
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;
	public partial class QualityControlTest2Serializer : ProcessForceUdoBeanSerializer<QualityControlTest2,IQualityControlTest2>
	{
        /// <summary>
        /// Both arguments must be non-null. Every child collection on udo must also be usable as
        /// IAdvancedUDOChildBean, or the `as` cast yields null and reading IMasterBean throws. The
        /// model is changed too, because null child lists are replaced on it. The collections are
        /// handled one after another with no rollback, so an exception partway through leaves
        /// earlier sections already applied to the bean.
        /// </summary>
        public override IQualityControlTest2 Update(IQualityControlTest2 udo, QualityControlTest2 model)
        {

            // Reference-typed header fields are guarded only against null. An empty string is not
            // null, so it is written, and that is the only way this method can blank a text field.
            // Null can never be pushed onto the bean from here.
            if (model.U_ItemCode != null) {udo.U_ItemCode = model.U_ItemCode; }
            if (model.U_ItemName != null) {udo.U_ItemName = model.U_ItemName; }
            if (model.U_ItemUoM != null) {udo.U_ItemUoM = model.U_ItemUoM; }
            if (model.U_RevCode != null) {udo.U_RevCode = model.U_RevCode; }
            if (model.U_WhsCode != null) {udo.U_WhsCode = model.U_WhsCode; }
            if (model.U_BinCode != null) {udo.U_BinCode = model.U_BinCode; }
            // Nullable value fields are checked with HasValue before the explicit cast, so the
            // cast cannot throw. For example, a null U_ComplaintNo leaves the bean's number
            // untouched, while 42 writes 42.
            if (model.U_ComplaintNo.HasValue) {udo.U_ComplaintNo = (int)model.U_ComplaintNo; }
            if (model.U_PrjCode != null) {udo.U_PrjCode = model.U_PrjCode; }
            if (model.U_InsCode != null) {udo.U_InsCode = model.U_InsCode; }
            if (model.Series.HasValue) {udo.Series = (int)model.Series; }
            if (model.U_PFVersion != null) {udo.U_PFVersion = model.U_PFVersion; }
            if (model.U_PFDBVersion != null) {udo.U_PFDBVersion = model.U_PFDBVersion; }
            if (model.U_QcTestNo.HasValue) {udo.U_QcTestNo = (int)model.U_QcTestNo; }
            if (model.U_QcPoolNo.HasValue) {udo.U_QcPoolNo = (int)model.U_QcPoolNo; }
            if (model.U_TestProtocolNo != null) {udo.U_TestProtocolNo = model.U_TestProtocolNo; }
            if (model.U_Description != null) {udo.U_Description = model.U_Description; }
            if (model.U_ElectronicSign != null) {udo.U_ElectronicSign = model.U_ElectronicSign; }
            // The explicit cast turns the model's nullable value into Enums.QCDocumentStatus. A C#
            // enum cast does not check that the number is a defined member, so whatever value the
            // model holds is stored as is.
            if (model.U_Status.HasValue) {udo.U_Status = (Enums.QCDocumentStatus)model.U_Status; }
            // DateTime values, including their time part and Kind, pass through unchanged. There
            // is no conversion between local time and UTC.
            if (model.U_OnHold.HasValue) {udo.U_OnHold = (DateTime)model.U_OnHold; }
            if (model.U_WaitingNcmr.HasValue) {udo.U_WaitingNcmr = (DateTime)model.U_WaitingNcmr; }
            if (model.U_Closed.HasValue) {udo.U_Closed = (DateTime)model.U_Closed; }
            if (model.U_TestStatus.HasValue) {udo.U_TestStatus = (Enums.QCTestStatus)model.U_TestStatus; }
            if (model.U_PassFailDate.HasValue) {udo.U_PassFailDate = (DateTime)model.U_PassFailDate; }
            if (model.U_TransType != null) {udo.U_TransType = model.U_TransType; }
            // Quantities such as U_SampleSize, U_PassedQty and U_DefectQty go through an explicit
            // Double cast. It simply unwraps a double?, and for any other numeric nullable type it
            // converts the value.
            if (model.U_SampleSize.HasValue) {udo.U_SampleSize = (Double)model.U_SampleSize; }
            if (model.U_SampleId.HasValue) {udo.U_SampleId = (int)model.U_SampleId; }
            if (model.U_NumberOfSamples.HasValue) {udo.U_NumberOfSamples = (int)model.U_NumberOfSamples; }
            if (model.U_AcceptanceNumber.HasValue) {udo.U_AcceptanceNumber = (int)model.U_AcceptanceNumber; }
            if (model.U_RejectionNumber.HasValue) {udo.U_RejectionNumber = (int)model.U_RejectionNumber; }
            if (model.U_RefersTo != null) {udo.U_RefersTo = model.U_RefersTo; }
            if (model.U_AutoCreate.HasValue) {udo.U_AutoCreate = (Enums.YesNoType)model.U_AutoCreate; }
            if (model.U_CreateQCTestPool.HasValue) {udo.U_CreateQCTestPool = (Enums.YesNoType)model.U_CreateQCTestPool; }
            if (model.U_ParamsFromQPlan.HasValue) {udo.U_ParamsFromQPlan = (Enums.YesNoType)model.U_ParamsFromQPlan; }
            if (model.U_AcReObligatory.HasValue) {udo.U_AcReObligatory = (Enums.YesNoType)model.U_AcReObligatory; }
            if (model.U_LinkSNsBatchesAuto.HasValue) {udo.U_LinkSNsBatchesAuto = (Enums.YesNoType)model.U_LinkSNsBatchesAuto; }
            if (model.U_UoM != null) {udo.U_UoM = model.U_UoM; }
            if (model.U_PassedQty.HasValue) {udo.U_PassedQty = (Double)model.U_PassedQty; }
            if (model.U_DefectQty.HasValue) {udo.U_DefectQty = (Double)model.U_DefectQty; }
            if (model.U_InvMove != null) {udo.U_InvMove = model.U_InvMove; }
            if (model.U_Ncmr != null) {udo.U_Ncmr = model.U_Ncmr; }
            if (model.U_NcmrInsCode != null) {udo.U_NcmrInsCode = model.U_NcmrInsCode; }
            if (model.U_NcmrNo.HasValue) {udo.U_NcmrNo = (int)model.U_NcmrNo; }
            if (model.U_Remarks != null) {udo.U_Remarks = model.U_Remarks; }
            if (model.U_Instructions != null) {udo.U_Instructions = model.U_Instructions; }
            if (model.U_BpCode != null) {udo.U_BpCode = model.U_BpCode; }
            if (model.U_MnfOrder.HasValue) {udo.U_MnfOrder = (int)model.U_MnfOrder; }
            if (model.U_MnfOprCode != null) {udo.U_MnfOprCode = model.U_MnfOprCode; }
            if (model.U_Footer != null) {udo.U_Footer = model.U_Footer; }
            if (model.U_Header != null) {udo.U_Header = model.U_Header; }
            if (model.U_Origin.HasValue) {udo.U_Origin = (Enums.QCTestOrigin)model.U_Origin; }
            // This runs after every header assignment and before any child row is touched. If it
            // writes a field that the assignments above also set, its value is the one left on the
            // bean, because the last write wins.
            UDFsToUdo(udo, model, true);

            // A null list is treated as an empty one, not as "leave the collection alone". For
            // example, a bean with three test result rows and a null model.TestResults ends with
            // all three rows deleted and none added.
            if (model.TestResults == null)
            {
                // The empty list is assigned back onto the model, so after the call the caller
                // sees an empty TestResults list instead of null.
                model.TestResults = new List<QualityControlTestTestResults>();
            }
                        // This one Childs reference serves both the deletion query and the index
                        // lookups below. After the deletions, lookups therefore see the collection
                        // as it stands after the removals.
                        var testResultsMasterBean = (udo.TestResults as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A child is selected for deletion when no model row's UDOBeanIndex equals its Index.
            // Null UDOBeanIndex entries never equal an int Index, so new rows protect nothing.
            // OrderByDescending buffers the whole filtered sequence before yielding anything, so
            // Childs is fully enumerated before the first DelRowAtPos runs. The model list is
            // projected again for every child, so the check costs children times model rows. For
            // example, with children at Index 0 to 3 and model rows carrying 1 and null, the loop
            // deletes 3, then 2, then 0.
            foreach (var item in testResultsMasterBean.Where(b => !model.TestResults.Select(v => v.UDOBeanIndex).Contains(b.Index)).Select(x => x.Index).OrderByDescending(s => s))
            {
                // The child's Index is passed as the row position. Going from highest to lowest
                // means that, if positions close up after a removal, every position still waiting
                // to be removed lies below the removed one and stays valid.
                udo.TestResults.DelRowAtPos(item);
            }
                // Model rows are visited in list order, so new rows are appended in the order they
                // appear in the model. All deletions have already finished, so a row added here
                // can never be picked up by the deletion query above.
                model.TestResults.ForEach(r => {
                        // Every row below receives only the fields that are non-null on its model
                        // row, the same rule as the header.
                        IQualityControlTestTestResults row = null;
            // A null UDOBeanIndex marks a row that the bean does not have yet.
            if (r.UDOBeanIndex == null)
            {
                // The row returned by Add is filled by the assignments below. Fields the model
                // leaves null keep whatever value the new row starts with.
                row = udo.TestResults.Add();
                
            }
            else
            {
                // The lookup is by Index, not by list position, and the `as` cast gives the typed
                // test result row. For row to be set, a non-null UDOBeanIndex must match an Index
                // still present among the children. If two model rows share the same UDOBeanIndex,
                // both update the same bean row, and for any field they both set, the later model
                // row's value remains.
                row = testResultsMasterBean.FirstOrDefault(i => i.Index == (int)r.UDOBeanIndex) as IQualityControlTestTestResults;
                
            }
            // This row type carries the largest field set in the method, and the ItemProperties
            // section below repeats the same field list in the same order. A field added to one of
            // the two row types needs a matching line in its own section.
            if (r.U_ParCode != null) {row.U_ParCode = r.U_ParCode; }
            if (r.U_ParName != null) {row.U_ParName = r.U_ParName; }
            if (r.U_RType != null) {row.U_RType = r.U_RType; }
            if (r.U_GrParCode != null) {row.U_GrParCode = r.U_GrParCode; }
            if (r.U_GrParName != null) {row.U_GrParName = r.U_GrParName; }
            if (r.U_UoM != null) {row.U_UoM = r.U_UoM; }
            if (r.U_TolType != null) {row.U_TolType = r.U_TolType; }
            if (r.U_GrType != null) {row.U_GrType = r.U_GrType; }
            if (r.U_GrReq != null) {row.U_GrReq = r.U_GrReq; }
            if (r.U_CalcForm != null) {row.U_CalcForm = r.U_CalcForm; }
            if (r.U_Picture != null) {row.U_Picture = r.U_Picture; }
            // The flag fields are each cast to Enums.YesNoType, and the cast does not check that
            // the value is a defined member.
            if (r.U_AutoCalc.HasValue) {row.U_AutoCalc = (Enums.YesNoType)r.U_AutoCalc; }
            if (r.U_AllowShrink.HasValue) {row.U_AllowShrink = (Enums.YesNoType)r.U_AllowShrink; }
            if (r.U_AllChFilled.HasValue) {row.U_AllChFilled = (Enums.YesNoType)r.U_AllChFilled; }
            if (r.U_Present.HasValue) {row.U_Present = (Enums.YesNoType)r.U_Present; }
            if (r.U_AllowNA.HasValue) {row.U_AllowNA = (Enums.YesNoType)r.U_AllowNA; }
            if (r.U_StatChar.HasValue) {row.U_StatChar = (Enums.YesNoType)r.U_StatChar; }
            if (r.U_ItmReq.HasValue) {row.U_ItmReq = (Enums.YesNoType)r.U_ItmReq; }
            if (r.U_Required.HasValue) {row.U_Required = (Enums.YesNoType)r.U_Required; }
            if (r.U_CrPoint.HasValue) {row.U_CrPoint = (Enums.YesNoType)r.U_CrPoint; }
            if (r.U_ParamType != null) {row.U_ParamType = r.U_ParamType; }
            if (r.U_SLVLimit != null) {row.U_SLVLimit = r.U_SLVLimit; }
            if (r.U_SLVTarget != null) {row.U_SLVTarget = r.U_SLVTarget; }
            if (r.U_SLVTol != null) {row.U_SLVTol = r.U_SLVTol; }
            if (r.U_SLVToleranceType != null) {row.U_SLVToleranceType = r.U_SLVToleranceType; }
            if (r.U_SLVLowerLimit != null) {row.U_SLVLowerLimit = r.U_SLVLowerLimit; }
            if (r.U_SLVLowerTol != null) {row.U_SLVLowerTol = r.U_SLVLowerTol; }
            if (r.U_SLVUpperLimit != null) {row.U_SLVUpperLimit = r.U_SLVUpperLimit; }
            if (r.U_SLVUpperTol != null) {row.U_SLVUpperTol = r.U_SLVUpperTol; }
            if (r.U_SLVCrit != null) {row.U_SLVCrit = r.U_SLVCrit; }
            if (r.U_SLVCritChange.HasValue) {row.U_SLVCritChange = (Enums.YesNoType)r.U_SLVCritChange; }
            if (r.U_SLVRlxLimToSpec.HasValue) {row.U_SLVRlxLimToSpec = (Enums.YesNoType)r.U_SLVRlxLimToSpec; }
            if (r.U_SLVAvgOutRg.HasValue) {row.U_SLVAvgOutRg = (Enums.YesNoType)r.U_SLVAvgOutRg; }
            if (r.U_SLVSeqOutRg.HasValue) {row.U_SLVSeqOutRg = (Enums.YesNoType)r.U_SLVSeqOutRg; }
            if (r.U_SLVSPCApply.HasValue) {row.U_SLVSPCApply = (Enums.YesNoType)r.U_SLVSPCApply; }
            if (r.U_BooleanValue.HasValue) {row.U_BooleanValue = (Enums.YesNoType)r.U_BooleanValue; }
            if (r.U_EditorValue != null) {row.U_EditorValue = r.U_EditorValue; }
            if (r.U_ImageValue != null) {row.U_ImageValue = r.U_ImageValue; }
            if (r.U_ScaleValue != null) {row.U_ScaleValue = r.U_ScaleValue; }
            // The value fields (boolean, editor, image, scale, numeric, select, text) are written
            // independently. Several can be set on one row in the same call, and none clears
            // another.
            if (r.U_NumericValue.HasValue) {row.U_NumericValue = (Double)r.U_NumericValue; }
            if (r.U_SelectValue != null) {row.U_SelectValue = r.U_SelectValue; }
            if (r.U_TextValue != null) {row.U_TextValue = r.U_TextValue; }
            if (r.U_TextType != null) {row.U_TextType = r.U_TextType; }
            if (r.U_Defect != null) {row.U_Defect = r.U_Defect; }
            if (r.U_NcmrItemNo.HasValue) {row.U_NcmrItemNo = (int)r.U_NcmrItemNo; }
            if (r.U_Remarks != null) {row.U_Remarks = r.U_Remarks; }
            if (r.U_LLowerLimit.HasValue) {row.U_LLowerLimit = (Double)r.U_LLowerLimit; }
            if (r.U_LLowerTol.HasValue) {row.U_LLowerTol = (Double)r.U_LLowerTol; }
            if (r.U_LTarget.HasValue) {row.U_LTarget = (Double)r.U_LTarget; }
            if (r.U_LTol.HasValue) {row.U_LTol = (Double)r.U_LTol; }
            if (r.U_LUpperLimit.HasValue) {row.U_LUpperLimit = (Double)r.U_LUpperLimit; }
            if (r.U_LUpperTol.HasValue) {row.U_LUpperTol = (Double)r.U_LUpperTol; }
            if (r.U_MLowerLimit.HasValue) {row.U_MLowerLimit = (Double)r.U_MLowerLimit; }
            if (r.U_MLowerTol.HasValue) {row.U_MLowerTol = (Double)r.U_MLowerTol; }
            if (r.U_MTarget.HasValue) {row.U_MTarget = (Double)r.U_MTarget; }
            if (r.U_MTol.HasValue) {row.U_MTol = (Double)r.U_MTol; }
            if (r.U_MUpperLimit.HasValue) {row.U_MUpperLimit = (Double)r.U_MUpperLimit; }
            if (r.U_MUpperTol.HasValue) {row.U_MUpperTol = (Double)r.U_MUpperTol; }
            if (r.U_ULowerLimit.HasValue) {row.U_ULowerLimit = (Double)r.U_ULowerLimit; }
            if (r.U_ULowerTol.HasValue) {row.U_ULowerTol = (Double)r.U_ULowerTol; }
            if (r.U_UTarget.HasValue) {row.U_UTarget = (Double)r.U_UTarget; }
            if (r.U_UTol.HasValue) {row.U_UTol = (Double)r.U_UTol; }
            if (r.U_UUpperLimit.HasValue) {row.U_UUpperLimit = (Double)r.U_UUpperLimit; }
            if (r.U_UUpperTol.HasValue) {row.U_UUpperTol = (Double)r.U_UUpperTol; }
            // U_TestDate is copied as given, like the header dates, with its time part and Kind
            // unchanged.
            if (r.U_TestDate.HasValue) {row.U_TestDate = (DateTime)r.U_TestDate; }
            if (r.U_MSDFact.HasValue) {row.U_MSDFact = (Double)r.U_MSDFact; }
            if (r.U_CpkMaxError.HasValue) {row.U_CpkMaxError = (Double)r.U_CpkMaxError; }
            if (r.U_ExpectedProp.HasValue) {row.U_ExpectedProp = (Double)r.U_ExpectedProp; }
            if (r.U_UCL.HasValue) {row.U_UCL = (Double)r.U_UCL; }
            if (r.U_LCL.HasValue) {row.U_LCL = (Double)r.U_LCL; }
            if (r.U_MSD.HasValue) {row.U_MSD = (Double)r.U_MSD; }
            if (r.U_PP.HasValue) {row.U_PP = (Double)r.U_PP; }
            if (r.U_PPUCL.HasValue) {row.U_PPUCL = (Double)r.U_PPUCL; }
            if (r.U_PPLCL.HasValue) {row.U_PPLCL = (Double)r.U_PPLCL; }
            if (r.U_PPKL.HasValue) {row.U_PPKL = (Double)r.U_PPKL; }
            if (r.U_PPKLUCL.HasValue) {row.U_PPKLUCL = (Double)r.U_PPKLUCL; }
            if (r.U_PPKLLCL.HasValue) {row.U_PPKLLCL = (Double)r.U_PPKLLCL; }
            if (r.U_PPKU.HasValue) {row.U_PPKU = (Double)r.U_PPKU; }
            if (r.U_PPKUUCL.HasValue) {row.U_PPKUUCL = (Double)r.U_PPKUUCL; }
            if (r.U_PPKULCL.HasValue) {row.U_PPKULCL = (Double)r.U_PPKULCL; }
            if (r.U_PPKMIN.HasValue) {row.U_PPKMIN = (Double)r.U_PPKMIN; }
            if (r.U_PPKMINUCL.HasValue) {row.U_PPKMINUCL = (Double)r.U_PPKMINUCL; }
            if (r.U_PPKMINLCL.HasValue) {row.U_PPKMINLCL = (Double)r.U_PPKMINLCL; }
            if (r.U_PCPN.HasValue) {row.U_PCPN = (Double)r.U_PCPN; }
            if (r.U_PCPM.HasValue) {row.U_PCPM = (Double)r.U_PCPM; }
            if (r.U_Avg.HasValue) {row.U_Avg = (Double)r.U_Avg; }
            if (r.U_SD.HasValue) {row.U_SD = (Double)r.U_SD; }
            if (r.U_DF.HasValue) {row.U_DF = (Double)r.U_DF; }
            if (r.U_ChiSqrd.HasValue) {row.U_ChiSqrd = (Double)r.U_ChiSqrd; }
            if (r.U_ChiSqrdUCL.HasValue) {row.U_ChiSqrdUCL = (Double)r.U_ChiSqrdUCL; }
            if (r.U_ChiSqrdLCL.HasValue) {row.U_ChiSqrdLCL = (Double)r.U_ChiSqrdLCL; }
            if (r.U_Tsqrd.HasValue) {row.U_Tsqrd = (Double)r.U_Tsqrd; }
            if (r.U_TsqrdUCL.HasValue) {row.U_TsqrdUCL = (Double)r.U_TsqrdUCL; }
            if (r.U_TsqrdLCL.HasValue) {row.U_TsqrdLCL = (Double)r.U_TsqrdLCL; }
            if (r.U_CpkL.HasValue) {row.U_CpkL = (Double)r.U_CpkL; }
            if (r.U_CpkLCL.HasValue) {row.U_CpkLCL = (Double)r.U_CpkLCL; }
            if (r.U_CpkLUCL.HasValue) {row.U_CpkLUCL = (Double)r.U_CpkLUCL; }
            if (r.U_CpkU.HasValue) {row.U_CpkU = (Double)r.U_CpkU; }
            if (r.U_CpkUCL.HasValue) {row.U_CpkUCL = (Double)r.U_CpkUCL; }
            if (r.U_CpkULCL.HasValue) {row.U_CpkULCL = (Double)r.U_CpkULCL; }
            if (r.U_CpkMIN.HasValue) {row.U_CpkMIN = (Double)r.U_CpkMIN; }
            if (r.U_CpkMINUCL.HasValue) {row.U_CpkMINUCL = (Double)r.U_CpkMINUCL; }
            if (r.U_CpkMINLCL.HasValue) {row.U_CpkMINLCL = (Double)r.U_CpkMINLCL; }
            if (r.U_PCSN.HasValue) {row.U_PCSN = (Double)r.U_PCSN; }
            if (r.U_PCSM.HasValue) {row.U_PCSM = (Double)r.U_PCSM; }
            if (r.U_Sigma.HasValue) {row.U_Sigma = (Double)r.U_Sigma; }
            if (r.U_SigmaUCL.HasValue) {row.U_SigmaUCL = (Double)r.U_SigmaUCL; }
            if (r.U_SigmaLCL.HasValue) {row.U_SigmaLCL = (Double)r.U_SigmaLCL; }
            if (r.U_SigmaOut.HasValue) {row.U_SigmaOut = (Double)r.U_SigmaOut; }
            if (r.U_SigmaSh.HasValue) {row.U_SigmaSh = (Double)r.U_SigmaSh; }
            if (r.U_SigmaLL.HasValue) {row.U_SigmaLL = (Double)r.U_SigmaLL; }
            if (r.U_SigmaL.HasValue) {row.U_SigmaL = (Double)r.U_SigmaL; }
            if (r.U_SigmaLU.HasValue) {row.U_SigmaLU = (Double)r.U_SigmaLU; }
            if (r.U_SigmaU.HasValue) {row.U_SigmaU = (Double)r.U_SigmaU; }
            if (r.U_SigmaUU.HasValue) {row.U_SigmaUU = (Double)r.U_SigmaUU; }
            if (r.U_SigmaYellow.HasValue) {row.U_SigmaYellow = (Double)r.U_SigmaYellow; }
            if (r.U_Moder.HasValue) {row.U_Moder = (Double)r.U_Moder; }
            if (r.U_ModerUCL.HasValue) {row.U_ModerUCL = (Double)r.U_ModerUCL; }
            if (r.U_ModerLCL.HasValue) {row.U_ModerLCL = (Double)r.U_ModerLCL; }
            if (r.U_ModerOut.HasValue) {row.U_ModerOut = (Double)r.U_ModerOut; }
            if (r.U_Cp.HasValue) {row.U_Cp = (Double)r.U_Cp; }
            if (r.U_CpUCL.HasValue) {row.U_CpUCL = (Double)r.U_CpUCL; }
            if (r.U_CpLCL.HasValue) {row.U_CpLCL = (Double)r.U_CpLCL; }
            if (r.U_Cpk.HasValue) {row.U_Cpk = (Double)r.U_Cpk; }
            if (r.U_CpkUCL.HasValue) {row.U_CpkUCL = (Double)r.U_CpkUCL; }
            if (r.U_CpkLCL.HasValue) {row.U_CpkLCL = (Double)r.U_CpkLCL; }
            if (r.U_D1Min.HasValue) {row.U_D1Min = (Double)r.U_D1Min; }
            if (r.U_D1Max.HasValue) {row.U_D1Max = (Double)r.U_D1Max; }
            if (r.U_D2Min.HasValue) {row.U_D2Min = (Double)r.U_D2Min; }
            if (r.U_D2Max.HasValue) {row.U_D2Max = (Double)r.U_D2Max; }
            if (r.U_D3Min.HasValue) {row.U_D3Min = (Double)r.U_D3Min; }
            if (r.U_D3Max.HasValue) {row.U_D3Max = (Double)r.U_D3Max; }
            if (r.U_D4Min.HasValue) {row.U_D4Min = (Double)r.U_D4Min; }
            if (r.U_D4Max.HasValue) {row.U_D4Max = (Double)r.U_D4Max; }
            // U_GNo is the one integer among the statistics. The fields around it are Double.
            if (r.U_GNo.HasValue) {row.U_GNo = (int)r.U_GNo; }
            if (r.U_R.HasValue) {row.U_R = (Double)r.U_R; }
            if (r.U_ChartCode != null) {row.U_ChartCode = r.U_ChartCode; }
            if (r.U_ChartName != null) {row.U_ChartName = r.U_ChartName; }
            if (r.U_XLog != null) {row.U_XLog = r.U_XLog; }
            // Reference-typed chart and axis fields follow the same rule: an empty string is
            // written, null is skipped.
            if (r.U_YLog != null) {row.U_YLog = r.U_YLog; }


                }
                );
                        // ItemProperties follows the same protocol as TestResults. A null list
                        // clears every existing item property row on the bean and is stored back
                        // onto the model as an empty list.
                        if (model.ItemProperties == null)
            {
                model.ItemProperties = new List<QualityControlTestItemProperties>();
            }
                        // Deletion and lookup for item properties both go through this Childs
                        // reference. It is separate from the test result children, so indexes in
                        // the two collections are matched independently.
                        var itemPropertiesMasterBean = (udo.ItemProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A UDOBeanIndex taken from a TestResults row has no meaning here. Only ItemProperties
            // model rows are checked against ItemProperties children. Deletions again run from the
            // highest Index down, after the whole sequence is buffered.
            foreach (var item in itemPropertiesMasterBean.Where(b => !model.ItemProperties.Select(v => v.UDOBeanIndex).Contains(b.Index)).Select(x => x.Index).OrderByDescending(s => s))
            {
                udo.ItemProperties.DelRowAtPos(item);
            }
                // New item property rows are appended in model order, after all stale ones are
                // removed.
                model.ItemProperties.ForEach(r => {
                        IQualityControlTestItemProperties row = null;
            // A null UDOBeanIndex appends a fresh row; any other value must name an existing
            // child.
            if (r.UDOBeanIndex == null)
            {
                row = udo.ItemProperties.Add();
                
            }
            else
            {
                // As with test results, an Index missing from Childs leaves row unset. A repeated
                // UDOBeanIndex makes later model rows overwrite, on the same bean row, any fields
                // set by earlier ones.
                row = itemPropertiesMasterBean.FirstOrDefault(i => i.Index == (int)r.UDOBeanIndex) as IQualityControlTestItemProperties;
                
            }
            // From here to the end of the lambda, the field list and casts match the TestResults
            // section line for line.
            if (r.U_ParCode != null) {row.U_ParCode = r.U_ParCode; }
            if (r.U_ParName != null) {row.U_ParName = r.U_ParName; }
            if (r.U_RType != null) {row.U_RType = r.U_RType; }
            if (r.U_GrParCode != null) {row.U_GrParCode = r.U_GrParCode; }
            if (r.U_GrParName != null) {row.U_GrParName = r.U_GrParName; }
            if (r.U_UoM != null) {row.U_UoM = r.U_UoM; }
            if (r.U_TolType != null) {row.U_TolType = r.U_TolType; }
            if (r.U_GrType != null) {row.U_GrType = r.U_GrType; }
            if (r.U_GrReq != null) {row.U_GrReq = r.U_GrReq; }
            if (r.U_CalcForm != null) {row.U_CalcForm = r.U_CalcForm; }
            if (r.U_Picture != null) {row.U_Picture = r.U_Picture; }
            if (r.U_AutoCalc.HasValue) {row.U_AutoCalc = (Enums.YesNoType)r.U_AutoCalc; }
            if (r.U_AllowShrink.HasValue) {row.U_AllowShrink = (Enums.YesNoType)r.U_AllowShrink; }
            if (r.U_AllChFilled.HasValue) {row.U_AllChFilled = (Enums.YesNoType)r.U_AllChFilled; }
            if (r.U_Present.HasValue) {row.U_Present = (Enums.YesNoType)r.U_Present; }
            if (r.U_AllowNA.HasValue) {row.U_AllowNA = (Enums.YesNoType)r.U_AllowNA; }
            if (r.U_StatChar.HasValue) {row.U_StatChar = (Enums.YesNoType)r.U_StatChar; }
            if (r.U_ItmReq.HasValue) {row.U_ItmReq = (Enums.YesNoType)r.U_ItmReq; }
            if (r.U_Required.HasValue) {row.U_Required = (Enums.YesNoType)r.U_Required; }
            if (r.U_CrPoint.HasValue) {row.U_CrPoint = (Enums.YesNoType)r.U_CrPoint; }
            if (r.U_ParamType != null) {row.U_ParamType = r.U_ParamType; }
            if (r.U_SLVLimit != null) {row.U_SLVLimit = r.U_SLVLimit; }
            if (r.U_SLVTarget != null) {row.U_SLVTarget = r.U_SLVTarget; }
            if (r.U_SLVTol != null) {row.U_SLVTol = r.U_SLVTol; }
            if (r.U_SLVToleranceType != null) {row.U_SLVToleranceType = r.U_SLVToleranceType; }
            if (r.U_SLVLowerLimit != null) {row.U_SLVLowerLimit = r.U_SLVLowerLimit; }
            if (r.U_SLVLowerTol != null) {row.U_SLVLowerTol = r.U_SLVLowerTol; }
            if (r.U_SLVUpperLimit != null) {row.U_SLVUpperLimit = r.U_SLVUpperLimit; }
            if (r.U_SLVUpperTol != null) {row.U_SLVUpperTol = r.U_SLVUpperTol; }
            if (r.U_SLVCrit != null) {row.U_SLVCrit = r.U_SLVCrit; }
            if (r.U_SLVCritChange.HasValue) {row.U_SLVCritChange = (Enums.YesNoType)r.U_SLVCritChange; }
            if (r.U_SLVRlxLimToSpec.HasValue) {row.U_SLVRlxLimToSpec = (Enums.YesNoType)r.U_SLVRlxLimToSpec; }
            if (r.U_SLVAvgOutRg.HasValue) {row.U_SLVAvgOutRg = (Enums.YesNoType)r.U_SLVAvgOutRg; }
            if (r.U_SLVSeqOutRg.HasValue) {row.U_SLVSeqOutRg = (Enums.YesNoType)r.U_SLVSeqOutRg; }
            if (r.U_SLVSPCApply.HasValue) {row.U_SLVSPCApply = (Enums.YesNoType)r.U_SLVSPCApply; }
            if (r.U_BooleanValue.HasValue) {row.U_BooleanValue = (Enums.YesNoType)r.U_BooleanValue; }
            if (r.U_EditorValue != null) {row.U_EditorValue = r.U_EditorValue; }
            if (r.U_ImageValue != null) {row.U_ImageValue = r.U_ImageValue; }
            if (r.U_ScaleValue != null) {row.U_ScaleValue = r.U_ScaleValue; }
            if (r.U_NumericValue.HasValue) {row.U_NumericValue = (Double)r.U_NumericValue; }
            if (r.U_SelectValue != null) {row.U_SelectValue = r.U_SelectValue; }
            if (r.U_TextValue != null) {row.U_TextValue = r.U_TextValue; }
            if (r.U_TextType != null) {row.U_TextType = r.U_TextType; }
            if (r.U_Defect != null) {row.U_Defect = r.U_Defect; }
            if (r.U_NcmrItemNo.HasValue) {row.U_NcmrItemNo = (int)r.U_NcmrItemNo; }
            if (r.U_Remarks != null) {row.U_Remarks = r.U_Remarks; }
            if (r.U_LLowerLimit.HasValue) {row.U_LLowerLimit = (Double)r.U_LLowerLimit; }
            if (r.U_LLowerTol.HasValue) {row.U_LLowerTol = (Double)r.U_LLowerTol; }
            if (r.U_LTarget.HasValue) {row.U_LTarget = (Double)r.U_LTarget; }
            if (r.U_LTol.HasValue) {row.U_LTol = (Double)r.U_LTol; }
            if (r.U_LUpperLimit.HasValue) {row.U_LUpperLimit = (Double)r.U_LUpperLimit; }
            if (r.U_LUpperTol.HasValue) {row.U_LUpperTol = (Double)r.U_LUpperTol; }
            if (r.U_MLowerLimit.HasValue) {row.U_MLowerLimit = (Double)r.U_MLowerLimit; }
            if (r.U_MLowerTol.HasValue) {row.U_MLowerTol = (Double)r.U_MLowerTol; }
            if (r.U_MTarget.HasValue) {row.U_MTarget = (Double)r.U_MTarget; }
            if (r.U_MTol.HasValue) {row.U_MTol = (Double)r.U_MTol; }
            if (r.U_MUpperLimit.HasValue) {row.U_MUpperLimit = (Double)r.U_MUpperLimit; }
            if (r.U_MUpperTol.HasValue) {row.U_MUpperTol = (Double)r.U_MUpperTol; }
            if (r.U_ULowerLimit.HasValue) {row.U_ULowerLimit = (Double)r.U_ULowerLimit; }
            if (r.U_ULowerTol.HasValue) {row.U_ULowerTol = (Double)r.U_ULowerTol; }
            if (r.U_UTarget.HasValue) {row.U_UTarget = (Double)r.U_UTarget; }
            if (r.U_UTol.HasValue) {row.U_UTol = (Double)r.U_UTol; }
            if (r.U_UUpperLimit.HasValue) {row.U_UUpperLimit = (Double)r.U_UUpperLimit; }
            if (r.U_UUpperTol.HasValue) {row.U_UUpperTol = (Double)r.U_UUpperTol; }
            if (r.U_TestDate.HasValue) {row.U_TestDate = (DateTime)r.U_TestDate; }
            if (r.U_MSDFact.HasValue) {row.U_MSDFact = (Double)r.U_MSDFact; }
            if (r.U_CpkMaxError.HasValue) {row.U_CpkMaxError = (Double)r.U_CpkMaxError; }
            if (r.U_ExpectedProp.HasValue) {row.U_ExpectedProp = (Double)r.U_ExpectedProp; }
            if (r.U_UCL.HasValue) {row.U_UCL = (Double)r.U_UCL; }
            if (r.U_LCL.HasValue) {row.U_LCL = (Double)r.U_LCL; }
            if (r.U_MSD.HasValue) {row.U_MSD = (Double)r.U_MSD; }
            if (r.U_PP.HasValue) {row.U_PP = (Double)r.U_PP; }
            if (r.U_PPUCL.HasValue) {row.U_PPUCL = (Double)r.U_PPUCL; }
            if (r.U_PPLCL.HasValue) {row.U_PPLCL = (Double)r.U_PPLCL; }
            if (r.U_PPKL.HasValue) {row.U_PPKL = (Double)r.U_PPKL; }
            if (r.U_PPKLUCL.HasValue) {row.U_PPKLUCL = (Double)r.U_PPKLUCL; }
            if (r.U_PPKLLCL.HasValue) {row.U_PPKLLCL = (Double)r.U_PPKLLCL; }
            if (r.U_PPKU.HasValue) {row.U_PPKU = (Double)r.U_PPKU; }
            if (r.U_PPKUUCL.HasValue) {row.U_PPKUUCL = (Double)r.U_PPKUUCL; }
            if (r.U_PPKULCL.HasValue) {row.U_PPKULCL = (Double)r.U_PPKULCL; }
            if (r.U_PPKMIN.HasValue) {row.U_PPKMIN = (Double)r.U_PPKMIN; }
            if (r.U_PPKMINUCL.HasValue) {row.U_PPKMINUCL = (Double)r.U_PPKMINUCL; }
            if (r.U_PPKMINLCL.HasValue) {row.U_PPKMINLCL = (Double)r.U_PPKMINLCL; }
            if (r.U_PCPN.HasValue) {row.U_PCPN = (Double)r.U_PCPN; }
            if (r.U_PCPM.HasValue) {row.U_PCPM = (Double)r.U_PCPM; }
            if (r.U_Avg.HasValue) {row.U_Avg = (Double)r.U_Avg; }
            if (r.U_SD.HasValue) {row.U_SD = (Double)r.U_SD; }
            if (r.U_DF.HasValue) {row.U_DF = (Double)r.U_DF; }
            if (r.U_ChiSqrd.HasValue) {row.U_ChiSqrd = (Double)r.U_ChiSqrd; }
            if (r.U_ChiSqrdUCL.HasValue) {row.U_ChiSqrdUCL = (Double)r.U_ChiSqrdUCL; }
            if (r.U_ChiSqrdLCL.HasValue) {row.U_ChiSqrdLCL = (Double)r.U_ChiSqrdLCL; }
            if (r.U_Tsqrd.HasValue) {row.U_Tsqrd = (Double)r.U_Tsqrd; }
            if (r.U_TsqrdUCL.HasValue) {row.U_TsqrdUCL = (Double)r.U_TsqrdUCL; }
            if (r.U_TsqrdLCL.HasValue) {row.U_TsqrdLCL = (Double)r.U_TsqrdLCL; }
            if (r.U_CpkL.HasValue) {row.U_CpkL = (Double)r.U_CpkL; }
            if (r.U_CpkLCL.HasValue) {row.U_CpkLCL = (Double)r.U_CpkLCL; }
            if (r.U_CpkLUCL.HasValue) {row.U_CpkLUCL = (Double)r.U_CpkLUCL; }
            if (r.U_CpkU.HasValue) {row.U_CpkU = (Double)r.U_CpkU; }
            if (r.U_CpkUCL.HasValue) {row.U_CpkUCL = (Double)r.U_CpkUCL; }
            if (r.U_CpkULCL.HasValue) {row.U_CpkULCL = (Double)r.U_CpkULCL; }
            if (r.U_CpkMIN.HasValue) {row.U_CpkMIN = (Double)r.U_CpkMIN; }
            if (r.U_CpkMINUCL.HasValue) {row.U_CpkMINUCL = (Double)r.U_CpkMINUCL; }
            if (r.U_CpkMINLCL.HasValue) {row.U_CpkMINLCL = (Double)r.U_CpkMINLCL; }
            if (r.U_PCSN.HasValue) {row.U_PCSN = (Double)r.U_PCSN; }
            if (r.U_PCSM.HasValue) {row.U_PCSM = (Double)r.U_PCSM; }
            if (r.U_Sigma.HasValue) {row.U_Sigma = (Double)r.U_Sigma; }
            if (r.U_SigmaUCL.HasValue) {row.U_SigmaUCL = (Double)r.U_SigmaUCL; }
            if (r.U_SigmaLCL.HasValue) {row.U_SigmaLCL = (Double)r.U_SigmaLCL; }
            if (r.U_SigmaOut.HasValue) {row.U_SigmaOut = (Double)r.U_SigmaOut; }
            if (r.U_SigmaSh.HasValue) {row.U_SigmaSh = (Double)r.U_SigmaSh; }
            if (r.U_SigmaLL.HasValue) {row.U_SigmaLL = (Double)r.U_SigmaLL; }
            if (r.U_SigmaL.HasValue) {row.U_SigmaL = (Double)r.U_SigmaL; }
            if (r.U_SigmaLU.HasValue) {row.U_SigmaLU = (Double)r.U_SigmaLU; }
            if (r.U_SigmaU.HasValue) {row.U_SigmaU = (Double)r.U_SigmaU; }
            if (r.U_SigmaUU.HasValue) {row.U_SigmaUU = (Double)r.U_SigmaUU; }
            if (r.U_SigmaYellow.HasValue) {row.U_SigmaYellow = (Double)r.U_SigmaYellow; }
            if (r.U_Moder.HasValue) {row.U_Moder = (Double)r.U_Moder; }
            if (r.U_ModerUCL.HasValue) {row.U_ModerUCL = (Double)r.U_ModerUCL; }
            if (r.U_ModerLCL.HasValue) {row.U_ModerLCL = (Double)r.U_ModerLCL; }
            if (r.U_ModerOut.HasValue) {row.U_ModerOut = (Double)r.U_ModerOut; }
            if (r.U_Cp.HasValue) {row.U_Cp = (Double)r.U_Cp; }
            if (r.U_CpUCL.HasValue) {row.U_CpUCL = (Double)r.U_CpUCL; }
            if (r.U_CpLCL.HasValue) {row.U_CpLCL = (Double)r.U_CpLCL; }
            if (r.U_Cpk.HasValue) {row.U_Cpk = (Double)r.U_Cpk; }
            if (r.U_CpkUCL.HasValue) {row.U_CpkUCL = (Double)r.U_CpkUCL; }
            if (r.U_CpkLCL.HasValue) {row.U_CpkLCL = (Double)r.U_CpkLCL; }
            if (r.U_D1Min.HasValue) {row.U_D1Min = (Double)r.U_D1Min; }
            if (r.U_D1Max.HasValue) {row.U_D1Max = (Double)r.U_D1Max; }
            if (r.U_D2Min.HasValue) {row.U_D2Min = (Double)r.U_D2Min; }
            if (r.U_D2Max.HasValue) {row.U_D2Max = (Double)r.U_D2Max; }
            if (r.U_D3Min.HasValue) {row.U_D3Min = (Double)r.U_D3Min; }
            if (r.U_D3Max.HasValue) {row.U_D3Max = (Double)r.U_D3Max; }
            if (r.U_D4Min.HasValue) {row.U_D4Min = (Double)r.U_D4Min; }
            if (r.U_D4Max.HasValue) {row.U_D4Max = (Double)r.U_D4Max; }
            if (r.U_GNo.HasValue) {row.U_GNo = (int)r.U_GNo; }
            if (r.U_R.HasValue) {row.U_R = (Double)r.U_R; }
            if (r.U_ChartCode != null) {row.U_ChartCode = r.U_ChartCode; }
            if (r.U_ChartName != null) {row.U_ChartName = r.U_ChartName; }
            if (r.U_XLog != null) {row.U_XLog = r.U_XLog; }
            if (r.U_YLog != null) {row.U_YLog = r.U_YLog; }


                }
                );
                        // Batches follow the same protocol. A null list deletes every batch row on
                        // the bean.
                        if (model.Batches == null)
            {
                model.Batches = new List<QualityControlTestBatches>();
            }
                        // This is the batch children's own Childs reference, used for both
                        // deletion and lookup.
                        var batchesMasterBean = (udo.Batches as IAdvancedUDOChildBean).IMasterBean.Childs;
            // For example, with batch children at Index 0 and 1 and one model row carrying
            // UDOBeanIndex 1, only Index 0 is deleted.
            foreach (var item in batchesMasterBean.Where(b => !model.Batches.Select(v => v.UDOBeanIndex).Contains(b.Index)).Select(x => x.Index).OrderByDescending(s => s))
            {
                udo.Batches.DelRowAtPos(item);
            }
                // Each model batch row produces exactly one new or updated bean row.
                model.Batches.ForEach(r => {
                        IQualityControlTestBatches row = null;
            // A null UDOBeanIndex appends a row, even if the row's only field, U_BatchNo, is null.
            // In that case an empty batch row is added.
            if (r.UDOBeanIndex == null)
            {
                row = udo.Batches.Add();
                
            }
            else
            {
                // Lookup is by Index among the batch children; a missing Index leaves row unset.
                row = batchesMasterBean.FirstOrDefault(i => i.Index == (int)r.UDOBeanIndex) as IQualityControlTestBatches;
                
            }
            // U_BatchNo is the only field copied, and when it is null an existing row keeps its
            // number.
            if (r.U_BatchNo.HasValue) {row.U_BatchNo = (int)r.U_BatchNo; }


                }
                );
                        // MultipleTestResults follow the same protocol. A null list removes every
                        // such row and is stored back onto the model as an empty list.
                        if (model.MultipleTestResults == null)
            {
                model.MultipleTestResults = new List<QualityControlTestMultipleTestResults>();
            }
                        // This Childs reference belongs to the multiple test result children and
                        // is used for both deletion and lookup.
                        var multipleTestResultsMasterBean = (udo.MultipleTestResults as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Deletions run from the highest Index down after buffering, as in the other sections.
            // Rows whose Index is referenced by any model row survive.
            foreach (var item in multipleTestResultsMasterBean.Where(b => !model.MultipleTestResults.Select(v => v.UDOBeanIndex).Contains(b.Index)).Select(x => x.Index).OrderByDescending(s => s))
            {
                udo.MultipleTestResults.DelRowAtPos(item);
            }
                // Model rows are applied in list order. New ones are appended after every
                // surviving row.
                model.MultipleTestResults.ForEach(r => {
                        IQualityControlTestMultipleTestResults row = null;
            // A null UDOBeanIndex appends a fresh row, which is then filled below.
            if (r.UDOBeanIndex == null)
            {
                row = udo.MultipleTestResults.Add();
                
            }
            else
            {
                // A non-null UDOBeanIndex must match an Index among these children for row to be
                // set.
                row = multipleTestResultsMasterBean.FirstOrDefault(i => i.Index == (int)r.UDOBeanIndex) as IQualityControlTestMultipleTestResults;
                
            }
            // These rows carry the parameter code and name plus the same value fields as a test
            // result row, without the limit and statistics fields.
            if (r.U_ParCode != null) {row.U_ParCode = r.U_ParCode; }
            if (r.U_ParName != null) {row.U_ParName = r.U_ParName; }
            if (r.U_BooleanValue.HasValue) {row.U_BooleanValue = (Enums.YesNoType)r.U_BooleanValue; }
            if (r.U_EditorValue != null) {row.U_EditorValue = r.U_EditorValue; }
            if (r.U_ImageValue != null) {row.U_ImageValue = r.U_ImageValue; }
            if (r.U_ScaleValue != null) {row.U_ScaleValue = r.U_ScaleValue; }
            if (r.U_NumericValue.HasValue) {row.U_NumericValue = (Double)r.U_NumericValue; }
            if (r.U_SelectValue != null) {row.U_SelectValue = r.U_SelectValue; }
            if (r.U_TextValue != null) {row.U_TextValue = r.U_TextValue; }
            if (r.U_TextType != null) {row.U_TextType = r.U_TextType; }
            // U_SerialNo is the only int field in this row type, and its HasValue guard comes
            // before the cast.
            if (r.U_SerialNo.HasValue) {row.U_SerialNo = (int)r.U_SerialNo; }


                }
                );
                        // SerialNumbers follow the same protocol. A null list deletes all serial
                        // number rows on the bean.
                        if (model.SerialNumbers == null)
            {
                model.SerialNumbers = new List<QualityControlTestSerialNumbers>();
            }
                        // This Childs reference covers only the serial number children.
                        var serialNumbersMasterBean = (udo.SerialNumbers as IAdvancedUDOChildBean).IMasterBean.Childs;
            // For example, with children at Index 0, 1 and 2 and model rows carrying 0 and 2, only
            // Index 1 is deleted.
            foreach (var item in serialNumbersMasterBean.Where(b => !model.SerialNumbers.Select(v => v.UDOBeanIndex).Contains(b.Index)).Select(x => x.Index).OrderByDescending(s => s))
            {
                udo.SerialNumbers.DelRowAtPos(item);
            }
                // Each model row leads to one Add or one lookup, with no deduplication by serial
                // number.
                model.SerialNumbers.ForEach(r => {
                        IQualityControlTestSerialNumbers row = null;
            if (r.UDOBeanIndex == null)
            {
                // A new row is appended even when its U_SerialNo is null, and stays empty.
                row = udo.SerialNumbers.Add();
                
            }
            else
            {
                // Lookup is by Index among the serial number children; a missing Index leaves row
                // unset.
                row = serialNumbersMasterBean.FirstOrDefault(i => i.Index == (int)r.UDOBeanIndex) as IQualityControlTestSerialNumbers;
                
            }
            // Only the serial number is copied; a null value keeps the existing row's number.
            if (r.U_SerialNo.HasValue) {row.U_SerialNo = (int)r.U_SerialNo; }


                }
                );
                        // Defects follow the same protocol. A null list removes all defect rows
                        // and is stored back onto the model as an empty list.
                        if (model.Defects == null)
            {
                model.Defects = new List<QualityControlTestDefects>();
            }
                        // This Childs reference covers only the defect children, for both deletion
                        // and lookup.
                        var defectsMasterBean = (udo.Defects as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Stale defect rows are removed highest Index first, after the filtered sequence is
            // fully buffered.
            foreach (var item in defectsMasterBean.Where(b => !model.Defects.Select(v => v.UDOBeanIndex).Contains(b.Index)).Select(x => x.Index).OrderByDescending(s => s))
            {
                udo.Defects.DelRowAtPos(item);
            }
                // Defect rows are applied in model order, with new ones appended at the end.
                model.Defects.ForEach(r => {
                        IQualityControlTestDefects row = null;
            if (r.UDOBeanIndex == null)
            {
                // A new defect row starts with whatever the bean gives and receives only the
                // non-null fields below.
                row = udo.Defects.Add();
                
            }
            else
            {
                // Lookup is by Index among the defect children; a missing Index leaves row unset.
                row = defectsMasterBean.FirstOrDefault(i => i.Index == (int)r.UDOBeanIndex) as IQualityControlTestDefects;
                
            }
            if (r.U_DefCode != null) {row.U_DefCode = r.U_DefCode; }
            if (r.U_DefName != null) {row.U_DefName = r.U_DefName; }
            if (r.U_ParCode != null) {row.U_ParCode = r.U_ParCode; }
            if (r.U_ParName != null) {row.U_ParName = r.U_ParName; }
            if (r.U_Description != null) {row.U_Description = r.U_Description; }
            // U_AddedByUser is copied like any other string and is not filled in or checked here.
            if (r.U_AddedByUser != null) {row.U_AddedByUser = r.U_AddedByUser; }
            if (r.U_GrCode != null) {row.U_GrCode = r.U_GrCode; }
            if (r.U_GrName != null) {row.U_GrName = r.U_GrName; }


                }
                );
                        // Resources follow the same protocol. A null list deletes all resource
                        // rows on the bean.
                        if (model.Resources == null)
            {
                model.Resources = new List<QualityControlTestResources>();
            }
                        // This Childs reference covers only the resource children.
                        var resourcesMasterBean = (udo.Resources as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A resource row survives only if some model resource row carries its Index.
            foreach (var item in resourcesMasterBean.Where(b => !model.Resources.Select(v => v.UDOBeanIndex).Contains(b.Index)).Select(x => x.Index).OrderByDescending(s => s))
            {
                udo.Resources.DelRowAtPos(item);
            }
                // Model resource rows are applied in list order.
                model.Resources.ForEach(r => {
                        IQualityControlTestResources row = null;
            if (r.UDOBeanIndex == null)
            {
                // A null UDOBeanIndex appends a new resource row.
                row = udo.Resources.Add();
                
            }
            else
            {
                // Lookup is by Index among the resource children; a missing Index leaves row
                // unset.
                row = resourcesMasterBean.FirstOrDefault(i => i.Index == (int)r.UDOBeanIndex) as IQualityControlTestResources;
                
            }
            // The three resource fields are copied independently, so an update may change the code
            // without changing the name or type.
            if (r.U_ResCode != null) {row.U_ResCode = r.U_ResCode; }
            if (r.U_ResName != null) {row.U_ResName = r.U_ResName; }
            if (r.U_ResType != null) {row.U_ResType = r.U_ResType; }


                }
                );
                        // Items follow the same protocol. A null list clears all item rows and is
                        // stored back onto the model as an empty list.
                        if (model.Items == null)
            {
                model.Items = new List<QualityControlTestItems>();
            }
                        // This Childs reference covers only the item children, for both deletion
                        // and lookup.
                        var itemsMasterBean = (udo.Items as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Stale item rows are deleted highest Index first. For example, with children at Index
            // 0 to 2 and an empty model list, the loop deletes 2, 1, 0.
            foreach (var item in itemsMasterBean.Where(b => !model.Items.Select(v => v.UDOBeanIndex).Contains(b.Index)).Select(x => x.Index).OrderByDescending(s => s))
            {
                udo.Items.DelRowAtPos(item);
            }
                // Item rows are applied in model order, with new ones appended after the
                // survivors.
                model.Items.ForEach(r => {
                        IQualityControlTestItems row = null;
            if (r.UDOBeanIndex == null)
            {
                // A null UDOBeanIndex appends a new item row.
                row = udo.Items.Add();
                
            }
            else
            {
                // Lookup is by Index among the item children; a missing Index leaves row unset.
                row = itemsMasterBean.FirstOrDefault(i => i.Index == (int)r.UDOBeanIndex) as IQualityControlTestItems;
                
            }
            // The item code and name are copied separately, so a row can receive one without the
            // other.
            if (r.U_ItemCode != null) {row.U_ItemCode = r.U_ItemCode; }
            if (r.U_ItemName != null) {row.U_ItemName = r.U_ItemName; }
            if (r.U_Quantity.HasValue) {row.U_Quantity = (Double)r.U_Quantity; }
            // U_FreeItem is cast to Enums.YesNoType without checking that the value is a defined
            // member.
            if (r.U_FreeItem.HasValue) {row.U_FreeItem = (Enums.YesNoType)r.U_FreeItem; }
            if (r.U_Description != null) {row.U_Description = r.U_Description; }
            if (r.U_Specification != null) {row.U_Specification = r.U_Specification; }


                }
                );
                        // Attachments follow the same protocol. A null list deletes every
                        // attachment row on the bean.
                        if (model.Attachments == null)
            {
                model.Attachments = new List<QualityControlTestAttachments>();
            }
                        // This Childs reference covers only the attachment children.
                        var attachmentsMasterBean = (udo.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Stale attachment rows are removed highest Index first, after the filtered sequence
            // is buffered.
            foreach (var item in attachmentsMasterBean.Where(b => !model.Attachments.Select(v => v.UDOBeanIndex).Contains(b.Index)).Select(x => x.Index).OrderByDescending(s => s))
            {
                udo.Attachments.DelRowAtPos(item);
            }
                // Attachment rows are applied in list order. This is the last collection, so its
                // new rows are the final rows added to the bean.
                model.Attachments.ForEach(r => {
                        IQualityControlTestAttachments row = null;
            if (r.UDOBeanIndex == null)
            {
                // A null UDOBeanIndex appends a new attachment row.
                row = udo.Attachments.Add();
                
            }
            else
            {
                // Lookup is by Index among the attachment children; a missing Index leaves row
                // unset.
                row = attachmentsMasterBean.FirstOrDefault(i => i.Index == (int)r.UDOBeanIndex) as IQualityControlTestAttachments;
                
            }
            // Path, file name and extension are stored as separate fields and are not combined or
            // checked here.
            if (r.U_TrgtPath != null) {row.U_TrgtPath = r.U_TrgtPath; }
            if (r.U_FileName != null) {row.U_FileName = r.U_FileName; }
            if (r.U_Ext != null) {row.U_Ext = r.U_Ext; }
            if (r.U_FreeText != null) {row.U_FreeText = r.U_FreeText; }
            if (r.U_UserName != null) {row.U_UserName = r.U_UserName; }
            // U_LogInst is cast to int after its HasValue check.
            if (r.U_LogInst.HasValue) {row.U_LogInst = (int)r.U_LogInst; }


                }
                );
            // The same instance that was passed in is returned, now carrying every header, UDF and
            // child change. The caller's model may also now hold empty lists where it had nulls.
            return udo;
        }
	}
}
